/*
 * Builds step-by-step HTML output for a numerical derivative of tabulated data, using a
 * Newton-style difference formula. FindTheValueOf lets the inherited GenerateInitialMatrix read
 * the table. If that succeeds, MakeFormulaExpression builds one product term per difference order
 * in the shared MyExpressions array. SolveInDividualExpressions then expands and differentiates
 * each term symbolically. substituteValue evaluates those derivatives at PValue, weights them by
 * difference-table entries and divides by h raised to the derivative order, so the three methods
 * must run in that order.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using MathWebsiteDll.MathGLibrary;
using NumericalAnalysis.Interpolation;
using System;
using System.Collections.Generic;

namespace NumericalAnalysis.DifferentiationAndIntegration
{
    /// <summary>
    /// Length, eNewtonMethod, sTableSign, MyForwardTable, PValue, HValue and TableWithOnlyValue are
    /// not declared in this class, so they come from the base class and reflect the table that
    /// GenerateInitialMatrix last built.
    /// </summary>
    public class CNumericalDiffeentiation : cNewtonBackwardForwardMatrix
    {
        /// <summary>
        /// One factor of a product term, held as a list of monomials (power, coefficient) whose sum
        /// is a polynomial in p.
        /// </summary>
        public class cLExpression_
        {
            /// <summary>
            /// Each entry is a single monomial; the list is read as their sum.
            /// </summary>
            public List<cCommonMaths.cExpression_> MYexpression;
        }

        /*
         * function = [MyIndividual[0].a*p+MYINdividual[0].b]*[MyIndividual[1].a*p+MYINdividual[1].b]*....[Myindividual[Length].a*p+MYINdividual[Length].b].NextOperator/Denominator
         */
        public class cExpression_
        {
            /// <summary>
            /// The factors of the product; after SolveInDividualExpressions, entry 0 holds the
            /// expanded product of all of them.
            /// </summary>
            public cLExpression_[] MYIndividual;
            /// <summary>
            /// Equal to the length of MYIndividual, and used as the upper bound when multiplying
            /// the factors together.
            /// </summary>
            public int TotalIndividual;
            /// <summary>
            /// Table operand shown after the term; it stays null for the constant term at index 0,
            /// which also makes substituteValue skip multiplying that term by a table value.
            /// </summary>
            public string LastOperator;
            /// <summary>
            /// Holds n for an n! divisor; values of 1 or less (0 at index 0, 1 at index 1) show no
            /// divisor and skip the factorial division.
            /// </summary>
            public int Denominator;
            /// <summary>
            /// Monomials of the iDerivative-th derivative of the expanded product; an empty list
            /// means the term differentiates to zero and is left out of both display and sum.
            /// </summary>
            public List<cCommonMaths.cExpression_> MYDerivative;

            /// <summary>
            /// Must run before addExpression or AddDerivative, because it creates the factor lists
            /// and the derivative list; calling it again discards everything added before.
            /// </summary>
            public void addIndividual(int Length)
            {
                MYDerivative = new List<cCommonMaths.cExpression_>();
                TotalIndividual = Length;
                MYIndividual = new cLExpression_[Length];
                for (int a = 0; a < Length; a++)
                {
                    MYIndividual[a] = new cLExpression_();
                    MYIndividual[a].MYexpression = new List<cCommonMaths.cExpression_>();
                }
            }

            /// <summary>
            /// Calls on the same Index add up, so adding (power 1, coefficient 1) and then (power
            /// 0, coefficient -2) makes that factor p - 2.
            /// </summary>
            public void addExpression(int Index, int Power, double Coefficient)
            {
                cCommonMaths.cExpression_ exp;
                exp = new cCommonMaths.cExpression_();
                exp.AddValue(Power, Coefficient);
                MYIndividual[Index].MYexpression.Add(exp);
            }

            /// <summary>
            /// Fills the list that substituteValue later evaluates at PValue.
            /// </summary>
            public void AddDerivative(int Power, double Coefficient)
            {
                cCommonMaths.cExpression_ exp;
                exp = new cCommonMaths.cExpression_();
                exp.AddValue(Power, Coefficient);
                MYDerivative.Add(exp);
            }
        }

        /// <summary>
        /// Slot 0 holds the constant term and slot n the term for the n-th difference.
        /// </summary>
        private cExpression_[] MyExpressions;
        /// <summary>
        /// Set by FindTheValueOf before any term is built; the power-rule loop and every h exponent
        /// in the output read it.
        /// </summary>
        private int iDerivative = 1;
        /// <summary>
        /// MakeFormulaExpression passes the table Length + 1, so entries 0 through Length receive
        /// objects and the extra top slot stays null.
        /// </summary>
        private void InitalizeMyExpressions(int Length)
        {
            MyExpressions = new cExpression_[Length + 1];
            for (int a = 0; a < Length; a++)
            {
                MyExpressions[a] = new cExpression_();
            }
        }

        /// <summary>
        /// The flag and derivative order are set before GenerateInitialMatrix, so they are in place
        /// while the table is built; when OK is false, only that method's text is returned.
        /// </summary>
        public string FindTheValueOf(string Values, string sTableType, string valuTofind_, int Derivative_)
        {
            TableWithOnlyValue = true;
            iDerivative = Derivative_;
            bool OK;
            string Result;
            Result = GenerateInitialMatrix(Values, sTableType, valuTofind_, out OK);
            if (!OK)
            {
                return Result;
            }
            Result += MakeFormulaExpression();
            return Result;
        }

        /// <summary>
        /// Term n becomes p(p±1)...(p±(n-1)) times the n-th table operand over n!. For example,
        /// with eNewtonMethod 0 and Length 3, index 1 is p, index 2 is p(p-1)/2! and index 3 is
        /// p(p-1)(p-2)/3!.
        /// </summary>
        private string MakeFormulaExpression()
        {
            int FactorOfDerivative;
            // Method 0 builds factors p - b; any other method builds p + b.
            if ((int)eNewtonMethod != 0)
            {
                FactorOfDerivative = 1;
            }
            else
            {
                FactorOfDerivative = -1;
            }

            InitalizeMyExpressions(Length + 1);

            // Index 0 is the constant 1 with no operand; it always differentiates to nothing, so
            // it never reaches the final sum.
            MyExpressions[0].addIndividual(1);
            MyExpressions[0].addExpression(0, 0, 1);

            for (int a = 0; a < Length; a++)
            {
                MyExpressions[a + 1].addIndividual(a + 1);
                int tempcounter = 0;
                // Factor 0 is always p; factor b (b ≥ 1) is p plus FactorOfDerivative times b.
                for (int b = 0; b < (a + 1); b++)
                {
                    if (b == 0)
                    {
                        MyExpressions[a + 1].addExpression(b, 1, 1);
                    }
                    else
                    {
                        // tempcounter equals b here, so this test holds for every b above 0.
                        if (tempcounter > 0)
                        {
                            MyExpressions[a + 1].addExpression(b, 1, 1);
                            MyExpressions[a + 1].addExpression(b, 0, FactorOfDerivative * b);
                        }
                    }
                    tempcounter++;
                }


                // The first difference (a == 0) is written without a superscript 1.
                if (a != 0)
                {
                    if ((int)eNewtonMethod == 0)
                    {
                        MyExpressions[a + 1].LastOperator = sTableSign[(int)eNewtonMethod]
                            + "<sup>" + (a + 1) + "</sup>" + "Y<sub>0</sub>";
                    }
                    else
                    {
                        MyExpressions[a + 1].LastOperator = sTableSign[(int)eNewtonMethod]
                             + "<sup>" + (a + 1) + "</sup>" + "Y<sub>n</sub>";
                    }
                }
                else
                {
                    // Method 0 is written against Y0 and other methods against Yn, matching the
                    // first or last column entry that substituteValue later multiplies by.
                    if ((int)eNewtonMethod == 0)
                    {
                        MyExpressions[a + 1].LastOperator = sTableSign[(int)eNewtonMethod] + "Y<sub>0</sub>";
                    }
                    else
                    {
                        MyExpressions[a + 1].LastOperator = sTableSign[(int)eNewtonMethod] + "Y<sub>n</sub>";
                    }
                }

                // Both branches store a + 1; index 1 ends up with 1, so no "1!" is shown.
                if (a == 0)
                {
                    MyExpressions[a + 1].Denominator = 1;
                }
                else
                {
                    MyExpressions[a + 1].Denominator = (a + 1);
                }
            }

            // C# evaluates the operands of + from left to right, so SolveInDividualExpressions
            // fills MYDerivative before substituteValue reads it; swapping them would leave every
            // derivative list empty.
            return SolveInDividualExpressions() + substituteValue();
        }

        /// <summary>
        /// Renders three rows (the substituted formula, the numeric value of each term, and the
        /// final derivative) and accumulates the result numerically. It reads the MYDerivative
        /// lists, so it depends on SolveInDividualExpressions having run first.
        /// </summary>
        private string substituteValue()
        {
            double Result;
            Result = 0;
            string YString;
            if ((int)eNewtonMethod == 0)
            {
                YString = sTableSign[(int)eNewtonMethod] + "<sup>i</sup>Y<sub>0</sub>";
            }
            else
            {
                YString = sTableSign[(int)eNewtonMethod] + "<sup>i</sup>Y<sub>n</sub>";
            }

            string subString;
            subString = "";
            // AddString's return value is ignored, so its text reaches subString only through
            // cAddString's own state and the following AddStringToFinalStringNoheading call; these
            // calls must stay in this order.
            subString = cAddString.AddStartingTable(subString);//1st ADD STARTING TABLE
            cAddString.AddString("Substitute the Value of P = " + Math.Round(PValue, 4) + ",H="
                + Math.Round(HValue, 4) + "and " + YString + "from table above",
                EColorName.EWhite_, "", "");
            subString += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            subString += cAddString.AddEndingTable();

            bool First = true;
            List<double> AllValues;
            AllValues = new List<double>();
            List<cMatrix.cDivisionRow> subRow;
            subRow = new List<cMatrix.cDivisionRow>();
            // The row opens with d^n y/dx^n = 1/h^n, and the term list is bracketed after it.
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "d<sup>" + iDerivative + "</sup>y", EColorName.EAqua_,
                "dx<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EOrange_, "",
                cMatrix.BracketType_.eNone_), 1));
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EYellow_,
                Math.Round(HValue, 4) + "<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));
            // Walks indices 0 through Length - 1, the same range SolveInDividualExpressions
            // differentiates.
            for (int a = 0; a < Length; a++)
            {
                if (MyExpressions[a].MYDerivative.Count != 0)
                {
                    string Values;
                    // Renders the derivative polynomial with the rounded P value in place of the
                    // variable, for display only; Result2 holds the unrounded evaluation.
                    Values = cCommonMaths.GenerateFunction2(MyExpressions[a].MYDerivative,
                    "", "(" + Math.Round(PValue, 4) + ")", false, false);
                    double Result2;
                    Result2 = cCommonMaths.GenerateFunction2(MyExpressions[a].MYDerivative, PValue, 3);
                    string Denominator;
                    Denominator = "";
                    cMatrix.BracketType_ BracketType;
                    BracketType = cMatrix.BracketType_.eNone_;
                    // Only the first term that is shown opens the bracket; the closing bracket is
                    // added after the loop.
                    if (First)
                    {
                        BracketType = cMatrix.BracketType_.eLeft_;
                    }
                    First = false;
                    // The term's value is divided by n!, matching the n! shown under it.
                    if (MyExpressions[a].Denominator > 1)
                    {
                        Denominator = MyExpressions[a].Denominator + "!";
                        Result2 = Result2 / cCommonMaths.Factorial(MyExpressions[a].Denominator, 1);
                    }
                    subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                        Values, EColorName.EAqua_, Denominator, BracketType), 1));
                    // Method 0 multiplies by the first entry of column a of MyForwardTable, and
                    // any other method by its last entry.
                    if (MyExpressions[a].LastOperator != null)
                    {
                        if ((int)eNewtonMethod == 0)
                        {
                            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                                Math.Round(MyForwardTable[a].MyValue[0], 4) + "", EColorName.EAqua_, "", cMatrix.BracketType_.eNone_)
                                , 1));
                            Result2 = Result2 * MyForwardTable[a].MyValue[0];
                        }
                        else
                        {
                            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                                Math.Round(MyForwardTable[a].MyValue[MyForwardTable[a].MyValue.Count - 1], 4) + "", EColorName.EAqua_, "", cMatrix.BracketType_.eNone_)
                                , 1));
                            Result2 = Result2 * MyForwardTable[a].MyValue[MyForwardTable[a].MyValue.Count - 1];
                        }
                    }
                    // The separator depends on the index, not on whether a later term is shown, so
                    // a skipped final term can leave a trailing plus.
                    if (a != (Length - 1))
                    {
                        subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                            "+", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
                    }
                    AllValues.Add(Result2);
                    Result += Result2;
                }
            }
            // Example: n = 1, method 0, Length 3, P = 0. Index 1 contributes 1 times its table
            // entry. Index 2's derivative 2p - 1 gives -1, divided by 2 gives -0.5 times its
            // entry. The sum is then divided by h.
            Result = Result / Math.Pow(HValue, iDerivative);
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "", EColorName.EYellow_, "", cMatrix.BracketType_.eRight_), 1));

            subString += cMatrix.GenerateDivisionRow2(subRow, "DivisionDTD", true, true, false);

            // The second row repeats the layout with each term's numeric value, rounded to 5
            // places.
            First = true;
            List<cMatrix.cDivisionRow> subRow2;
            subRow2 = new List<cMatrix.cDivisionRow>();
            subRow2.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "d<sup>" + iDerivative + "</sup>y", EColorName.EAqua_,
                "dx<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));
            subRow2.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EOrange_, "",
                cMatrix.BracketType_.eNone_), 1));
            subRow2.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EYellow_,
                Math.Round(HValue, 4) + "<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));
            for (int a = 0; a < AllValues.Count; a++)
            {
                cMatrix.BracketType_ BracketType;
                BracketType = cMatrix.BracketType_.eNone_;
                if (First)
                {
                    BracketType = cMatrix.BracketType_.eLeft_;
                }
                First = false;
                subRow2.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                    Math.Round(AllValues[a], 5) + "", EColorName.EAqua_, "", BracketType), 1));
                if (a != (AllValues.Count - 1))
                {
                    subRow2.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                        "+", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
                }
            }
            subRow2.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "", EColorName.EYellow_, "", cMatrix.BracketType_.eRight_), 1));
            subString += cMatrix.GenerateDivisionRow2(subRow2, "DivisionDTD", true, true, false);

            // The last row shows only the final derivative, rounded to 4 places.
            subRow = new List<cMatrix.cDivisionRow>();
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
               "d<sup>" + iDerivative + "</sup>y", EColorName.EAqua_,
               "dx<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EOrange_, "",
                cMatrix.BracketType_.eNone_), 1));
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                Math.Round(Result, 4) + "", EColorName.EAqua_, "", cMatrix.BracketType_.eNone_), 1));
            subString += cMatrix.GenerateDivisionRow2(subRow, "DivisionDTD", true, true, false);
            return subString;
        }
        /// <summary>
        /// Expands each term's product of factors into one polynomial in p, renders the expansion,
        /// then applies the power rule iDerivative times to fill MYDerivative and renders the
        /// differentiated expression.
        /// </summary>
        private string SolveInDividualExpressions()
        {
            string StringWithAllSubstitution;
            StringWithAllSubstitution = cAddString.AddStartingTable("");
            cAddString.AddString("On expanding Above Expression we get following expresssion."
                , EColorName.EYellow_, "", "");
            StringWithAllSubstitution += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");//1st ADD STRING
            StringWithAllSubstitution += cAddString.AddEndingTable();

            // This is a static setting on cMatrix, so it stays in effect for any later rendering
            // in the same process.
            MathWebsiteCommon.MatriX.cMatrix.MaxCharacterinLine = 75;//To make small cell
            List<cMatrix.cDivisionRow> subRow;
            subRow = new List<cMatrix.cDivisionRow>();
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "Y(X)", EColorName.Echartreuse,
                "", cMatrix.BracketType_.eNone_), 1));
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EOrange_, "",
               cMatrix.BracketType_.eNone_), 1));
            for (int a = 0; a < Length; a++)
            {
                // The product is written back into factor 0 in place, so this runs only once per
                // MakeFormulaExpression build; running it again would multiply factor 0 by the
                // other factors a second time.
                for (int b = 1; b < MyExpressions[a].TotalIndividual; b++)
                {
                    cCommonMaths.MultiplyTwoFunction(ref MyExpressions[a].MYIndividual[0].MYexpression,
                        MyExpressions[a].MYIndividual[b].MYexpression);
                }
                string MyString;
                MyString = cCommonMaths.GenerateFunction2
                    (MyExpressions[a].MYIndividual[0].MYexpression, "", "p", false, false);
                string Denominator;
                Denominator = "";
                // Same n! label rule that substituteValue uses.
                if (MyExpressions[a].Denominator > 1)
                {
                    Denominator = MyExpressions[a].Denominator + "!";
                }
                subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                    "(" + MyString + ")", EColorName.Echartreuse, Denominator, cMatrix.BracketType_.eNone_), 1));
                if (MyExpressions[a].LastOperator != null)
                {
                    subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                        MyExpressions[a].LastOperator, EColorName.Echartreuse, "",
                        cMatrix.BracketType_.eNone_), 1));
                }
                if (a != (Length - 1))
                {
                    subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                        "+", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
                }
            }
            StringWithAllSubstitution += cMatrix.GenerateDivisionRow2(subRow, "DivisionDTD", true, true, false);
            subRow = new List<cMatrix.cDivisionRow>();
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "d<sup>" + iDerivative + "</sup>y", EColorName.EAqua_,
                "dx<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));

            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EOrange_, "",
               cMatrix.BracketType_.eNone_), 1));

            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EYellow_,
                "h<sup>" + iDerivative + "</sup>", cMatrix.BracketType_.eNone_), 1));
            bool First = true;

            StringWithAllSubstitution += cAddString.AddStartingTable("");
            cAddString.AddString("On differentiating Above Expression " + iDerivative +
                " times we get following expression.", EColorName.EYellow_, "", "");
            StringWithAllSubstitution += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");//1st ADD STRING
            StringWithAllSubstitution += cAddString.AddEndingTable();

            for (int a = 0; a < Length; a++)
            {
                // The power rule is applied to each monomial of the expanded product; monomials
                // with power below iDerivative vanish and are dropped.
                foreach (cCommonMaths.cExpression_ MyExp in MyExpressions[a].MYIndividual[0].MYexpression)
                {
                    double Coefficient = MyExp.Coefficient;
                    int Power = 0;
                    // Example: 3p² with iDerivative 2 gives power 0 and coefficient 3·2·1 = 6;
                    // with iDerivative 1 it gives 6p.
                    Power = MyExp.Power - iDerivative;
                    int SubPower = MyExp.Power;
                    if (Power >= 0)
                    {
                        for (int i = 0; i < iDerivative; i++)
                        {
                            Coefficient *= SubPower;
                            SubPower--;
                        }
                        MyExpressions[a].AddDerivative(Power, Coefficient);
                    }
                }
                // Terms whose derivative is empty (always the constant at index 0) are left out of
                // this row and of the substitution.
                if (MyExpressions[a].MYDerivative.Count != 0)
                {
                    string MyString;
                    MyString = cCommonMaths.GenerateFunction2
                        (MyExpressions[a].MYDerivative, "", "p", false, false);
                    string Denominator;
                    Denominator = "";
                    cMatrix.BracketType_ BracketType;
                    BracketType = cMatrix.BracketType_.eNone_;
                    if (First)
                    {
                        BracketType = cMatrix.BracketType_.eLeft_;
                    }
                    First = false;
                    if (MyExpressions[a].Denominator > 1)
                    {
                        Denominator = MyExpressions[a].Denominator + "!";
                    }
                    subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                        "(" + MyString + ")", EColorName.EAqua_, Denominator, BracketType), 1));
                    if (MyExpressions[a].LastOperator != null)
                    {
                        subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                            MyExpressions[a].LastOperator, EColorName.EAqua_, "",
                            cMatrix.BracketType_.eNone_), 1));
                    }
                    if (a != (Length - 1))
                    {
                        subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                            "+", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
                    }
                }
            }
            // Closes the bracket opened by the first term that was shown.
            subRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(
                "", EColorName.EYellow_, "", cMatrix.BracketType_.eRight_), 1));
            StringWithAllSubstitution += cMatrix.GenerateDivisionRow2(subRow, "DivisionDTD", true, true, false);

            return StringWithAllSubstitution;
        }
    }
}
