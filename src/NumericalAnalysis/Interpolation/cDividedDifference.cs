/*
 * Builds a step-by-step worked solution for Newton divided-difference interpolation as markup.
 * GenerrateDividedFormula parses the point to evaluate, loads the X and Y values through the
 * inherited InitalizeValue, and computes every divided difference order by order. Each value is
 * stored under its bracket label in MyDivideDifference and also in a per-order ForwardTable_ in
 * MyForwardDiff, and a display row is appended showing its formula, substitution and rounded
 * result. FillNewtonMatrix then lays the order tables out as a staggered triangle, and
 * GenerateFormula looks up the top-row differences by label to write and evaluate the Newton
 * polynomial. Both of those methods read state filled by the first, so they must run after it.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using System;
using System.Collections.Generic;
using System.Linq;
using Common = MathWebsiteCommon.MatriX.cMatrix;
namespace NumericalAnalysis.Interpolation
{
    public class cDividedDifference : cNewtonBackwardForwardMatrix
    {    
        /// <summary>
        /// One table per difference order: index 0 holds first-order differences and index k holds
        /// order k+1. It is sized Length-1, so the highest order, which spans all points, has its
        /// own slot.
        /// </summary>
        ForwardTable_[] MyForwardDiff;

        /// <summary>
        /// Divided differences keyed by their exact bracket label, such as
        /// [X&lt;sub&gt;0&lt;/sub&gt;,X&lt;sub&gt;1&lt;/sub&gt;]. Higher orders and GenerateFormula
        /// find lower-order values by rebuilding the same label string, so the label format must
        /// stay identical everywhere it is built.
        /// </summary>
        Dictionary<string, double> MyDivideDifference = new Dictionary<string, double>();
       
        /// <summary>
        /// Sequence number of each label, taken from DictCounter in the order the values are
        /// computed.
        /// </summary>
        Dictionary<string, int> MyDivideDifferencePos = new Dictionary<string, int>();
        int iDictCounter;
        /// <summary>
        /// Point at which GenerateFormula evaluates the interpolating polynomial.
        /// </summary>
        double dValueTofind;
        /// <summary>
        /// Places order k in column k, starting at row k+1 and stepping down two rows at a time, so
        /// each value sits between the two values it was derived from. For 3 points, [X0,X1] goes
        /// to row 2 and [X1,X2] to row 4 of column 1, and [X0,X1,X2] goes to row 3 of column 2. The
        /// iDecimalPlace argument is not read.
        /// </summary>
        public override string FillNewtonMatrix(int iDecimalPlace = 4)
        {
          
           

            int MyColumn = Length + 2;
            // Using 2*Length rows leaves room for the first-order column, whose last entry lands
            // at row 2*Length-2.
            int MyRow = 2 * Length;
            string sLabel = "Newton Forward Table";
            DeltaV = new string[MyRow, Length];

         
            for (int i = 0; i < MyRow; i++)
            {
                for (int j = 0; j < Length; j++)
                {
                    // Every cell starts with this marker, and only the cells assigned below
                    // replace it.
                    DeltaV[i, j] = "XYZ";
                }
            }

            int RowPointer = 2;
            int ColPointer = 2;
            int ExpressionCounter = 1;
          foreach(ForwardTable_ item in MyForwardDiff)
            {
              ColPointer=  RowPointer;
                int Counter2 = 0;
                for (int i = 0; i < item.Expression.Count; i++)
                {
                  
                    // Cell text is the bracket label followed by = and the unrounded value.
                    DeltaV[ColPointer, ExpressionCounter] = item.Expression[i]+"="+item.MyValue[i].ToString();
                    ColPointer += 2;
                    Counter2++;
                }
               
                RowPointer++;
                ExpressionCounter++;
            }


            isMouseOver = false;
            return FillEmptyMatrix(MyRow, MyColumn, sLabel);
        }
      


        /// <summary>
        /// Creates the order table at Index with empty lists before AddStringAndValue fills it. It
        /// is called once per order.
        /// </summary>
        void InitalizeDiffTable(int Index)
        {
            MyForwardDiff[Index] = new ForwardTable_();
            MyForwardDiff[Index].Expression = new List<string>();
            MyForwardDiff[Index].MyValue = new List<double>();
        }
        /// <summary>
        /// Returns the current count and then increments it, giving 0, 1, 2 and so on across one
        /// instance.
        /// </summary>
        int DictCounter()
        {
           return iDictCounter++;
        }

        /// <summary>
        /// sValueToFind goes through double.Parse, which throws FormatException on non-numeric
        /// text. At least two points are needed, because with fewer MyForwardDiff has no slot for
        /// InitalizeDiffTable(0). Labels are added with Dictionary.Add to instance dictionaries
        /// that start empty only once, so one instance serves one call, and a repeated label throws
        /// ArgumentException.
        /// </summary>
        public string GenerrateDividedFormula ( string Values , string sValueToFind)
        {
             
            dValueTofind = double.Parse(sValueToFind);
            InitalizeValue(Values, "1");
            List<cMatrix.cDivisionRow> lstDivisionRow = new List<cMatrix.cDivisionRow>();
          string FinalDataX=  "";
            MyForwardDiff = new ForwardTable_[Length-1];
              InitalizeDiffTable(0);
            for (int i=1;i<Length;i++)
            {
                lstDivisionRow = new List<cMatrix.cDivisionRow>();

                // First-order difference of neighbouring points. Dividing Y[i-1]-Y[i] by
                // X[i-1]-X[i] equals (Y[i]-Y[i-1])/(X[i]-X[i-1]). Equal X values divide by zero,
                // which for double gives infinity or NaN rather than an exception. Example with
                // X=1,2,4 and Y=1,4,16: [X0,X1]=3 and [X1,X2]=6.
                double dValue = (Yvalues[i - 1] - Yvalues[i]) / (Xvalues[i - 1] - Xvalues[i]);
                string Exp = "["+"X<sub>" + (i - 1).ToString() + "</sub>,X<sub>" + (i).ToString() + "</sub>]";
                string Numerator = "Y<sub>" + (i - 1).ToString() + "</sub>-Y<sub>" + (i).ToString() + "</sub>";
                string Denominator = "X<sub>" + (i - 1).ToString() + "</sub>-X<sub>" + (i).ToString() + "</sub>";

                MyDivideDifference.Add(Exp, dValue);
                MyDivideDifferencePos.Add(Exp,DictCounter());
                MyForwardDiff[0].AddStringAndValue(Exp, dValue, 3);
                // The row shows the label, the symbolic fraction and the value rounded to 3
                // places, while the stored value stays unrounded.
                lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Exp, EColorName.EAqua_, ""), 1));
                lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(" = ", EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
                lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Numerator, EColorName.Echartreuse, Denominator), 1));
                lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(" = ", EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
                lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(dValue, 3).ToString(), EColorName.EOrange_,""), 1));
               
               
                FinalDataX += cMatrix.GenerateDivisionRow2(lstDivisionRow, "DivisionDTD");
            }
            FinalDataX += cAddString.AddStartingTable("");
            cAddString.AddString("While calculating below values first bracketed value will exclude last element and second bracketed value will exclude first element.", EColorName.Eindianred_,"","");
            cAddString.AddString("Then substitute value of brackets which are already calculated.",  EColorName.EChocolate_, "", "");
            cAddString.AddString("Denominator will be the difference of Firt element and last element in bracket.",  EColorName.EYellow_, "", "");
            FinalDataX += cAddString.AddEndingTable();
            FinalDataX += cAddString.AddStringToFinalString(1, "AnswerTable");

            // NoOfFormula is the number of points in a bracket, from 3 up to Length.
            // LowerIndexMover equals NoOfFormula-3, so table LowerIndexMover+1 receives this
            // order.
            int NoOfFormula = 3;
            int LowerIndexMover = 0;
            for (;NoOfFormula <= Length;NoOfFormula++)
            {
                InitalizeDiffTable(LowerIndexMover+1);
                           // Runs Length-NoOfFormula+1 times, once for each window of NoOfFormula
                           // consecutive points.
                           for (int i=0;i<Length -2 - LowerIndexMover;i++)
                {
                    string Ex1 = "[";
                    string Ex2 = "[";
                    string Ex3 = "[";
                    // Ex1 lists points i to i+NoOfFormula-1, Ex2 drops the last point and Ex3
                    // drops the first. Both are one order lower and were stored in an earlier
                    // pass, which is why bracket sizes are processed in increasing order.
                    for (int iInnerCount = i; iInnerCount < NoOfFormula + i; iInnerCount++)
                    {
                        Ex1 += "X<sub>" + iInnerCount.ToString()  +"</sub>,";
                        if (iInnerCount!= NoOfFormula -1+i) { 
                        Ex2 += "X<sub>" + iInnerCount.ToString() + "</sub>,";
                        }
                        if (iInnerCount != i) { 
                        Ex3 += "X<sub>" + iInnerCount.ToString() + "</sub>,";
                        }
                    }
                  

                   
                    // Replaces the trailing comma with the closing bracket.
                    Ex2 = Ex2.Remove(Ex2.Length - 1, 1) + "]";
                    Ex3 = Ex3.Remove(Ex3.Length - 1, 1) + "]";
                    Ex1 = Ex1.Remove(Ex1.Length - 1, 1) + "]";
                 
                    // Continuing the example, [X0,X1,X2] = (3-6)/(X0-X2) = -3/(1-4) = 1. Numerator
                    // and denominator are both reversed relative to the usual form, so the
                    // quotient is the same.
                    double ans = MyDivideDifference[Ex2]- MyDivideDifference[Ex3];
                     ans /= (Xvalues[i] - Xvalues[NoOfFormula-1 +i]);
                   
                    MyDivideDifference.Add(Ex1, ans);
                    MyDivideDifferencePos.Add(Ex1, DictCounter());
                    MyForwardDiff[LowerIndexMover + 1].AddStringAndValue(Ex1,ans, 3);
                    string Exx4 = "X<sub>" + i.ToString() + "</sub>-X<sub>" + (NoOfFormula -1+ i).ToString() + "</sub>";
                    lstDivisionRow = new List<cMatrix.cDivisionRow>();

                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Ex1, EColorName.EAqua_, ""), 1));
                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(" = ", EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Ex2+"-"+ Ex3, EColorName.Echartreuse, Exx4), 1));
                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(" = ", EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
                    // This intermediate shows the two lower values rounded to 3 places over the
                    // raw X difference.
                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(MyDivideDifference[Ex2], 3).ToString() + "-" + Math.Round(MyDivideDifference[Ex3], 3).ToString(), EColorName.EWhite_, (Xvalues[i] - Xvalues[NoOfFormula -1+ i]).ToString()), 1));
                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(" = ", EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
                    lstDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(ans,3).ToString(), EColorName.EOrange_,""), 1));

                    FinalDataX += cMatrix.GenerateDivisionRow2(lstDivisionRow, "DivisionDTD");
                }
                LowerIndexMover++;
            }
            FinalDataX += cAddString.AddStartingTable("");
            cAddString.AddString("Now Substitute all values calculated value into the Table below.", EColorName.EYellow_, "", "");
            FinalDataX += cAddString.AddEndingTable();
            FinalDataX += cAddString.AddStringToFinalString(1, "AnswerTable");
            // A fixed marker separates the step markup from the triangle-table markup built from
            // MyForwardDiff.
            FinalDataX += "#@#"+FillNewtonMatrix();

            FinalDataX += GenerateFormula();
            return FinalDataX;

        }

        /// <summary>
        /// Writes Newton's form f(x) = Y0 + sum over k of (x-X0)...(x-X(k-1)) times [X0..Xk] on
        /// three lines: symbolic, with X values substituted, and with each term evaluated at
        /// dValueTofind. The total follows on a final line. Only the top-row differences, those
        /// starting at X0, are used.
        /// </summary>
        string GenerateFormula()
        {
            EColorName[] EDisplayColor = { EColorName.EAqua_, EColorName.Echartreuse, EColorName.Eindianred_, EColorName.EYellow_, EColorName.EWhite_ };

            string FinalData = cAddString.AddStartingTable("");

            cAddString.AddString("f(x)", EColorName.EAqua_ , "","");
            cAddString.AddString("=", EColorName.EPink_, "", "");
            cAddString.AddString("Y<sub>" + (0).ToString() + "</sub>", EColorName.ECornflowerblue, "", "");
            cAddString.AddString("+", EColorName.EPink_, "", "");
            List<string> AnsList = new List<string>();
            List<string>AnsList2 = new List<string>();    
            int bri = 1;
            double dfAns = Yvalues[0];
            // bri equals k on each pass, so the product runs over X0 to X(k-1) and l3 names the
            // difference over X0 to Xk.
            for (int k=1;k<Length;k++)
            {
                double dInnerAns = 1;
                string l = "";
                string l2 = "";
                string l3 = "[";
                for (int i=0;i<bri;i++)
                {
                 l +=("(X-X<sub>" + i.ToString()+ "</sub>)");
                   l2 += ("(X-" + Xvalues[i].ToString() + ")");
                    l3 += ("X<sub>" + i.ToString()+ "</sub>,");
                    // Accumulates (x-X0)...(x-X(k-1)) at the requested point.
                    dInnerAns *= (dValueTofind - Xvalues[i]);
                }
                l3 += ("X<sub>" + bri.ToString() + "</sub>,");
                // l3 must match the key built in GenerrateDividedFormula character for character,
                // otherwise the lookup throws KeyNotFoundException.
                l3 = l3.Remove(l3.Length - 1, 1) + "]";
                // Colours cycle through the five-entry array by term number.
                cAddString.AddString(l + l3, EDisplayColor[bri % 5], "", "");
                AnsList.Add(l2 +"("+Math.Round( MyDivideDifference[l3],3)+")");
                // The sum uses unrounded differences, and only the displayed terms are rounded.
                // Example with X=1,2,4 and Y=1,4,16 at x=3: 1 + (3-1)*3 + (3-1)(3-2)*1 = 9.
                dfAns += dInnerAns * MyDivideDifference[l3];
                AnsList2.Add(Math.Round(dInnerAns * MyDivideDifference[l3], 3).ToString());
                // Leaves out the plus sign after the last term.
                if (k!=Length-1) { 
                    cAddString.AddString("+", EColorName.EPink_, "", "");
                }
                bri++;
            }
            FinalData += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            FinalData += cAddString.AddEndingTable();

            FinalData += cAddString.AddStartingTable("");
            cAddString.AddString("f(x)", EColorName.EAqua_, "", "");
            cAddString.AddString("=", EColorName.EPink_, "", "");
            cAddString.AddString(Yvalues[0].ToString() , EColorName.ECornflowerblue, "", "");
            cAddString.AddString("+", EColorName.EPink_, "", "");
             bri = 1;
            foreach(string item in AnsList)
            {
                cAddString.AddString(item, EDisplayColor[bri % 5], "", "");
                if (bri != AnsList.Count) { 
                    cAddString.AddString("+", EColorName.EPink_, "", "");
                }
                ++bri;
            }
            FinalData += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            FinalData += cAddString.AddEndingTable();

            FinalData += cAddString.AddStartingTable("");
            cAddString.AddString("f(" + dValueTofind.ToString() + ")", EColorName.EAqua_, "", "");
            cAddString.AddString("=", EColorName.EPink_, "", "");
            cAddString.AddString(Yvalues[0].ToString() , EColorName.ECornflowerblue, "", "");
            cAddString.AddString("+", EColorName.EPink_, "", "");
            bri = 1;
            foreach (string item in AnsList2)
            {
                cAddString.AddString(item, EDisplayColor[bri % 5], "", "");
                // AnsList and AnsList2 each get one entry per k, so comparing against
                // AnsList.Count also ends this line correctly.
                if (bri != AnsList.Count)
                {
                    cAddString.AddString("+", EColorName.EPink_, "", "");
                }
                ++bri;
            }
            FinalData += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            FinalData += cAddString.AddEndingTable();

            FinalData += cAddString.AddStartingTable("SolutionTable");
            cAddString.AddString("f(" + dValueTofind.ToString() + ")", EColorName.EAqua_, "", "");
            cAddString.AddString("=", EColorName.EPink_, "", "");
            // The final result is printed without rounding.
            cAddString.AddString(dfAns.ToString(), EColorName.Echartreuse, "", "");
            FinalData += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            FinalData += cAddString.AddEndingTable();

            return FinalData;

        }
    }
}
