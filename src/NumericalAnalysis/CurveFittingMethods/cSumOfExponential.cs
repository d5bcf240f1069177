/*
 * Fits Y = A0·e^(λ1 x) + A1·e^(λ2 x) to tabulated points and returns the full worked solution as
 * an HTML string. The input is a ':'-separated list of X values followed by Y values. The points
 * are cut into two groups of two overlapping segments. On each segment Simpson's 1/3 rule is
 * applied twice, once to y and once to y weighted by a distance to a segment end, which yields two
 * linear equations in a1 and a2. Gauss elimination gives a1 and a2, the roots of λ² = a1λ + a2
 * give λ1 and λ2, and a least-squares solve of the e^(λx) matrix against Y gives A0 and A1.
 * Instance fields and counters carry results between the steps and are not reset, so each instance
 * serves one fit.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using MathWebsiteDll;
using MathWebsiteDll.NewTableMatrix;
using NumericalAnalysis.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Linq;
using static MathWebsiteCommon.MatriX.cMatrix;

namespace NumericalAnalysis.CurveFittingMethods
{
    //
    // Summary:
    //     Fitting Exponential function to the function Y=A_0e^(λ_1x)+A_1e^(λ_2x) .
    //
    
    public class cSumOfExponential
    {
        /// <summary>
        /// Next free slot in dFinalValue. Each Simpson evaluation writes its result there and then
        /// advances it. After one fit it has reached 8, and nothing here sets it back to 0.
        /// </summary>
        public int dFinalVCount;
        /// <summary>
        /// X values parsed from the input. They are read again at the end to fill the e^(λx)
        /// matrix.
        /// </summary>
        private double[] Xvalues;
        /// <summary>
        /// Y values in input order. They are the right-hand side of the final least-squares solve.
        /// </summary>
        private double[] Yvalues;
        /// <summary>
        /// Number of points, taken from the Y half of the input. It fixes the segment size and the
        /// row count of the least-squares matrix. GenerateInputMatrix also assigns it, but
        /// InitalizeValue overwrites it from the data.
        /// </summary>
        private int Length;
        /// <summary>
        /// Group (0 or 1) whose display rows Simpons_1_3_RuleArray appends to. InitalizeValue
        /// advances it after each group, so it must stay in step with that loop's k.
        /// </summary>
        private int iCounter;

        /// <summary>
        /// Public entry point; it returns the HTML markup that InitalizeValue builds.
        /// </summary>
        public string SumOfExponential(string sValues)
        {
            return (InitalizeValue(sValues));
        }

        /// <summary>
        /// Evaluates one segment integral as h/3 times the Simpson-weighted sum (weights
        /// 1,4,2,…,4,1) and records both the number and its display. With TValue false it
        /// integrates Y; with TValue true each Y[i] is first multiplied by X[TPos]-X[i]. A sign of
        /// -1 negates h, which is how the left segment enters the equations with a minus. The
        /// rounded result goes to dFinalValue[dFinalVCount], and the symbolic, substituted and
        /// numeric forms go to the three row lists of MyStringInfo[iCounter]. JValue is the segment
        /// index within the group.
        /// </summary>
        void Simpons_1_3_RuleArray(float [] X, float [] Y , int TPos, int sign, bool TValue,int JValue)
        {
            // n is the segment's point count. X[1] below needs n ≥ 2, and the weights follow
            // Simpson's pattern only when n is odd.
            int  n = X.Length;
            double h ;
            double sum = 0;
            String division = "[";
            String  f = "[";
            String divisionA = "";
            String fA = "";
            // The step comes from the first two points only, so the segment is treated as evenly
            // spaced. Rounding to 3 places turns a spacing below 0.0005 into 0. Example: X[0]=1,
            // X[1]=1.5 and sign=-1 give h=-0.5.
            h=Math.Round(( X[1] - X[0]),3)* sign;
            // Branch order matters: index 0 and index n-1 are tested before index 2 and the parity
            // tests. So with n=3, index 2 is an end point with weight 1, not an interior point
            // with weight 2.
            for(int fdp=0;fdp<X.Length;fdp++)
            {
                if (fdp == 0)
                {

                    // f holds the numeric terms and division the y-subscript terms. Both open a
                    // '4(' group that the odd indices fill later.
                    if (TValue == false)
                    {
                        f = f + Y[fdp].ToString() + "+4("; division = division + "y<sub>" + fdp.ToString() + "</sub>+4("; sum = sum + Y[fdp]; }
                    else
                    {
                        // Weighted first term. For TPos = 0 the weight is X[0]-X[0] = 0, so the
                        // first point of a left segment adds nothing to the sum.
                        f = f +"("+ X[TPos].ToString() + "-"+X[fdp].ToString()+ ")" + Y[fdp].ToString() + "+4(" ; division = division + "("+X[TPos].ToString()+"-t)y<sub>" + fdp.ToString() + "</sub>+4("; sum = sum + Y[fdp]*(X[TPos]- X[fdp]); }
                }
                else if (fdp == n - 1)
                {
                    if (TValue == false)
                    {
                        // Last point, weight 1. The trailing '+' left by the even terms is trimmed
                        // before the 2( group and the outer bracket are closed.
                        sum = sum + Y[fdp]; if (divisionA.Length != 0) { divisionA = divisionA.Remove(divisionA.Length - 1, 1); fA = fA.Remove(fA.Length - 1, 1); }

                        divisionA = divisionA + ")+" + Y[fdp].ToString() + "]"; fA = fA + ")+y<sub>" + fdp.ToString() + "</sub>]";
                    }
                    else
                    {
                        // For TPos = n-1 this weight is 0, so the last point of a right segment
                        // adds nothing to the sum.
                        sum = sum + Y[fdp]*(X[TPos] - X[fdp]); if (divisionA.Length != 0) { divisionA = divisionA.Remove(divisionA.Length - 1, 1); fA = fA.Remove(fA.Length - 1, 1); }

                        divisionA = divisionA + ")+(" + X[TPos].ToString() + "-" + X[fdp].ToString() + ")" + Y[fdp].ToString() + "]";fA = fA + ")(" + X[TPos].ToString() + "-t)y<sub>" + fdp.ToString() + "</sub>]";
                    }
                }
                else if (fdp == 2)
                {
                    if (TValue == false)
                    {
                        // The first even interior point starts divisionA and fA afresh, by
                        // assignment, with a '2(' group; later even points append to it. Here
                        // divisionA holds the numbers and fA the subscripts, the reverse of f and
                        // division.
                        divisionA = "+2(" + Y[fdp].ToString() + "+"; fA = "+2(y<sub>" + fdp.ToString() + "</sub>+"; sum = sum + 2 * Y[fdp];
                    }
                    else
                    {
                        // Same as the plain case, with the X[TPos]-X[fdp] weight placed before the
                        // y value.
                        divisionA = "+2(" + X[TPos].ToString() +" - "+ X[fdp].ToString()+")(" + Y[fdp].ToString() + "+"; fA = "+2(" + X[TPos].ToString() + "-t)(y<sub>" + fdp.ToString() + "</sub>+"; sum = sum + 2 * Y[fdp]*(X[TPos]-X[fdp]);
                    }
                }
                else if (fdp % 2 == 0)
                {
                    if (TValue == false)
                    {
                        // Even interior points after index 2 get weight 2.
                        sum = sum + 2 * Y[fdp]; divisionA = divisionA + Y[fdp].ToString() + "+"; fA = fA + "y<sub>" + fdp.ToString() + "</sub>+";
                    }
                    else
                    {
                        sum = sum + 2 * Y[fdp]*(X[TPos] - X[fdp]); divisionA = divisionA + "2("+X[TPos].ToString()+" - "+X[fdp].ToString()+")" + Y[fdp].ToString() + "+"; fA = fA + "2(" + X[TPos].ToString() + "-t)y<sub>" + fdp.ToString() + "</sub>+";
                    }
                }
                else if (fdp % 2 == 1)
                {
                    if (TValue == false)
                    {
                        // Odd points get weight 4 and go into the '4(' group opened at index 0.
                        sum = sum + 4 * Y[fdp]; f = f + Y[fdp].ToString() + "+"; division = division + "y<sub>" + fdp.ToString() + "</sub>+";
                    }
                    else
                    {
                        sum = sum + 4 * Y[fdp]*(X[TPos] - X[fdp]); f = f + "4(" + X[TPos].ToString() + " - " + X[fdp].ToString() + ")" + Y[fdp].ToString() + "+"; division = division + "4(" + X[TPos].ToString() + "-t)*y<sub>" + fdp.ToString() + "</sub>+";
                    }
                }

            }
            // Drops the trailing '+' and closes the 4( group; division is closed the same way on
            // the next two lines.
            f = f.Remove(f.Length - 1, 1)+")";
            division = division.Remove(division.Length - 1, 1);
            division = division + ")";
            // Simpson's 1/3 result. Example: X=[0,0.5,1], Y=[1,2,3], sign=1, TValue false gives Σ
            // = 1+4·2+3 = 12 and a result of 0.5·12/3 = 2. With TValue true and TPos=2 the weights
            // (1-x) give 1+4·0.5·2+0 = 5, so the result is 0.8333.
            sum = ((h * sum) / 3);
            sum =Math.Round(sum,4);
            // The slot order follows InitalizeValue's call order: for each group, plain left,
            // plain right, weighted left, weighted right. The array has 8 slots, so a ninth call
            // on one instance throws IndexOutOfRangeException.
            dFinalValue[dFinalVCount] = sum;
            dFinalVCount++;
            // A minus is shown before h only for the negated (left) segment.
            string stringDisplay = (sign == -1) ? "-" : "";
            List<cDivisionRow> divisionRow = new List<cDivisionRow>();
            // Symbolic row: the h and 3 of the h/3 factor, then the y-subscript sum.
            MyStringInfo[iCounter].MyDivisionRow.Add(new cDivisionRow(cMatrix.GenerateDenoNum(stringDisplay + "h", EColorName.EAqua_, "" + "3", BracketType_.eNone_), 1f));
            MyStringInfo[iCounter].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum( division + fA, EColorName.Eindianred_, "", BracketType_.eNone_), 1f));
            // Segment 0 is followed by segment 1 inside the same bracket, so only segment 0 gets a
            // joining '+' in this row.
            if (JValue != 1)
            {
                MyStringInfo[iCounter].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            }
            // The substituted row shows the signed h value, so the left segment's minus appears in
            // the number itself.
            MyStringInfo[iCounter].MyDivisionRowA.Add(new cDivisionRow(cMatrix.GenerateDenoNum(h.ToString(), EColorName.EYellow_, "" + "3", BracketType_.eNone_), 1f));
            MyStringInfo[iCounter].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum(f + divisionA, EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            MyStringInfo[iCounter].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            // The result row shows the integral rounded to 4 places.
            MyStringInfo[iCounter].MyDivisionRowB.Add(new cDivisionRow(cMatrix.GenerateDenoNum(sum.ToString(), EColorName.ECornflowerblue, "", BracketType_.eNone_), 1f));
            if (JValue != 1)
            {
                MyStringInfo[iCounter].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            }
        }

        /// <summary>
        /// Allocates new display lists for both groups and the 2×2 segment buffers, each holding
        /// MaxValue points. It must run before any segment is filled or any row added. It does not
        /// reset iCounter or dFinalVCount.
        /// </summary>
        private void InitalizeSimpsons(int MaxValue)
        {
            int k;
            for (k = 0; k < 2; k++)
            {
                MyStringInfo[k] = new cStringInfo();
                MyStringInfo[k].MyInterVals = new List<cDivisionRow>();
                MyStringInfo[k].MyFormula = new List<cDivisionRow>();
                MyStringInfo[k].MyDivisionRow = new List<cDivisionRow>();
                MyStringInfo[k].MyDivisionRowA = new List<cDivisionRow>();
                MyStringInfo[k].MyDivisionRowB = new List<cDivisionRow>();
                int j;
                for (j = 0; j < 2; j++)
                {
                    Simpson1by3Value[k, j] = new cSimpson1by3Rule_();
                    Simpson1by3Value[k, j].fXSimpsonValue = new float[MaxValue];
                    Simpson1by3Value[k, j].fYSimpsonValue = new float[MaxValue];
                }
            }
        }

        /// <summary>
        /// Runs the whole fit and returns the HTML. Example input "0:1:2:3:4:10:11:12:13:14:" loses
        /// its last character and splits into 10 fields, giving X=[0..4] and Y=[10..14]. Parsing
        /// and segmenting come first. Then the Simpson rows and equations are built per group, and
        /// the solve steps come last, each reading values the earlier steps stored in fields.
        /// </summary>
        private string InitalizeValue(string sValues)
        {
            string equa;
            string sFormulaName;
            string sFitFormula;
            int MaxValue;
            int StartIndex;
            int i;
            int k;
            int count;
            // The last character is removed without checking what it is; an empty string throws
            // here.
            sValues = sValues.Remove(sValues.Length - 1, 1);
            string[] seperatedValue = sValues.Split(':');
            // The first half of the fields are X and the second half Y. With an odd field count
            // the Y loop writes one past Yvalues and throws.
            Xvalues = new double[seperatedValue.Length / 2];
            Yvalues = new double[seperatedValue.Length / 2];
            count = 0;
            int dg;
            for (dg = 0; dg < seperatedValue.Length / 2; dg++)
            {
                // Values are parsed as float, so they keep single precision even though they are
                // stored as double. float.Parse follows the current culture's number format.
                Xvalues[dg] = (float.Parse(seperatedValue[dg]));
            }
            for (int xiu = seperatedValue.Length / 2; xiu < seperatedValue.Length; xiu++)
            {
                Yvalues[xiu - seperatedValue.Length / 2] = (float.Parse(seperatedValue[xiu]));
            }

            Length = Yvalues.Length;
            // Points per segment. The four segments share end points and together span
            // 4·(MaxValue-1) intervals. Example: Length 9 gives (8/4)+1 = 3 points each, covering
            // indices 0–8. Length 10 also gives 3 and leaves index 9 out of the integrals. Below 5
            // points the result is 1, and the Simpson step then fails on X[1].
            MaxValue = (((Length - 1) / 4) + 1);
            InitalizeSimpsons(MaxValue);
            count = 0;
            // Group i uses segments 2i and 2i+1: k=0 is the left segment with sign -1, and k=1 is
            // the right segment with sign +1.
            for (i = 0; i < 2; i++)
            {
                int sign = -1;
                for (k = 0; k < 2; k++)
                {
                    // Segments overlap by one point. With MaxValue 3 they start at 0, 2, 4, 6 and
                    // end at 2, 4, 6, 8, so group 0 spans indices 0–4 and group 1 spans 4–8.
                    StartIndex = count * (MaxValue - 1);
                    int EndIndex = StartIndex + MaxValue;
                    Simpson1by3Value[i, k].iSign = sign;
                    for (int fg = StartIndex; fg < EndIndex; fg++)
                    {
                        Simpson1by3Value[i, k].fXSimpsonValue[fg - StartIndex] = (float.Parse(seperatedValue[fg]));
                        // Y is read from the same field offset by Length, that is, from the Y half
                        // of the input.
                        Simpson1by3Value[i, k].fYSimpsonValue[fg - StartIndex] = (float.Parse(seperatedValue[fg + Length]));
                    }
                    sign = 1;
                    count++;
                }

                // TPos marks the point used in the X[TPos]-t weight: the first point of the left
                // segment and the last point of the right one.
                for (int ait = 0; ait < MaxValue; ait++)
                {
                    Simpson1by3Value[i, 0].TPos = 0;
                    Simpson1by3Value[i, 1].TPos = MaxValue - 1;
                }
            }
            equa = "";
            List<cDivisionRow> divisionRowFor = new List<cDivisionRow>();
           
            // The values returned by AddString are not kept. Text reaches equa only through the
            // AddStringToFinal call that follows, so each block keeps the order: starting table,
            // strings, final, ending table.
            equa = cAddString.AddStartingTable("SolutionTable");
                 cAddString.AddString("To fit the Function of Form:", EColorName.Eindianred_, "", "");
            sFitFormula = "Y=A<sub>0</sub>e<sup>λ<sub>1</sub>x</sup>+A<sub>1</sub>e<sup>λ<sub>2</sub>x</sup>";
                cAddString.AddString(sFitFormula, EColorName.EAqua_, "", "");
                    cAddString.AddString("Equation below can be to used to set up sytem of linear system of equation for a<sub>1</sub> and a<sub>2</sub>", EColorName.EAqua_, "", "");
            equa += cAddString.AddStringToFinal("AnswerTable");
            equa += cAddString.AddEndingTable();
            // The generic equation each group yields, with symbolic points x0, x1, x2 in place of
            // numbers.
            sFormulaName = "y(x<sub>0</sub>)+y(x<sub>2</sub>)-2y(x<sub>1</sub>)";
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum(sFormulaName, EColorName.EYellow_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("a<sub>1</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("-", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateSymbol("∫ydx", "x1", "x0", EColorName.Echartreuse),1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EPink_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateSymbol("∫ydx", "x2", "x1", EColorName.Echartreuse), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("a<sub>2</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("-", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateSymbol("∫", "x1", "x0", EColorName.Echartreuse),1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("(x<sub>1</sub>-t)ydx", EColorName.Echartreuse, "", BracketType_.eNone_), 1F));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateSymbol("∫", "x2", "x1", EColorName.Echartreuse),1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("(x<sub>2</sub>-t)ydx", EColorName.Echartreuse, "", BracketType_.eNone_), 1f));
            divisionRowFor.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
            // Renders the row list as one line of HTML in the answer.
            equa += cMatrix.GenerateDivisionRow2(divisionRowFor, "DivisionDTD", true, true, false);
            sFormulaName = "λ<sup>2</sup>=a<sub>1</sub>λ+a<sub>2</sub>";
            equa += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("After finding  a<sub>1</sub> and a<sub>2</sub>", EColorName.EWhite_, "", "");
                   cAddString.AddString("To obtain the value of λ<sub>1</sub> and   λ<sub>2</sub> ", EColorName.EWhite_, "", "");
                cAddString.AddString("We can use below equation.", EColorName.EWhite_, "", "");
                   cAddString.AddString(sFormulaName, EColorName.EWhite_, "", "");
           
                    cAddString.AddString("After thss we will use least saure method for finding A<sub>0</sub> and A<sub>1</sub>.", EColorName.EOrange_, "", "");
            equa += cAddString.AddStringToFinal("AnswerTable");
            equa += cAddString.AddEndingTable();
            // For each group this records the chosen points, the formula with their numbers and
            // the left-hand side. It then adds the two bracketed Simpson terms, the one for a1
            // first and the one for a2 second.
            for (k = 0; k < 2; k++)
            {
                sFormulaName = "y(x<sub>0</sub>)+y(x<sub>2</sub>)-2y(x<sub>1</sub>)";
                // X0 is the left segment's first point, X1 the right segment's first point (shared
                // with the left segment's end), and X2 the right segment's last point.
                MyStringInfo[k].MyInterVals.Add(new cDivisionRow(cMatrix.GenerateDenoNum("Choosing X<sub>0</sub>=" + Simpson1by3Value[k, 0].fXSimpsonValue[0].ToString() + ",X<sub>1</sub>=" + Simpson1by3Value[k, 1].fXSimpsonValue[0].ToString() + ",X<sub>2</sub>=" + Simpson1by3Value[k, 1].fXSimpsonValue[MaxValue - 1].ToString(), EColorName.EChocolate_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum(sFormulaName, EColorName.EYellow_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("a<sub>1</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("-", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                // The limits shown come from each segment's last and first points.
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateSymbol("∫ydx", Simpson1by3Value[k, 0].fXSimpsonValue[MaxValue - 1].ToString(), "x=" + Simpson1by3Value[k, 0].fXSimpsonValue[0].ToString(), EColorName.Echartreuse),1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EPink_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateSymbol("∫ydx", Simpson1by3Value[k, 1].fXSimpsonValue[MaxValue - 1].ToString(), "x=" + Simpson1by3Value[k, 1].fXSimpsonValue[0].ToString(), EColorName.Echartreuse),1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("a<sub>2</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("-", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateSymbol("∫", Simpson1by3Value[k, 0].fXSimpsonValue[MaxValue - 1].ToString(), "x=" + Simpson1by3Value[k, 0].fXSimpsonValue[0].ToString(), EColorName.Echartreuse),1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("(" + Simpson1by3Value[k, 1].fXSimpsonValue[0].ToString() + "-t)ydx", EColorName.Echartreuse, "", BracketType_.eNone_), 1F));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateSymbol("∫", Simpson1by3Value[k, 1].fXSimpsonValue[MaxValue - 1].ToString(), "x=" + Simpson1by3Value[k, 1].fXSimpsonValue[0].ToString(), EColorName.Echartreuse),1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("(" + Simpson1by3Value[k, 1].fXSimpsonValue[MaxValue - 1].ToString() + "-t)ydx", EColorName.Echartreuse, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyFormula.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                // Left-hand side y(x2)+y(x0)-2y(x1), read from the segment ends. Example: y values
                // 5, 7 and 11 at x0, x1 and x2 give 11+5-2·7 = 2.
                string dfh = Simpson1by3Value[k, 1].fYSimpsonValue[MaxValue - 1].ToString() + "+" + Simpson1by3Value[k, 0].fYSimpsonValue[0].ToString() + "-2*" + Simpson1by3Value[k, 0].fYSimpsonValue[MaxValue - 1].ToString();
                double ffh = Simpson1by3Value[k, 1].fYSimpsonValue[MaxValue - 1] + Simpson1by3Value[k, 0].fYSimpsonValue[0] - 2 * Simpson1by3Value[k, 0].fYSimpsonValue[MaxValue - 1];

                ffh = Math.Round(ffh, 4);
                // Stored for the right-hand column B[k,2] of the linear system.
                dLHS[k] = ffh;
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum(dfh, EColorName.EYellow_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(cMatrix.GenerateDenoNum(ffh.ToString(), EColorName.EYellow_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(cMatrix.GenerateDenoNum(ffh.ToString(), EColorName.EYellow_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                // The three rows (symbolic, substituted, numeric) are built in parallel so that
                // they line up term by term.
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("a<sub>1</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("a<sub>1</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("a<sub>1</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                 int bu;
                // Plain integrals of y over the left and right segments, together the coefficient
                // of a1. They fill dFinalValue[4k] and [4k+1]; iCounter equals k at this point.
                for (bu = 0; bu < 2; bu++)
                {
                    Simpons_1_3_RuleArray(Simpson1by3Value[k, bu].fXSimpsonValue, Simpson1by3Value[k, bu].fYSimpsonValue, Simpson1by3Value[k, bu].TPos, Simpson1by3Value[k, bu].iSign,false,bu);
                }
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("a<sub>2</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("a<sub>2</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("a<sub>2</sub>", EColorName.EAqua_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("[", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                // Weighted integrals, together the coefficient of a2. They fill dFinalValue[4k+2]
                // and [4k+3].
                for (int ix = 0; ix < 2; ix++)
                {
                    Simpons_1_3_RuleArray(Simpson1by3Value[k, ix].fXSimpsonValue, Simpson1by3Value[k, ix].fYSimpsonValue, Simpson1by3Value[k, ix].TPos, Simpson1by3Value[k, ix].iSign,true,ix);
                }
                MyStringInfo[k].MyDivisionRow.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowA.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                MyStringInfo[k].MyDivisionRowB.Add(new cDivisionRow(GenerateDenoNum("]", EColorName.EWhite_, "", BracketType_.eNone_), 1f));
                // Points the Simpson output at the next group's rows.
                iCounter++;
            }
            // A[k,0] sums group k's two plain integrals and A[k,1] its two weighted ones, so row k
            // reads dLHS[k] = A[k,0]·a1 + A[k,1]·a2.
            double[,] A = new double[2, 2];
            // Augmented matrix [A | dLHS] for the Gauss step. It is 3×3, but only the top 2×3 is
            // filled, and the solver is given size 2.
            double[,] B = new double[3, 3];
            A[0, 0] = (dFinalValue[0] + dFinalValue[1]);
            A[0, 1] = (dFinalValue[2] + dFinalValue[3]);
            A[1, 0] = (dFinalValue[4] + dFinalValue[5]);
            A[1, 1] = dFinalValue[6] + dFinalValue[7];
            int t;
            for (t = 0; t < 2; t++)
            {
                for (int ji = 0; ji < 2; ji++)
                {
                    B[t, ji] = A[t, ji];
                }
                B[t, 2] = dLHS[t];
            }
            int jip;
            // Emits each group's worked derivation, ending with its equation numbered (1) or (2).
            for (jip = 0; jip < 2; jip++)
            {
                equa += cMatrix.GenerateDivisionRow2(MyStringInfo[jip].MyInterVals, "DivisionDTD", true, true, false);
                equa += cMatrix.GenerateDivisionRow2(MyStringInfo[jip].MyFormula, "DivisionDTD", true, true, false);
                equa += cAddString.AddStartingTable("SolutionTable");
                    cAddString.AddString("Applying the simpson's 1/3 rule shown below", EColorName.EWhite_, "", "");
                equa += cAddString.AddStringToFinalString(1, "AnswerTable");
                equa += cAddString.AddEndingTable();
                equa += cMatrix.GenerateDivisionRow2(MyStringInfo[jip].MyDivisionRow, "DivisionDTD", true, true, false);
                equa += cMatrix.GenerateDivisionRow2(MyStringInfo[jip].MyDivisionRowA, "DivisionDTD", true, true, false);
                equa += cMatrix.GenerateDivisionRow2(MyStringInfo[jip].MyDivisionRowB, "DivisionDTD", true, true, false);
                equa += cAddString.AddStartingTable("");
                cAddString.AddString(dLHS[jip].ToString(), EColorName.EYellow_, "", "");
                        cAddString.AddString("=", EColorName.EWhite_, "", "");
                    cAddString.AddString("=", EColorName.EWhite_, "", "");
                        cAddString.AddString(A[jip, 0].ToString(), EColorName.EYellow_, "", "");
                        cAddString.AddString("a<sub>1</sub>", EColorName.EAqua_, "", "");
                        cAddString.AddString("+", EColorName.EWhite_, "", "");
                        cAddString.AddString(A[jip, 1].ToString(), EColorName.EYellow_, "", "");
                        cAddString.AddString("a<sub>2</sub>", EColorName.EAqua_, "", "");
                        cAddString.AddString("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;--->(" + (1 + (jip)) + ")", EColorName.EOrange_, "", "");
                equa += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
                equa += cAddString.AddEndingTable();
            }
            
                equa += cAddString.AddStartingTable("");
                cAddString.AddString("Solve above system of linear equation 1 & 2 by Gauss Elimaination we get:", EColorName.EOrange_, "", "");
            equa += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            equa += cAddString.AddEndingTable();
            cGauusElimination gaussElimination = new cGauusElimination();
            // solution[0] is taken as a1 and solution[1] as a2. They are read only after this call
            // has filled them.
            equa += gaussElimination.SolveLinearEquation(B, 2,false,"a");
            equa += cAddString.AddStartingTable("");
            double[] solve = new double[2];
            double v;
            // Roots of λ² - a1λ - a2 = 0 are λ = (a1 ± √(a1²+4a2))/2. Example: a1 = 1 and a2 = 2
            // give √9 = 3, so λ1 = 2 and λ2 = -1. A negative a1²+4a2 makes Math.Sqrt return NaN,
            // which then flows into both λ and the matrix below.
            v = ((gaussElimination.solution[0] * gaussElimination.solution[0]) + (4 * gaussElimination.solution[1]));
            v = Math.Sqrt(v);
            solve[0] = ((gaussElimination.solution[0] + v) / 2);
            solve[1] = ((gaussElimination.solution[0] - v) / 2);
            sFormulaName = "λ<sup>2</sup>=a<sub>1</sub>λ+a<sub>2</sub>";
            equa += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("To obtain the value of λ<sub>1</sub> and   λ<sub>2</sub> we use the following quadratic equation.", EColorName.EWhite_, "", "");
                cAddString.AddString(sFormulaName, EColorName.EWhite_, "", "");
                   cAddString.AddString("on solving quadratic equation Value of lamda are:", EColorName.EOrange_, "", "");
                    cAddString.AddString("λ<sub>1</sub>=" + Math.Round(solve[0], 4), EColorName.Echartreuse, "", "");        
                        cAddString.AddString("λ<sub>2</sub>=   " + Math.Round(solve[1], 4), EColorName.Echartreuse, "", "");
            equa += cAddString.AddStringToFinalString(1, "AnswerTable");
            equa += cAddString.AddEndingTable();
            // Design matrix with one row per point and columns e^(λ1 x) and e^(λ2 x), so that
            // AM·[A0, A1] ≈ Y.
            double[,] AM = new double[Length, 2];
            equa += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Create the system of equation using the formula given below.", EColorName.EOrange_, "", "");
                cAddString.AddString(sFitFormula, EColorName.EWhite_, "", "");
                cAddString.AddString("substitute the value of x,y,e,λ<sub>1</sub> and λ<sub>2</sub>.", EColorName.EOrange_, "", "");
                cAddString.AddString("we generate the following matrix where A<sub>0</sub> and A<sub>1</sub> are unknown.", EColorName.EOrange_, "", "");
            equa += cAddString.AddStringToFinalString(1, "AnswerTable");
            equa += cAddString.AddEndingTable();
            for (int ajd = 0; ajd < Length; ajd++)
            {
                // e^(λx) via Math.Pow with base e. Example: λ1 = 2 and x = 0.5 give e ≈ 2.7183.
                AM[ajd, 0] = Math.Pow(Math.E, solve[0] * Xvalues[ajd]);
                AM[ajd, 1] = Math.Pow(Math.E, solve[1] * Xvalues[ajd]);
            }
            equa += "<div>";
            List<CombineMatrix> combineMatrix = new List<CombineMatrix>();
            // Shown as AM times the unknown vector A equals Y.
            combineMatrix.Add(new CombineMatrix(AM, Length, 2));
            combineMatrix.Add(new CombineMatrix("A", 2, 1));
            combineMatrix.Add(new CombineMatrix(Yvalues, Length, 1, "="));
            equa += CMatrixNewDesign.GenerateMatrixList(combineMatrix,"","MatrixNameQR",2);
            equa += "</div>";
            equa += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Solve the above System of equation using least square approximation method.", EColorName.EWhite_, "", "");
            equa += cAddString.AddStringToFinalString(1, "AnswerTable");
            equa += cAddString.AddEndingTable();
            cLeastSquareApproximation lsp = new cLeastSquareApproximation();
            // Least squares over all Length rows for 2 unknowns. FinalSolution[0] is shown as A0
            // and [1] as A1, read after this call.
            equa += lsp.SolveLeastSqaureApproximation<double>(AM, Yvalues, Length, 2);
            equa += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Least square approximation gives the value of A<sub>0</sub> and A<sub>1</sub> .", EColorName.Eindianred_, "", "");
                    cAddString.AddString("A<sub>0</sub>=" + Math.Round(lsp.FinalSolution[0],4), EColorName.Eindianred_, "", "");
                        cAddString.AddString("A<sub>1</sub>=" + Math.Round(lsp.FinalSolution[1],4), EColorName.Eindianred_, "", "");
            
            equa += cAddString.AddStringToFinalString(1, "AnswerTable");
            equa += cAddString.AddEndingTable();
            return equa;
        }

       

        /// <summary>
        /// Builds the empty input grid with Id rows and the columns Index, X and Y. Id must parse
        /// as an integer. It sets Length, which InitalizeValue later recomputes from the data.
        /// </summary>
        public string GenerateInputMatrix(string Id)
        {
            Length = Int32.Parse(Id);
            string[] columnText = new string[] { "Index", "X", "Y" };
            return GenerateEmptyMatrixWithIndex(Length, columnText.Length, "INPUT VALUE MATRIX", columnText, false);
        }

        /// <summary>
        /// Per-segment buffer. It holds the segment's points, the TPos index used in the weighted
        /// integral, and iSign: -1 for the left segment and +1 for the right.
        /// </summary>
        private class cSimpson1by3Rule_
        {
           public  float[] fXSimpsonValue;
            public float[] fYSimpsonValue;
            public int TPos;
            public int iSign;
        }

        /// <summary>
        /// Eight Simpson results, four per group, in the order plain-left, plain-right,
        /// weighted-left, weighted-right; filled through dFinalVCount.
        /// </summary>
        public double[] dFinalValue = new double[8];
        /// <summary>
        /// Left-hand sides y(x0)+y(x2)-2y(x1) of the two equations, one per group.
        /// </summary>
        public double[] dLHS = new double[2];
        /// <summary>
        /// Segment buffers indexed [group, segment]; segment 0 is the left one and segment 1 the
        /// right one.
        /// </summary>
        private cSimpson1by3Rule_[,] Simpson1by3Value = new cSimpson1by3Rule_[2,2];
        /// <summary>
        /// Display rows per group, written by InitalizeValue and Simpons_1_3_RuleArray and emitted
        /// in the final loop.
        /// </summary>
        private cStringInfo [] MyStringInfo = new cStringInfo[2];
        /// <summary>
        /// Rows of one group's derivation: the chosen points, the formula, then the symbolic,
        /// substituted and numeric versions of its equation.
        /// </summary>
        class cStringInfo
        {
            public List<cDivisionRow> MyInterVals;
            public List<cDivisionRow> MyFormula;
            public List<cDivisionRow> MyDivisionRow;
            public List<cDivisionRow> MyDivisionRowA;
            public List<cDivisionRow> MyDivisionRowB;
        }
    }
}
