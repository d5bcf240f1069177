/*
 * Builds a step-by-step worked solution, as markup with sub and sup tags, for Hermite
 * interpolation at one point from tabulated x, y and y' values. HermiteInterpolation drives the
 * steps in order. InitalizeValue parses the input and sizes the shared arrays, then the general
 * and expanded formulas are emitted. Next, SubstituteAndCalculateValues builds each Lagrange basis
 * polynomial l_i and its derivative, FindTheExpressionValue evaluates l_i at the target and l'_i
 * at its own node, and ExpandEquation2 substitutes those numbers and sums them. The steps pass
 * data only through instance fields, and each later step reads by node index the lists an earlier
 * step filled, so the call order matters.
 */
using System;
using System.Collections.Generic;
using MathAlgoLibrary;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteCommon.MatriX;
using static MathWebsiteDll.MathGLibrary.cCommonMaths;

namespace NumericalAnalysis.Interpolation
{
    /// <summary>
    /// Renders Hermite interpolation on top of CLagrangesInterpolation. It calls unqualified
    /// helpers such as GenerateFunction2, GenerateFunction3, SolveExpression, AddExpression,
    /// MultiplyTwoFunction and FindPloyinomialDerivative to build, multiply, differentiate, print
    /// and evaluate polynomials.
    /// </summary>
    public class CHermiteInterpolation : CLagrangesInterpolation
    {

        /// <summary>
        /// Basis polynomial l_i for each node. SubstituteAndCalculateValues appends these in node
        /// order, so entry i is read as l_i later.
        /// </summary>
        List<cAllExpression_> MyHermiteLangranges = new List<cAllExpression_>();
        /// <summary>
        /// Values l_i(ValueTofind), added by FindTheExpressionValue in node order and read by index
        /// in ExpandEquation2.
        /// </summary>
        List<double> HermiteLangSolution = new List<double>();
        /// <summary>
        /// Values l'_i(x_i), each derivative evaluated at its own node, added by
        /// FindTheExpressionValue and read by index in ExpandEquation2.
        /// </summary>
        List<double> HermiteLangDerivativeSolution = new List<double>();
        /// <summary>
        /// Number of nodes. GenerateInputMatrix sets it from the requested row count, and
        /// InitalizeValue resets it to the number of parsed rows.
        /// </summary>
        int Length;
        /// <summary>
        /// Parallel arrays indexed by node: x_i, y_i and the given derivative y'_i.
        /// </summary>
        float[] Xvalues, Yvalues,YDvalues;
        /// <summary>
        /// The x at which the interpolating polynomial is evaluated.
        /// </summary>
        float ValueTofind;
        /// <summary>
        /// Derivative of each basis polynomial, stored at its node index. The array is created in
        /// InitalizeValue and filled in SubstituteAndCalculateValues.
        /// </summary>
        List<cExpression_>[] MyHermiteLangrangesDerivative;
        /// <summary>
        /// Returns an empty input table with one row per node and the columns Index, X, Y, Y'. Id
        /// must be an integer string, or int.Parse throws.
        /// </summary>
        public override string GenerateInputMatrix(string Id)
        {
            Length = int.Parse(Id);
            string[] tableTitle = new string[] { "Index", "X", "Y", "Y'" };
            return cMatrix.GenerateEmptyMatrixWithIndex(Length, 4, "INPUT VALUE MATRIX", tableTitle);
        }
        /// <summary>
        /// Values is the serialized input table (see InitalizeValue) and valuTofind_ is the target
        /// x. The returned string concatenates every step of the solution in display order.
        /// </summary>
        public string HermiteInterpolation(string Values,string valuTofind_)
        {
            // ValueTofind must be set before the evaluation steps, which all read this field.
            ValueTofind = float.Parse(valuTofind_);
            // Must run first: it sets Length, the node arrays and the derivative array that every
            // later step uses.
            InitalizeValue(Values);
            // Each heading is passed through AddString, whose return value is discarded. The
            // markup appended to st comes from AddStartingTable, AddStringToFinalStringArray and
            // AddEndingTable.
            string st = cAddString.AddStartingTable();
            cAddString.AddString("Hermite interpolation formula is:");

            st += cAddString.AddStringToFinalStringArray(1, "AnswerTable");
            st += cAddString.AddEndingTable();
            st += GenerateEquation();
            
            st += cAddString.AddStartingTable();
            cAddString.AddString("Hermite interpolation formula for n= "+Length.ToString() + " is:");

            st += cAddString.AddStringToFinalStringArray(1, "AnswerTable");
            st += cAddString.AddEndingTable();
            // n is the last node index, so 3 nodes give n = 2 and the subscript 2n+1 = 5.
            st += GenerateEquation(Length-1, (Length-1).ToString());


            st += cAddString.AddStartingTable();
            cAddString.AddString("On expanding formula becomes:");

            st += cAddString.AddStringToFinalStringArray(1, "AnswerTable");
            st += cAddString.AddEndingTable();
            st += ExpandEquation(Length - 1);
            st += ValuesToFindExpress();
            /*Print value*/
            st += GenerateValueForSolution(valuTofind_);




            st += cAddString.AddStartingTable();
            cAddString.AddString("Solve Above Expression:");

            st += cAddString.AddStringToFinalStringArray(1, "AnswerTable");

            st += cAddString.AddEndingTable();
            // Fills HermiteLangSolution and HermiteLangDerivativeSolution, which ExpandEquation2
            // indexes next.
            st += FindTheExpressionValue();


            st += cAddString.AddStartingTable();
            cAddString.AddString("Substitute above value in Hermite interpolation formula:");

            st += cAddString.AddStringToFinalStringArray(1, "AnswerTable");
            st += cAddString.AddEndingTable();
            st += ExpandEquation2(Length - 1);
            return st;
        }
        /// <summary>
        /// The first loop evaluates each l_i at the target and the second evaluates each l'_i at
        /// its own node. Both show the substituted expression and the value, and append the
        /// unrounded value to the matching solution list.
        /// </summary>
        string FindTheExpressionValue()
        {
            string ost = "";
            for (int i = 0; i < Length; i++)
            {
                List<cMatrix.cDivisionRow> r_1 = new List<cMatrix.cDivisionRow>();

                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("l<sub>" + i.ToString() + "</sub>(x)", EColorName.Echartreuse)));
                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("l<sub>" + i.ToString() + "</sub>(" + ValueTofind.ToString() + ")", EColorName.Echartreuse)));
                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));

                string ttr = GenerateFunction3(MyHermiteLangranges[i].MyExpress, "", ValueTofind.ToString());
                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(ttr, EColorName.ECornflowerblue)));
                // The full-precision value is stored for the final sum. Only the displayed copy is
                // rounded to four places.
                double ss= (SolveExpression<float>(MyHermiteLangranges[i].MyExpress, ValueTofind));
                HermiteLangSolution.Add(ss);
                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
                r_1.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(ss, 4).ToString(), EColorName.EOrange_)));
                ost += (cMatrix.GenerateDivisionRow2(r_1, "DivisionDTD"));
            }

            // l'_i is evaluated at x_i rather than at the target because the Hermite formula uses
            // the constant l'_i(x_i) in its first sum.
            for (int i = 0; i < Length; i++)
            {
                List<cMatrix.cDivisionRow> r = new List<cMatrix.cDivisionRow>();

                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("l'<sub>" + i.ToString() + "</sub>(x<sub>"+i.ToString()+"</sub>)", EColorName.Echartreuse)));
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("l'<sub>" + i.ToString() + "</sub>(" + Xvalues[i].ToString() + ")", EColorName.Echartreuse)));
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));

             
                
                string tt = GenerateFunction3(MyHermiteLangrangesDerivative[i], "", Xvalues[i].ToString());
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(tt, EColorName.ECornflowerblue)));
                double ds = (SolveExpression(MyHermiteLangrangesDerivative[i], Xvalues[i]));
                HermiteLangDerivativeSolution.Add(ds);

                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(ds,4).ToString(), EColorName.EOrange_)));
                ost += (cMatrix.GenerateDivisionRow2(r, "DivisionDTD"));

            }
            return ost;
        }
        /// <summary>
        /// Lists every l'_i(x) on one row. It reads MyHermiteLangrangesDerivative, so it must
        /// follow SubstituteAndCalculateValues.
        /// </summary>
        string GenerateDerivative()
        {
            List<cMatrix.cDivisionRow> r = new List<cMatrix.cDivisionRow>();
            for (int i = 0; i < Length; i++)
            {
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("l'<sub>" + i.ToString() + "</sub>(x)", EColorName.Echartreuse)));
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
                string tt = GenerateFunction2(MyHermiteLangrangesDerivative[i], "", "x");
                r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(tt, EColorName.ECornflowerblue)));
                // Commas separate the entries, with none after the last.
                if (i < Length - 1)
                {
                    r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(",", EColorName.EPink_)));
                }
            }
            return cMatrix.GenerateDivisionRow2(r, "DivisionDTD");
        }
        /// <summary>
        /// Emits the derivation of each basis polynomial and then their derivatives. Each
        /// SubstituteAndCalculateValues call appends to MyHermiteLangranges, so the loop has to go
        /// in index order.
        /// </summary>
        string GenerateValueForSolution(string valuTofind_)
        {
            // This reparses the same text that set ValueTofind, giving the same value.
            float ValueToFind = float.Parse(valuTofind_);
            string ost = "";
            for(int i = 0; i < Length; i++)
            {
                ost += SubstituteAndCalculateValues(i, ValueToFind);
            }
            ost += cAddString.AddStartingTable();
            cAddString.AddString("Derivative of above are :");

            ost += cAddString.AddStringToFinalStringArray(1, "AnswerTable");
            ost += cAddString.AddEndingTable();
            ost += GenerateDerivative();
            return ost;

        }
        /// <summary>
        /// Lists the quantities still to compute, l_0(x)…l_{n}(x) followed by l'_0(x)…l'_{n}(x), as
        /// one comma-separated string.
        /// </summary>
        string ValuesToFindExpress()
        {
            string st = "";
            string st2 = "";

            for (int i = 0; i < Length; i++)
            {
                st += "l<sub>" + i.ToString() + "</sub>(x),";
                st2 += "l'<sub>" + i.ToString() + "</sub>(x),";
            }
            string oksp = "";
            st += st2;
            // Drops the trailing comma. With Length 0 nothing was added, and Remove(-1, 1) throws.
            st = st.Remove(st.Length - 1, 1);

            oksp += cAddString.AddStartingTable();
            cAddString.AddString("To calculate above equation we need to calculate following thing first:");
            cAddString.AddString(st, EColorName.EYellow_);

            oksp += cAddString.AddStringToFinalStringArray(1, "AnswerTable");

            oksp += cAddString.AddEndingTable();


            return oksp;
        }
        /// <summary>
        /// Builds l_Index(x) = Π_{i≠Index}(x−x_i) / Π_{i≠Index}(x_Index−x_i) as a polynomial,
        /// stores it and its derivative, and returns the display rows. For example, nodes 1, 2, 4
        /// with Index 0 give (x−2)(x−4)/((1−2)(1−4)) = (x²−6x+8)/3.
        /// </summary>
        string SubstituteAndCalculateValues(int Index, float ValueToFind)
        {
            List<cMatrix.cDivisionRow> r = new List<cMatrix.cDivisionRow>();
            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("l<sub>" + Index.ToString() + "</sub>(x)", EColorName.EOrange_)));
            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
            string st1 = "", st2 = "";
            // Symbolic form with subscripts only. Numbers are substituted in the second pass.
            for (int i = 0; i < Length; i++)
            {
                if (Index != i)
                {
                    
                    st1 = st1 + "(X-X<sub>" + i.ToString() + "</sub>)";
                    st2 = st2 + "(X<sub>" + Index.ToString() + "</sub>-X<sub>" + i.ToString() + "</sub>)";
                }
            }
            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(st1,EColorName.EYellow_,st2)));
            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
            st1 = "";st2 = "";
             int stop = 0;
            float finans = 1;
            // One slot per node. The Length−1 factors fill slots 0..Length−2, and the last slot
            // holds the constant 1/denominator.
            cAllExpression_[] allexp = new cAllExpression_[Length];
            for(int i = 0; i < Length; i++){
                  allexp[i] = new cAllExpression_();
                allexp[i].MyExpress = new List<cExpression_>();
            }
            for (int i = 0; i < Length; i++)
            {
                if (Index != i)
                {
                    // These two terms form the linear factor shown as (x − x_i).
                    allexp[stop].MyExpress.Add(AddExpression(1, 1));
                    allexp[stop].MyExpress.Add(AddExpression(0, -Xvalues[i]));
                    st1 = st1 + "(x-" + Xvalues[i].ToString() + ")";
                    st2 = st2 + "(" + Xvalues[Index].ToString() + "-" + Xvalues[i].ToString() + ")";
                    // Denominator product. A repeated x value makes it zero, and the float
                    // division below then gives infinity rather than throwing.
                    finans *= (Xvalues[Index] - Xvalues[i]);
                    stop++;
                }
            }
            // After the loop stop equals Length−1, so the constant goes in the last slot. With a
            // single node, l_0 is just the constant 1.
            allexp[stop].MyExpress.Add(AddExpression(0, 1 / finans));
            // Multiplies every slot into allexp[0] in place. For the example above,
            // (x−2)(x−4)·(1/3) leaves x²/3 − 2x + 8/3 in slot 0.
            for(int i = 1; i < Length; i++)
            {
                MultiplyTwoFunction(ref allexp[0].MyExpress, allexp[i].MyExpress);
            }
            // Appended rather than indexed, so callers must process indices in ascending order for
            // entry i to be l_i.
            MyHermiteLangranges.Add(allexp[0]);
            MyHermiteLangrangesDerivative[Index] = new List<cExpression_>();
            // The derivative list is stored at Index, so it stays aligned with the node regardless
            // of call order.
            MyHermiteLangrangesDerivative[Index] = FindPloyinomialDerivative(allexp[0].MyExpress);
            cAllExpression_ ans = new cAllExpression_();


            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(st1, EColorName.EWhite_, st2)));
            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
            string t = GenerateFunction2(allexp[0].MyExpress,"","x");
            r.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(t, EColorName.EAqua_)));



            return cMatrix.GenerateDivisionRow2(r, "DivisionDTD");
        }
        /// <summary>
        /// Shows the general Hermite formula. A length of 0, the default and also the value passed
        /// when there is one node, keeps the symbolic subscript 2n+1. Otherwise the subscript is
        /// 2·length+1.
        /// </summary>
        string GenerateEquation(int length=0, string sLength="n")
        {
            string   LengthRow = "2n+1";
            if (length != 0)
            {

                LengthRow = (length * 2 + 1).ToString();
            }

            string s = cMatrix.GenerateDivisionRow2(new List<cMatrix.cDivisionRow>()
            {
                new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("H<sub>" + LengthRow + "</sub>(x)", EColorName.ECornflowerblue)),
                new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)),
                new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∑", sLength, "i=0", EColorName.EYellow_)),
                new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("[1-2(x-x<sub>i</sub>)l'<sub>i</sub>(x<sub>i</sub>)][l<sub>i</sub>(x)]<sup>2</sup>y<sub>i</sub>", EColorName.EOrange_)),
                new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)),
                new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∑", sLength, "i=0", EColorName.EYellow_)),
                new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("(x-x<sub>i</sub>)[l<sub>i</sub>(x)]<sup>2</sup>y'<sub>i</sub>", EColorName.Echartreuse))
            }, "DivisionDTD");
            return s;

        }
        /// <summary>
        /// Writes the formula with each index 0..length spelled out: the y terms first, then the y'
        /// terms.
        /// </summary>
        string ExpandEquation(int length = 0)
        {
          
            string LengthRow = (length * 2 + 1).ToString();
            List<cMatrix.cDivisionRow> rr = new List<cMatrix.cDivisionRow>();
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("H<sub>" + LengthRow + "</sub>(x)", EColorName.ECornflowerblue)));
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));


            for (int i = 0; i <= length; i++)
            {
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("[1-2(x-x<sub>" + i.ToString() + "</sub>)l'<sub>" + i.ToString() + "</sub>(x<sub>"+i.ToString()+"</sub>)][l<sub>"+i.ToString()+"</sub>(x)]<sup>2</sup>y<sub>"+i.ToString()+"</sub>", EColorName.EOrange_)));
                // Every term of the first sum gets a plus, because the second sum always follows.
                // In the second sum the last term gets none.
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }

            for (int i = 0; i <= length; i++)
            {
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("(x-x<sub>" + i.ToString() + "</sub>)[l<sub>"+i.ToString()+"</sub>(x)]<sup>2</sup>y'<sub>" + i.ToString() + "</sub>", EColorName.Echartreuse)));
                if(i!=length)
                    rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }
            string s =cMatrix.GenerateDivisionRow2(rr, "DivisionDTD");
            return s;

        }
        /// <summary>
        /// Three rows follow. The first substitutes nodes, data and the computed l_i(target) and
        /// l'_i(x_i) with x left symbolic. The second also substitutes the target and squares l_i.
        /// The third gives each term's value, and a last row gives the total.
        /// </summary>
        string ExpandEquation2(int length = 0)
        {
            string LengthRow = (length * 2 + 1).ToString();
            List<cMatrix.cDivisionRow> rr = new List<cMatrix.cDivisionRow>();
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("H<sub>" + LengthRow + "</sub>(x)", EColorName.ECornflowerblue)));
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));

            for (int i = 0; i <= length; i++)
            {
                // The bracketed value here is l_i at the target, not l_i(x). The exponent 2 is
                // shown rather than applied.
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("[1-2(x-" + Xvalues[i].ToString() + ")"+Math.Round(HermiteLangDerivativeSolution[i],4).ToString()+"][" + Math.Round(HermiteLangSolution[i],4).ToString() + "]<sup>2</sup>"+Yvalues[i].ToString(), EColorName.EOrange_)));
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }

            for (int i = 0; i <= length; i++)
            {
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("(x - " + Xvalues[i].ToString() + ")[" + Math.Round(HermiteLangSolution[i], 4).ToString() + "] <sup>2</sup>" + YDvalues[i].ToString(), EColorName.Echartreuse)));
                if (i != length)
                    rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }
            string s = cMatrix.GenerateDivisionRow2(rr, "DivisionDTD");

            rr = new List<cMatrix.cDivisionRow>();
            // Same terms with the target substituted and l_i already squared.
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("H<sub>" + LengthRow + "</sub>("+ValueTofind.ToString()+")", EColorName.ECornflowerblue)));
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));

            for (int i = 0; i <= length; i++)
            {
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("[1-2(" + ValueTofind.ToString() + "-" + Xvalues[i].ToString() + ")" + Math.Round(HermiteLangDerivativeSolution[i], 4).ToString() + "][" + Math.Round(Math.Pow(HermiteLangSolution[i],2), 4).ToString() + "]" + Yvalues[i].ToString(), EColorName.EOrange_)));
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }

            for (int i = 0; i <= length; i++)
            {
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("(" + ValueTofind.ToString() + "-" + Xvalues[i].ToString() + ")["+ Math.Round(Math.Pow(HermiteLangSolution[i], 2),4).ToString() + "]" + YDvalues[i].ToString(), EColorName.Echartreuse)));
                if (i != length)
                    rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }
            s+=cMatrix.GenerateDivisionRow2(rr, "DivisionDTD");


            // Running total of all 2(length+1) term values. It is rounded only for display.
            double sss = 0;

            rr = new List<cMatrix.cDivisionRow>();
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("H<sub>" + LengthRow + "</sub>(" + ValueTofind.ToString() + ")", EColorName.ECornflowerblue)));
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
            for (int i = 0; i <= length; i++)
            {
                // [1 − 2(t − x_i)·l'_i(x_i)]·l_i(t)²·y_i. For example, nodes 0 and 1 with y = (0,
                // 1), y' = (1, 1) and t = 0.5 have l_0 = l_1 = 0.5, l'_0 = −1 and l'_1 = 1, so the
                // i = 1 term is [1 + 1]·0.25·1 = 0.5.
                double temtep = (1 - 2 * (ValueTofind - Xvalues[i]) * HermiteLangDerivativeSolution[i]) * (Math.Pow(HermiteLangSolution[i], 2)) * Yvalues[i];
                sss+= temtep;
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(temtep, 4).ToString(), EColorName.EOrange_)));
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }

            for (int i = 0; i <= length; i++)
            {
                // (t − x_i)·l_i(t)²·y'_i. In the example above the terms are 0.125 and −0.125, so
                // the total stays 0.5, which matches f(x) = x.
                double temtep = (ValueTofind - Xvalues[i]) * Math.Pow(HermiteLangSolution[i], 2) * YDvalues[i];
                sss += temtep;
                rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(temtep, 4).ToString(), EColorName.Echartreuse)));
                if (i != length)
                    rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("+", EColorName.EPink_)));
            }
                         s += cMatrix.GenerateDivisionRow2(rr, "DivisionDTD");




            rr = new List<cMatrix.cDivisionRow>();
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("H<sub>" + LengthRow + "</sub>(" + ValueTofind.ToString() + ")", EColorName.ECornflowerblue)));
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_)));
            rr.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Round(sss,4).ToString(), EColorName.EWhite_)));



            s += cMatrix.GenerateDivisionRow2(rr, "DivisionDTD");
            
            return s;
        }
        /// <summary>
        /// Parses the table as colon-separated fields with a trailing separator, column by column:
        /// all x values, then all y values, then all y' values. For example, "1:2:5:7:0:3:" gives x
        /// = {1, 2}, y = {5, 7} and y' = {0, 3}.
        /// </summary>
        void InitalizeValue(string Values)
        {
            // Removes the trailing separator so that Split does not produce an empty last field.
            Values = Values.Remove(Values.Length - 1, 1);


            // The field count divided by 3 is the node count. Field i, field i + n and field i +
            // 2n belong to node i.
            string[] temp = Values.Split(new char[] { ':' });
            Xvalues = new float[temp.Length / 3];
            Yvalues = new float[temp.Length/ 3];
            YDvalues = new float[temp.Length / 3];
              for (int i = 0; i < temp.Length/3; i++)
            {

                Xvalues[i] = float.Parse(temp[i]);

                Yvalues[i] = float.Parse(temp[i+temp.Length/ 3]);
                YDvalues[i] = float.Parse(temp[i + (2*temp.Length / 3)]);

            }
            // Overrides any Length set by GenerateInputMatrix, so the parsed data decides the node
            // count.
            Length = YDvalues.Length;
            // Sized here so SubstituteAndCalculateValues can store each derivative at its node
            // index.
            MyHermiteLangrangesDerivative = new List<cExpression_>[Length];
        }
    }
}
