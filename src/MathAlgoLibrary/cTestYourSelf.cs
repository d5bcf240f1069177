/*
 * Builds randomized maths practice sheets as HTML tables. The topics are LCM/HCF, factors,
 * factorizing by identities and by grouping, common factors, unit conversion, linear equations,
 * fractions, roots, expanded and standard form, and long division. Each public Test method fills
 * the shared static arrays, with sValue holding question text and sSolution holding answers, plus
 * extra arrays for some topics. It then calls one private Generate renderer, which reads those
 * arrays and emits one row per question with an index, the question, answer inputs and a
 * full-solution cell. The Get*Answers methods read the same static arrays afterwards, so they only
 * reflect the most recent Test call, and all callers share this one set of state. Division keeps
 * its own arrays and the oDivTestSolution list, which GetDivisionAnswers serializes.
 */
using FenvaLix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MathAlgoLibrary
{
    public static class cTestYourSelf
    {
        /// <summary>
        /// Chooses which answer GenerateQuestions computes for the shared LCM/HCF question
        /// generator; TestLCM and TestHCF set it before calling Initalize.
        /// </summary>
        private enum ETestTable_
        {
            ELCM_ = 1
            , EHCF_ = 2
        };

        /// <summary>
        /// KGKL and GMML are read with the same etype index in Conversion, so index 0 pairs Kg with
        /// Gram and index 1 pairs Kl with Ml; any etype outside 0..1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string[] KGKL = new string[] { "Kg", "Kl" };
        public static string[] GMML = new string[] { "Gram", "Ml" };
        /// <summary>
        /// Letter grid for generated terms; most generators pick a row r and then a column in r..2,
        /// so they only reach the cells on or right of the diagonal, while the grouping generator
        /// uses column 0 and the common-factor generators use the first columns of one row.
        /// </summary>
        private static char[,] cChar = new char[3, 3] { { 'x', 'y', 'z' }, { 'p', 'q', 'r' }, { 'a', 'b', 'c' } };
        /// <summary>
        /// Prime pool for random coefficients; callers drawing the index with Next(0, 3) only reach
        /// 2, 3 and 5, while TestIsPerfectRoot uses Next(0, 4) and can also pick 7.
        /// </summary>
        private static int[] iRandomInt = new int[4] { 2, 3, 5, 7 };
        /// <summary>
        /// Prompt shown above the first six rows of a square-root sheet in
        /// GenerateMatrixIsNumberPerfect; the Div variant heads rows six onward, matching how
        /// TestIsPerfectRoot splits its answers.
        /// </summary>
        private static string SquareRootMulti = "Is the below number is Perfect Sqaure?" +
                                              "if not find the smallest multiple of given number which is perfect square." +
                                              "Find the Square root of the new number.";
       private static string SquareRootDiv = "Is the below number is Perfect Sqaure?" +
                                              "if not find the smallest number by which  given number must divided so that the number become perfect square." +
                                              "Find the Square root of the new number.";
        /// <summary>
        /// Cube counterparts of the square prompts, chosen when GenerateMatrixIsNumberPerfect is
        /// called with iType 2.
        /// </summary>
        private static string CubeRootMulti = "Is the below number is Perfect cube?" +
                                             "if not find the smallest multiple of given number which is perfect cube." +
                                             "Find the cube root of the new number.";
        private static string CubeRootDiv = "Is the below number is Perfect cube?" +
                                              "if not find the smallest number by which  given number must divided so that the number become perfect cube." +
                                              "Find the cube root of the new number";
        /// <summary>
        /// When true, renderers write the answer into every input instead of only row 0; several
        /// Test methods assign it from IsTesting just before rendering, and
        /// GenerateMatrixForLCMAndHCF and GenerateMatrixIsNumberPerfect set it back to false.
        /// </summary>
        public static bool bForTesting = false;        
        /// <summary>
        /// Number of rows on every sheet and the size of every per-question array. The
        /// distinct-value loops in TestFactorWithIdentity (values 1..11) and
        /// TestSquareRootThroughSubtraction and TestCubeRoot (roots 4..14, eleven values) can only
        /// finish while this stays at 11 or lower.
        /// </summary>
        private static int CMaxQuestion = 11;
        /// <summary>
        /// Numbers per LCM/HCF or fraction question; the equation generator uses CMaxNumbers + 1
        /// terms and places "=" after index CMaxNumbers - 2.
        /// </summary>
        private static int CMaxNumbers = 3;
        private static ETestTable_ MyCurrentTable;
        /// <summary>
        /// GenerateQuestions multiplies one entry from each pool, drawing indices with Next(0,
        /// Length - 1), so only the first three entries (2, 3, 5) are used there.
        /// </summary>
        private static int[] iLcmHcfValueA = new int[] { 2, 3, 5, 7 };
        private static int[] iLcmHcfValueB = new int[] { 2, 3, 5, 7 };

        /// <summary>
        /// Cast to int to index DifficultyLevelValue, so its numeric value must stay within that
        /// array's bounds; Initalize resets it to ESimple_.
        /// </summary>
        private static EDifficultyLevel_ ECurrentDifficultLevel = EDifficultyLevel_.ESimple_;
        /// <summary>
        /// Lower bound that each generated LCM/HCF number is doubled up to, selected by
        /// ECurrentDifficultLevel.
        /// </summary>
        private static int[] DifficultyLevelValue = new int[] { 20, 40, 50 };

        /// <summary>
        /// Divisor, dividend and solution strings for the division sheet, allocated by
        /// TestYourDivision and filled by GenerateValues.
        /// </summary>
        private static string[] sDivisor;
        private static string[] sDividend;
        private static string[] sDivisionSolution;
        /// <summary>
        /// One-based row position for each identity question in TestFactorWithIdentity; the
        /// question generated at loop step i is written to sValue at iIdentityType[i] - 1.
        /// </summary>
        private static int[] iIdentityType;

        #region TESTYOURSELF
        /// <summary>
        /// Step-by-step division results, one per row in row order; rebuilt on each
        /// GenerateDivisionMatrix call and read by GetDivisionAnswers and the Quotient/Remainder
        /// inputs.
        /// </summary>
        public static List<cDivSolution> oDivTestSolution;
        /// <summary>
        /// sValueID is only filled by Conversion, where it encodes the parts of the question for
        /// the full-solution click handler.
        /// </summary>
        private static string[] sValue, sValueID;
        /// <summary>
        /// Per-question conversion kind from Conversion: 0 needs one combined answer, 1 needs two
        /// answers split on ':'.
        /// </summary>
        private static int[] sConversionType;
        /// <summary>
        /// Multiplier or divisor answer for the perfect-root sheet; GetAnswers(bool) interleaves it
        /// with sSolution.
        /// </summary>
        private static string[] sMinMulDiv;
        private static string[] sSolution;        
        /// <summary>
        /// Second answer form filled only by TestFactorizeByGrouping and read by GetJavaAnswers.
        /// </summary>
        private static string[] sJavaSolution;
        /// <summary>
        /// Builds each expression from 2 terms (3 on Hard). Each term is a signed coefficient 2..98
        /// with one letter on Simple, or two distinct letters otherwise, and each letter has a
        /// power of 1..3. The factorizer's colon-separated result is then parsed by
        /// GenerateTermsFactorMatrix into term and factor rows.
        /// </summary>
        public static String TestFindTermsAndFactor(EDifficultyLevel_ EDiff_ = EDifficultyLevel_.ESimple_)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                //Questions are progressive in difficulty level.
                int itemp = (EDiff_ == EDifficultyLevel_.EHard_) ? 3 : 2;

                for (int k = 0; k < itemp; k++)
                {
                    // The column is drawn from iChar..2, so the chosen cell is never left of the
                    // grid's diagonal.
                    int iChar = oRandom.Next(0, 3);
                    int iPow = oRandom.Next(iChar, 3);
                    bool bCondition = true;
                    int ichar2 = 0;
                    int iPow2 = 0;

                    if (EDiff_ != EDifficultyLevel_.ESimple_)
                    {
                        // Redraws the second letter until it is a different character from the
                        // first, so two-letter terms never repeat a letter.
                        while (bCondition)
                        {
                            ichar2 = oRandom.Next(0, 3);
                            iPow2 = oRandom.Next(ichar2, 3);
                            bCondition = cChar[iChar, iPow] == cChar[ichar2, iPow2];
                        }
                    }

                    // Next's upper bound is exclusive, so coefficients are 2..98.
                    int iNumber = oRandom.Next(2, 99);
                    // Next(1, 3) yields 1 or 2, so each term is negative with even odds.
                    int iSign = (oRandom.Next(1, 3) == 1) ? -1 : 1;

                    // A "+" is added only for positive terms after the first; negative terms carry
                    // their own "-" from the number, e.g. k = 1, sign -1, number 12 gives "-12".
                    sValue[i] += ((iSign == 1) && k > 0) ? "+" : "";
                    sValue[i] += (iSign * iNumber).ToString();
                    int iTempPow = oRandom.Next(1, 4);

                    // Power 1 is written as a bare letter and powers 2..3 as "^n", so sign +1,
                    // number 12, letter y, power 2 at k = 1 produces "+12y^2".
                    if (iTempPow > 1)
                        sValue[i] += cChar[iChar, iPow] + "^" + iTempPow;
                    else
                        sValue[i] += cChar[iChar, iPow];

                    if (EDiff_ != EDifficultyLevel_.ESimple_)
                    {
                        iTempPow = oRandom.Next(1, 4);
                        if (iTempPow > 1)
                            sValue[i] += cChar[ichar2, iPow2] + "^" + iTempPow;
                        else
                            sValue[i] += cChar[ichar2, iPow2];
                    }

                }

                cFactorizeExpress oFactor = new cFactorizeExpress();
                // The returned string must start with a term count followed by term/factor pairs
                // separated by ':', because GenerateTermsFactorMatrix splits it on ':' in that
                // order.
                sSolution[i] = oFactor.FindTermandFactorsExpression(sValue[i], true);
            }

            return GenerateTermsFactorMatrix();
        }

        /// <summary>
        /// Produces 11 distinct numbers in 37..150 by multiplying random factors 2..16, then asks
        /// the factor finder for each number's factors. The New renderer it uses does not reset
        /// bForTesting.
        /// </summary>
        public static String TestFindFactors(EDifficultyLevel_ EDiff_ = EDifficultyLevel_.ESimple_)
        {
            Random oRandom = new Random();
            List<string> oGeneratedValues = new List<string>();
            sSolution = new string[CMaxQuestion];
            sValue = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iTemp = 1;
                bool bFlag = true;
                // Multiplies in factors until the running product lands in 37..150. A factor that
                // pushes the product past 150 is divided back out and another is tried. Example: 1
                // × 9 = 9, then 9 × 12 = 108, which is accepted.
                while (bFlag)
                {
                    int iGeneratedNumber = oRandom.Next(2, 17);
                    iTemp *= iGeneratedNumber;

                    if (iTemp > 150) { iTemp /= iGeneratedNumber; }

                    if (iTemp > 36 && iTemp <= 150)
                    {
                        // A product already used for an earlier question restarts the search from
                        // 1 instead of being accepted, which keeps the 11 values distinct.
                        if (oGeneratedValues.Contains(iTemp.ToString())) { iTemp = 1; }
                        else
                        {
                            bFlag = false;
                        }
                    }
                }

                // The value is recorded before solving so later questions are checked against it.
                oGeneratedValues.Add(iTemp.ToString());
                sValue[i] = iTemp.ToString();
                MathWebsiteDll.PrimaryClass.ClsFour.cFindFactorsToNumber oFindFactors = new MathWebsiteDll.PrimaryClass.ClsFour.cFindFactorsToNumber();
                sSolution[i] = oFindFactors.FindFactorForNumberMultiply(sValue[i], true);
            }

            return GenerateMatrixForLCMAndHCFNew();
        }

        /// <summary>
        /// IdentityType 0..3 fixes one identity for every row, through the switch mapping 0→0, 1→4,
        /// 2→7, 3→9. A larger IdentityType instead uses each question type 0..10 once, written to a
        /// shuffled row. Non-Simple levels add a third letter and a coefficient multiplier to every
        /// term.
        /// </summary>
        public static String TestFactorWithIdentity(int IdentityType, EDifficultyLevel_ EDiff_ = EDifficultyLevel_.ESimple_)
        {
            Random oRandom = new Random();
            iIdentityType = new int[CMaxQuestion];
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                // For the fixed-identity modes, rows are filled in order, so position i + 1 is
                // used for loop step i.
                if (IdentityType <= 3)
                {
                    iIdentityType[i] = i + 1;
                }
                else
                {
                    // Each later step redraws from 1..11 until the value is not already stored;
                    // the first step keeps its first draw. The array starts zero-filled, so zeros
                    // never match, and with 11 rows the result is a permutation of 1..11.
                    bool IsExsit = true;
                    int iRandom = oRandom.Next(1, 12);

                    while (IsExsit && i > 0)
                    {
                        iRandom = oRandom.Next(1, 12);
                        IsExsit = CMaths.ValueExistInArray(iIdentityType, iRandom);
                    }

                    iIdentityType[i] = iRandom;
                }
            }

            // Second pass: generates the question text for loop step i and stores it at the row
            // chosen in the first pass.
            for (int i = 0; i < CMaxQuestion; i++)
            {

                //Position of the question
                int iIType = iIdentityType[i] - 1;

                //First Char
                int iChar1 = oRandom.Next(0, 3);
                int iPower1 = oRandom.Next(iChar1, 3);

                //Second Char We need to check for repetation of first Char
                bool QIsExist = true;
                int iChar2 = 0;
                int iPower2 = 0;
                // Redraws the second letter until it differs from the first, so the two squared
                // letters in each identity are distinct.
                while (QIsExist)
                {
                    iChar2 = oRandom.Next(0, 3);
                    iPower2 = oRandom.Next(iChar2, 3);
                    QIsExist = cChar[iChar1, iPower1] == cChar[iChar2, iPower2];
                }

                //Generate Factor Second Multiply 
                int iSecondMul = 1;
                // Stays empty on Simple; on other levels it holds a third letter, optionally
                // powered, that is appended to every term as a shared factor.
                string Mul = "";

                if (EDiff_ != EDifficultyLevel_.ESimple_)
                {
                    bool bFlag = true; int iCharTemp = 0; int iPowerTemp = 0;

                    // Redraws until the extra letter differs from both identity letters.
                    while (bFlag)
                    {
                        iCharTemp = oRandom.Next(0, 3);
                        iPowerTemp = oRandom.Next(iChar2, 3);

                        if (cChar[iCharTemp, iPowerTemp] == cChar[iChar2, iPower2] ||
                            cChar[iCharTemp, iPowerTemp] == cChar[iChar1, iPower1])
                        {
                            bFlag = true;
                        }
                        else
                        {
                            bFlag = false;
                        }
                    }

                    //Power 
                    int iPow = 1;
                    // Only Hard raises the shared letter to a power 2..3; Medium keeps it at power
                    // 1.
                    if (EDiff_ == EDifficultyLevel_.EHard_)
                        iPow = oRandom.Next(2, 4);

                    //Multiply Result
                    if (iPow == 1)
                    {
                        Mul = cChar[iCharTemp, iPowerTemp].ToString();
                    }
                    else
                    {
                        Mul = cChar[iCharTemp, iPowerTemp] + "^" + iPow;
                    }

                    //Multiply
                    iSecondMul = oRandom.Next(2, 4);
                    // The coefficient multiplier is 2..3 on Medium and 3..4 on Hard, since Next's
                    // upper bound is exclusive.
                    if (EDiff_ == EDifficultyLevel_.EHard_)
                        iSecondMul = oRandom.Next(3, 5);
                }

                //Identity used for this question
                int iQuestionType = i;
                // Fixed-identity modes override the type; otherwise the loop index i selects the
                // type, so each of the 11 types appears once.
                switch (IdentityType)
                {
                    case 0:
                        iQuestionType = 0;
                        break;
                    case 1:
                        iQuestionType = 4;
                        break;
                    case 2:
                        iQuestionType = 7;
                        break;
                    case 3:
                        iQuestionType = 9;
                        break;
                }

                // generate Sign
                int iSign = (iQuestionType < 4) ? 1 : -1;

                // Types 0..3 build (a+b)^2 and types 4..6 build (a-b)^2, both through the sign,
                // types 7..8 build a^2-b^2, and types 9..10 build (x+a)(x+b).
                switch (iQuestionType)
                {
                    #region a+b, a-b and a^2-b^2 Identity

                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:

                        #region Generate First and second Numbers

                        // Root coefficients are 2..14 and 4..9; their squares become the outer
                        // coefficients.
                        int iValue = oRandom.Next(2, 15);
                        int iValue2 = oRandom.Next(4, 10);

                        #endregion

                        // Math.Pow returns a double, but whole values print without a decimal
                        // part, e.g. iValue 3, multiplier 1, letter x gives "9x^2".
                        string sFirstSquare = (Math.Pow(iValue, 2) * iSecondMul).ToString() + Mul + cChar[iChar1, iPower1] + "^2";
                        string sSecondSquare = (Math.Pow(iValue2, 2) * iSecondMul).ToString() + Mul + cChar[iChar2, iPower2] + "^2";

                        if (iQuestionType < 7)
                        {
                            // Middle coefficient ±2ab. Example: a = 3, b = 5, x and y with sign +1
                            // give "9x^2+30xy+25y^2", and sign -1 gives "9x^2-30xy+25y^2".
                            int iMiddle = iSign * 2 * iValue * iValue2 * iSecondMul;
                            string sMiddle = iMiddle.ToString() + cChar[iChar1, iPower1] + cChar[iChar2, iPower2] + Mul;
                            sValue[iIType] = sFirstSquare + ((iSign < 0) ? "" : "+") + sMiddle + "+" + sSecondSquare;
                        }
                        else
                        {
                            // The difference of squares has no middle term, e.g. "9x^2-25y^2".
                            sValue[iIType] = sFirstSquare + "-" + sSecondSquare;
                        }
                        break;

                    #endregion

                    #region (x+a)(x+b) Identity
                    case 9:
                    case 10:
                        // A multiplier of 1 is left out so the leading term reads "x^2" instead of
                        // "1x^2".
                        string sSquare = ((iSecondMul == 1) ? "" : iSecondMul.ToString()) + Mul + cChar[iChar1, iPower1] + "^2";

                        // iA is drawn from -15..14 and iB from -4..3, both redrawn until nonzero
                        // so each factor has a constant term.
                        int iA = oRandom.Next(-15, 15);
                        while (iA == 0)
                            iA = oRandom.Next(-15, 15);

                        int iB = oRandom.Next(-4, 4);
                        while (iB == 0)
                            iB = oRandom.Next(-4, 4);

                        // A zero sum would drop the middle term, so iB is redrawn until iA + iB is
                        // nonzero.
                        while (iA + iB == 0)
                        {
                            iB = oRandom.Next(-4, 4);
                            while (iB == 0)
                                iB = oRandom.Next(-4, 4);
                        }

                        int iSum = iA + iB;
                        int iProduct = iA * iB;
                        string sSumSign = (iSum < 0) ? "" : "+";
                        string sProductSign = (iProduct < 0) ? "" : "+";
                        // A coefficient of ±1 is written as just its sign. Example: iA 5, iB -2,
                        // multiplier 1 gives sum 3 and product -10, so the question is
                        // "x^2+3x-10"; a sum of -1 yields "x^2-x...".
                        string sSumValue = (Math.Abs(iSum * iSecondMul) != 1) ? (iSum * iSecondMul).ToString() : ((iSum < 0) ? "-" : "");

                        sValue[iIType] = sSquare + sSumSign + sSumValue + Mul + cChar[iChar1, iPower1] + sProductSign + (iProduct * iSecondMul).ToString() + Mul;
                        break;
                    #endregion
                }
            }

            // Each row is solved only after all rows exist, because the shuffled modes fill rows
            // out of order.
            for (int i = 0; i < CMaxQuestion; i++)
            {
                cFactorizeExpress oCF = new cFactorizeExpress();

                oCF.SolveForFactorization(sValue[i], true, false);

                // Row 0, or every row in testing mode, stores the GetFinalSolution result; other
                // rows store the GetFinalSolutionForJava form.
                if (bForTesting || i == 0)
                {
                    sSolution[i] = oCF.GetFinalSolution();
                }
                else
                {
                    sSolution[i] = oCF.GetFinalSolutionForJava();
                }
            }

            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Fills sValue and sSolution for LCM/HCF sheets. sValue entries must start null or empty,
        /// because numbers are appended with "+=" and Initalize provides fresh arrays.
        /// </summary>
        private static void GenerateQuestions()
        {
            Random oRandom = new Random();

            //Generate Random Numbers
            for (int i = 0; i < CMaxQuestion; i++)
            {
                for (int j = 0; j < CMaxNumbers; j++)
                {
                    //GenerateOne
                    int ivalue = oRandom.Next(0, iLcmHcfValueA.Length - 1);
                    // Each number starts as the product of two pool entries, e.g. 3 × 5 = 15.
                    int ivalueB = oRandom.Next(0, iLcmHcfValueB.Length - 1);
                    int iValueC = iLcmHcfValueA[ivalue] * iLcmHcfValueB[ivalueB];

                    // Next(2, 3) always returns 2, so the number doubles until it reaches the
                    // threshold, e.g. 15 against 20 becomes 30.
                    while (iValueC < DifficultyLevelValue[(int)(ECurrentDifficultLevel)])
                    {
                        iValueC *= oRandom.Next(2, 3);
                    }

                    sValue[i] += (iValueC).ToString() + ',';
                }

                // Drops the trailing comma, leaving e.g. "30,20,45".
                CommonClass.RemoveLastChar(ref sValue[i]);

                // MyCurrentTable must already be set; if it matches neither case, sSolution[i]
                // stays null.
                switch (MyCurrentTable)
                {
                    #region LCM
                    case ETestTable_.ELCM_:
                        //Update Answer For Each Question
                        sSolution[i] = CMaths.GetLCMValue(sValue[i]).ToString();
                        break;
                    #endregion

                    #region HCF
                    case ETestTable_.EHCF_:
                        //Update Answer For Each Question
                        sSolution[i] = CMaths.GetHCFValue(sValue[i]).ToString();
                        break;
                        #endregion
                }
            }
        }

        private static void Initalize()
        {
            //Initlaize my values
            sValue = new string[CMaxQuestion];
            // sMinMulDiv is allocated here as well, so GetAnswers(bool) can run after an LCM/HCF
            // sheet and emit empty second fields.
            sSolution = new string[CMaxQuestion];
            sMinMulDiv = new string[CMaxQuestion];

            // Resetting the level here means LCM/HCF sheets always use the ESimple_ threshold.
            ECurrentDifficultLevel = EDifficultyLevel_.ESimple_;

            GenerateQuestions();
        }

        /// <summary>
        /// Generate LCM Questions
        /// </summary>
        /// <returns>HTML Matrix</returns>
        public static String TestLCM()
        {
            // The table must be set before Initalize, because Initalize runs GenerateQuestions,
            // which reads it to choose the answer.
            MyCurrentTable = ETestTable_.ELCM_;
            Initalize();
            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Renders the conversion sheet from sValue, sSolution, sConversionType and sValueID, so it
        /// must follow Conversion. Type-1 rows get two inputs and type-0 rows get one input
        /// spanning both answer columns. Unlike GenerateMatrixForLCMAndHCF, it leaves bForTesting
        /// unchanged.
        /// </summary>
        private static String GenerateMatrixForConversion()
        {
            string sHTML = "";

            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th class = \"TopHeader\">S No A</th>";
            sHTML += "<th  +  class = \"TopHeader\">Values</th>";
            sHTML += "<th  colspan =2 +  class = \"TopHeader\"> Answer</th>";
            sHTML += "<th  +  class = \"TopHeader\"> Full Solution</th>";
            sHTML += "</tr>";

            for (int I = 0; I < CMaxQuestion; I++)
            {
                string sSolutionValue = "";
                sHTML += "<tr>";

                for (int j = 0; j < 4; j++)
                {
                    string sTestControl = "";
                    if (j == 0)//Index
                    {
                        string sIndexvalue = "\"txtIDvalue_" + I + "\"";
                        sHTML += "<td id = " + sIndexvalue + " class = \"IndexDvalue\"/>" + (I + 1) + "</td>";
                    }
                    else if (j == 1)//Values
                    {
                        string sTxtValue = "\"txtValues_" + I + "\"";
                        sHTML += "<td id = " + sTxtValue + "class = \"Question\">" + sValue[I] + "</td>";
                    }
                    else if (j == 2)//Answer
                    {
                        // Type 1 answers have the form "kg:g", so index 0 fills the first input
                        // and index 1 the second, e.g. "12:345" gives "12" and "345".
                        if (sConversionType[I] != 0)
                        {
                            if ((I == 0) || bForTesting)
                            {
                                // sSolutionValue is only assigned when prefilling, so unfilled
                                // rows keep the empty string and render blank inputs.
                                sSolutionValue = "value =\"" + sSolution[I].Split(':')[0] + "\"";
                            }
                            sTestControl = "\"TxtSolutionValue" + I + "1" + "\"";
                            sHTML += "<td>";
                            sHTML += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer2\"" + sSolutionValue + "/>";
                            sHTML += "</td>";

                            if ((I == 0) || bForTesting)
                            {
                                sSolutionValue = "value =\"" + sSolution[I].Split(':')[1] + "\"";
                            }
                            sTestControl = "\"TxtSolutionValue" + I + "2" + "\"";
                            sHTML += "<td>";
                            sHTML += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer2\"" + sSolutionValue + "/>";
                            sHTML += "</td>";
                        }
                        else
                        {
                            // Type 0 answers are a single number, so the whole string becomes one
                            // value with id suffix "0".
                            if ((I == 0) || bForTesting)
                            {
                                sSolutionValue = "value =\"" + sSolution[I] + "\"";
                            }
                            sTestControl = "\"TxtSolutionValue" + I + "0" + "\"";
                            sHTML += "<td colspan =2 >";
                            sHTML += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer1\"" + sSolutionValue + "/>";
                            sHTML += "</td>";
                        }
                    }
                    else if (j == 3)//Test Button
                    {
                        // The full-solution handler receives the row id joined with sValueID, so
                        // the click can rebuild the question from its parts.
                        string sTempSolution = "GenerateMatrix(\"txtValues_" + I + "_" + sValueID[I] + "\")";
                        string sTestSolutionString = "FullSolution_" + I;

                        sHTML += "<td ><div id = " + sTestSolutionString + " hidden = hidden onclick = " + sTempSolution + " class = \"TestSolution\">FullSolution</div></td>";
                    }
                }
                //We need to show full  solution here
                string sHidden = "\"SolutionDiv_" + I + "\"";
                sHTML += "<tr><td colspan =5><div id = " + sHidden + "  hidden=hidden=/></td>";
            }

            sHTML += "</table >";

            return sHTML;
        }

        /// <summary>
        /// etype picks the unit pair through KGKL/GMML. Each row is randomly type 0 (large plus
        /// small unit into the small unit) or type 1 (small unit into large units and a remainder).
        /// The renderer reads the per-row type to decide how many inputs to draw.
        /// </summary>
        public static String Conversion(int etype)
        {
            sConversionType = new int[CMaxQuestion];
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];
            sMinMulDiv = new string[CMaxQuestion];
            sValueID = new string[CMaxQuestion];

            Random oRandom = new Random();

            for (int i = 0; i < CMaxQuestion; i++)
            {//1 For KgKl Conversion
                // Next(0, 2) yields 0 or 1, choosing the conversion direction with even odds.
                int itype = oRandom.Next(0, 2);
                if (itype == 0)
                {//Gl"Gram", "Kg", "Kl", "Ml"
                    sConversionType[i] = itype;
                    // The large part is 1..9 and the small part 10..949; both bounds are exclusive
                    // at the top.
                    int iNoOfKg = oRandom.Next(1, 10), iNoOfGrayam = oRandom.Next(10, 950);
                    // Example: 3 and 250 give the answer "3250", and the question reads "Convert
                    // Kg to Gram 3Kg250Gram" when etype is 0.
                    sSolution[i] = ((iNoOfKg * 1000) + iNoOfGrayam).ToString();
                    sValue[i] = "Convert " + (KGKL[etype]) + " to " + (GMML[etype]) + " " + (iNoOfKg) + (KGKL[etype]) + (iNoOfGrayam) + (GMML[etype]);
                    // Encodes large part, small part and type as "3_250_0" for the full-solution
                    // call.
                    sValueID[i] = iNoOfKg + "_" + iNoOfGrayam + "_" + itype;
                }
                else
                {
                    sConversionType[i] = itype;
                    // The small-unit amount is 1100..19499, so the large part is at least 1.
                    int iNoOfGrayam = oRandom.Next(1100, 19500);
                    // Splits into whole thousands and remainder, e.g. 12345 gives "12:345", which
                    // the renderer splits on ':'.
                    sSolution[i] = (((iNoOfGrayam - (iNoOfGrayam % 1000)) / 1000)) + ":" + (iNoOfGrayam % 1000);
                    // The large part is written as "0" because the question gives only the
                    // small-unit amount, e.g. "0_12345_1".
                    sValueID[i] = "0" + "_" + iNoOfGrayam + "_" + itype;
                    sValue[i] = "Convert " + iNoOfGrayam + (GMML[etype]) + " to " + KGKL[etype];
                }
            }
            return GenerateMatrixForConversion();
        }
        /// <summary>
        /// Generate HCF Question
        /// </summary>
        /// <returns>HTML Matrix</returns>
        public static String TestHCF()
        {
            // The HCF table must be set before Initalize generates questions and answers.
            MyCurrentTable = ETestTable_.EHCF_;
            Initalize();
            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Builds linear equations in X with CMaxNumbers + 1 terms and "=" after the second term.
        /// It discards any equation that has no X term and retries until 11 are kept. Each kept
        /// equation is solved and the answer formatted to at most four decimals.
        /// </summary>
        public static String TestYourSolveEqninOneVar()
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            int Count = 0;
            //While Count < CMaxQuestion
            while (Count < CMaxQuestion)
            {
                // Built fresh for every attempt, so a rejected equation leaves nothing behind in
                // sValue.
                string sExpression = "";
                bool Var = false;
                char Char = 'X';
                // Caps X terms at two per equation.
                int Count2 = 0;

                //Loop Through
                for (int i = 0; i < CMaxNumbers + 1; i++)
                {
                    int iNumber = oRandom.Next(1, 99);
                    // Next(1, 10) even means 2, 4, 6 or 8, so each term tries to be an X term with
                    // odds 4/9.
                    bool iVar = (oRandom.Next(1, 10) % 2) == 0;
                    // Next(2, 9) odd means 3, 5 or 7, so a term is negative with odds 3/7.
                    int iSign = ((oRandom.Next(2, 9)) % 2) == 1 ? -1 : 1;

                    // A positive term gets "+" except at index 0 and index CMaxNumbers - 1, which
                    // are the first terms on each side of "=". Example: "5X", "+7", "=", "12",
                    // "-3X" gives "5X+7=12-3X".
                    if (iVar && Count2 < 2)
                    {
                        Count2++;
                        Var = true;
                        if (iSign == -1)
                            sExpression += "-" + iNumber.ToString() + Char;
                        else if (i > 0 && i != CMaxNumbers - 1)
                            sExpression += "+" + iNumber.ToString() + Char;
                        else
                            sExpression += iNumber.ToString() + Char;
                    }
                    else
                    {
                        if (iSign == -1)
                            sExpression += "-" + iNumber;
                        else if (i > 0 && i != CMaxNumbers - 1)
                            sExpression += "+" + iNumber;
                        else
                            sExpression += iNumber;
                    }

                    // With CMaxNumbers 3 this fires after index 1, leaving two terms on each side.
                    if (i == CMaxNumbers - 2)
                    {
                        sExpression += "=";
                    }
                }

                // Only equations containing X advance Count, so the while loop keeps generating
                // until every row has a solvable equation.
                if (Var)
                {
                    sValue[Count] += sExpression;
                    LinearEquationInOneVariable oLV = new LinearEquationInOneVariable();
                    oLV.Solver(sValue[Count], 1, "");
                    // "0.####" prints up to four decimals with no trailing zeros, e.g. 2.5 becomes
                    // "2.5".
                    sSolution[Count] = oLV.GetFinalSolution().ToString($"0.####");

                    Count++;
                }
            }

            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Each question sums CMaxNumbers signed fractions with numerators 1..19 and denominators
        /// 2..8, and CMaths.GetFractionFinalAnswer supplies the answer.
        /// </summary>
        public static String TestYourSolveFraction()
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                for (int j = 0; j < CMaxNumbers; j++)
                {
                    int ivalue1 = oRandom.Next(1, 20);
                    int ivalue2 = oRandom.Next(2, 9);
                    // Odd values among 2..8 (3, 5, 7) make the fraction negative, giving odds 3/7.
                    int iSign = ((oRandom.Next(2, 9)) % 2) == 1 ? -1 : 1;

                    string sExp = ivalue1 + "/" + ivalue2;

                    // A negative fraction carries its own "-", and positive ones after the first
                    // get "+", e.g. "3/4-5/6+7/2".
                    if (iSign == -1)
                        sExp = "-" + sExp;
                    else if (j > 0)
                        sExp = "+" + sExp;

                    sValue[i] += sExp;
                }

                sSolution[i] = CMaths.GetFractionFinalAnswer(sValue[i]);
            }

            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Builds a four-term expression as the expansion of a product of two binomials, which
        /// factorizing by grouping has to reverse. Four coefficients and four letter picks give
        /// (f0·c0 + s1·f1·c1)(f2·c2 + s3·f3·c3). Non-Simple levels shuffle the term order and Hard
        /// raises the letter powers. The solver returns the displayed answer and a second form
        /// stored in sJavaSolution.
        /// </summary>
        public static String TestFactorizeByGrouping(EDifficultyLevel_ DifficultyLevel_ = EDifficultyLevel_.ESimple_)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];
            sJavaSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom = 4;
                int iFactor = 0;
                int[] iFactorArray = new int[iRandom];
                string[] sCharArray = new string[iRandom];
                int[] iSignArray = new int[iRandom];
                string[] SrtingArray = new string[iRandom];

                for (int j = 0; j < iRandom; j++)
                {
                    // Simple uses coefficients 2..6; other levels multiply 2..4 by 2..5, e.g. 3 ×
                    // 4 = 12.
                    iFactor = (DifficultyLevel_ == EDifficultyLevel_.ESimple_ ? oRandom.Next(2, 7) : oRandom.Next(2, 5))
                              * (DifficultyLevel_ == EDifficultyLevel_.ESimple_ ? 1 : oRandom.Next(2, 6));
                    iFactorArray[j] = iFactor;
                }

                // Reused as the inner and outer loop bound, so the nested loops make exactly four
                // letter picks, two per binomial.
                iRandom = 2;

                int itemp = 0;
                // Holds the previous pick so the second letter in each binomial can be forced to
                // differ from the first.
                int iValueCoverChar = -1;

                for (int j = 0; j < iRandom; j++)
                {
                    int iFirstChar = oRandom.Next(0, 3);

                    for (int q = 0; q < iRandom; q++)
                    {
                        // Odd picks, the second letter of each binomial, are redrawn until they
                        // differ from the letter just picked.
                        if ((itemp % 2) == 1)
                        {
                            bool Repeat = true;

                            while (Repeat)
                            {
                                Repeat = false;
                                iFirstChar = oRandom.Next(0, 3);
                                Repeat = iValueCoverChar == iFirstChar;
                            }
                        }

                        string sTempChar = "";
                        int iSecondPow = oRandom.Next(1, 2);

                        if (iSecondPow > 1)
                            sTempChar += cChar[iFirstChar, 0] + "^" + iSecondPow;
                        else
                            sTempChar += cChar[iFirstChar, 0];

                        iValueCoverChar = iFirstChar;
                        sCharArray[itemp] += sTempChar;

                        if ((itemp % 2) == 1)
                        {
                            // Only second terms get a random sign; Next(1, 50) even gives 24 of 49
                            // draws a "-".
                            iSignArray[itemp] = oRandom.Next(1, 50) % 2 == 0 ? -1 : 1;
                        }
                        else
                        {
                            iSignArray[itemp] = 1;
                        }

                        itemp++;
                    }
                }

                if (DifficultyLevel_ == EDifficultyLevel_.EHard_)
                {
                    // Hard keeps the same pairing of coefficients and signs as the easy branch,
                    // but writes each term with higher letter powers.
                    SrtingArray[0] = "+" + (iFactorArray[0] * iFactorArray[2]) + (sCharArray[0] == sCharArray[2] ? sCharArray[0] + "^3" : sCharArray[0] + "^2" + sCharArray[2]);
                    SrtingArray[1] = ((iSignArray[3] == -1) ? "" : "+") + (iFactorArray[0] * iFactorArray[3] * iSignArray[3]) +
                                     (sCharArray[0] == sCharArray[3] ? sCharArray[0] + "^4" : sCharArray[0] + "^2" + sCharArray[3] + "^2");
                    SrtingArray[2] = ((iSignArray[1] == -1) ? "" : "+") + (iFactorArray[1] * iFactorArray[2] * iSignArray[1]) + (sCharArray[1] == sCharArray[2] ? sCharArray[1] + "^2" : sCharArray[1] + sCharArray[2]);
                    SrtingArray[3] = (((iSignArray[3] * iSignArray[1]) == -1) ? "" : "+") + (iFactorArray[1] * iFactorArray[3] * iSignArray[1] * iSignArray[3]) +
                                     (sCharArray[1] == sCharArray[3] ? sCharArray[1] + "^3" : sCharArray[1] + sCharArray[3] + "^2");
                }
                else
                {
                    #region EASY/Medium
                    // Easy/Medium expansion. Example: f = 2, 3, 4, 5 with c = x, y, x, z and s1 =
                    // +1, s3 = -1 gives "+8x^2", "-10xz", "+12yx", "-15yz", which is
                    // (2x+3y)(4x-5z).
                    SrtingArray[0] = "+" + (iFactorArray[0] * iFactorArray[2]) + (sCharArray[0] == sCharArray[2] ? sCharArray[0] + "^2" : sCharArray[0] + sCharArray[2]);
                    SrtingArray[1] = ((iSignArray[3] == -1) ? "" : "+") + (iFactorArray[0] * iFactorArray[3] * iSignArray[3]) + (sCharArray[0] == sCharArray[3] ? sCharArray[0] + "^2" : sCharArray[0] + sCharArray[3]);
                    SrtingArray[2] = ((iSignArray[1] == -1) ? "" : "+") + (iFactorArray[1] * iFactorArray[2] * iSignArray[1]) + (sCharArray[1] == sCharArray[2] ? sCharArray[1] + "^2" : sCharArray[1] + sCharArray[2]);
                    // The sign of the last term is the product of both binomial signs, so two
                    // negatives give "+".
                    SrtingArray[3] = (((iSignArray[3] * iSignArray[1]) == -1) ? "" : "+") + (iFactorArray[1] * iFactorArray[3] * iSignArray[1] * iSignArray[3]) + (sCharArray[1] == sCharArray[3] ? sCharArray[1] + "^2" : sCharArray[1] + sCharArray[3]);
                    #endregion
                }

                #region Create Expression And Solutions
                //Array To Order The Expression
                int[] CoverArray = new int[4];
                string MakeExp = "";

                // Non-Simple levels shuffle the four terms using a permutation of 1..4 in
                // CoverArray; Simple keeps them in expansion order.
                if (DifficultyLevel_ != EDifficultyLevel_.ESimple_)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        bool Repeat = true;

                        iRandom = oRandom.Next(1, 5);

                        // The first pick is kept, and later picks are redrawn until unused; zeros
                        // in the fresh array never match 1..4.
                        while ((Repeat && j > 0))
                        {
                            iRandom = oRandom.Next(1, 5);
                            Repeat = CMaths.ValueExistInArray(CoverArray, iRandom);
                        }

                        CoverArray[j] = iRandom;
                    }

                    MakeExp = SrtingArray[CoverArray[0] - 1] + SrtingArray[CoverArray[1] - 1] + SrtingArray[CoverArray[2] - 1] + SrtingArray[CoverArray[3] - 1];
                }
                else
                {
                    MakeExp = SrtingArray[0] + SrtingArray[1] + SrtingArray[2] + SrtingArray[3];
                }

                // Every term string starts with its own sign, so only a leading "+" is removed,
                // e.g. "+8x^2-10xz..." becomes "8x^2-10xz...".
                if (MakeExp.StartsWith("+"))
                    MakeExp = MakeExp.Remove(0, 1);

                sValue[i] = MakeExp;
                #endregion

                cFactorizeExpress oFactor = new cFactorizeExpress();
                sSolution[i] = oFactor.SolveForFactorization(MakeExp, false, true);
                // Must run after SolveForFactorization on the same instance, since both answer
                // forms come from that one solve.
                sJavaSolution[i] = oFactor.JavaFinalString(true);
            }

            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Builds expressions of 2 terms on Simple or 3 otherwise. Each term has a coefficient that
        /// is a product of 2 or 3 primes and letters from one shared grid row with random powers,
        /// joined by random "+" or "-". The factorizer returns the common-factor answer, and every
        /// row after the first stores JavaFinalString instead.
        /// </summary>
        public static String TestFindCommonExpression(EDifficultyLevel_ DifficultyLevel_ = EDifficultyLevel_.ESimple_)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                string sExpression = "";
                #region Main Generatr Logic

                int iExpressionCount = 0;
                if (DifficultyLevel_ != EDifficultyLevel_.ESimple_)
                {
                    iExpressionCount = 3;
                }
                else
                {
                    iExpressionCount = 2;
                }

                int iRandom = 0;
                string[] sCoverChar = new string[iExpressionCount];
                string[] sExpressionArrayWithoutCommon = new string[iExpressionCount];

                for (int j = 0; j < iExpressionCount; j++)
                {
                    // Next(2, 4) gives 2 or 3 prime factors, each from 2, 3 or 5, e.g. 2 × 3 × 5 =
                    // 30.
                    iRandom = oRandom.Next(2, 4);

                    int iValue = 1;
                    for (int k = 1; k <= iRandom; k++)
                        iValue = iValue * iRandomInt[oRandom.Next(0, 3)];

                    sCoverChar[j] = (iValue).ToString();
                    sExpressionArrayWithoutCommon[j] = (iValue).ToString();
                }

                // Next(2, 3) always returns 2, so every term uses the first two letters of the
                // chosen row.
                iRandom = oRandom.Next(2, 3);
                // One row is chosen for the whole expression, so all terms share the same letters
                // and differ only in powers and coefficients.
                int iNotCommon = oRandom.Next(0, 3);
                for (int j = 0; j < iExpressionCount; j++)
                {
                    string sTemp1 = "";
                    for (int k = 1; k <= iRandom; k++)
                    {
                        // Powers are 1..3, and power 1 is written as a bare letter, e.g.
                        // "12x^2y-30xy^3".
                        int iTempPow = oRandom.Next(1, 4);
                        if (iTempPow > 1)
                            sTemp1 += cChar[iNotCommon, k - 1] + "^" + iTempPow;
                        else
                            sTemp1 += cChar[iNotCommon, k - 1];
                    }

                    sExpression += sCoverChar[j] + sTemp1;
                    sExpressionArrayWithoutCommon[j] += sTemp1;

                    // An operator goes only between terms, never after the last one.
                    if (j < (iExpressionCount - 1))
                    {
                        string sop = oRandom.Next(1, 50) % 2 == 0 ? "+" : "-";
                        sExpression += sop;
                    }
                }

                sValue[i] = sExpression;

                cFactorizeExpress oFres = new cFactorizeExpress();

                sSolution[i] = oFres.SolveForFactorization(sExpression, false, true);
                #endregion

                #region Main Solver

                // JavaFinalString(false) must read the state left by the SolveForFactorization
                // call on the same instance.
                if (i > 0)
                {
                    sSolution[i] = oFres.JavaFinalString(false);
                }
                #endregion
            }

            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Same term construction as TestFindCommonExpression, but each question has 2 or 3
        /// separate terms. The terms are joined by a bold blue comma in HTML markup, and the common
        /// factor comes from CFactorisationClass8 working on the plain term array.
        /// </summary>
        public static String TestCommonFactor()
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                string sExpression = "";

                #region Main Generatr Logic

                // Next(2, 4) gives 2 or 3 terms per question.
                int iExpressionCount = oRandom.Next(2, 4);

                int iRandom = 0;
                string[] sCoverChar = new string[iExpressionCount];
                string[] sExpressionArrayWithoutCommon = new string[iExpressionCount];

                for (int j = 0; j < iExpressionCount; j++)
                {
                    iRandom = oRandom.Next(2, 4);

                    int iValue = 1;
                    for (int k = 1; k <= iRandom; k++)
                        iValue = iValue * iRandomInt[oRandom.Next(0, 3)];

                    sCoverChar[j] = (iValue).ToString();
                    sExpressionArrayWithoutCommon[j] = (iValue).ToString();
                }

                iRandom = oRandom.Next(2, 3);
                int iNotCommon = oRandom.Next(0, 3);
                for (int j = 0; j < iExpressionCount; j++)
                {
                    string sTemp1 = "";
                    for (int k = 1; k <= iRandom; k++)
                    {
                        int iTempPow = oRandom.Next(1, 4);
                        if (iTempPow > 1)
                            sTemp1 += cChar[iNotCommon, k - 1] + "^" + iTempPow;
                        else
                            sTemp1 += cChar[iNotCommon, k - 1];
                    }

                    sExpression += sCoverChar[j] + sTemp1;
                    sExpressionArrayWithoutCommon[j] += sTemp1;

                    if (j < (iExpressionCount - 1))
                    {
                        // The separator is HTML markup, so sValue holds markup while
                        // sExpressionArrayWithoutCommon holds the plain terms that the solver
                        // reads.
                        sExpression += "<b><font color='blue'>,</font></b>";
                    }
                }

                sValue[i] = sExpression;

                #endregion

                #region Main Solver For Java

                // The out values are not read here; rows after the first are replaced by
                // GetSolutionForJava, which must follow this call.
                sSolution[i] = MathForEight.CFactorisationClass8.FindCommonFactor(sExpressionArrayWithoutCommon, out double dValue, out string sChar, true);

                if (i > 0)
                {
                    sSolution[i] = MathForEight.CFactorisationClass8.GetSolutionForJava();
                }
                #endregion
            }

            return GenerateMatrixForLCMAndHCF();
        }
        #endregion

        #region JavaSolution For Expanding
        //Added For Java Solution For Expanding and standard Form
        public static String TestStandardForm(int iMaxDigit, bool IsTesting = false)
        {
            // Bounds for iMaxDigit-digit numbers; Next excludes the top, so iMaxDigit 4 gives
            // 1001..9998.
            int iMaxNumbner = ((int)Math.Pow(10,iMaxDigit)) - 1;
            int imInNumber = ((int)Math.Pow(10, iMaxDigit-1)) + 1;

            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            cExpandedForm oEform = new cExpandedForm();
            // Numbers with more than three digits pass 2 to ExpandTheNumber, and shorter numbers
            // pass 1.
            int itemp = iMaxDigit > 3 ? 2 : 1;

            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom;
                bool IsExsit = true;
                // The first row keeps this draw unchanged, because the loop below only runs for i
                // > 0.
                iRandom = oRandom.Next(imInNumber, iMaxNumbner);
                string sFinalAnswer = iRandom.ToString();

                while (IsExsit && i > 0)
                {
                    iRandom = oRandom.Next(imInNumber, iMaxNumbner);

                    // For longer numbers one inner digit at position 1..iMaxDigit-2 is forced to
                    // '0', e.g. 4583 at position 2 becomes "4503".
                    if (iMaxDigit > 3)
                    {
                        int iPos = oRandom.Next(1, iMaxDigit - 1);

                        char[] sValue1 = iRandom.ToString().ToCharArray();
                        sValue1[iPos] = '0';
                        sFinalAnswer = new string(sValue1);
                    }
                    else
                    {
                        sFinalAnswer = iRandom.ToString();
                    }

                    // Redraws while the candidate matches an earlier answer, so rows after the
                    // first are distinct from those before them.
                    IsExsit = CMaths.ValueExistInArray(sSolution, sFinalAnswer, i);
                }

                sSolution[i] = sFinalAnswer.ToString();
                // The question is the expanded form of the answer with spaces removed, so the
                // student rebuilds the plain number.
                sValue[i] = oEform.ExpandTheNumber(double.Parse(sFinalAnswer), itemp);
                sValue[i] = sValue[i].Replace(" ", string.Empty);
            }
            // bForTesting is set after the values are generated but before the matrix is rendered,
            // so it controls whether every answer box is filled in; the renderer sets it back.
            bForTesting = IsTesting;
            // The testing flag is read and reset by this renderer.
            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// The reverse of TestStandardForm: the question is a plain iMaxDigit-digit number, and the
        /// answer is its expanded form without spaces.
        /// </summary>
        public static String TestExpandingForm(int iMaxDigit, bool IsTesting = false)
        {
            int iMaxNumbner = ((int)Math.Pow(10, iMaxDigit)) - 1;
            int imInNumber = ((int)Math.Pow(10, iMaxDigit - 1)) + 1;

            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            cExpandedForm oEform = new cExpandedForm();

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom;
                bool IsExsit = true;
                iRandom = oRandom.Next(imInNumber, iMaxNumbner);

                while (IsExsit && i > 0)
                {
                    iRandom = oRandom.Next(imInNumber, iMaxNumbner);
                    // Compares against earlier questions, so each row after the first is a number
                    // not shown before.
                    IsExsit = CMaths.ValueExistInArray(sValue, iRandom.ToString(), i);
                }

                sValue[i] = iRandom.ToString();
                sSolution[i] = oEform.ExpandTheNumber(iRandom, 1);
                sSolution[i] = sSolution[i].Replace(" ", string.Empty);
            }
            // Set last so the flag applies only to this sheet's rendering.
            bForTesting = IsTesting;
            return GenerateMatrixForLCMAndHCF();
        }
        #endregion

        #region New Added For 8


        /// <summary>
        /// Asks for square roots of perfect squares of 4..14, one per row with no repeats. Since
        /// Next(4, 15) has exactly 11 values, the sheet uses every root once.
        /// </summary>
        public static string TestSquareRootThroughSubtraction(bool IsTesting = false)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom;
                bool IsExsit = true;
                iRandom = oRandom.Next(4, 15);

                while (IsExsit && i > 0)
                {
                    iRandom = oRandom.Next(4, 15);
                    // The check is on the square, so equal squares are what count as duplicates.
                    IsExsit = CMaths.ValueExistInArray(sValue, (iRandom * iRandom).ToString(), i);
                }

                sValue[i] = (iRandom * iRandom).ToString();
                sSolution[i] = iRandom.ToString();
            }

            bForTesting = IsTesting;
            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Each value is a prime p (from 2, 3, 5, 7) times n squared, or n cubed when iType is 2,
        /// with n in 4..14. Rows 0..5 ask for the multiplier that completes the power and the root
        /// after multiplying. Rows 6 onward ask for the divisor and the root after dividing.
        /// GenerateMatrixIsNumberPerfect shows prompts matching this row split.
        /// </summary>
        public static string TestIsPerfectRoot(int iType, bool IsTesting = false)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];
            sMinMulDiv = new string[CMaxQuestion];

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom;
                int iRandom2;
                bool IsExsit = true;
                iRandom = oRandom.Next(4, 15);
                // p is fixed before the duplicate loop, so a retry only changes n.
                iRandom2 = iRandomInt[oRandom.Next(0, 4)];

                while (IsExsit && i > 0)
                {
                    iRandom = oRandom.Next(4, 15);

                    // Math.Pow returns a double, but whole values print without decimals, so the
                    // duplicate check compares the same text that is stored.
                    if (iType == 2)
                    {
                        IsExsit = CMaths.ValueExistInArray(sValue, (iRandom2 * Math.Pow(iRandom, 3)).ToString(), i);
                    }
                    else
                    {
                        IsExsit = CMaths.ValueExistInArray(sValue, (iRandom2 * Math.Pow(iRandom, 2)).ToString(), i);
                    }
                }

                if (iType == 2)
                {
                    sValue[i] = (iRandom2 * Math.Pow(iRandom, 3)).ToString();
                    if (i < 6)
                    {
                        // Cube multiply case: multiplying p·n^3 by p^2 gives (p·n)^3, e.g. p = 2,
                        // n = 4 gives 128, which times 4 is 512, root 8.
                        sMinMulDiv[i] = Math.Pow(iRandom2, 2).ToString();
                        sSolution[i] = (iRandom2 * iRandom).ToString();
                    }
                    else
                    {
                        // Cube divide case: dividing by p leaves n^3, e.g. 128 / 2 = 64, root 4.
                        sMinMulDiv[i] = (iRandom2).ToString();
                        sSolution[i] = iRandom.ToString();
                    }
                }
                else
                {
                    sValue[i] = (iRandom2 * Math.Pow(iRandom, 2)).ToString();
                    if (i < 6)
                    {
                        // Square multiply case: p·n^2 times p is (p·n)^2, e.g. p = 3, n = 5 gives
                        // 75, which times 3 is 225, root 15.
                        sMinMulDiv[i] = (iRandom2).ToString();
                        sSolution[i] = (iRandom2 * iRandom).ToString();
                    }
                    else
                    {
                        // Square divide case: 75 / 3 = 25, root 5.
                        sMinMulDiv[i] = (iRandom2).ToString();
                        sSolution[i] = iRandom.ToString();
                    }
                }
            }
            bForTesting = IsTesting;
            return GenerateMatrixIsNumberPerfect(iType);
        }

        /// <summary>
        /// Asks for cube roots of n^3 with n in 4..14, all distinct; like the square-root sheet,
        /// the 11 possible roots are all used.
        /// </summary>
        public static string TestCubeRoot(bool IsTesting = false)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom;
                bool IsExsit = true;
                iRandom = oRandom.Next(4, 15);

                while (IsExsit && i > 0)
                {
                    iRandom = oRandom.Next(4, 15);
                    IsExsit = CMaths.ValueExistInArray(sValue, (iRandom * iRandom * iRandom).ToString(), i);
                }

                sValue[i] = (iRandom * iRandom * iRandom).ToString();
                sSolution[i] = iRandom.ToString();
            }

            bForTesting = IsTesting;
            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Perfect squares of 10..24, all distinct, giving 15 possible roots for 11 rows.
        /// </summary>
        public static string TestSquareeRoot(bool IsTesting = false)
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            for (int i = 0; i < CMaxQuestion; i++)
            {
                int iRandom;
                bool IsExsit = true;
                iRandom = oRandom.Next(10, 25);

                while (IsExsit && i > 0)
                {
                    iRandom = oRandom.Next(10, 25);
                    IsExsit = CMaths.ValueExistInArray(sValue, (iRandom * iRandom).ToString(), i);
                }
                sValue[i] = (iRandom * iRandom).ToString();
                sSolution[i] = iRandom.ToString();
            }

            bForTesting = IsTesting;
            return GenerateMatrixForLCMAndHCF();
        }


        /// <summary>
        /// Values are any integers 16..194, not only perfect squares, and the answer text comes
        /// from CMaths.GetSquareRootValue.
        /// </summary>
        public static string TestYourSquareRoot()
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                sValue[i] = oRandom.Next(16, 195).ToString();
                sSolution[i] = CMaths.GetSquareRootValue(sValue[i]);
            }

            return GenerateMatrixForLCMAndHCF();
        }

        /// <summary>
        /// Each question lists CMaxNumbers fractions with numerators 1..29 and denominators from
        /// the prime pool. The answer from CMaths.GetLargestAndSmallestFraction is later split on
        /// '#' by GenerateMatrixLargeandSmallFraction.
        /// </summary>
        public static String TestYourFindLargestandSmallestFraction()
        {
            Random oRandom = new Random();
            sValue = new string[CMaxQuestion];
            sSolution = new string[CMaxQuestion];

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                //Generate Values
                for (int j = 0; j < CMaxNumbers; j++)
                {
                    int ivalue = oRandom.Next(0, iLcmHcfValueA.Length - 1);
                    // Denominators are 2, 3 or 5 times 1 or 2, so they fall in {2, 3, 4, 5, 6,
                    // 10}.
                    int iValueC = iLcmHcfValueA[ivalue] * oRandom.Next(1, 3);
                    int iNumner = oRandom.Next(1, 30);
                    sValue[i] += iNumner + "/" + iValueC + ",";
                }

                // Removes the trailing comma so the list reads e.g. "7/4,13/6,2/5".
                CommonClass.RemoveLastChar(ref sValue[i]);

                //Update Answer For Each Question
                sSolution[i] = CMaths.GetLargestAndSmallestFraction(sValue[i]);
            }

            return GenerateMatrixLargeandSmallFraction();
        }
        #endregion

        #region GetAnswer and Generate TextValue
        /// <summary>
        /// return the Column Data with (,) seperate
        /// </summary>
        /// <param name="MinDiv">MinDiv Value don't required</param>
        /// <returns>returns All Question Solutions</returns>
        public static String GetAnswers(bool MinDiv)
        {
            // Interleaves each answer with its multiplier/divisor as "sol0,mul0,sol1,mul1,…"; a
            // null entry concatenates as an empty field.
            string sValue = "";

            for (int i = 0; i < CMaxQuestion; i++)
            {
                sValue += sSolution[i] + ',' + sMinMulDiv[i] + ',';
            }

            // Removes the final comma left after the last pair.
            CommonClass.RemoveLastChar(ref sValue);
            return sValue;
        }

        /// <summary>
        /// Used Incase a Text value is toooooooo long
        /// </summary>
        /// <returns>returns All Question Solutions</returns>
        public static String GetJavaAnswers()
        {
            // Reads sJavaSolution, so it only reflects a sheet made by TestFactorizeByGrouping.
            string sValue = "";
            for (int i = 0; i < CMaxQuestion; i++)
            {
                sValue += sJavaSolution[i] + ',';
            }

            CommonClass.RemoveLastChar(ref sValue);
            return sValue;
        }


        /// <summary>
        /// Return the column Answer Data
        /// </summary>
        /// <returns>returns All Question Solutions</returns>
        public static String GetAnswers()
        {
            // Comma-joined answers in row order, e.g. "30,45,…".
            string sValue = "";
            for (int i = 0; i < CMaxQuestion; i++)
            {
                sValue += sSolution[i] + ',';
            }

            CommonClass.RemoveLastChar(ref sValue);
            return sValue;
        }

        /// <summary>
        /// Return the column Answer Data
        /// </summary>
        /// <returns>returns All Question Solutions</returns>
        public static String GetAnswers2()
        {
            // Joins answers with '#', so answers that contain commas still split into one field
            // per row.
            string sValue = "";
            for (int i = 0; i < CMaxQuestion; i++)
            {
                sValue += sSolution[i] + '#';
            }

            CommonClass.RemoveLastChar(ref sValue);
            return sValue;
        }
        #endregion

        #region GenerateMatrix for Different Solution
        /// <summary>
        /// Generate a Question With Vertical Alignment And Asnwer with Largest and Smallest Value
        /// </summary>
        /// <returns>Return a Generated Vertical HTML Matrix</returns>
        private static String GenerateMatrixLargeandSmallFraction()
        {
            // Renders each row with two answer inputs, largest (ids "TxtSolutionValueL") and
            // smallest ("TxtSolutionValueS"), taken from the '#'-separated sSolution entries.
            string _OutputHtml = "";

            _OutputHtml = "<table class=\"SolutionTable\">";
            _OutputHtml += "<tr>";
            _OutputHtml += "<th class = \"TopHeader\">S No A</th>";
            _OutputHtml += "<th  +  class = \"TopHeader\">Values</th>";
            _OutputHtml += "<th  +  class = \"TopHeader\"> Largest Value </th>";
            _OutputHtml += "<th  +  class = \"TopHeader\"> Smallest Value </th>";
            _OutputHtml += "<th  +  class = \"TopHeader\"> Full Solution</th>";
            _OutputHtml += "</tr>";

            for (int i = 0; i < CMaxQuestion; i++)
            {
                string sSolutionValue = "";
                _OutputHtml += "<tr>";

                // Every solution needs at least one '#', or the [1] index throws
                // IndexOutOfRangeException.
                string sL = sSolution[i].Split('#')[0];
                string sS = sSolution[i].Split('#')[1];

                for (int j = 0; j < 5; j++)
                {
                    string sTestControl = "";
                    if (j == 0)//Index
                    {
                        string sIndexvalue = "\"txtIDvalue_" + i + "\"";
                        _OutputHtml += "<td id = " + sIndexvalue + " class = \"txtIDvalue\"/>" + (i + 1) + "</td>";
                    }
                    else if (j == 1)//Values
                    {
                        string sTxtValue = "\"txtValues_" + i + "\"";
                        _OutputHtml += "<td id = " + sTxtValue + "class = \"MatrixSmall\">" + sValue[i] + "</td>";
                    }
                    else if (j == 2 || j == 3)//Answer
                    {
                        // Row 0, or any row in testing mode, is prefilled, with column 2 taking
                        // the largest value and column 3 the smallest.
                        if (i == 0 || bForTesting)
                        {
                            if (j == 2)
                                sSolutionValue = "value =\"" + sL + "\"";
                            else
                                sSolutionValue = "value =\"" + sS + "\"";
                        }

                        if (j == 2)
                            sTestControl = "\"TxtSolutionValueL" + i + "\"";
                        else
                            sTestControl = "\"TxtSolutionValueS" + i + "\"";

                        _OutputHtml += "<td>";
                        _OutputHtml += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer\"" + sSolutionValue + "/>";
                        _OutputHtml += "</td>";
                    }
                    else if (j == 4)//Test Button
                    {
                        string sTempSolution = "GenerateMatrix(\"txtValues_" + i + "\")";
                        string sTestSolutionString = "FullSolution_" + i;

                        _OutputHtml += "<td ><div id = " + sTestSolutionString + " hidden = hidden onclick = " + sTempSolution + " class = \"TestSolution\">FullSolution</div></td>";
                    }
                }
                //We need to show full  solution here
                string sHidden = "\"SolutionDiv_" + i + "\"";
                _OutputHtml += "<tr><td colspan =5><div id = " + sHidden + "  hidden=hidden=/></td>";
            }

            _OutputHtml += "</table >";
            return _OutputHtml;
        }

        /// <summary>
        /// Generate a Matrix for Find identity 
        /// </summary>
        /// <param name="iType">iType 1-- Square 2--Cube</param>
        /// <returns></returns>
        private static String GenerateMatrixIsNumberPerfect(int iType)
        {
            // Renders each question with a prompt row above it, followed by inputs for the
            // multiplier/divisor (from sMinMulDiv) and for the root (from sSolution). Prompts and
            // the class InputIDA or InputIDB switch at row 6 to match TestIsPerfectRoot.
            string sHtml = "";

            sHtml = "<table class=\"SolutionTable\">";
            sHtml += "<tr>";
            sHtml += "<th class = \"TopHeader\">S No A</th>";
            sHtml += "<th  +  class = \"TopHeader\">Values</th>";
            sHtml += "<th  +  class = \"TopHeader\">Multiply or Divide</th>";
            sHtml += "<th  +  class = \"TopHeader\"> Final Answer</th>";
            sHtml += "<th  +  class = \"TopHeader\"> Full Solution</th>";
            sHtml += "</tr>";

            for (int I = 0; I < CMaxQuestion; I++)
            {
                string sSolutionValue = "";
                string sc = "";
                // iType 1 selects square prompts and 2 cube prompts; any other value leaves the
                // prompt empty.
                switch (iType)
                {
                    case 1:
                        if (I < 6)
                            sc = SquareRootMulti;
                        else
                            sc = SquareRootDiv;
                        break;

                    case 2:
                        if (I < 6)
                            sc = CubeRootMulti;
                        else
                            sc = CubeRootDiv;
                        break;
                }

                if (I < 6)
                {
                    sHtml += "<tr><td colspan =5 class = \"InputIDA\"> " + sc + "</td>";
                }
                else
                {
                    sHtml += "<tr><td colspan =5 class = \"InputIDB\"> " + sc + "</td>";
                }


                sHtml += "<tr>";

                for (int j = 0; j < 5; j++)
                {
                    string sTestControl = "";
                    if (j == 0)//Index
                    {
                        string sIndexvalue = "\"txtIDvalue_" + I + "\"";
                        sHtml += "<td id = " + sIndexvalue + " class = \"txtIDvalue\"/>" + (I + 1) + "</td>";
                    }
                    else if (j == 1)//Values
                    {
                        string sTxtValue = "\"txtValues_" + I + "\"";
                        sHtml += "<td id = " + sTxtValue + "class = \"MatrixSmall\">" + sValue[I] + "</td>";
                    }
                    else if (j == 2)//Answer 1
                    {
                        if ((I == 0) || bForTesting)
                        {
                            // The multiplier/divisor answer is prefilled only for row 0 or in
                            // testing mode.
                            sSolutionValue = "value =\"" + sMinMulDiv[I] + "\"";
                        }
                        sTestControl = "\"TxtMinMulDivValue" + I + "\"";
                        sHtml += "<td>";
                        sHtml += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer\"" + sSolutionValue + "/>";
                        sHtml += "</td>";
                    }
                    else if (j == 3)//Answer 2
                    {
                        if ((I == 0) || bForTesting)
                        {
                            sSolutionValue = "value =\"" + sSolution[I] + "\"";
                        }
                        sTestControl = "\"TxtSolutionValue" + I + "\"";
                        sHtml += "<td>";
                        sHtml += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer\"" + sSolutionValue + "/>";
                        sHtml += "</td>";
                    }
                    else if (j == 4)//Test Button
                    {
                        // The handler gets 1 for multiply rows (0..5) and 2 for divide rows, so
                        // the full solution follows the same method as the prompt.
                        string sTempSolution = "GenerateMatrix(\"txtValues_" + I + "\"," + ((I < 6) ? 1 : 2) + ")";
                        string sTestSolutionString = "FullSolution_" + I;

                        // Row 0's full-solution button is visible, and the others start hidden.
                        if (I > 0)
                        {
                            sHtml += "<td ><div id = " + sTestSolutionString + " hidden = hidden onclick = " + sTempSolution + " class = \"TestSolution\">FullSolution</div></td>";
                        }
                        else
                        {
                            sHtml += "<td ><div id = " + sTestSolutionString + " onclick = " + sTempSolution + " class = \"TestSolution\">FullSolution</div></td>";
                        }
                    }
                }
                //We need to show full  solution here
                string sHidden = "\"SolutionDiv_" + I + "\"";
                sHtml += "<tr><td colspan =5><div id = " + sHidden + "  hidden=hidden=/></td>";
            }

            sHtml += "</table >";
            // The sheet is made, so the next sheet or evaluation starts out of testing mode.
            bForTesting = false;

            return sHtml;
        }

        /// <summary>
        /// Generate a HTML Control for Terms and Factor Topic
        /// </summary>
        /// <returns>Retrun the Horizontal matrix</returns>
        private static String GenerateTermsFactorMatrix()
        {
            // Renders the terms-and-factors sheet with no answer inputs. Each solution is parsed
            // as "n:term1:factor1:…:termN:factorN", and the expression cell spans n rows. Example:
            // "2:A:B:C:D" gives rowspan 2 with rows A|B and C|D.
            string sHTML = "";

            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + 3 + " class = \"FactorHeader\"> Terms and  Factors of the given Expressions </th>";
            sHTML += "</tr>";
            sHTML += "<tr>";
            sHTML += "<td class = \"FactorHeaderA\"> Expression </td>";
            sHTML += "<td class = \"FactorHeaderA\"> Terms in Expression </td>";
            sHTML += "<td class = \"FactorHeaderA\"> Factors </td>";
            sHTML += "</tr>";

            for (int i = 0; i < CMaxQuestion; i++)
            {
                int ipos = 1;
                // A solution with fewer than 1 + 2n fields makes the indexing below throw
                // IndexOutOfRangeException.
                string[] sArray = sSolution[i].Split(':');

                sHTML += "<tr>";

                // The expression is shown upper-cased, and the rowspan comes straight from the
                // count field.
                sHTML += "<td rowspan=" + (sArray[0]) + " class = \"FactorizeExpression\"> " + (sValue[i].ToUpper()) + " </td>";
                sHTML += "<td class = \"FactorizeValue\"> " + (sArray[ipos]) + " </td>";
                ipos++;
                sHTML += "<td class = \"FactorAnswer\"> " + (sArray[ipos]) + " </td>";
                ipos++;
                sHTML += "</tr>";

                // Rows after the first carry only term and factor cells, because the spanning
                // expression cell covers them.
                for (int j = 1; j < int.Parse(sArray[0]); j++)
                {
                    sHTML += "<tr>";
                    sHTML += "<td class = \"FactorizeValue\"> " + (sArray[ipos]) + " </td>";
                    ipos++;
                    sHTML += "<td class = \"FactorAnswer\"> " + (sArray[ipos]) + " </td>";
                    ipos++;
                    sHTML += "</tr>";
                }
            }

            sHTML += "</table>";

            return sHTML;
        }

        /// <summary>
        /// Generate a Matrix Horizontal Control
        /// </summary>
        /// <returns>Return The Matrix in Horizontal control</returns>
        private static String GenerateMatrixForLCMAndHCF()
        {
            // General renderer used by most sheets: index, question, one answer input (ids
            // "TxtSolutionValue" + row) and a hidden full-solution button that passes "txtValues_"
            // + row to GenerateMatrix.
            string sHTML = "";

            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th class = \"TopHeader\">S No A</th>";
            sHTML += "<th  +  class = \"TopHeader\">Values</th>";
            sHTML += "<th  +  class = \"TopHeader\"> Answer</th>";
            sHTML += "<th  +  class = \"TopHeader\"> Full Solution</th>";
            sHTML += "</tr>";

            for (int i = 0; i < CMaxQuestion; i++)
            {
                string sSolutionValue = "";
                sHTML += "<tr>";

                for (int j = 0; j < 4; j++)
                {
                    string sTestControl = "";
                    if (j == 0)//Index
                    {
                        string sIndexvalue = "\"txtIDvalue_" + i + "\"";
                        sHTML += "<td id = " + sIndexvalue + " class = \"txtIDvalue\"/>" + (i + 1) + "</td>";
                    }
                    else if (j == 1)//Values
                    {
                        string sTxtValue = "\"txtValues_" + i + "\"";
                        sHTML += "<td id = " + sTxtValue + "class = \"MatrixSmall\">" + sValue[i] + "</td>";
                    }
                    else if (j == 2)//Answer
                    {
                        // Only row 0 shows its answer unless bForTesting is set, so the first row
                        // serves as a worked example.
                        if ((i == 0) || bForTesting)
                        {
                            sSolutionValue = "value =\"" + sSolution[i] + "\"";
                        }
                        sTestControl = "\"TxtSolutionValue" + i + "\"";
                        sHTML += "<td>";
                        sHTML += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer\"" + sSolutionValue + "/>";
                        sHTML += "</td>";
                    }
                    else if (j == 3)//Test Button
                    {
                        string sTempSolution = "GenerateMatrix(\"txtValues_" + i + "\")";
                        string sTestSolutionString = "FullSolution_" + i;

                        sHTML += "<td ><div id = " + sTestSolutionString + " hidden = hidden onclick = " + sTempSolution + " class = \"TestSolution\">FullSolution</div></td>";
                    }
                }
                //We need to show full  solution here
                string sHidden = "\"SolutionDiv_" + i + "\"";
                sHTML += "<tr><td colspan =4><div id = " + sHidden + "  hidden=hidden=/></td>";
            }

            sHTML += "</table >";
            // The sheet is made, so the next sheet or evaluation starts out of testing mode.
            bForTesting = false;

            return sHTML;
        }

        /// <summary>
        /// With Matrix New Logic for Quesion display
        /// </summary>
        /// <returns>Return HTML Matrix</returns>
        private static String GenerateMatrixForLCMAndHCFNew()
        {
            // Same layout as GenerateMatrixForLCMAndHCF but with the IndexDvalue, Question and
            // TestAnswer1 classes and the label "Full Solution"; it does not reset bForTesting.
            string sHTML = "";

            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th class = \"TopHeader\">S No A</th>";
            sHTML += "<th  +  class = \"TopHeader\">Values</th>";
            sHTML += "<th  +  class = \"TopHeader\"> Answer</th>";
            sHTML += "<th  +  class = \"TopHeader\"> Full Solution</th>";
            sHTML += "</tr>";

            for (int i = 0; i < CMaxQuestion; i++)
            {
                string sSolutionValue = "";
                sHTML += "<tr>";

                for (int j = 0; j < 4; j++)
                {
                    string sTestControl = "";
                    if (j == 0)//Index
                    {
                        string sIndexvalue = "\"txtIDvalue_" + i + "\"";
                        sHTML += "<td id = " + sIndexvalue + " class = \"IndexDvalue\"/>" + (i + 1) + "</td>";
                    }
                    else if (j == 1)//Values
                    {
                        string sTxtValue = "\"txtValues_" + i + "\"";
                        sHTML += "<td id = " + sTxtValue + "class = \"Question\">" + sValue[i] + "</td>";
                    }
                    else if (j == 2)//Answer
                    {
                        if ((i == 0) || bForTesting)
                        {
                            sSolutionValue = "value =\"" + sSolution[i] + "\"";
                        }
                        sTestControl = "\"TxtSolutionValue" + i + "\"";
                        sHTML += "<td>";
                        sHTML += "<input type = \"text\" id = " + sTestControl + " class = \"TestAnswer1\"" + sSolutionValue + "/>";
                        sHTML += "</td>";
                    }
                    else if (j == 3)//Test Button
                    {
                        string sTempSolution = "GenerateMatrix(\"txtValues_" + i + "\")";
                        string sTestSolutionString = "FullSolution_" + i;

                        sHTML += "<td ><div id = " + sTestSolutionString + " hidden = hidden onclick = " + sTempSolution + " class = \"TestSolution\">Full Solution</div></td>";
                    }
                }
                //We need to show full  solution here
                string sHidden = "\"SolutionDiv_" + i + "\"";
                sHTML += "<tr><td colspan =4><div id = " + sHidden + "  hidden=hidden=/></td>";
            }

            sHTML += "</table >";

            return sHTML;
        }

        #region Added For Division
        /// <summary>
        /// Genrate Division Question Values
        /// </summary>
        /// <param name="bWithRemainder">True--With Remainder</param>
        /// <returns>Return HTMLControl</returns>
        public static String TestYourDivision(bool bWithRemainder)
        {
            // The arrays are allocated before GenerateValues fills them, and
            // GenerateDivisionMatrix then solves every row and rebuilds oDivTestSolution, so
            // GetDivisionAnswers is only valid after this call.
            sDivisor = new string[CMaxQuestion];
            sDividend = new string[CMaxQuestion];
            sDivisionSolution = new string[CMaxQuestion];

            //First Generate Value
            GenerateValues(bWithRemainder);

            return GenerateDivisionMatrix(bWithRemainder);
        }

        /// <summary>
        /// Generate a Divisor And Dividend Values
        /// </summary>
        /// <param name="bWithRemainder">True--With Remainder</param>
        private static void GenerateValues(bool bWithRemainder)
        {
            Random oRandom = new Random();

            //Generate Random For Test
            for (int i = 0; i < CMaxQuestion; i++)
            {
                // Divisors are 2..14, and the dividend is divisor × (50..399) + remainder
                // 0..divisor-1, e.g. 7 × 123 + 4 = 865.
                int iDivisor = oRandom.Next(2, 15);
                int iDividend = iDivisor * oRandom.Next(50, 400) + oRandom.Next(0, iDivisor);

                sDivisor[i] = iDivisor.ToString();
                sDividend[i] = iDividend.ToString();
            }
        }

        /// <summary>
        /// Generates a Answer from string Buffer
        /// </summary>
        /// <returns></returns>
        public static string GetDivisionAnswers()
        {
            // Per division the string is "Q#R#:d1:d2:…#line1#line2…" with cells joined by ':', and
            // divisions are joined by '@'. Example: quotient 123 and remainder 4 with digits 1, 2,
            // 3 start "123#4#:1:2:3#".
            string sReturnValue = "";
            //Value # Remainder
            //2:3:4:0#0:1:0:9:1:9#0:0:0:0:1:0:0:1:0#0:0:0:0:1:0:0:9

            foreach (cDivSolution cCelltemp in oDivTestSolution)
            {
                //quotient # remainder
                string sCoverString = cCelltemp.Quotient.ToString() + "#" + cCelltemp.Remainder.ToString() + "#:";

                // Each quotient part is written followed by ':', and the Remove after the loop
                // drops the last separator.
                foreach (string counter in cCelltemp.sQuotient)
                {
                    sCoverString += counter + ":";
                }
                sCoverString = sCoverString.Remove(sCoverString.Length - 1, 1);
                sCoverString += "#";

                foreach (LineInfos_ counter in cCelltemp.sLineInfos)
                {
                    int iPos = 0;
                    foreach (string counter2 in counter.Cellinfo)
                    {
                        // A line's cell at MinusSignPos is written as "-" in place of its value,
                        // but never at position 0.
                        if (counter.MinusSign && counter.MinusSignPos == iPos && iPos > 0)
                        {
                            sCoverString += "-" + ":";
                        }
                        else
                        {
                            sCoverString += counter2 + ":";
                        }
                        iPos++;
                    }
                    sCoverString = sCoverString.Remove(sCoverString.Length - 1, 1);
                    sCoverString += "#";
                }

                // Drops the '#' left after the last line, so each division ends without a
                // separator.
                sCoverString = sCoverString.Remove(sCoverString.Length - 1, 1);

                sReturnValue += sCoverString + '@';
            }

            // Removes the trailing '@' left after the last division.
            CommonClass.RemoveLastChar(ref sReturnValue);

            return sReturnValue;
        }

        /// <summary>
        /// Generate a HTMLControl for display
        /// </summary>
        /// <param name="WithRemainder">True-WithRemainder</param>
        /// <returns>returns a HTML Control</returns>
        private static String GenerateDivisionMatrix(bool WithRemainder)
        {
            // Renders dividend, divisor and quotient, plus a remainder column when WithRemainder
            // is true. Each row's worked division is solved immediately and its result appended to
            // oDivTestSolution, so list index and row index match. The worked HTML is placed in
            // each row's SolutionDiv directly.
            string sDecimalClassTemp = "TestAnswer";

            string sHTML = "";

            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th class = \"TopHeader\">S No A</th>";
            sHTML += "<th  +  class = \"TopHeader\">Dividend</th>";
            sHTML += "<th  +  class = \"TopHeader\"> Divisor</th>";

            if (WithRemainder)
            {
                sHTML += "<th  +  class = \"TopHeader\"> Quotient</th>";
                sHTML += "<th  +  class = \"TopHeader\"> Remainder</th>";
            }
            else
            {
                sHTML += "<th  +  class = \"TopHeader\"> Answer</th>";
            }

            sHTML += "</tr>";
            // Column count: index, dividend, divisor, quotient, plus remainder when requested.
            int iMaxIndex = WithRemainder ? 5 : 4;

            oDivTestSolution = new List<cDivSolution>();

            for (int I = 0; I < CMaxQuestion; I++)
            {
                Elementary.Division_ oDiv = new Elementary.Division_();

                // Row 0 passes 0 and the others pass 1, and the row index is passed as the id text
                // for the generated solution markup.
                string sDetails = oDiv.GenerateMatrix(sDivisor[I], sDividend[I], WithRemainder, I != 0 ? 1 : 0, I.ToString(), false);
                oDivTestSolution.Add(oDiv.FinalSolution());

                string sSolutionValue = "";
                sHTML += "<tr>";

                for (int j = 0; j < iMaxIndex; j++)
                {
                    if (j == 0)//Index
                    {
                        string sIndexvalue = "\"txtIDvalue_" + I + "\"";
                        sHTML += "<td id = " + sIndexvalue + " class = \"txtIDvalue\"/>" + (I + 1) + "</td>";
                    }
                    else if (j == 1)//Values
                    {
                        string sTxtValueDev = "\"txtDividend_" + I + "\"";
                        sHTML += "<td id = " + sTxtValueDev + "class = \"MatrixSmall\">" + sDividend[I] + "</td>";
                    }
                    else if (j == 2)//Values
                    {
                        string sTxtValueDev = "\"txtDivisor_" + I + "\"";
                        sHTML += "<td id = " + sTxtValueDev + "class = \"MatrixSmall\">" + sDivisor[I] + "</td>";
                    }
                    else if (j == 3)//Answer
                    {
                        // The quotient is prefilled only for row 0 or in testing mode; its value
                        // text is appended right after the class name.
                        if ((I == 0) || bForTesting)
                        {
                            sSolutionValue = " value =\"" + oDivTestSolution[I].Quotient.ToString() + "\"";
                        }
                        string sTestControl = "\"txtQuotient_" + I + "\"";
                        sHTML += "<td>";
                        sHTML += "<input type = \"text\" id = " + sTestControl + " class = " + (sDecimalClassTemp + sSolutionValue) + ">";
                        sHTML += "</td>";
                    }
                    else if (j == 4)//Answer
                    {
                        // The remainder input exists only when WithRemainder is true, because
                        // iMaxIndex stops at 4 otherwise.
                        if ((I == 0) || bForTesting)
                        {
                            sSolutionValue = " value =\"" + (oDivTestSolution[I].Remainder.ToString()) + "\"";
                        }
                        string sTestControl = "\"txtRemainder_" + I + "\"";
                        sHTML += "<td>";
                        sHTML += "<input type = \"text\" id = " + sTestControl + " class = " + (sDecimalClassTemp + sSolutionValue) + ">";
                        sHTML += "</td>";
                    }
                }
                //We need to show full  solution here
                string sId = "\"SolutionDiv_" + I + "\"";
                sHTML += "<tr><td colspan =5 ><div id = " + sId + ">";
                sHTML += sDetails;
                sHTML += "</div></td>";
            }

            sHTML += "</table >";

            return sHTML;
        }
        #endregion
        #endregion
    }
}
