/*
 * Factorises algebraic monomials and finds their greatest common factor, rendering the steps as
 * HTML tables or colon-separated strings. cSolveExpression parses one term into a sign, an
 * unsigned coefficient and a list of variables with powers. The static class keeps one shared set
 * of fields that every call overwrites. Each public entry point resets them with Initalize, then
 * parses all terms, computes the numeric HCF through cHCF, and finds variables common to every
 * term at their lowest power. GetInfoAfterFindingCommon, GetSolutionForJava, sCommonTerm and
 * GetFactors only read what the most recent FindCommonFactor or FindOnlyFactor call left behind.
 */
using FenvaLix;
using MathAlgoLibrary;
using System;
using System.Net;

namespace MathForEight
{
    /// <summary>
    /// A parsed single term such as -12x^2y.
    /// </summary>
    public struct cSolveExpression
    {
        public int VariableCount;
        public sVariable[] objVariable;
        public string sEquation;
        public double dNumber;
        /// <summary>
        /// The array returned by cLCM.iFinalAnswer for this term's absolute coefficient.
        /// </summary>
        public double[] iNumberFactors;
        private int iExponentialValue;
        private bool bExponentialFound;
        /// <summary>
        /// -1 if the term contains a minus sign anywhere, otherwise 1. dNumber itself is never
        /// negative.
        /// </summary>
        public int iSign;
        public string sExpression;
        /// <summary>
        /// Starts as a copy of objVariable. FindCommonExpression then lowers each power by the
        /// common power, leaving what stays inside the brackets.
        /// </summary>
        public sVariable[] sVarAfterFindingCommon;

        /// <summary>
        /// Grows both arrays by one and appends the letter with power 1. Array.Resize on a null
        /// array creates a new one, so the first call needs no setup.
        /// </summary>
        private void AddVariable(char c)
        {
            this.VariableCount++;
            Array.Resize(ref this.objVariable, this.VariableCount);
            Array.Resize(ref this.sVarAfterFindingCommon, this.VariableCount);
            this.objVariable[this.VariableCount - 1].VariableName = c;
            this.objVariable[this.VariableCount - 1].VariablePower = 1;
            this.sVarAfterFindingCommon[this.VariableCount - 1].VariableName = c;
            this.sVarAfterFindingCommon[this.VariableCount - 1].VariablePower = 1;
        }

        /// <summary>
        /// Applies the pending exponent to the most recently added variable and clears the exponent
        /// state so the next digits go back to the coefficient.
        /// </summary>
        private void SetVariablePower()
        {
            this.objVariable[this.VariableCount - 1].VariablePower = this.iExponentialValue;
            this.sVarAfterFindingCommon[this.VariableCount - 1].VariablePower = this.iExponentialValue;
            this.iExponentialValue = 0;
            this.bExponentialFound = false;
        }

        /// <summary>
        /// Trace for -12x^2y: the digits give 12, x is added with power 1, and ^ turns on exponent
        /// mode. The digit 2 becomes the pending exponent. When y arrives, x is given power 2 and y
        /// is added with power 1. The result is sign -1, coefficient 12, and variables x^2 and y.
        /// </summary>
        public void SolveExpression(string Expression)
        {
            this.dNumber = 0.0;
            this.sExpression = Expression;
            this.iSign = 1;
            this.bExponentialFound = false;
            this.iExponentialValue = 0;

            foreach (char c in Expression)
            {
                // Digits build a decimal number one place at a time. After ^ they go to the
                // exponent, otherwise to the coefficient.
                if (char.IsNumber(c))
                {
                    if (this.bExponentialFound)
                        this.iExponentialValue = this.iExponentialValue * 10 + int.Parse(c.ToString());
                    else
                        this.dNumber = this.dNumber * 10.0 + double.Parse(c.ToString());
                }
                else if (char.IsLetter(c))
                {
                    // A letter ends any exponent in progress, and that exponent belongs to the
                    // previous letter.
                    if (this.bExponentialFound)
                        this.SetVariablePower();
                    this.AddVariable(c);
                }
                else if (c == '^')
                    this.bExponentialFound = true;
                else if (c == '-')
                    this.iSign = -1;
            }
            // An exponent at the very end, as in y^3, has no following letter to apply it, so it
            // is applied here.
            if (this.bExponentialFound)
                this.SetVariablePower();
            // A term with no digits, such as xy, gets coefficient 1.
            if (this.dNumber == 0.0)
                this.dNumber = 1.0;
            cLCM objCalculateFactor = new cLCM();
            objCalculateFactor.FindLCM(Math.Abs(this.dNumber).ToString(), 0, false, false);
            this.iNumberFactors = objCalculateFactor.iFinalAnswer();
        }
    }

    /// <summary>
    /// All fields are static, so every call replaces the results of the previous one.
    /// </summary>
    public static class CFactorisationClass8
    {
        private static string sMatrixString;
        private static int iTotalExpression;
        private static cSolveExpression[] objExpression;
        private static sVariable[] objCommonVariable;
        private static int iCommonVariable;
        private static string[] sNumericFactors;
        private static string sCommonFactor;
        private static double iCommonFactor;
        private static string sCommonVariable;
        private static string sCommonVariableJoined;
        private static string sCommonVariableJava;
        private static string[] sExpressionFactors;
        /// <summary>
        /// Initalize does not reset this field; it changes only when FindCommonFactors runs.
        /// </summary>
        private static double[][] GetNumFactors;

        /// <summary>
        /// Clears all per-call state, including the common-variable list, so later highlighting
        /// reflects only the current terms.
        /// </summary>
        private static void Initalize()
        {
            CFactorisationClass8.sMatrixString = "";
            CFactorisationClass8.iTotalExpression = 0;
            CFactorisationClass8.objExpression = null;
            CFactorisationClass8.objCommonVariable = null;
            CFactorisationClass8.iCommonVariable = 0;
            CFactorisationClass8.sNumericFactors = null;
            CFactorisationClass8.sCommonFactor = "";
            CFactorisationClass8.iCommonFactor = 0.0;
            CFactorisationClass8.sCommonVariable = "";
            CFactorisationClass8.sCommonVariableJoined = "";
            CFactorisationClass8.sCommonVariableJava = "";
            CFactorisationClass8.sExpressionFactors = null;
        }

        /// <summary>
        /// Returns the colon-separated result that FindCommonFactor builds when OnlySolution is
        /// true.
        /// </summary>
        public static string GetSolutionForJava()
        {
            return CFactorisationClass8.sCommonVariableJava;
        }

        /// <summary>
        /// Builds each term with the common variables and the common numeric factor divided out,
        /// then joins the terms inside brackets. IsReverse negates every coefficient and joins the
        /// terms in reverse order. This relies on FindCommonExpression and FindCommonFactors having
        /// run for the current terms, because iCommonFactor must be non-zero. An iTerm of 0 or more
        /// returns only that term, unbracketed.
        /// </summary>
        public static string GetInfoAfterFindingCommon(bool IsReverse = false, int iTerm = -1)
        {
            int oneOrMinusOne = 1;
            if (IsReverse) oneOrMinusOne = -1;
            string[] strArray = new string[CFactorisationClass8.iTotalExpression];
            for (int index1 = 0; index1 < CFactorisationClass8.iTotalExpression; ++index1)
            {
                strArray[index1] = "";
                for (int index2 = 0; index2 < CFactorisationClass8.objExpression[index1].VariableCount; ++index2)
                    strArray[index1] += cExpressionUpdater.sGenerateVarString(CFactorisationClass8.objExpression[index1].sVarAfterFindingCommon[index2].VariableName,
                        CFactorisationClass8.objExpression[index1].sVarAfterFindingCommon[index2].VariablePower);
                // Example: with terms 6x^2 and -9x, the HCF is 3 and the common x has power 1. The
                // remaining parts are x with coefficient 6/3 = 2, and no variable with coefficient
                // -9/3 = -3.
                strArray[index1] = cExpressionUpdater.sJoinCoefficient(strArray[index1],
                    ((double)(oneOrMinusOne * CFactorisationClass8.objExpression[index1].iSign) * CFactorisationClass8.objExpression[index1].dNumber /
                    CFactorisationClass8.iCommonFactor));
            }
            if (iTerm >= 0) return strArray[iTerm];
            string Value = "";
            for (int index = 0; index < CFactorisationClass8.iTotalExpression; ++index)
            {
                // In reverse mode the terms are appended last to first, and their coefficients
                // were already negated above.
                if ((oneOrMinusOne == -1)) Value = cExpressionUpdater.JoinTwoString(Value, strArray[CFactorisationClass8.iTotalExpression - 1 - index]);
                else Value = cExpressionUpdater.JoinTwoString(Value, strArray[index]);
            }
            return "(" + Value + ")";
        }

        /// <summary>
        /// Returns only the row markup from ExpressionFactorMatrix, without a table wrapper. Both
        /// out values come from the last FindCommonFactors run.
        /// </summary>
        public static string GetFactors(out double[][] iFactors, out string[] sFactors)
        {
            iFactors = CFactorisationClass8.GetNumFactors;
            sFactors = CFactorisationClass8.sExpressionFactors;
            return ExpressionFactorMatrix();
        }

        /// <summary>
        /// Lists each term's factors without searching for common ones. The common-variable list is
        /// empty here, so no factor is highlighted.
        /// </summary>
        public static string FindCommonFactor(string sFactExpression, string[] sFactors, bool OnlySolution)
        {
            Initalize();
            CFactorisationClass8.sMatrixString = "";
            CFactorisationClass8.sExpressionFactors = new string[sFactors.Length];
            SolveExpression(sFactors);
            for (int index = 0; index < CFactorisationClass8.iTotalExpression; ++index)
            {
                double num = CFactorisationClass8.objExpression[index].dNumber * (double)CFactorisationClass8.objExpression[index].iSign;
                // A coefficient of exactly 1 is left out. The leading comma that
                // GetVariableOfExpression adds is cut instead, so x^2 becomes its variable factors
                // alone rather than 1 followed by them. A coefficient of -1 is still printed.
                if (num == 1.0 && CFactorisationClass8.objExpression[index].VariableCount > 0)
                    CFactorisationClass8.sExpressionFactors[index] = CFactorisationClass8.GetVariableOfExpression(index, ",").Remove(0, 1);
                else
                    CFactorisationClass8.sExpressionFactors[index] = num.ToString() + CFactorisationClass8.GetVariableOfExpression(index, ",");
            }

            // The format is the term count, followed by each term and its factor string in turn,
            // all joined by colons.
            if (OnlySolution)
            {
                string sFinalAnswer = "";
                sFinalAnswer = CFactorisationClass8.iTotalExpression.ToString();
                for (int i = 0; i < CFactorisationClass8.iTotalExpression; i++)
                {
                    sFinalAnswer = sFinalAnswer + ":" + sFactors[i];
                    sFinalAnswer = sFinalAnswer + ":" + CFactorisationClass8.sExpressionFactors[i];
                }
                return sFinalAnswer;
            }
            else
                return GenerateMatrix2(sFactExpression, sFactors);
        }

        /// <summary>
        /// Reads sExpressionFactors from the preceding FindCommonFactor call. The first row is
        /// written outside the loop, so at least one term is needed.
        /// </summary>
        public static string GenerateMatrix2(string sFactExpression, string[] sFactors)
        {
            CFactorisationClass8.sMatrixString = "";
            string str = "";
            str = "<table class=\"SolutionTable\">";
            str += "<tr>";
            str = str + "<th colspan=" + 3.ToString() + " class = \"FactorHeader\"> Terms and  Factors of the given Expressions </th>";
            str += "</tr>";
            str += "<tr>";
            str += "<td class = \"FactorHeaderA\"> Expression </td>";
            str += "<td class = \"FactorHeaderA\"> Terms in Expression </td>";
            str += "<td class = \"FactorHeaderA\"> Factors </td>";
            str += "</tr>";
            str += "<tr>";
            // The original expression cell spans one row per term, placing it beside every term
            // row.
            str = str + "<td rowspan=" + CFactorisationClass8.iTotalExpression.ToString() + " class = \"FactorizeExpression\"> " + WebUtility.HtmlEncode(sFactExpression.ToUpper()) + " </td>";
            str = str + "<td class = \"FactorizeValue\"> " + WebUtility.HtmlEncode(sFactors[0]) + " </td>";
            // The factor strings are inserted as they are, not HTML-encoded.
            str = str + "<td class = \"FactorAnswer\"> " + CFactorisationClass8.sExpressionFactors[0] + " </td>";
            str += "</tr>";
            for (int index = 1; index < CFactorisationClass8.iTotalExpression; ++index)
            {
                str += "<tr>";
                str = str + "<td class = \"FactorizeValue\"> " + WebUtility.HtmlEncode(sFactors[index]) + " </td>";
                str = str + "<td class = \"FactorAnswer\"> " + CFactorisationClass8.sExpressionFactors[index] + " </td>";
                str += "</tr>";
            }
            str += "</table>";
            return str;
        }

        /// <summary>
        /// The order matters. Factor strings are built before the common variables exist, so they
        /// carry no highlighting. FindCommonFactors runs before FindCommonExpression, and both feed
        /// the outputs and GenerateMatrix.
        /// </summary>
        public static string FindCommonFactor(string[] sFactors, out double ICommonFactorValue, out string SCommonExpression, bool OnlySolution = false)
        {
            Initalize();
            CFactorisationClass8.sMatrixString = "";
            CFactorisationClass8.sExpressionFactors = new string[sFactors.Length];
            SolveExpression(sFactors);
            for (int index = 0; index < CFactorisationClass8.iTotalExpression; ++index)
            {
                CFactorisationClass8.sExpressionFactors[index] = CFactorisationClass8.GetVariableOfExpression(index, "*");
            }
            CFactorisationClass8.sNumericFactors = CFactorisationClass8.FindCommonFactors();
            CFactorisationClass8.FindCommonExpression();
            ICommonFactorValue = CFactorisationClass8.iCommonFactor;
            SCommonExpression = CFactorisationClass8.sCommonVariableJoined;
            if (OnlySolution)
            {
                // Example for 12x^2y and 18x^3 (HCF 6, common x^2): the Java string becomes 6:x^2,
                // then 6x^2:6:x^2, and 6x^2 is returned. With an HCF of 1, the leading part drops
                // the 1 but the second field still holds 1.
                string sContainsCommonTerm = CFactorisationClass8.iCommonFactor.ToString();
                CFactorisationClass8.sCommonVariableJava = sContainsCommonTerm + ":" + CFactorisationClass8.sCommonVariableJava;
                if (CFactorisationClass8.iCommonFactor == 1.0)
                    sContainsCommonTerm = "";
                CFactorisationClass8.sCommonVariableJava = sContainsCommonTerm + CFactorisationClass8.sCommonVariableJoined + ":" + CFactorisationClass8.sCommonVariableJava;
                return sContainsCommonTerm + CFactorisationClass8.sCommonVariableJoined;
            }
            else
                return GenerateMatrix();
        }

        /// <summary>
        /// The numeric factors are computed but common variables are not searched for, so the rows
        /// show no green highlighting.
        /// </summary>
        public static string FindOnlyFactor(string[] sFactors)
        {
            CFactorisationClass8.Initalize();
            CFactorisationClass8.sMatrixString = "";
            CFactorisationClass8.SolveExpression(sFactors);
            CFactorisationClass8.sNumericFactors = CFactorisationClass8.FindCommonFactors();
            return CFactorisationClass8.ExpressionFactorMatrix();
        }

        /// <summary>
        /// Each term is trimmed and lower-cased before parsing.
        /// </summary>
        private static void SolveExpression(string[] sFactors)
        {
            CFactorisationClass8.iTotalExpression = sFactors.Length;
            CFactorisationClass8.objExpression = new cSolveExpression[sFactors.Length];
            int index = 0;
            foreach (string Expression in sFactors)
            {
                // Calling through the array element mutates the stored struct in place; a copy
                // taken into a local would leave the array unchanged.
                CFactorisationClass8.objExpression[index].SolveExpression(Expression.Trim().ToLower());
                ++index;
            }
        }

        /// <summary>
        /// Builds one table row per term: the term text, then its numeric factorisation followed by
        /// its variable factors. Common variables appear in green once FindCommonExpression has
        /// run.
        /// </summary>
        private static string ExpressionFactorMatrix()
        {
            string str1 = "";
            for (int index1 = 0; index1 < CFactorisationClass8.iTotalExpression; ++index1)
            {
                str1 += "<tr>";
                string str2 = "\"txtNumberValue_" + index1.ToString() + "\"";
                str1 = str1 + "<td type = \"text\" id = " + str2 + " class = \"FactorizeExpression\">" + WebUtility.HtmlEncode(CFactorisationClass8.objExpression[index1].sExpression) + "</td>";
                string str3 = "\"txtFactorValue_" + index1.ToString() + "_\"";
                string str4 = "";
                foreach (string str5 in CFactorisationClass8.sNumericFactors)
                {
                    // sNumericFactors entries have the form number:factorisation. The lookup
                    // compares against the unsigned coefficient, so -6x matches the entry for 6. A
                    // coefficient of 1 gets no numeric part.
                    if (str5.Split(':')[0] == CFactorisationClass8.objExpression[index1].dNumber.ToString() && str5.Split(':')[0] != "1")
                    {
                        str4 = str5.Split(':')[1];
                        break;
                    }
                }
                string str6 = str4 + CFactorisationClass8.GetVariableOfExpression(index1);
                str1 = str1 + "<td type = \"text\" id = " + str3 + " class = \"FactorizeValue\">" + str6 + "</td>";
                str1 += "</tr>";
            }
            return str1;
        }

        /// <summary>
        /// Wraps the factor rows in a table and adds the final line. For 12x^2y and 18x^3, where
        /// the HCF's factor string is 2*3, that line reads 2*3*x*x = 6x^2.
        /// </summary>
        private static string GenerateMatrix()
        {
            CFactorisationClass8.sMatrixString = "";
            string str1 = "";
            string str2;
            string str3;
            str1 = "<table class=\"SolutionTable\">";
            str1 += "<tr>";
            str1 = str1 + "<th colspan=" + 2.ToString() + " class = \"FactorHeader\"> Common Factors of the given terms </th>";
            str1 += "</tr>";
            str1 += CFactorisationClass8.ExpressionFactorMatrix();
            str1 += "<tr>";
            str1 = str1 + "<td colspan=" + 2.ToString() + " class = \"FactorInfo\"> Term colored green are common among all expressions. </td>";
            str1 += "</tr>";
            str1 += "<tr>";
            str1 += "<td class = \"FactorAnswer\"> Final Answer is   </td>";
            // When the HCF is 1 or less, the numeric factor chain is left out of both sides of the
            // final answer.
            str2 = CFactorisationClass8.iCommonFactor > 1.0 ? CFactorisationClass8.iCommonFactor.ToString() : "";
            str3 = str2 == "" ? "" : (CFactorisationClass8.sCommonFactor + "*");
            str1 = str1 + "<td class = \"FactorAnswer\"> " + str3 + CFactorisationClass8.sCommonVariable + " = " + str2 + CFactorisationClass8.sCommonVariableJoined + " </td>";
            str1 += "</tr>";
            str1 += "</table>";
            return str1;
        }

        /// <summary>
        /// Appends one variable and its common power to the shared list that
        /// GetVariableOfExpression uses for highlighting.
        /// </summary>
        private static void AddCommonVariable(char VarName, int Count)
        {
            ++CFactorisationClass8.iCommonVariable;
            Array.Resize(ref CFactorisationClass8.objCommonVariable, CFactorisationClass8.iCommonVariable);
            CFactorisationClass8.objCommonVariable[CFactorisationClass8.iCommonVariable - 1].VariableName = VarName;
            CFactorisationClass8.objCommonVariable[CFactorisationClass8.iCommonVariable - 1].VariablePower = Count;
            CFactorisationClass8.sMatrixString = CFactorisationClass8.sMatrixString + "VarName =" + VarName.ToString() + "  MaxPower =" + Count.ToString();
        }

        /// <summary>
        /// A variable is common only if it appears in every term, so scanning the first term's
        /// variables is enough. Its common power is the smallest power found. Example: for 12x^2y
        /// and 18x^3, x is common with power min(2, 3) = 2, while y is not because the second term
        /// lacks it.
        /// </summary>
        private static void FindCommonExpression()
        {
            CFactorisationClass8.sCommonVariable = "";
            CFactorisationClass8.sCommonVariableJoined = "";
            CFactorisationClass8.sCommonVariableJava = "";
            for (int index1 = 0; index1 < CFactorisationClass8.objExpression[0].VariableCount; ++index1)
            {
                char VariableName = CFactorisationClass8.objExpression[0].objVariable[index1].VariableName;
                int minPower = CFactorisationClass8.objExpression[0].objVariable[index1].VariablePower;
                bool isPresent = false;
                // With a single term this loop never runs and isPresent stays false, so no
                // variable is reported as common.
                for (int index2 = 1; index2 < CFactorisationClass8.iTotalExpression; ++index2)
                {
                    isPresent = false;
                    for (int index3 = 0; index3 < CFactorisationClass8.objExpression[index2].VariableCount; ++index3)
                    {
                        if (CFactorisationClass8.objExpression[index2].objVariable[index3].VariableName == VariableName)
                        {
                            isPresent = true;
                            minPower = Math.Min(minPower, CFactorisationClass8.objExpression[index2].objVariable[index3].VariablePower);
                            break;
                        }
                    }
                    // The first term that lacks the variable ends the search for it.
                    if (!isPresent)
                        break;
                }
                if (minPower > 0 & isPresent)
                {
                    CFactorisationClass8.AddCommonVariable(VariableName, minPower);
                    for (int index2 = 1; index2 <= minPower; ++index2)
                        CFactorisationClass8.sCommonVariable = CFactorisationClass8.sCommonVariable + VariableName.ToString() + "*";
                    CFactorisationClass8.sCommonVariableJoined = CFactorisationClass8.sCommonVariableJoined + VariableName.ToString() + (minPower == 1 ? "" : "^" + minPower.ToString());
                    CFactorisationClass8.sCommonVariableJava = CFactorisationClass8.sCommonVariableJava + VariableName.ToString() + (minPower == 1 ? "" : "^" + minPower.ToString()) + ":";
                    for (int index2 = 0; index2 < CFactorisationClass8.iTotalExpression; ++index2)
                    {
                        for (int index3 = 0; index3 < CFactorisationClass8.objExpression[index2].VariableCount; ++index3)
                        {
                            if (CFactorisationClass8.objExpression[index2].objVariable[index3].VariableName == VariableName)
                            {
                                // Only the first entry with this letter in each term is reduced.
                                // After 12x^2y and 18x^3, the remaining powers are x^0 y^1 and
                                // x^1.
                                CFactorisationClass8.objExpression[index2].sVarAfterFindingCommon[index3].VariablePower -= minPower;
                                break;
                            }
                        }
                    }
                }
            }
            CommonClass.RemoveLastChar(ref CFactorisationClass8.sCommonVariableJava);
            CommonClass.RemoveLastChar(ref CFactorisationClass8.sCommonVariable);
        }

        /// <summary>
        /// Produces the left side of GenerateMatrix's final line, such as 2*3*x*x, from the last
        /// run's state.
        /// </summary>
        public static string sCommonTerm()
        {
            string str = CFactorisationClass8.iCommonFactor > 1.0 ? CFactorisationClass8.iCommonFactor.ToString() : "";
            return (str == "" ? "" : CFactorisationClass8.sCommonFactor + "*") + CFactorisationClass8.sCommonVariable;
        }

        /// <summary>
        /// Computes the HCF of all unsigned coefficients. iCommonFactor is the product of the HCF
        /// factors from index 1 onward, and sCommonFactor is the same values joined by *. With one
        /// or no such factors, these stay at 1 and empty.
        /// </summary>
        private static string[] FindCommonFactors()
        {
            CFactorisationClass8.iCommonFactor = 1.0;
            string str = "";
            cHCF cHCF = new cHCF();
            for (int index = 0; index < CFactorisationClass8.iTotalExpression; ++index)
                str = str + CFactorisationClass8.objExpression[index].dNumber.ToString() + ",";
            CommonClass.RemoveLastChar(ref str);
            cHCF.FindHCF(str, false, false);
            double[] HCFFactors = cHCF.GetHCFFactors();
            CFactorisationClass8.sCommonFactor = "";
            for (int index = 1; index < HCFFactors.Length; ++index)
            {
                CFactorisationClass8.sCommonFactor = CFactorisationClass8.sCommonFactor + HCFFactors[index].ToString() + "*";
                CFactorisationClass8.iCommonFactor *= HCFFactors[index];
            }
            CommonClass.RemoveLastChar(ref CFactorisationClass8.sCommonFactor);
            CFactorisationClass8.GetNumFactors = cHCF.GetNumFactors();
            return cHCF.GetFactorString();
        }

        /// <summary>
        /// Writes each variable once per unit of its power, each copy followed by cSign. The first
        /// copies, up to the common power, are wrapped in bold dark green. For x^3 with a common
        /// x^2, that gives two green x then a plain x.
        /// </summary>
        private static string GetVariableOfExpression(int ExpressionID, string cSign = "*")
        {
            string str = "";
            bool isCommonExpression = false;
            for (int index1 = 0; index1 < CFactorisationClass8.objExpression[ExpressionID].VariableCount; ++index1)
            {
                char variableName = CFactorisationClass8.objExpression[ExpressionID].objVariable[index1].VariableName;
                int Count = -1;
                for (int index2 = 0; index2 < CFactorisationClass8.iCommonVariable; ++index2)
                {
                    if (CFactorisationClass8.objCommonVariable[index2].VariableName == variableName)
                    {
                        Count = CFactorisationClass8.objCommonVariable[index2].VariablePower;
                        break;
                    }
                }
                // Set whenever the term has a variable, so the result gains a leading cSign.
                // Callers can then append it straight after a coefficient, for example 6 and then
                // *x. A term with no variables stays empty.
                isCommonExpression = true;
                for (int index2 = 0; index2 < CFactorisationClass8.objExpression[ExpressionID].objVariable[index1].VariablePower; ++index2)
                {
                    if (index2 < Count && Count > 0)
                        str += "<b><font color='darkgreen'>" + CFactorisationClass8.objExpression[ExpressionID].objVariable[index1].VariableName.ToString() + "</font></b>" + cSign;
                    else
                        str = str + CFactorisationClass8.objExpression[ExpressionID].objVariable[index1].VariableName.ToString() + cSign;
                }
            }
            if (isCommonExpression)
                str = cSign + str;
            CommonClass.RemoveLastChar(ref str);
            return str;
        }
    }
}
