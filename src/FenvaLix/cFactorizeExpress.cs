/*
 * Parses a typed polynomial into signed like terms, then writes a worked factorization, or a
 * monomial quotient, as an HTML table assembled from rows that cAddString produces, with
 * CFactorisationClass8 supplying common factors and factor tables. SolveExpression is the shared
 * first step: it fills sExpressNew and merges terms whose letter text is the same. With identities
 * on, the private SolveForFactorization divides the common factor out of every term and then tests
 * for a²±2ab+b², a²-b², or a trinomial whose middle term can be split. With identities off, it
 * shows the common factor from its factor table, or regroups four terms in pairs. Steps collect in
 * Matrixstring and are copied to sFinalMatrixString, while the short answers asked for with
 * OnlySolution go to sFinalSolutionOnly, sFinaljavaString and the static sGroupingLine, which
 * callers read through the public getters afterwards.
 */
using MathAlgoLibrary;
using MathForEight;
using System;
using System.Linq;
using System.Web;

namespace FenvaLix
{
    /// <summary>
    /// Works out one algebra question per call and builds the worked steps as HTML table rows.
    /// Each parse drops the terms that an earlier one left in sExpressNew and iExpressCountNew.
    /// The static fields are shared by every instance.
    /// </summary>
    public class cFactorizeExpress
    {
        /// <summary>
        /// IsNumeric, NumericValue, IsDecimal and IsDecimalCounter hold the number being read digit
        /// by digit. Addconstants turns them into dFinalNumericValue and clears them, so they live
        /// on the instance between characters and are cleared again when a parse ends on a number.
        /// </summary>
        bool IsNumeric = false;
        /// <summary>
        /// Parsed terms of the current question: Expression holds the letters and powers as typed,
        /// such as X^2, and Value holds the summed signed coefficient. The private
        /// SolveForFactorization appends the common factor as one extra slot and later sets the
        /// array to null.
        /// </summary>
        private sNewExpress_[] sExpressNew = null;
        private int iExpressCountNew = 0;
        /// <summary>
        /// Sign for the next number or term. A '-' sets it to -1, Addconstants or
        /// CheckExpressionExist multiplies it in, and it goes back to 1 once it has been used.
        /// </summary>
        private int iSignValue = 1;
        /// <summary>
        /// Marks that the current term already has a letter, so a following '^' and digit are taken
        /// as its power and a '-' closes the term.
        /// </summary>
        bool isvariable = false;
        /// <summary>
        /// Letter and power text of the term being read, such as X^2Y. CheckExpressionExist uses it
        /// as the key when it merges like terms.
        /// </summary>
        private string sOrderofEquation = "";
        double NumericValue = 0;
        /// <summary>
        /// Coefficient of the term being read. Zero means no coefficient has been read yet, so a
        /// letter that starts a term takes the pending sign as coefficient 1 or -1.
        /// CheckExpressionExist sets it back to 0 after each term.
        /// </summary>
        double dFinalNumericValue = 1;
        bool IsDecimal = false;
        int IsDecimalCounter = 0;
        /// <summary>
        /// Common factor as GenrateCommonExp writes it, for example 3X or -XY. It is empty when the
        /// factor is 1 with no letters. The bracket helpers treat both the empty string and "1" as
        /// no common factor.
        /// </summary>
        private string sCommonTerm = "";
        /// <summary>
        /// One entry per parsed term, plus the common factor in the last slot. Each entry is split
        /// into letters (ExpressVar) and powers (ExpressValue), so that powers can be subtracted
        /// and tested for evenness.
        /// </summary>
        private SFactorExpression[] sObjFactExpress = null;
        /// <summary>
        /// Letters of the perfect-square terms with their powers halved, used to check the middle
        /// term's letters. The array is kept between questions, but only its first
        /// iTotalExpressPower entries, written for the current question, are ever read.
        /// </summary>
        sSquareValue_[] objSquareValues = null;
        /// <summary>
        /// Output of the private SolveForFactorization: the table, or the short answer when
        /// OnlySolution is set. The public overload clears it before each question.
        /// </summary>
        string sFinalMatrixString = "";
        /// <summary>
        /// Answer string of the common-factor path under OnlySolution. It stays empty after every
        /// other path, and JavaFinalString returns it.
        /// </summary>
        string sFinaljavaString = "";
        /// <summary>
        /// Positions of the x², x and constant terms, used when a trinomial is solved by splitting
        /// its middle term. A new value is made for every question.
        /// </summary>
        private sFactorIdentity4 objFactorIdentity4;
        /// <summary>
        /// Common expression and factor strings of the answer. GetFinalSolution and
        /// GetFinalSolutionForJava join them, and a null sFactors after solving means no identity
        /// applied.
        /// </summary>
        private SFactorSolution sFactorSolution;
        private bool bOnlySolution;
        /// <summary>
        /// Factor table rows from CFactorisationClass8.GetFactors, which CommonTermMatrix inserts
        /// into its table.
        /// </summary>
        private static string sFactorsMatrix;
        /// <summary>
        /// Per-term letter factors and number factors, filled by the same GetFactors call as
        /// sFactorsMatrix and read by the common-factor path of the private SolveForFactorization.
        /// </summary>
        private static string[] sExpressionFactors;
        private static double[][] iNumFactors;
        /// <summary>
        /// Answer line of the regrouping path, followed by the final line of every later ordering
        /// that works, each one ended by '#'. JavaFinalString(true) returns it.
        /// </summary>
        private static string sGroupingLine;
        /// <summary>
        /// Short answer of the first working regrouping order. The public SolveForFactorization
        /// returns it instead of the table when it is not empty.
        /// </summary>
        private static string sFinalSolutionOnly;

        /// <summary>
        /// Identity texts shown in the steps. Index 0 is the square of a sum, 1 the square of a
        /// difference, 2 the difference of squares and 3 the split middle term. The private
        /// SolveForFactorization chooses 0 to 2 through iPosition2, and FindFactorS uses 3.
        /// </summary>
        string[] sIdentity = new string[4]{"a^2+2ab+b^2=(a+b)^2"
        ,"a^2-2ab+b^2=(a-b)^2"
        ,"a^2-b^2=(a+b)(a-b)"
        ,"x^2+(a+b)x+ab=(x+a)(x-b)"
        };

        public cFactorizeExpress()
        {

        }

        #region Finding Common Factors For Expressions
        /// <summary>
        /// Returns table rows only, with no table tag, so callers wrap them. sFactorsMatrix and
        /// s_CommonTerms must already hold the current question's values from GetFactors and
        /// sCommonTerm(); SolveAlgebraicExDivision and the identities-off path set them before
        /// calling this.
        /// </summary>
        public string CommonTermMatrix()
        {

            string Matrixstring = "<tr>";
            // The header counts iExpressCountNew, the distinct terms of the current question.
            Matrixstring += "<th colspan=" + 2.ToString() + " class = \"FactorHeader\"> Common Factors of the given " + iExpressCountNew.ToString() + " terms are as follows </th>";
            Matrixstring += "</tr>";

            // Static, so it holds whatever the last GetFactors call on any instance left there.
            Matrixstring += sFactorsMatrix;

            Matrixstring += "<tr>";
            Matrixstring += "<td class = \"FactorAnswer\"> Common Factors for a given expression is   </td>";
            Matrixstring += "<td class = \"FactorAnswer\"> " + s_CommonTerms + "=" + sCommonTerm + " </td>";
            Matrixstring += "</tr>";
            return Matrixstring;
        }

        /// <summary>
        /// Only called when the numerator and the denominator each parsed to a single term. It
        /// builds its table in Matrixstring, which SolveAlgebraicExDivision then returns. The
        /// quotient is each term with the common factor divided out: numerator over denominator,
        /// with iSign, the product of the two terms' signs, in front.
        /// </summary>
        public void SolveDivMonobyMonomial(int iSign = 1)
        {
            // Starts a new table: the rows from CommonTermMatrix come first, then the common
            // factor row, then the quotient.
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += CommonTermMatrix();
            Matrixstring += "<tr>";
            Matrixstring += "<td rowspan=" + 2.ToString() + " class = \"FactorAnswer\"> Common Factors for a given expression is   </td>";
            Matrixstring += "<td class = \"FactorAnswer\"> " + s_CommonTerms + "=" + sCommonTerm + " </td>";
            Matrixstring += "<td class = \"FactorAnswer\"> " + s_CommonTerms + "=" + sCommonTerm + " </td>";
            Matrixstring += "</tr>";
            // The call has no term list, so it reads the state left by the FindCommonFactor call
            // in SolveAlgebraicExDivision. FindFactorS and the grouping loop use the same pairing
            // of the two calls.
            string sDeno = CFactorisationClass8.GetInfoAfterFindingCommon(false, 1);
            // When sDeno is "1", only the numerator part is shown, with no "/1". A negative iSign
            // puts a minus in front.
            Matrixstring += "<tr><td class = \"FactorAnswer\"> Quotient is </td><td class = \"FactorAnswer\"> " + (iSign < 0 ? "-" : "") + CFactorisationClass8.GetInfoAfterFindingCommon(false, 0) + (sDeno == "1" ? "" : "/" + sDeno) + " </td></tr>";
            Matrixstring += "</table>";
        }

        /// <summary>
        /// Parses the expression and hands CFactorisationClass8.FindCommonFactor the signed terms
        /// as text, together with the untouched input string; its return value is the result.
        /// Unlike the division and factorization paths, the signs stay inside the term strings
        /// here.
        /// </summary>
        public string FindTermandFactorsExpression(string sFactExpression, bool bOnlySolution = false)
        {
            SolveExpression(sFactExpression.Trim().ToUpper());
            string[] strArray = new string[iExpressCountNew];
            for (int i = 0; i < iExpressCountNew; i++)
            {
                // A magnitude of 1 is left out and a minus goes first, so Value -1 with X gives
                // -X, and Value 3 with XY gives 3XY.
                strArray[i] = (sExpressNew[i].Value < 0 ? "-" : "") + (Math.Abs(sExpressNew[i].Value) == 1 ? "" : Math.Abs(sExpressNew[i].Value).ToString()) + sExpressNew[i].Expression;
            }
            return CFactorisationClass8.FindCommonFactor(sFactExpression, strArray, bOnlySolution);
        }
        #endregion

        /// <summary>
        /// Term counts of the last division's numerator and denominator. Only a pair of 1 and 1
        /// gets a quotient table.
        /// </summary>
        private int iNumeratorCount = 0, iDenominatorCount = 0;
        /// <summary>
        /// Factor name text from CFactorisationClass8.sCommonTerm(), printed in front of "=" and
        /// sCommonTerm. The private SolveForFactorization clears it and sets it only when
        /// identities are off.
        /// </summary>
        private string s_CommonTerms = "";
        #region Solving Division
        /// <summary>
        /// Parses the numerator and then, on its own, the denominator, and puts the denominator's
        /// terms after the numerator's in one term array. A denominator term like a numerator
        /// term, as in 12ab/4ab, so stays a term of its own.
        /// </summary>
        public string SolveAlgebraicExDivision(string sNumerator, string sDenominator)

        {
            // Cleared so that a call where either side has more than one term returns an empty
            // string. Only SolveDivMonobyMonomial fills it here.
            Matrixstring = "";
            SolveExpression(sNumerator.Trim().ToUpper());
            // The numerator's count and array are saved before the second parse, because
            // SolveExpression sets sExpressNew to null and the count to 0 when it starts.
            iNumeratorCount = iExpressCountNew;
            sNewExpress_[] sNumeratorTerms = sExpressNew;
            SolveExpression(sDenominator.Trim().ToUpper());
            iDenominatorCount = iExpressCountNew;
            // Numerator terms come first, so when each side has one term, index 0 is the numerator
            // and index 1 the denominator; the quotient sign below depends on that order.
            sExpressNew = sNumeratorTerms.Concat(sExpressNew).ToArray();
            // At this point iExpressCountNew holds the denominator count. Adding the numerator
            // count gives the length of the joined array, for example 1 + 1 = 2.
            iExpressCountNew += iNumeratorCount;

            string[] strArray;
            int[] iSignArray;

            strArray = new string[iExpressCountNew]; //this is initialization
            iSignArray = new int[iExpressCountNew]; //this is initialization
            for (int i = 0; i < iExpressCountNew; i++)
            {
                // The magnitude and the sign are stored apart, because the common-factor search is
                // given unsigned terms. The signs give the quotient's sign.
                strArray[i] = Math.Abs(sExpressNew[i].Value).ToString() + sExpressNew[i].Expression;
                iSignArray[i] = sExpressNew[i].Value < 0 ? -1 : 1;
            }
            double dCommonVarValue = 1;
            string ScommonExpress = "";
            // Finds the common factor of all numerator and denominator terms, as a value and
            // letters, which GenrateCommonExp then writes as sCommonTerm.
            CFactorisationClass8.FindCommonFactor(strArray, out dCommonVarValue, out ScommonExpress, true);
            // Must run after FindCommonFactor and before SolveDivMonobyMonomial, because it fills
            // the static factor table that CommonTermMatrix prints.
            sFactorsMatrix = CFactorisationClass8.GetFactors(out iNumFactors, out sExpressionFactors);

            sCommonTerm = GenrateCommonExp(dCommonVarValue, ScommonExpress);
            s_CommonTerms = CFactorisationClass8.sCommonTerm();

            if (iNumeratorCount == 1 && iDenominatorCount == 1)
            {
                // The quotient sign is the product of the two signs. For -12AB over 4A it is -1 *
                // 1 = -1, so a minus leads the quotient; for -12AB over -4A it is 1.
                SolveDivMonobyMonomial(iSignArray[0] * iSignArray[1]);
            }
            return Matrixstring;
        }
        #endregion

        #region SolveForFactorization
        /// <summary>
        /// Public entry for factorizing: it clears the previous question's output, parses the input
        /// and runs the private overload. With ByIdentities true, only the identity paths are
        /// tried. With it false, a common factor or a four-term regrouping is shown.
        /// </summary>
        public string SolveForFactorization(string sFactExpression, bool ByIdentities = true, bool OnlySolution = false)
        {
            // Stored on the instance because the private overload reads these flags instead of
            // taking them as parameters.
            bOnlySolution = OnlySolution;
            bSolveByIdentities = ByIdentities;
            sFinalMatrixString = "";
            sFinaljavaString = "";
            // sGroupingLine and sFinalSolutionOnly are static, so they are cleared here before
            // each question.
            sGroupingLine = "";
            sFinalSolutionOnly = "";
            // The identity and factors of an earlier question on this instance are dropped.
            objFactorIdentity4 = new sFactorIdentity4();
            sFactorSolution = new SFactorSolution();
            // cAddString collects the coloured pieces of the row being built; resetting it drops
            // pieces that an earlier question left unflushed.
            cAddString.ResetString();
            // The input is trimmed and uppercased before parsing, so letters are always compared
            // in one case.
            SolveExpression(sFactExpression.Trim().ToUpper());
            // bFirstTime is static. Setting it true lets the first working ordering of this
            // question write sFinalSolutionOnly in the grouping loop.
            bFirstTime = true;
            SolveForFactorization();
            // sFinalSolutionOnly is cleared above, so a non-empty value is this question's
            // four-term answer.
            if (sFinalSolutionOnly == "" || !OnlySolution)
                return sFinalMatrixString;
            else
                return sFinalSolutionOnly;
        }

        /// <summary>
        /// With forGrouping, returns the static regrouping line that the four-term path builds
        /// under OnlySolution. Otherwise returns the answer string of the common-factor path, which
        /// is empty after any other path.
        /// </summary>
        public string JavaFinalString(bool forGrouping = false)
        {
            if (forGrouping) return sGroupingLine;
            return sFinaljavaString;
        }

        /// <summary>
        /// Reads the text one character at a time. Digits build a number; letters, '^' and a digit
        /// after it build the term text; '+', '-', '=' or the end of the text close the term
        /// through Addconstants and CheckExpressionExist. Other characters are passed over. Traced
        /// through, 2X^2+3X-5 gives X^2 with 2, X with 3, and a constant with empty text and -5.
        /// </summary>
        private void SolveExpression(string Sfactorization)
        {
            // Each parse starts with no terms, so an earlier question's terms are not merged in.
            sExpressNew = null;
            iExpressCountNew = 0;
            // Previous character, where '@' marks only the start. A digit counts as a power only
            // when this character is '^'.
            char dPrevChar = '@';
            foreach (char ChValue in Sfactorization)
            {
                // int.TryParse on a single character accepts only the digits 0 to 9.
                bool bConvert = int.TryParse(ChValue.ToString(), out int iValue);
                if (bConvert)
                {
                    // A digit right after the '^' of a letter is appended to the term text, so X^2
                    // keeps its 2 as text and not as a coefficient.
                    if (dPrevChar == '^' && isvariable)
                    {
                        sOrderofEquation += ChValue.ToString();
                    }
                    else if (IsNumeric) //if int to int then int*10 + newint ie. 23 = 2*10+3
                    {
                        // Digits after a decimal point are counted, so 1.5 is read as 15 with a
                        // count of 1, and Addconstants divides by 10.
                        NumericValue = NumericValue * 10 + iValue;
                        if (IsDecimal)
                            IsDecimalCounter++;
                    }
                    else //save value
                    {
                        NumericValue = iValue;
                        IsNumeric = true;
                        if (IsDecimal)
                            IsDecimalCounter++;
                    }
                }
                else if (ChValue == '.')
                {
                    // Only a flag is set here; the point's place is found later from the number of
                    // digits counted after it.
                    IsDecimal = true;
                }
                else if (ChValue >= 'A' && ChValue <= '[')
                {
                    //if int to variable
                    if (IsNumeric)
                    {
                        Addconstants();
                    }
                    sOrderofEquation += ChValue.ToString();
                    isvariable = true;
                    // No coefficient has been read yet for this term, so the pending sign becomes
                    // the coefficient: -X gives -1. iSignValue returns to 1 so that
                    // CheckExpressionExist does not apply the sign a second time.
                    if (dFinalNumericValue == 0)
                    {
                        dFinalNumericValue = iSignValue;
                        iSignValue = 1;
                    }
                }
                else if (ChValue >= 'a' && ChValue <= '{')
                {
                    //if int to variable
                    if (IsNumeric)
                    {
                        Addconstants();
                    }
                    sOrderofEquation += ChValue.ToString();
                    isvariable = true;
                    if (dFinalNumericValue == 0)
                    {
                        dFinalNumericValue = iSignValue;
                        iSignValue = 1;
                    }
                }
                else if (ChValue == '^')
                {
                    // A '^' that does not follow a letter is not written into any term.
                    if (!isvariable) continue;
                    sOrderofEquation += ChValue.ToString();
                }
                else if (ChValue == '+')
                {
                    // '+' closes both the number and the term, and the next term starts positive.
                    if (IsNumeric) Addconstants();
                    CheckExpressionExist();
                    iSignValue = 1;
                }
                else if (ChValue == '-')
                {
                    // A '-' closes the previous term only if one is pending, so a leading minus,
                    // as in -X+1, adds no term before X. Either way, it sets the sign for what
                    // follows.
                    if (IsNumeric)
                    {
                        Addconstants();
                        CheckExpressionExist();
                    }
                    else if (isvariable)
                    {
                        CheckExpressionExist();
                    }
                    iSignValue = -1;
                }
                else if (ChValue == '=')
                {
                    // '=' closes the term like '+', but does not change the sign.
                    if (IsNumeric)
                    {
                        Addconstants();
                    }
                    CheckExpressionExist();
                }
                dPrevChar = ChValue;
            }

            //CheckForNumberIfEndWithInteger
            if (IsNumeric)
            {
                Addconstants();
            }
            // The last term has no operator after it, so it is closed here. This check runs on
            // every call, so even an empty string yields one term with empty text.
            CheckExpressionExist();
        }

        /// <summary>
        /// Adds the finished term's signed coefficient to the term with the same text, compared
        /// after trimming and uppercasing, or appends a new term; so 2X+3X ends as one X term with
        /// 5. It then clears the per-term state for the next term.
        /// </summary>
        private void CheckExpressionExist()
        {
            bool bValueExist = false;
            for (int i = 0; i < iExpressCountNew; i++)
            {
                if (sExpressNew[i].Expression.Trim().ToUpper() == sOrderofEquation.Trim().ToUpper())
                {
                    // iSignValue is still -1 here only if the sign has not already gone into
                    // dFinalNumericValue, so the sign is counted once.
                    sExpressNew[i].Value += dFinalNumericValue * iSignValue;
                    bValueExist = true;
                }
            }
            if (!bValueExist)
            {
                iExpressCountNew++;
                // The array grows by one slot for each new term, and that term's Icounter starts
                // at 1.
                Array.Resize(ref sExpressNew, iExpressCountNew);
                sExpressNew[iExpressCountNew - 1].Expression = sOrderofEquation;
                sExpressNew[iExpressCountNew - 1].Icounter = 1;
                sExpressNew[iExpressCountNew - 1].Value = dFinalNumericValue * iSignValue;
            }
            sOrderofEquation = "";
            isvariable = false;
            iSignValue = 1;
            // 0 means the next term has no coefficient yet; the letter branches test for it.
            dFinalNumericValue = 0;
        }

        /// <summary>
        /// Turns the digits read so far into the coefficient: NumericValue / 10^IsDecimalCounter
        /// times the pending sign. For -2.5, read as 25 with a count of 1 and sign -1, that is 25 /
        /// 10 * -1 = -2.5. It then clears the number state and the sign.
        /// </summary>
        private void Addconstants()
        {
            dFinalNumericValue = NumericValue / Math.Pow(10, IsDecimalCounter) * iSignValue;
            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;
            iSignValue = 1;
        }
        /// <summary>
        /// Joins the common expression and each factor with '#', then removes the trailing '#'. For
        /// example, 2X with the factors (X+1) and X+3 gives 2X#(X+1)#X+3. A null sFactors makes the
        /// foreach throw, so call this only after a path that set factors.
        /// </summary>
        public string GetFinalSolutionForJava()
        {
            string StrExpression = sFactorSolution.sCommonExpression + "#";
            foreach (string sExpres in sFactorSolution.sFactors)
            {
                StrExpression = StrExpression + sExpres + "#";
            }
            CommonClass.RemoveLastChar(ref StrExpression);
            return StrExpression;
        }

        /// <summary>
        /// Writes the same parts as GetFinalSolutionForJava straight after each other: 2X and
        /// (X+3)(X+3) give 2X(X+3)(X+3). The identity paths use this as their short answer.
        /// </summary>
        public string GetFinalSolution()
        {
            string StrExpression = sFactorSolution.sCommonExpression;
            foreach (string sExpres in sFactorSolution.sFactors)
            {
                StrExpression = StrExpression + sExpres;
            }
            return StrExpression;
        }

        /// <summary>
        /// Writes one step row: "=&gt;" and the expression, wrapped as common(expression) when a
        /// common term is given. It then flushes the pending cAddString pieces, including any added
        /// before this call, as one row, passing Order through. The parameter hides the field of
        /// the same name; callers pass the field.
        /// </summary>
        private string AddCommonTermToExpression(string expression, string sCommonTerm, int Order = 2)
        {
            cAddString.AddString("=>", MathAlgoLibrary.EColorName.ECornflowerblue);
            if (sCommonTerm != "")
            {
                cAddString.AddString(sCommonTerm, MathAlgoLibrary.EColorName.Echartreuse);
                cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
                cAddString.AddString(expression, MathAlgoLibrary.EColorName.EPink_);
                cAddString.AddString(")", MathAlgoLibrary.EColorName.EChocolate_);
            }
            else
            {
                cAddString.AddString(expression, MathAlgoLibrary.EColorName.EOrange_);
            }
            return cAddString.AddStringToFinalStringOneLine(Order);
        }

        /// <summary>
        /// Factors A·x²+B·x+C by splitting the middle term into two numbers whose sum is B and
        /// whose product is A·C. These are the roots of t²-B·t+A·C, whose discriminant is B²-4AC,
        /// so that value must be a perfect square. For 2X^2+7X+3: 49-24 = 25, root 5, numbers
        /// (7-5)/2 = 1 and (7+5)/2 = 6, with sum 7 and product 6 = 2*3. When the check fails, it
        /// returns false and writes nothing.
        /// </summary>
        private bool FindFactorS(double A_, double B_, double C_, bool bAddZero = true)
        {
            bool bDoneSolutionForIden4 = false;
            double DiscMinus = B_ * B_ - 4 * A_ * C_;
            if (MathAlgoLibrary.CMaths.CheckPerfactSquare(DiscMinus))
            {
                string expression = "";
                // When a common factor was taken out, the reduced trinomial is first written
                // inside it, with its terms at the positions stored in objFactorIdentity4.
                if (sCommonTerm != "")
                {
                    expression = (A_ == 1 ? "" : A_.ToString()) + sObjFactExpress[objFactorIdentity4.dFirstPos].sExpression;
                    expression += B_ > 0 ? "+" : "";
                    expression += (B_ == 1 ? "" : B_.ToString()) + sObjFactExpress[objFactorIdentity4.dSecPos].sExpression;
                    expression += C_ > 0 ? "+" : "";
                    // A constant term of 1 with no letters is written as 1, so the row never shows
                    // an empty constant.
                    expression += (C_ == 1 ? sObjFactExpress[objFactorIdentity4.dThirdPos].sExpression == "" ? "1" : sObjFactExpress[objFactorIdentity4.dThirdPos].sExpression : C_.ToString()) + sObjFactExpress[objFactorIdentity4.dThirdPos].sExpression;


                    Matrixstring += AddCommonTermToExpression(expression, sCommonTerm);
                }
                cAddString.AddString("Above Expression is of Type :", MathAlgoLibrary.EColorName.EYellow_);
                cAddString.AddString(sIdentity[3], MathAlgoLibrary.EColorName.EChocolate_);
                bDoneSolutionForIden4 = true;


                cAddString.AddString("Find Two number when Added give Value  =" + B_.ToString(), MathAlgoLibrary.EColorName.EYellow_);
                cAddString.AddString("Find Two number when Multiply give Value  = " + A_.ToString() + "*" + C_.ToString() + "=" + (A_ * C_).ToString(), MathAlgoLibrary.EColorName.EOrange_);
                double Sqrt = Math.Sqrt(DiscMinus);
                // dx1 = (B - root) / 2 and dx2 = (B + root) / 2, so dx1 is never above dx2. For
                // X^2+5X+6 the root is 1, giving (5-1)/2 = 2 and (5+1)/2 = 3.
                double dx1 = -(-B_ + Sqrt) / 2;
                double dx2 = -(-B_ - Sqrt) / 2;

                // Signs used when the split is regrouped: sSign1 to sSign3 go before the dx1, dx2
                // and C terms, and sSign4 goes before the second pair's common factor. For
                // X^2-5X+6 (dx1 = -3, dx2 = -2, C = 6), the second pair is written as 2X and -6
                // with a minus before its common factor, that is, -(2X-6).
                string sSign1 = "+"; string sSign2 = "+"; string sSign3 = "+"; string sSign4 = "+";
                if (dx1 < 0 && dx2 < 0 && C_ > 0)
                {
                    sSign1 = "-";
                    sSign2 = "+";
                    sSign3 = "-";
                    sSign4 = "-";
                }
                else if (dx1 < 0 && dx2 > 0 && C_ < 0)
                {
                    sSign1 = "-";
                    sSign2 = "+";
                    sSign3 = "-";
                }
                else if (dx1 > 0 && dx2 < 0 && C_ < 0)
                {
                    sSign1 = "+";
                    sSign2 = "-";
                    sSign3 = "+";
                    sSign4 = "-";
                }
                // sObjFactExpress holds the three terms plus the common factor, so Length / 2 is
                // 2: one slot for each term of a pair.
                string[] sNumStrArray1 = new string[sObjFactExpress.Length / 2];
                string[] sNumStrArray2 = new string[sObjFactExpress.Length / 2];
                // The split is first written with the raw signed numbers, for example X^2, -3X,
                // -2X and 6, before the regrouped form below.
                sNumStrArray1[0] = (A_ == 1 ? "" : A_.ToString()) + sObjFactExpress[objFactorIdentity4.dFirstPos].sExpression;
                sNumStrArray1[1] = (dx1 == 1 ? "" : dx1.ToString()) + sObjFactExpress[objFactorIdentity4.dSecPos].sExpression;
                sNumStrArray2[0] = (dx2 == 1 ? "" : dx2.ToString()) + sObjFactExpress[objFactorIdentity4.dSecPos].sExpression;
                sNumStrArray2[1] = (C_ == 1 ? "" : C_.ToString()) + sObjFactExpress[objFactorIdentity4.dThirdPos].sExpression;
                expression = sNumStrArray1[0].JoinTwoString(sNumStrArray1[1]);
                expression = expression.JoinTwoString(sNumStrArray2[0]);
                expression = expression.JoinTwoString(sNumStrArray2[1]);
                // Flushes the identity text and the two hints as one row before the split row is
                // added.
                Matrixstring += cAddString.AddStringToFinalString();
                Matrixstring += AddCommonTermToExpression(expression, sCommonTerm);

                sNumStrArray1[0] = (A_ == 1 ? "" : A_.ToString()) + sObjFactExpress[objFactorIdentity4.dFirstPos].sExpression;
                sNumStrArray1[1] = (sSign1 == "+" ? "" : "-") + (dx1 == 1 ? "" : Math.Abs(dx1).ToString()) + sObjFactExpress[objFactorIdentity4.dSecPos].sExpression;
                sNumStrArray2[0] = (sSign2 == "+" ? "" : "-") + (dx2 == 1 ? "" : Math.Abs(dx2).ToString()) + sObjFactExpress[objFactorIdentity4.dSecPos].sExpression;
                sNumStrArray2[1] = (sSign3 == "+" ? "" : "-") + (C_ == 1 ? "" : Math.Abs(C_).ToString()) + sObjFactExpress[objFactorIdentity4.dThirdPos].sExpression;
                double dCommonVarValue1 = 1;
                string ScommonExpress1 = "";
                // Each pair goes through FindCommonFactor, and its remainder is read with
                // GetInfoAfterFindingCommon straight after, before the next pair's call.
                string sFirstString = CFactorisationClass8.FindCommonFactor(sNumStrArray1, out dCommonVarValue1, out ScommonExpress1, true);
                string sInfoStr1 = CFactorisationClass8.GetInfoAfterFindingCommon();
                string sSecondString = (sSign4 == "+" ? "" : "-") + CFactorisationClass8.FindCommonFactor(sNumStrArray2, out dCommonVarValue1, out ScommonExpress1, true);
                string sInfoStr2 = CFactorisationClass8.GetInfoAfterFindingCommon();

                expression = sFirstString.JoinTwoStringWithMultiply(sInfoStr1);
                expression = expression.JoinTwoString(sSecondString.JoinTwoStringWithMultiply(sInfoStr2));
                Matrixstring += AddCommonTermToExpression(expression, sCommonTerm);

                // A second common factor that is only a sign becomes +1 or -1, so the bracket of
                // the two common factors still has two terms.
                sSecondString = (sSecondString == "+" || sSecondString == "-") ? sSecondString + "1" : sSecondString;
                expression = sFirstString.JoinTwoStringWithBracket(sSecondString);
                // Two factors are stored: the bracket of the two pairs' common factors, and the
                // first pair's remainder.
                sFactorSolution.iCount = 2;
                Array.Resize(ref sFactorSolution.sFactors, sFactorSolution.iCount);
                sFactorSolution.sFactors[0] = expression;
                sFactorSolution.sFactors[1] = sInfoStr1;



                // The last row multiplies the bracket of common factors by the first pair's
                // remainder.
                expression = expression.JoinTwoStringWithMultiply(sInfoStr1);
                Matrixstring += AddCommonTermToExpression(expression, sCommonTerm);
            }

            return bDoneSolutionForIden4;
        }

        /// <summary>
        /// True only for a real common factor, meaning sCommonTerm is neither empty nor "1". The
        /// bracket helpers below use the same test.
        /// </summary>
        private bool CommonExpressionExist()
        {
            if (sCommonTerm != "" && sCommonTerm != "1")
            {
                return true;
            }
            return false;
        }

        private string[] CommontermPermutation = new string[12]
        {
            "1:2:3:4",
            "1:3:2:4",
            "1:4:2:3",
            "2:1:3:4",
            "2:3:1:4",
            "2:4:1:3",
            "3:1:2:4",
            "3:2:1:4",
            "3:4:1:2"
            , " 2:3"
            , "4:2:1:3"
            , "4:3:1:2"
        };
        /// <summary>
        /// Writes a coefficient and letters as text, leaving out 1 and writing -1 as just a minus.
        /// So (2, X) gives 2X, (-1, XY) gives -XY, and (1, empty) gives an empty string, which
        /// callers read as no common factor.
        /// </summary>
        private string GenrateCommonExp(double iCommonVarValue, string ScommonExpress)
        {
            return (iCommonVarValue == 1 ? "" : iCommonVarValue == -1 ? "-" : iCommonVarValue.ToString()) + (ScommonExpress != "" ? ScommonExpress : "");
        }
        /// <summary>
        /// Closes the bracket that AppendCommonString or AddCommonString opened. All three use the
        /// same test, so the brackets stay paired.
        /// </summary>
        private void CloseCommonString()
        {
            if (sCommonTerm != "" && sCommonTerm != "1")
            {
                cAddString.AddString(")", MathAlgoLibrary.EColorName.EChocolate_);
            }
        }
        /// <summary>
        /// Text of the opening used in the short grouping answer, for example 2X( . It is empty
        /// when there is no real common factor, and a ")" is added only under the same test.
        /// </summary>
        private string GetCommonString(bool WithBracket = true)
        {
            string mystr = "";
            if (sCommonTerm != "" && sCommonTerm != "1")
            {
                mystr = sCommonTerm + (WithBracket ? "(" : "");
            }
            return mystr;
        }

        /// <summary>
        /// Opens common( on the pending row, under the same test that CloseCommonString uses.
        /// </summary>
        private void AppendCommonString()
        {
            if (sCommonTerm != "" && sCommonTerm != "1")
            {
                cAddString.AddString(sCommonTerm, MathAlgoLibrary.EColorName.Echartreuse);
                cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
            }
        }
        /// <summary>
        /// Starts the steps of a question: a heading row, then the common factor row, and it sets
        /// sFactorSolution.sCommonExpression, which stays empty when there is none. With
        /// addBarcket, and when the middle term is not being split, it leaves common( pending so
        /// the next row is written inside the bracket. FindFactorS instead wraps each of its rows
        /// through AddCommonTermToExpression, and the grouping path opens the bracket itself.
        /// </summary>
        private void AddCommonString(bool addBarcket = true)
        {
            // Drops pending pieces so that the heading is the table's first row.
            cAddString.ResetString();
            cAddString.AddString("Check For Common Terms in Expression", MathAlgoLibrary.EColorName.Echartreuse);
            Matrixstring += cAddString.AddStringToFinalString();
            sFactorSolution.sCommonExpression = "";
            if (sCommonTerm != "" && sCommonTerm != "1")
            {
                sFactorSolution.sCommonExpression = sCommonTerm;
                cAddString.AddString("Common Terms in Expression is :", MathAlgoLibrary.EColorName.EOrange_);
                cAddString.AddString(sCommonTerm.ToUpper(), MathAlgoLibrary.EColorName.Echartreuse);
                Matrixstring += cAddString.AddStringToFinalStringOneLine();
                if (!objFactorIdentity4.bIsTypeFour & addBarcket)
                {
                    cAddString.AddString(sCommonTerm, MathAlgoLibrary.EColorName.Echartreuse);
                    cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
                }
                else
                {
                    Matrixstring += cAddString.AddStringToFinalString();
                }
            }
            else
            {
                cAddString.AddString("No Common Expression Found", MathAlgoLibrary.EColorName.EChocolate_);
                Matrixstring += cAddString.AddStringToFinalStringOneLine();
            }
        }

        /// <summary>
        /// HTML of the table being built for the current question. SolveDivMonobyMonomial,
        /// FindFactorS, AddCommonString and the private SolveForFactorization all append to it.
        /// </summary>
        private string Matrixstring = "";
        private bool bSolveByIdentities = true;
        /// <summary>
        /// Static, so it is shared by all instances; the public SolveForFactorization sets it to
        /// true before each question.
        /// </summary>
        static bool bFirstTime = true;
        /// <summary>
        /// Finds the common factor of all parsed terms, splits each term and the common factor into
        /// letters and powers, divides the factor out, and then takes one path. With identities on,
        /// it tries a perfect-square trinomial, a difference of two squares or a middle-term split.
        /// With them off, it shows the common factor, regroups four terms, or asks for a regrouping
        /// question.
        /// </summary>
        private void SolveForFactorization()
        {
            string[] strArray;
            int[] iSignArray;

            // Terms are passed to FindCommonFactor as magnitude text, so -6X^2 becomes 6X^2, and
            // the signs are kept apart in iSignArray for the rows written later.
            strArray = new string[iExpressCountNew]; //this is initialization
            iSignArray = new int[iExpressCountNew]; //this is initialization
            for (int i = 0; i < iExpressCountNew; i++)
            {
                strArray[i] = Math.Abs(sExpressNew[i].Value).ToString() + sExpressNew[i].Expression;
                iSignArray[i] = sExpressNew[i].Value < 0 ? -1 : 1;
            }
            double dCommonVarValue = 1;
            string ScommonExpress = "";

            CFactorisationClass8.FindCommonFactor(strArray, out dCommonVarValue, out ScommonExpress, true);
            // Cleared so that the factor name stays empty unless the identities-off path fills it
            // from GetFactors.
            s_CommonTerms = "";


            if (!bSolveByIdentities)
            {
                // Only the identities-off path needs the factor table. The same call also fills
                // the static iNumFactors and sExpressionFactors that the common-factor branch
                // reads.
                sFactorsMatrix = CFactorisationClass8.GetFactors(out iNumFactors, out sExpressionFactors);
                s_CommonTerms = CFactorisationClass8.sCommonTerm();
            }

            // Read right after FindCommonFactor over all the terms; the common-factor and grouping
            // paths use it for their short answers.
            string JavaSolution = CFactorisationClass8.GetSolutionForJava();
            // One slot more than the terms, because the common factor is parsed the same way into
            // the last slot so that its powers can be subtracted from each term.
            sObjFactExpress = new SFactorExpression[iExpressCountNew + 1];
            Array.Resize(ref sExpressNew, iExpressCountNew + 1);
            sExpressNew[iExpressCountNew].Expression = ScommonExpress.ToUpper();
            sExpressNew[iExpressCountNew].Value = dCommonVarValue;

            // Uses the uppercased letters so that they match the parsed term text.
            sCommonTerm = GenrateCommonExp(dCommonVarValue, ScommonExpress.ToUpper());

            //convert first 
            for (int i = 0; i < iExpressCountNew + 1; i++)
            {
                sObjFactExpress[i].dCoefficient = sExpressNew[i].Value;
                // A constant term has no letters and keeps only its coefficient; its letter arrays
                // are not filled.
                if (sExpressNew[i].Expression != "")
                {
                    int position = 0, CurrentPowerValue = 0; ;
                    // The '^' is dropped, so X^2Y becomes X2Y: each letter starts at power 1 and
                    // the digit after it replaces that power.
                    sExpressNew[i].Expression = sExpressNew[i].Expression.Replace("^", "");
                    for (int k = 0; k < sExpressNew[i].Expression.Length; k++)
                    {
                        char sChar = sExpressNew[i].Expression[k];
                        bool bisnumber = false;
                        if (Char.IsNumber(sChar))
                        {
                            if (!bisnumber)
                            {
                                sObjFactExpress[i].ExpressValue[position] = 0;
                            }
                            sObjFactExpress[i].ExpressValue[position] *= 10;
                            sObjFactExpress[i].ExpressValue[position] += int.Parse(sChar.ToString());
                            bisnumber = true;
                        }
                        else
                        {
                            // A letter already seen in this term keeps its earlier power in
                            // CurrentPowerValue and becomes the current slot. The digit after it
                            // overwrites the slot, and the kept power is added back at the next
                            // new letter or at the end of the term. So X2YX3 gives X with 3 + 2 =
                            // 5 and Y with 1.
                            bool bItemExist = false;
                            for (int j = 0; j < sObjFactExpress[i].iTotalExpression; j++)
                            {
                                if (sObjFactExpress[i].ExpressVar[j] == sChar.ToString())
                                {
                                    CurrentPowerValue = sObjFactExpress[i].ExpressValue[j];
                                    bItemExist = true;
                                    position = j;
                                    break;
                                }
                            }
                            bisnumber = false;
                            if (!bItemExist)
                            {
                                if (CurrentPowerValue != 0)
                                {
                                    sObjFactExpress[i].ExpressValue[position] += CurrentPowerValue;
                                }
                                CurrentPowerValue = 0;
                                sObjFactExpress[i].iTotalExpression++;
                                Array.Resize(ref sObjFactExpress[i].ExpressVar, sObjFactExpress[i].iTotalExpression);
                                Array.Resize(ref sObjFactExpress[i].ExpressValue, sObjFactExpress[i].iTotalExpression);
                                sObjFactExpress[i].ExpressVar[sObjFactExpress[i].iTotalExpression - 1] = sChar.ToString();
                                sObjFactExpress[i].ExpressValue[sObjFactExpress[i].iTotalExpression - 1] = 1;
                                position = sObjFactExpress[i].iTotalExpression - 1;
                            }
                        }
                    }
                    if (CurrentPowerValue != 0)
                    {
                        sObjFactExpress[i].ExpressValue[position] += CurrentPowerValue;
                    }
                }
            }
            //remove common terms now
            for (int i = 0; i < sObjFactExpress.Length - 1; i++)
            {
                // Divides each term's coefficient by that of the common factor in the last slot,
                // and lowers each letter's power by the common factor's power of that letter. Only
                // letters with some power left are written back into sExpression. For example,
                // 6X^2Y with the common factor 3XY becomes 2 with sExpression X. The loop stops
                // before the last slot, so the common factor itself is left as it is.
                sObjFactExpress[i].dCoefficient /= sObjFactExpress[sObjFactExpress.Length - 1].dCoefficient; //store value of coefficient after dividing
                sObjFactExpress[i].sExpression = "";
                for (int j = 0; j < sObjFactExpress[i].iTotalExpression; j++)
                {
                    for (int k = 0; k < sObjFactExpress[sObjFactExpress.Length - 1].iTotalExpression; k++)
                    {
                        if (sObjFactExpress[i].ExpressVar[j] == sObjFactExpress[sObjFactExpress.Length - 1].ExpressVar[k])
                        {
                            sObjFactExpress[i].ExpressValue[j] -= sObjFactExpress[sObjFactExpress.Length - 1].ExpressValue[k];
                            break;
                        }
                    }
                    if(sObjFactExpress[i].ExpressValue[j]>0)
                    sObjFactExpress[i].sExpression += sObjFactExpress[i].ExpressVar[j] + (sObjFactExpress[i].ExpressValue[j] == 1 ? "" : "^" + sObjFactExpress[i].ExpressValue[j].ToString());
                }
            }
            //  End of Converting to equationand removing common term
            if (bSolveByIdentities)
            {
                //chechk for a^2+2ab+b^2 type

                int iTotalSqrt = 0;
                // From here on, the terms are read only from sObjFactExpress.
                sExpressNew = null;
                // dProduct starts at 2 and is multiplied by the root of each perfect-square
                // coefficient, giving the 2ab that a square of a sum needs. dFirst holds the size
                // of the last term that is not a square. For X^2+6X+9, dProduct = 2*1*3 = 6, which
                // equals dFirst = 6.
                double dProduct = 2;
                double dFirst = 1;
                double dProdCoff = 1;
                int iSquareSign = 0;
                for (int i = 0; i < iExpressCountNew; i++)
                {
                    // dProdCoff, the product of all coefficients, is negative for two terms of
                    // opposite sign, which the difference-of-squares test uses.
                    dProdCoff *= sObjFactExpress[i].dCoefficient;
                    double DSqrt = Math.Sqrt(Math.Abs(sObjFactExpress[i].dCoefficient));
                    // A term is a square when the size of its coefficient has a whole square root
                    // and every remaining letter power is even. A negative coefficient is tested
                    // by its size, and its sign is counted in iSquareSign.
                    bool bIsperfectSquare = DSqrt % 1 == 0;
                    if (bIsperfectSquare)
                    {
                        if (sObjFactExpress[i].ExpressVar != null)
                        {
                            for (int j = 0; j < sObjFactExpress[i].ExpressVar.Length; j++)
                            {
                                if (sObjFactExpress[i].ExpressValue[j] > 0)
                                {
                                    bIsperfectSquare = sObjFactExpress[i].ExpressValue[j] % 2 == 0;
                                    if (!bIsperfectSquare) break;
                                }
                            }
                        }
                        sObjFactExpress[i].IsPerfectSquare = bIsperfectSquare;
                        if (bIsperfectSquare)
                        {
                            dProduct *= DSqrt;
                            iSquareSign += Math.Sign(sObjFactExpress[i].dCoefficient);
                            iTotalSqrt++;
                        }

                    }
                    // IsPerfectSquare is false for every term not marked above, since
                    // sObjFactExpress is a new array for each question.
                    if (!sObjFactExpress[i].IsPerfectSquare)
                    {
                        dFirst = Math.Abs(sObjFactExpress[i].dCoefficient);
                    }
                }
                // Two squares of different signs, as in x^2-6x-9, are no square of a sum, so the
                // three terms are tried by splitting the middle term.
                if (iExpressCountNew == 3 && iTotalSqrt == 2 && iSquareSign == 0) iTotalSqrt = 1;
                double dProduct1 = 1;
                int iTotalExpressPower = 0;
                string sSolutionStr = "2";
                // Trinomials with fewer than two squares, or with two squares whose 2ab does not
                // equal the middle term, are tested instead for the split form x²+(a+b)x+ab.
                if (((iTotalSqrt == 0 || iTotalSqrt == 1) && iExpressCountNew == 3) || (dFirst != dProduct && iTotalSqrt == 2 && iExpressCountNew == 3))
                {
                    // For each term, the total power goes into iSum, and s[i] gets its letters
                    // with even powers halved and odd powers kept. pos1 is the first term of even
                    // total power, pos3 is the last later one (a constant counts as even), and
                    // pos2 is the one left over, 3 - pos1 - pos3. For X^2+5XY+6Y^2, s is X, XY and
                    // Y, and XY = X + Y passes.
                    int iSum = 0;
                    string[] s = new string[3];
                    int pos1 = -1, pos2 = -1, pos3 = -1;
                    for (int i = 0; i < iExpressCountNew; i++)
                    {
                        s[i] = "";
                        iSum = 0;
                        if (sObjFactExpress[i].sExpression != "")
                        {
                            for (int j = 0; j < sObjFactExpress[i].ExpressVar.Length; j++)
                            {
                                iSum += sObjFactExpress[i].ExpressValue[j];
                                int power = sObjFactExpress[i].ExpressValue[j] % 2 == 0 ? sObjFactExpress[i].ExpressValue[j] / 2 : sObjFactExpress[i].ExpressValue[j];
                                s[i] += sObjFactExpress[i].ExpressVar[j] + (power == 1 ? "" : "^" + power.ToString());
                            }
                        }
                        if (iSum % 2 == 0 && pos1 == -1)
                        {
                            pos1 = i;
                        }
                        else if (iSum % 2 == 0 && pos1 != -1 || iSum == 0)
                            pos3 = i;
                    }
                    bool bDone = false;
                    if (pos1 >= 0 && pos3 >= 0)
                    {
                        pos2 = 3 - pos1 - pos3;
                        objFactorIdentity4.dFirstPos = pos1;
                        objFactorIdentity4.dSecPos = pos2;
                        objFactorIdentity4.dThirdPos = pos3;
                        bDone = s[pos2] == s[pos1] + s[pos3] || s[pos2] == s[pos3] + s[pos1];
                    }
                    objFactorIdentity4.bIsTypeFour = bDone;
                }

                // Identity steps are written for a trinomial with two squares, for two terms of
                // opposite sign that are both squares, or for a trinomial that passed the split
                // test.
                if ((iTotalSqrt == 2 && (iExpressCountNew == 3 || (iExpressCountNew == 2 && dProdCoff < 0))) || objFactorIdentity4.bIsTypeFour)
                {
                    int iAlonPosition = -1;
                    int iTotalDoneSqrt = 0;
                    // A negative x^2 term (both squares negative, or A of the split) goes into the
                    // common factor, so -x^2+x+6 is worked as -(x^2-x-6).
                    if (objFactorIdentity4.bIsTypeFour ? sObjFactExpress[objFactorIdentity4.dFirstPos].dCoefficient < 0 : iSquareSign < 0)
                    {
                        for (int i = 0; i < iExpressCountNew; i++) sObjFactExpress[i].dCoefficient *= -1;
                        sCommonTerm = GenrateCommonExp(-dCommonVarValue, ScommonExpress.ToUpper());
                    }
                    // For the square identities, each square's coefficient is replaced by its
                    // root, dProduct1 collects 2 times those roots, and sSolutionStr writes them
                    // out, for example 2*(1*X)*(3) for X^2+6X+9. The term that is not a square is
                    // remembered in iAlonPosition, and each square's letters with halved powers
                    // are added up in iTotalDoneSqrt.
                    if (!objFactorIdentity4.bIsTypeFour)
                    {
                        dProduct1 = 2;

                        for (int i = 0; i < iExpressCountNew; i++)
                        {
                            if (sObjFactExpress[i].dCoefficient > 0)
                            {
                                sObjFactExpress[i].bSign = 1;
                            }
                            else
                            {
                                sObjFactExpress[i].bSign = -1;
                            }
                            if (sObjFactExpress[i].IsPerfectSquare)
                            {
                                sObjFactExpress[i].dCoefficient = Math.Sqrt(Math.Abs(sObjFactExpress[i].dCoefficient));
                                dProduct1 *= sObjFactExpress[i].dCoefficient;
                                sSolutionStr += "*(" + sObjFactExpress[i].dCoefficient.ToString();
                            }
                            else
                            {
                                iAlonPosition = i;
                            }
                            if (sObjFactExpress[i].IsPerfectSquare && sObjFactExpress[i].ExpressVar != null)
                            {
                                for (int j = 0; j < sObjFactExpress[i].ExpressVar.Length; j++)
                                {
                                    if (sObjFactExpress[i].ExpressValue[j] > 0)
                                    {
                                        iTotalExpressPower++;
                                        Array.Resize(ref objSquareValues, iTotalExpressPower);
                                        objSquareValues[iTotalExpressPower - 1].Expression = sObjFactExpress[i].ExpressVar[j];
                                        objSquareValues[iTotalExpressPower - 1].ExpressionPower = sObjFactExpress[i].ExpressValue[j] / 2;
                                        string ssolu = (objSquareValues[iTotalExpressPower - 1].ExpressionPower == 1) ? "" : "^" + objSquareValues[iTotalExpressPower - 1].ExpressionPower.ToString();
                                        if (sObjFactExpress[i].IsPerfectSquare)
                                        {
                                            sSolutionStr += "*" + objSquareValues[iTotalExpressPower - 1].Expression + ssolu;
                                            iTotalDoneSqrt += objSquareValues[iTotalExpressPower - 1].ExpressionPower;
                                        }
                                    }

                                }
                            }
                            if (sObjFactExpress[i].IsPerfectSquare)
                            {
                                sSolutionStr += ")";
                            }
                        }
                        // For a trinomial, the middle term must equal 2ab both in size and in
                        // letters. For each letter the middle term has, the halved power of that
                        // letter in the squares is subtracted. For X^2+6X+9 the roots give X with
                        // power 1, the middle term 6X has X, and 1 - 1 = 0.
                        if (iExpressCountNew == 3 && iTotalSqrt == 2)
                        {
                            if (dProduct1 == Math.Abs(sObjFactExpress[iAlonPosition].dCoefficient))
                            {
                                for (int i = 0; i < sObjFactExpress[iAlonPosition].ExpressVar.Length; i++)
                                {
                                    string sTV = sObjFactExpress[iAlonPosition].ExpressVar[i];

                                    if (sObjFactExpress[iAlonPosition].ExpressValue[i] > 0)
                                    {
                                        for (int j = 0; j < iTotalExpressPower; j++)
                                        {
                                            string svar = objSquareValues[j].Expression;
                                            int iValue = objSquareValues[j].ExpressionPower;

                                            if (svar == sTV)
                                            {
                                                iTotalDoneSqrt -= iValue;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Letters are compared only after the size matches; otherwise the
                                // squares' letter powers stay counted in iTotalDoneSqrt.
                                iTotalSqrt = 1;
                            }
                        }
                        // Both squares of a two-term question are used whole, so its letter count
                        // is set to 0.
                        if (iExpressCountNew == 2)
                        {
                            iTotalDoneSqrt = 0;
                        }

                    }
                    //Solution 
                    Matrixstring = "";
                    // Starts a new table for the identity steps, replacing whatever Matrixstring
                    // held.
                    Matrixstring = "<table class=\"SolutionTable\">";
                    AddCommonString();
                    //add string of sol
                    if (objFactorIdentity4.bIsTypeFour)
                    {
                        // The split works on the coefficients at the x², x and constant positions
                        // found above. These have already been divided by the common factor, and
                        // negated when the x² term was negative.
                        FindFactorS(sObjFactExpress[objFactorIdentity4.dFirstPos].dCoefficient, sObjFactExpress[objFactorIdentity4.dSecPos].dCoefficient, sObjFactExpress[objFactorIdentity4.dThirdPos].dCoefficient, false);
                        Matrixstring += cAddString.AddStringToFinalString();
                    }
                    else if (iTotalDoneSqrt == 0)
                    {
                        // ititude records the negative term of a two-term question, so that the
                        // positive one is written as a in a²-b². For X^2-9 it is 1 and the row
                        // reads (X)^2 - (3)^2; for -9+X^2 it is 0 and the order is swapped to give
                        // the same row.
                        int ititude = 0;
                        string[] stringk = new string[2];
                        int QQ = 0;
                        int iPosition2 = 0;
                        for (int i = 0; i < iExpressCountNew; i++)
                        {
                            if (iExpressCountNew == 2 && sObjFactExpress[i].bSign < 0)
                            {
                                ititude = i;
                            }
                            // When the loop reaches index 1 of a trinomial, it writes the middle
                            // 2ab text. A negative middle term selects sIdentity[1], the square of
                            // a difference.
                            if (i == 1 && iAlonPosition != -1)
                            {
                                if (sObjFactExpress[iAlonPosition].dCoefficient < 0)
                                {
                                    iPosition2 = 1;
                                }
                                cAddString.AddString((sObjFactExpress[iAlonPosition].dCoefficient < 0 ? "-" : "+") + sSolutionStr + "+", MathAlgoLibrary.EColorName.EAqua_);
                            }
                            if (i != iAlonPosition)
                            {
                                string ssolu1 = "";

                                // A term whose letters all cancelled against the common
                                // factor is a bare number too, so its 1 is kept.
                                if (sObjFactExpress[i].dCoefficient != 1 || sObjFactExpress[i].sExpression == "")
                                {
                                    ssolu1 = sObjFactExpress[i].dCoefficient.ToString();
                                }
                                if (sObjFactExpress[i].ExpressVar != null)
                                {
                                    for (int j1 = 0; j1 < sObjFactExpress[i].ExpressVar.Length; j1++)
                                    {
                                        // Each letter is written with half its power, the root of
                                        // the square, so Y^4 gives Y^2.
                                        int ipower = sObjFactExpress[i].ExpressValue[j1] / 2;
                                        if (ipower > 0)
                                        {
                                            if (ipower == 1)
                                            {
                                                ssolu1 += sObjFactExpress[i].ExpressVar[j1];
                                            }
                                            else
                                            {
                                                ssolu1 += sObjFactExpress[i].ExpressVar[j1] + "^" + ipower.ToString();
                                            }
                                        }
                                    }
                                }
                                stringk[QQ] = ssolu1;
                                QQ++;
                                if (iExpressCountNew == 3)
                                {
                                    cAddString.AddString("(" + ssolu1 + ")^2", MathAlgoLibrary.EColorName.Echartreuse);
                                }
                            }
                        }
                        // A two-term question always uses sIdentity[2], a²-b².
                        if (iExpressCountNew == 2)
                        {
                            iPosition2 = 2;
                            if (ititude == 1)
                            {
                                cAddString.AddString("(" + stringk[0] + ")^2 - (" + stringk[1] + ")^2", MathAlgoLibrary.EColorName.Echartreuse);
                            }
                            else
                            {
                                cAddString.AddString("(" + stringk[1] + ")^2 - (" + stringk[0] + ")^2", MathAlgoLibrary.EColorName.Echartreuse);
                            }
                        }
                        if (sCommonTerm != "" && sCommonTerm != "1")
                        {
                            cAddString.AddString(")", MathAlgoLibrary.EColorName.EChocolate_);
                        }


                        // The first row shows the question in the identity's shape, with pieces
                        // such as (X)^2, +2*(1*X)*(3)+ and (3)^2.
                        Matrixstring += cAddString.AddStringToFinalStringOneLine();
                        cAddString.AddString("Above Expression is of Type :", MathAlgoLibrary.EColorName.EYellow_);
                        cAddString.AddString(sIdentity[iPosition2], MathAlgoLibrary.EColorName.EChocolate_);
                        Matrixstring += cAddString.AddStringToFinalStringOneLine();
                        if (sCommonTerm != "" && sCommonTerm != "1")
                        {
                            cAddString.AddString(sCommonTerm, MathAlgoLibrary.EColorName.Echartreuse);
                            cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
                        }

                        // A trinomial's answer is one factor that holds the same bracket twice,
                        // such as (X+3)(X+3), with - in place of + for the square of a difference.
                        if (iExpressCountNew == 3)
                        {
                            string sapp = "+";
                            if (iPosition2 == 1) sapp = "-";
                            sFactorSolution.iCount = 1;
                            Array.Resize(ref sFactorSolution.sFactors, sFactorSolution.iCount);
                            string sGenerate = "(" + stringk[0] + sapp + stringk[1] + ")";
                            sGenerate += sGenerate;
                            sFactorSolution.sFactors[sFactorSolution.iCount - 1] = sGenerate;
                            cAddString.AddString("(" + stringk[0] + sapp + stringk[1] + ")", MathAlgoLibrary.EColorName.Echartreuse);
                            cAddString.AddString("(" + stringk[0] + sapp + stringk[1] + ")", MathAlgoLibrary.EColorName.Echartreuse);
                        }
                        else
                        {
                            sFactorSolution.iCount = 2;
                            Array.Resize(ref sFactorSolution.sFactors, sFactorSolution.iCount);
                            if (ititude == 1)
                            {
                                sFactorSolution.sFactors[0] = "(" + stringk[0] + "+" + stringk[1] + ")";
                                sFactorSolution.sFactors[1] = "(" + stringk[0] + "-" + stringk[1] + ")";
                                cAddString.AddString("(" + stringk[0] + "+" + stringk[1] + ")", MathAlgoLibrary.EColorName.Echartreuse);
                                cAddString.AddString("(" + stringk[0] + "-" + stringk[1] + ")", MathAlgoLibrary.EColorName.Echartreuse);
                            }
                            else
                            {
                                sFactorSolution.sFactors[0] = "(" + stringk[1] + "+" + stringk[0] + ")";
                                sFactorSolution.sFactors[1] = "(" + stringk[1] + "-" + stringk[0] + ")";
                                cAddString.AddString("(" + stringk[1] + "+" + stringk[0] + ")", MathAlgoLibrary.EColorName.Echartreuse);
                                cAddString.AddString("(" + stringk[1] + "-" + stringk[0] + ")", MathAlgoLibrary.EColorName.Echartreuse);
                            }
                        }
                        if (sCommonTerm != "" && sCommonTerm != "1")
                        {
                            cAddString.AddString(")", MathAlgoLibrary.EColorName.EChocolate_);
                        }
                        Matrixstring += cAddString.AddStringToFinalStringOneLine();
                    }

                    Matrixstring += "</table>";
                    sFinalMatrixString = Matrixstring;
                    // With OnlySolution, the table is replaced by the joined common factor and
                    // factors, such as (X+3)(X+3).
                    if (bOnlySolution && sFactorSolution.sFactors != null) sFinalMatrixString = GetFinalSolution();
                }
                // A trinomial whose middle term cannot be split leaves no factors, so it is
                // answered as a wrong question too.
                if (sFactorSolution.sFactors == null)
                {
                    // A four-term question with identities on reaches no identity step, so it also
                    // gets this message whenever sFactors is null. The message replaces any table.
                    cAddString.ResetString();
                    cAddString.AddString("Please Check the Question", MathAlgoLibrary.EColorName.ERed_);
                    sFinalMatrixString = cAddString.AddStringToFinalString();
                }

            }
            else if (CommonExpressionExist() && iExpressCountNew != 4)
            {
                Matrixstring = "";
                Matrixstring = "<table class=\"SolutionTable\">";
                Matrixstring += CommonTermMatrix();
                cAddString.AddString("therefore,", MathAlgoLibrary.EColorName.ECornflowerblue);
                // The "therefore" row repeats the terms as magnitudes, with a sign before each
                // term and only a minus allowed before the first.
                for (int i = 0; i < iExpressCountNew; i++)
                {
                    if (i == 0)
                        cAddString.AddString((iSignArray[i] > 0 ? "" : "-"), MathAlgoLibrary.EColorName.EChocolate_);
                    else
                        cAddString.AddString((iSignArray[i] > 0 ? "+" : "-"), MathAlgoLibrary.EColorName.EChocolate_);
                    cAddString.AddString(strArray[i], MathAlgoLibrary.EColorName.Echartreuse);
                }
                cAddString.AddString("=", MathAlgoLibrary.EColorName.EChocolate_);
                for (int i = 0; i < iExpressCountNew; i++)
                {
                    if (i == 0)
                        cAddString.AddString((iSignArray[i] > 0 ? "" : "-"), MathAlgoLibrary.EColorName.EChocolate_);
                    else
                        cAddString.AddString((iSignArray[i] > 0 ? "+" : "-"), MathAlgoLibrary.EColorName.EChocolate_);
                    string strExp = "";
                    cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
                    // Each term is written as the product of its number factors from iNumFactors,
                    // joined with *, followed by its letter factors from sExpressionFactors. Both
                    // are static arrays that GetFactors filled in this same call.
                    for (int j = 0; j < iNumFactors[i].Length; j++)
                    {
                        strExp += iNumFactors[i][j].ToString() + "*";
                    }
                    CommonClass.RemoveLastChar(ref strExp);
                    strExp += sExpressionFactors[i];
                    cAddString.AddString(strExp, MathAlgoLibrary.EColorName.EOrange_);
                    cAddString.AddString(")", MathAlgoLibrary.EColorName.EChocolate_);
                }
                Matrixstring += cAddString.AddStringToFinalStringOneLine();
                cAddString.AddString("=", MathAlgoLibrary.EColorName.EChocolate_);
                cAddString.AddString(s_CommonTerms, MathAlgoLibrary.EColorName.Echartreuse);
                cAddString.AddString("[", MathAlgoLibrary.EColorName.EChocolate_);
                string sStr1 = "";
                for (int i = 0; i < iExpressCountNew; i++)
                {
                    if (i == 0)
                        cAddString.AddString((iSignArray[i] > 0 ? "" : "-"), MathAlgoLibrary.EColorName.EChocolate_);
                    else
                        cAddString.AddString((iSignArray[i] > 0 ? "+" : "-"), MathAlgoLibrary.EColorName.EChocolate_);
                    cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
                    // Inside the square bracket, each reduced term is written with each letter
                    // repeated once per power, so 2 with X^2 gives 2*X*X. A term with nothing left
                    // is written as 1.
                    sStr1 = Math.Abs(sObjFactExpress[i].dCoefficient) == 1 ? "" : Math.Abs(sObjFactExpress[i].dCoefficient).ToString();
                    for (int j = 0; j < sObjFactExpress[i].iTotalExpression; j++)
                    {
                        for (int k = 1, Max = sObjFactExpress[i].ExpressValue[j]; k <= Max; k++)
                        {
                            sStr1 += "*" + sObjFactExpress[i].ExpressVar[j];
                        }
                    }
                    if (sStr1 == "")
                    { sStr1 = "1"; }
                    cAddString.AddString(sStr1, MathAlgoLibrary.EColorName.EOrange_);
                    cAddString.AddString(")", MathAlgoLibrary.EColorName.EChocolate_);
                }
                cAddString.AddString("]", MathAlgoLibrary.EColorName.EChocolate_);
                Matrixstring += cAddString.AddStringToFinalStringOneLine();
                cAddString.AddString("=", MathAlgoLibrary.EColorName.EChocolate_);
                cAddString.AddString(sCommonTerm, MathAlgoLibrary.EColorName.Echartreuse);
                cAddString.AddString("(", MathAlgoLibrary.EColorName.EChocolate_);
                sStr1 = "";
                // The last row is common(reduced terms): a + goes before each positive term after
                // the first, and a coefficient of ±1 shows only its sign. So 2X, -1 with Y, and 3
                // give 2X-Y+3.
                for (int i = 0; i < iExpressCountNew; i++)
                {
                    if (i > 0)
                    {
                        sStr1 += sObjFactExpress[i].dCoefficient > 0 ? "+" : "";
                    }
                    sStr1 += sObjFactExpress[i].dCoefficient == 1 ? "" :
                        (sObjFactExpress[i].dCoefficient == -1 ? "-" : sObjFactExpress[i].dCoefficient.ToString());
                    // A bare constant ±1 is written as 1 after its sign, so the bracket never ends
                    // up with an empty term.
                    sStr1 += ((sObjFactExpress[i].sExpression == "" && Math.Abs(sObjFactExpress[i].dCoefficient) == 1) ?
                        "1" : sObjFactExpress[i].sExpression);
                }

                cAddString.AddString(sStr1, MathAlgoLibrary.EColorName.EOrange_);
                CloseCommonString();
                Matrixstring += cAddString.AddStringToFinalStringOneLine();
                Matrixstring += "</table>";
                sFinalMatrixString = Matrixstring;
                // With OnlySolution, the answer becomes common(reduced terms). The text from
                // GetSolutionForJava gets that bracket after its first ':' part and at its end, so
                // A:B becomes A(s):B:(s), where s stands for the reduced terms.
                if (bOnlySolution)
                {
                    sFinalMatrixString = sCommonTerm + "(" + sStr1 + ")";
                    string[] arr = JavaSolution.Split(':');
                    arr[0] += "(" + sStr1 + ")";
                    JavaSolution = "";
                    foreach (var item in arr)
                    {
                        JavaSolution += item + ":";
                    }
                    sFinaljavaString = JavaSolution + "(" + sStr1 + ")";
                }
            }
            else if (iExpressCountNew == 4)
            {

                // Regrouping: each ordering of the four terms from CPermutations.solver is tried.
                // The first two terms form one pair and the last two the other, and each pair's
                // common factor is taken.
                var solverr = CPermutations.solver("0123");
                string[] stringE = new string[2];
                string[] sBracketall = new string[iExpressCountNew];
                int[] iPosArray = new int[iExpressCountNew];
                // If no ordering gives equal brackets, nothing is written, and sFinalMatrixString
                // stays empty as the public method left it.
                for (int j = 0; j < solverr.Length; j++)
                {
                    for (int i = 0; i < iExpressCountNew; i++)
                    {

                        // Each ordering is a string of the digits 0 to 3, read one character at a
                        // time as term positions.
                        iPosArray[i] = int.Parse(solverr[j][i].ToString());
                    }
                    stringE[0] = sObjFactExpress[iPosArray[0]].dCoefficient.GetCofficient() + sObjFactExpress[iPosArray[0]].sExpression;
                    stringE[1] = sObjFactExpress[iPosArray[1]].dCoefficient.GetCofficient() + sObjFactExpress[iPosArray[1]].sExpression;
                    sBracketall[0] = stringE[0];
                    sBracketall[1] = stringE[1];
                    double dCommonVarValue11 = 1;
                    string ScommonExpress111 = "";
                    CFactorisationClass8.FindCommonFactor(stringE, out dCommonVarValue11, out ScommonExpress111, true);
                    string SBracket1 = CFactorisationClass8.GetInfoAfterFindingCommon();

                    stringE[0] = sObjFactExpress[iPosArray[2]].dCoefficient.GetCofficient() + sObjFactExpress[iPosArray[2]].sExpression;
                    stringE[1] = sObjFactExpress[iPosArray[3]].dCoefficient.GetCofficient() + sObjFactExpress[iPosArray[3]].sExpression;
                    sBracketall[2] = stringE[0];
                    sBracketall[3] = stringE[1];

                    double dCommonVarValue2 = 1;
                    string ScommonExpress2 = "";
                    CFactorisationClass8.FindCommonFactor(stringE, out dCommonVarValue2, out ScommonExpress2, true);
                    string SBracket2 = CFactorisationClass8.GetInfoAfterFindingCommon();
                    // When the brackets differ and the second one contains a minus, the second
                    // bracket is read again with true and the second common factor's sign is
                    // flipped, so a minus can be moved out of that pair before the brackets are
                    // compared.
                    if (SBracket1 != SBracket2 && SBracket2.Contains('-'))
                    {
                        SBracket2 = CFactorisationClass8.GetInfoAfterFindingCommon(true);
                        dCommonVarValue2 *= -1;
                    }

                    // Equal brackets mean the grouping works. The steps are written as the pairs,
                    // then each common factor times the shared bracket, then the two common
                    // factors in one bracket times the shared bracket.
                    if (SBracket1 == SBracket2)
                    {
                        //c*(x+y)
                        Matrixstring = "";
                        Matrixstring = "<table class=\"SolutionTable\">";
                        if (CommonExpressionExist())
                        {
                            AddCommonString(false);
                        }
                        // j above 0 means the terms were reordered, so an arrange step is shown
                        // first.
                        if (j != 0)
                        {
                            cAddString.AddString("First of all Arrange the expression", MathAlgoLibrary.EColorName.EChocolate_);
                            Matrixstring += cAddString.AddStringToFinalString();
                        }
                        AppendCommonString();
                        string sbracketfinal = "";
                        sbracketfinal = sbracketfinal.JoinTwoString(sBracketall[0]);
                        sbracketfinal = sbracketfinal.JoinTwoString(sBracketall[1]);
                        sbracketfinal = sbracketfinal.JoinTwoString(sBracketall[2]);
                        sbracketfinal = sbracketfinal.JoinTwoString(sBracketall[3]);
                        cAddString.AddString(sbracketfinal, MathAlgoLibrary.EColorName.EOrange_);
                        CloseCommonString();
                        Matrixstring += cAddString.AddStringToFinalStringOneLine();

                        // S1 and S2 are the two pairs' common factors as text, written by
                        // GenrateCommonExp, for example 2X or -3.
                        string S1 = GenrateCommonExp(dCommonVarValue11, ScommonExpress111);
                        string S2 = GenrateCommonExp(dCommonVarValue2, ScommonExpress2);

                        string FinalInfo1 = S1.JoinTwoStringWithMultiply(SBracket1);
                        string FinalInfo2 = S2.JoinTwoStringWithMultiply(SBracket1);

                        string FinalSolutionForJJava = S1.JoinTwoStringWithBracket(S2);
                        sbracketfinal = FinalInfo1.JoinTwoString(FinalInfo2);
                        cAddString.AddString("=>", MathAlgoLibrary.EColorName.ECornflowerblue);
                        AppendCommonString();

                        cAddString.AddString(sbracketfinal, MathAlgoLibrary.EColorName.EOrange_);
                        CloseCommonString();
                        Matrixstring += cAddString.AddStringToFinalStringOneLine();

                        sbracketfinal = FinalSolutionForJJava.JoinTwoStringWithMultiply(SBracket1);
                        cAddString.AddString("=>", MathAlgoLibrary.EColorName.ECornflowerblue);
                        AppendCommonString();
                        cAddString.AddString(sbracketfinal, MathAlgoLibrary.EColorName.EOrange_);
                        CloseCommonString();
                        Matrixstring += cAddString.AddStringToFinalStringOneLine();
                        Matrixstring += "</table>";
                        sFinalMatrixString = Matrixstring;
                        // With OnlySolution, only the first working ordering of a question fills
                        // sFinalSolutionOnly and starts sGroupingLine. bFirstTime is static and
                        // was set true by the public method.
                        if (bFirstTime && bOnlySolution)
                        {
                            sFinalSolutionOnly = GetCommonString() + sbracketfinal + (CommonExpressionExist() ? ")" : "");
                            sGroupingLine = sFinalSolutionOnly + ":" + JavaSolution + ":";
                            bFirstTime = false;
                        }
                        // With OnlySolution, every later working ordering appends its final row to
                        // sGroupingLine, ended by '#', and overwrites the table. Without it, the
                        // loop stops at the first working ordering.
                        if (bOnlySolution) sGroupingLine += sbracketfinal + "#";
                        else
                            break;
                    }
                }
            }
            else
            {
                // Identities are off, there is no common factor, and there are not four terms, so
                // the result is only a request to recheck the question.
                cAddString.ResetString();
                cAddString.AddString("Please Re-Check the Question again.", MathAlgoLibrary.EColorName.ERed_);
                cAddString.AddString("Question should be  of Regrouping Type.", MathAlgoLibrary.EColorName.Echartreuse);
                sFinalMatrixString = cAddString.AddStringToFinalString();
            }
        }

        #endregion
    }
}
