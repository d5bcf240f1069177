/*
 * Adds and subtracts a chain of numbers and fractions written as text, showing the working step by
 * step. SolveExpression splits the text into signed numerator and denominator terms. FindSolution
 * then reduces each term, finds the lowest common denominator, rewrites the numerators over it,
 * sums them and reduces the result. All fields are static, so every call shares this state. Solver
 * resets the term count and the output before each run.
 */
using System;



namespace MathAlgoLibrary
{
    public static class cSolveFractions
    {
        static bool IsDecimal = false;
        static double dFinalNumericValue = 1;
        /// <summary>
        /// Numerator held from the '/' until its denominator is finished.
        /// </summary>
        static double dNumeratorValue = 0;//Temp Only
        static double dDenominatorValue = 0;//Temp Only
        /// <summary>
        /// Set by '/', so the next finished number is taken as the denominator of the pending
        /// numerator.
        /// </summary>
        static bool bDivideFound = false;

        /// <summary>
        /// Sign of the next number. '+' and '-' set it, and it returns to 1 once a number is filed.
        /// </summary>
        static int iSignValue = 1;

        static bool IsNumeric = false;
        static string sMaxString;
        /// <summary>
        /// When true, Solver also lists each parsed term as numerator::denominator before the
        /// remaining steps.
        /// </summary>
        public static bool IsTesting = false;//Please changed made is not Release mood

        static double NumericValue;
        static int IsDecimalCounter;
        //Structure for expression details
        static int iExpressCount = 0;
        /// <summary>
        /// Parsed terms, resized by one for each term. Only the first iExpressCount entries belong
        /// to the current run.
        /// </summary>
        static sExpressionValues[] sObjExpressValue;
        /// <summary>
        /// Common denominator and summed numerator of the whole expression, filled in by the
        /// FindSolution steps.
        /// </summary>
        static double dExpressDenominator = 0, dExpressFinalNumerator = 0;
        /// <summary>
        /// Last result as numerator/denominator, always with the slash, even when the denominator
        /// is 1. It is read through sFinalSolution after Solver.
        /// </summary>
        static string sFinalValue = "";



        /// <summary>
        /// Example "1/2+3/4": the terms are 1/2 and 3/4, the common denominator is 4, the
        /// numerators become 2 and 3, and the sum is 5/4.
        /// </summary>
        public static string Solver(string sExperess, bool IsFullSolution = true)
        {
            iExpressCount = 0;
            sMaxString = "hi";
            cAddString.ResetString();



            cAddString.AddString("=>" + sExperess, EColorName.ERed_);
            SolveExpression(sExperess);
            if (IsTesting) { ForTesting(); }//If you are testing the code , then enable ForTesting() function
            FindSolution();


            sMaxString = cAddString.AddStringToFinalString(1, "OneLiner");
            return sMaxString;




        }
        public static string sFinalSolution()
        {
            return sFinalValue;
        }
        static void ForTesting()
        {
            for (int i = 0; i < iExpressCount; i++)
            {
                cAddString.AddString(sObjExpressValue[i].dNumerator.ToString() + "::" + sObjExpressValue[i].dDenominator.ToString(), EColorName.EOrange_);

            }
        }

        /// <summary>
        /// The order matters. The common denominator is taken from the already reduced terms, the
        /// numerators are scaled to it before summing, and the sum is reduced last.
        /// </summary>
        static void FindSolution()
        {
            SimplyFyEachValue();
            FindExpreeDenominator();
            UpdateDenominator();
            SolveNumerator();
            FinalSolution();

        }

        static void FinalSolution()
        {
            // A decimal numerator is scaled by 10 until whole, so 0.75 becomes 75/100. The HCF is
            // taken on absolute values, and the sign stays on the numerator. For example, 4/6 has
            // HCF 2 and becomes 2/3.
            while (dExpressFinalNumerator.ToString().Contains("."))
            {
                dExpressFinalNumerator = dExpressFinalNumerator * 10;
                dExpressDenominator = dExpressDenominator * 10;
            }
            double HCF = CMaths.GetHCFValue(Math.Abs(dExpressFinalNumerator).ToString() + "," + Math.Abs(dExpressDenominator).ToString());
            dExpressFinalNumerator = dExpressFinalNumerator / HCF;
            dExpressDenominator = dExpressDenominator / HCF;
            // The reduced form is shown only when it differs from the sum already printed.
            if (HCF > 1)
                cAddString.AddString("=>" + dExpressFinalNumerator.ToString() + "/" + dExpressDenominator.ToString(), EColorName.EOrange_);
            sFinalValue = dExpressFinalNumerator.ToString() + "/" + dExpressDenominator.ToString();
        }
        static void SolveNumerator()
        {
            string sString = "";
            // With no fractions, the bracketed working is skipped and only the sum is shown.
            if (dExpressDenominator != 1)
            {
                for (int i = 0; i < iExpressCount; i++)
                {
                    if (i == 0)
                        sString = sString + "=>(" + sObjExpressValue[i].dNumerator.ToString();
                    else
                    {
                        // Negative numerators bring their own minus sign, so only positive ones
                        // get a '+'.
                        sString = sString + ((sObjExpressValue[i].dNumerator > 0) ? "+" : "");
                        sString = sString + sObjExpressValue[i].dNumerator.ToString();
                    }

                }
                sString = sString + ")/" + dExpressDenominator.ToString();
                cAddString.AddString(sString, EColorName.EOrange_);

            }

            sString = "";
            dExpressFinalNumerator = 0;
            // Sums numerators that are already scaled to dExpressDenominator, so the terms' own
            // denominators are no longer needed.
            for (int i = 0; i < iExpressCount; i++)
                dExpressFinalNumerator = dExpressFinalNumerator + sObjExpressValue[i].dNumerator;

            sString = "=>" + dExpressFinalNumerator.ToString();
            if (dExpressDenominator != 1)
                sString = sString + "/" + dExpressDenominator.ToString();
            cAddString.AddString(sString, EColorName.EOrange_);

        }


        /// <summary>
        /// Scales each numerator by the common denominator divided by its own. For 1/2+3/4 with
        /// denominator 4, 1 becomes 1*2 = 2 and 3 becomes 3*1 = 3. The terms' denominators are left
        /// unchanged.
        /// </summary>
        static void UpdateDenominator()
        {

            if (dExpressDenominator != 1)
            {
                string sString = "";


                for (int i = 0; i < iExpressCount; i++)
                {

                    if (i == 0)
                        sString = sString + "=>(" + sObjExpressValue[i].dNumerator.ToString() + "*" + (dExpressDenominator / sObjExpressValue[i].dDenominator).ToString();
                    else
                    {
                        sString = sString + ((sObjExpressValue[i].dNumerator > 0) ? "+" : "");
                        sString = sString + sObjExpressValue[i].dNumerator.ToString() + "*" + (dExpressDenominator / sObjExpressValue[i].dDenominator).ToString();

                    }
                    sObjExpressValue[i].dNumerator = sObjExpressValue[i].dNumerator * dExpressDenominator / sObjExpressValue[i].dDenominator;

                }
                sString = sString + ")/" + dExpressDenominator.ToString();
                cAddString.AddString(sString, EColorName.EOrange_);

            }
        }


        /// <summary>
        /// Reduces each fraction by the HCF of its absolute parts, so 2/4 becomes 1/2. The new list
        /// is printed only if a term changed.
        /// </summary>
        static void SimplyFyEachValue()
        {
            string OutValue1 = "";
            string OutValue2 = "";
            bool IsReducible = false;
            for (int i = 0; i < iExpressCount; i++)
            {
                // Whole numbers have denominator 1 and are left as they are. A fraction with a
                // decimal part is divided out to a decimal over 1.
                if (sObjExpressValue[i].dDenominator != 1 && (sObjExpressValue[i].dNumerator.ToString().Contains(".") || sObjExpressValue[i].dDenominator.ToString().Contains(".")))
                {
                    sObjExpressValue[i].dNumerator = sObjExpressValue[i].dNumerator / sObjExpressValue[i].dDenominator;
                    sObjExpressValue[i].dDenominator = 1;
                    IsReducible = true;
                }
                else if (sObjExpressValue[i].dDenominator != 1)
                {
                    double HCF = CMaths.GetHCFValue(Math.Abs(sObjExpressValue[i].dNumerator).ToString() + "," + Math.Abs(sObjExpressValue[i].dDenominator).ToString());
                    sObjExpressValue[i].dNumerator = sObjExpressValue[i].dNumerator / HCF;
                    sObjExpressValue[i].dDenominator = sObjExpressValue[i].dDenominator / HCF;

                    if (HCF > 1) IsReducible = true;
                }
                // Builds the printed list. Terms after the first get a '+' only when positive.
                if (i > 0)
                    OutValue2 = OutValue2 + ((sObjExpressValue[i].dNumerator > 0) ? "+" : "");
                if (sObjExpressValue[i].dDenominator == 1)
                    OutValue2 = OutValue2 + sObjExpressValue[i].dNumerator.ToString();
                else
                    OutValue2 = OutValue2 + sObjExpressValue[i].dNumerator.ToString() + "/" + sObjExpressValue[i].dDenominator.ToString();

            }
            if (IsReducible)
            {
                cAddString.AddString("Values can  be further simplified" + OutValue1, EColorName.EAqua_);
                cAddString.AddString("=>" + OutValue2 + OutValue1, EColorName.EYellow_);
            }








        }

        /// <summary>
        /// Only terms with a denominator other than 1 are collected. "1/2+3/4+5" gives the list
        /// "2,4", and CMaths.GetLCMValue turns it into 4.
        /// </summary>
        static void FindExpreeDenominator()
        {
            string sDenominators = "";

            for (int i = 0; i < iExpressCount; i++)
            {
                var Obj = sObjExpressValue[i];
                if (Obj.dDenominator != 1)
                    sDenominators = sDenominators + Obj.dDenominator + ",";
            }

            CommonClass.RemoveLastChar(ref sDenominators);


            // With no fractions the denominator stays 1, which makes the later steps skip their
            // bracketed working.
            dExpressDenominator = 1;
            if (sDenominators != "")
            {
                dExpressDenominator = CMaths.GetLCMValue(sDenominators);

                cAddString.AddString("Denominator Values are  " + sDenominators, EColorName.EYellow_);
                cAddString.AddString("∴ Expression Denominator is " + dExpressDenominator.ToString(), EColorName.EYellow_);


            }
        }

        /// <summary>
        /// Reads the text one character at a time and passes over any character other than digits,
        /// '.', '+', '-' and '/'. Digits build NumericValue as a whole number, and IsDecimalCounter
        /// counts the digits after the point.
        /// </summary>
        static void SolveExpression(string QuadExpression)
        {
            string sNumericString = QuadExpression;

            for (int i = 0; i < sNumericString.Length; i++)
            {
                char VChar = sNumericString[i];


                int R;
                bool IsCharResult = (Int32.TryParse(VChar.ToString(), out R));
                string TempVariable = VChar.ToString().Trim();
                if (IsCharResult)
                {
                    if (IsNumeric)
                    {
                        NumericValue = NumericValue * 10 + R;
                        if (IsDecimal)
                            IsDecimalCounter++;
                    }
                    else
                    {
                        NumericValue = R;
                        IsNumeric = true;
                        if (IsDecimal)
                            IsDecimalCounter++;
                    }

                }


                else if (TempVariable == ".")
                {
                    IsDecimal = true;

                }

                else if (VChar == '+')
                {
                    // '+' or '-' ends the number before it and sets the sign for the next one. A
                    // '-' right after '/' only signs the denominator, because no number is open at
                    // that point.
                    if (IsNumeric) Addconstants();
                    iSignValue = 1;


                }
                else if (VChar == '-')
                {
                    if (IsNumeric) Addconstants();
                    iSignValue = -1;


                }
                else if (VChar == '/')
                {
                    // The number before '/' is held as the numerator instead of being filed.
                    if (IsNumeric) AddconstantsForDivision();

                    bDivideFound = true;
                }




            }
            // Files the last number, which has no operator after it.
            if (IsNumeric) Addconstants();


        }




        /// <summary>
        /// Turns the open number into a signed value, for example 2.5 from "2.5" as 25 / 10^1, and
        /// clears the number state. The value is stored either as the denominator of the pending
        /// numerator or as a whole number over 1.
        /// </summary>
        static void Addconstants()
        {
            dFinalNumericValue = (NumericValue / Math.Pow(10, IsDecimalCounter)) * iSignValue;

            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;

            iSignValue = 1;

            //AddValuesOfExopression
            if (bDivideFound)
            {

                dDenominatorValue = dFinalNumericValue;
                AddValuesOfExopression(dNumeratorValue, dDenominatorValue);
            }
            else
            {
                AddValuesOfExopression(dFinalNumericValue, 1);
            }
            // Clearing these ends the pending fraction, so the next number starts a new term.
            dNumeratorValue = 0;
            dDenominatorValue = 0;
            bDivideFound = false;



        }

        /// <summary>
        /// Like Addconstants, but it only holds the value as the numerator. The term is stored once
        /// its denominator is read.
        /// </summary>
        static void AddconstantsForDivision()
        {
            dFinalNumericValue = (NumericValue / Math.Pow(10, IsDecimalCounter)) * iSignValue;

            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;

            iSignValue = 1;
            dNumeratorValue = dFinalNumericValue;
        }

        // Terminal Structure for Values
        static void AddValuesOfExopression(double Num, double Deno)
        {
            // Array.Resize keeps the existing entries and adds one default entry at the end, which
            // is then filled.
            iExpressCount++;
            Array.Resize(ref sObjExpressValue, iExpressCount);
            sObjExpressValue[iExpressCount - 1].dNumerator = Num;
            sObjExpressValue[iExpressCount - 1].dDenominator = Deno;

        }





    }
}
