/*
 * Evaluates an infix arithmetic expression in one left-to-right pass, after CUpdateEquation has
 * rewritten the text so that numbers stand in place of named values and of PI and E. cSolvePostFix
 * keeps two stacks in arrays: sExpressions holds operators, brackets and function names, and
 * IntegerValue holds operands. The top operator is reduced whenever the precedence in sOrder
 * allows, and SolveAllExpression drains what is left at the end of the text. Each binary or
 * function reduction appends a step such as "3*4=12" to Mystring; SolvePostFixS returns those
 * steps, and the Double overload returns the value rounded to eight places. CUpdateEquation first
 * parses "NAME=expr" pairs, evaluating each right side with its own cSolvePostFix, then copies the
 * text character by character, putting values rounded to three places in place of known names and
 * inserting "*" between a number and a following name.
 */
using MathAlgoLibrary;
using System;
using System.Collections.Generic;


namespace MathAlgoLibrary
{
    public class cSolvePostFix
    {
        /// <summary>
        /// Operator stack, with its top at iExpressionCount - 1. It holds single-character
        /// operators, "(" and names built letter by letter, and Array.Resize grows or shrinks it on
        /// every push and pop.
        /// </summary>
        string[] sExpressions;
        int iExpressionCount;
        /// <summary>
        /// Operand stack of parsed numbers and partial results, with its top at iIntegerValueCount
        /// - 1. A binary reduction leaves its result in the lower slot, so after a full evaluation
        /// the answer sits at index 0.
        /// </summary>
        double[] IntegerValue;
        int iIntegerValueCount;
        /// <summary>
        /// A "." sets IsDecimal. From then on each digit raises IsDecimalCounter, and Addconstants
        /// divides by 10 to that power, so "3.25" builds 325 with a counter of 2 and pushes 3.25.
        /// </summary>
        bool IsDecimal;
        int IsDecimalCounter;
        /// <summary>
        /// IsNumeric and NumericValue hold the number being read. IsVariable marks that the top of
        /// sExpressions is a name still being spelled, so further letters join that entry instead
        /// of pushing a new one.
        /// </summary>
        bool IsNumeric;
        double NumericValue;
        bool IsVariable;
        /// <summary>
        /// Gets one entry for each square root taken, holding 2 and the operand position it
        /// replaced.
        /// </summary>
        List<cSqrtInfo_> SqrtPower = new List<cSqrtInfo_>();

        /// <summary>
        /// Either 1 or -1. A sign minus sets -1, and Addconstants multiplies the next pushed number
        /// by it and then puts it back to 1.
        /// </summary>
        int iSignValue = 1;
        /// <summary>
        /// A value of 2 makes SolveExpression2 scale the arguments of SIN, COS, TAN, COSEC, SEC and
        /// COT by π/180. ATAN, LOG, LN and ABS are never scaled, and any other value leaves all
        /// arguments as given.
        /// </summary>
        int iAngleType = 1;
        /// <summary>
        /// Precedence order, where a lower index binds tighter. A pending operator whose index is
        /// below the incoming one's, or the same one of + - * /, is reduced first, so "2+3*4"
        /// keeps "+" waiting while "*" and 4 are pushed, then gives 14. "/" sits before "*" and
        /// "-" before "+", so "8/4*2" and "8-3+2" are reduced from the left.
        /// </summary>
        string[] sOrder = new string[] { ")", "√", "ABS", "SIN", "COS", "ATAN", "LOG", "LN", "TAN", "^", "/", "*", "-", "+", "(" };
        string[] Special = new string[] { "ABS", "SIN", "COS", "ATAN", "LOG", "LN", "TAN" };

        /// <summary>
        /// Exact, case-sensitive search of Special, so a lowercase "sin" gives false.
        /// </summary>
        bool IsSpecial(string Value)
        {
            bool IsSpecial = false;
            foreach (string SS in Special)
            {
                if (SS == Value)
                {
                    IsSpecial = true;
                    break;
                }
            }

            return IsSpecial;
        }
        /// <summary>
        /// Equal to π/180. With AngleType 2, SIN(30) becomes Math.Sin(30 × π/180), which is about
        /// 0.5.
        /// </summary>
        const Double RadianTODegree = (Math.PI / 180);
        /// <summary>
        /// Read only by the three-argument Double overload, which rounds its result to this many
        /// places.
        /// </summary>
        int iDecimalPlaces = 8;

        /// <summary>
        /// Returns the step log rather than the value, unless cTestYourSelf.bForTesting is set. The
        /// text is uppercased after substitution. For "2+3*4" the log is
        /// "&lt;h4&gt;3*4=12&lt;/h4&gt;&lt;h4&gt;2+12=14&lt;/h4&gt;". A plain number such as "5"
        /// logs no step and gives an empty string.
        /// </summary>
        public string SolvePostFixS(string TextValue, string Values, int AngleType)
        {
            Double DoubleValue_ = 0;
            iAngleType = AngleType;
            CUpdateEquation CUpdateEquation_ = new CUpdateEquation();
            TextValue = CUpdateEquation_.UpdateEquation(TextValue, Values);
            DoubleValue_ = SolvePostFix(TextValue.ToUpper());
            if (cTestYourSelf.bForTesting)
                return Convert.ToString(DoubleValue_);
            string ResultString = "";
            for (int i = 0; i < MystringCount; i++)
            {
                ResultString += "<h4>" + Mystring[i] + "</h4>";
            }
            return ResultString;
        }

        /// <summary>
        /// Does the same substitution as SolvePostFixS but does not uppercase the text, and it
        /// returns the value rounded to iDecimalPlaces. ParseValues calls this overload with empty
        /// Values to evaluate each right-hand side.
        /// </summary>
        public Double SolvePostFix(string TextValue, string Values, int AngleType)
        {
            CUpdateEquation CUpdateEquation_ = new CUpdateEquation();
            iAngleType = AngleType;
            TextValue = CUpdateEquation_.UpdateEquation(TextValue, Values);
            return Math.Round(SolvePostFix(TextValue), iDecimalPlaces);
        }

        string cLastChar;
        /// <summary>
        /// Digits and "." build a number, letters build a name on the operator stack, brackets open
        /// or close a group, and any other character is an operator that first reduces pending ones
        /// that bind tighter. Only cLastChar is cleared on entry; the stacks, counters and Mystring
        /// keep whatever an earlier call on the same instance left.
        /// </summary>
        public double SolvePostFix(string TextValue)
        {
            cLastChar = "";
            string Mystring = TextValue;
            for (int i = 0; i < Mystring.Length; i++)
            {
                char aChar = Mystring[i];
                int iValue;
                // Int32.TryParse on a single character succeeds only for a digit, so each digit is
                // folded in as NumericValue*10 + digit.
                bool IsNum = Int32.TryParse(aChar.ToString(), out iValue);
                string SChar = aChar.ToString().Trim();
                // A sign before a bracket, a name or a root is carried as -1 times it, so "-(3+2)"
                // gives -5.
                if ((iSignValue == -1) && ((SChar == "(") || (SChar == "√") || (char.IsLetter(aChar))))
                {
                    NumericValue = 1;
                    IsNumeric = true;
                    Addconstants();
                    IncreaseExpressionCount("*");
                }

                if (IsNum)
                {
                    if (IsNumeric)
                    {
                        NumericValue = (NumericValue * 10) + iValue;
                        if (IsDecimal)
                        {
                            IsDecimalCounter++;
                        }
                    }
                    else
                    {
                        NumericValue = iValue;
                        IsNumeric = true;
                        if (IsDecimal)
                        {
                            IsDecimalCounter++;
                        }
                    }
                }
                else if (SChar == ".")
                {
                    // A leading point works as well: for ".5" the digit 5 starts the number with a
                    // counter of 1, so 0.5 is pushed.
                    IsDecimal = true;
                }
                else if (aChar >= 65 && aChar <= 91)
                {
                    // A closed bracket before a name multiplies it, so "(3)COS(3)" reads as
                    // 3*COS(3).
                    if ((IsNumeric) || (cLastChar == ")"))
                    {
                        IncreaseExpressionCount("*");
                        ResetValues();
                    }
                    if (IsVariable == false)
                    {
                        IsVariable = true;
                        iExpressionCount++;
                        Array.Resize(ref sExpressions, iExpressionCount);
                    }
                    sExpressions[iExpressionCount - 1] += aChar.ToString();
                }
                else if (aChar >= 97 && aChar <= 123)
                {
                    if ((IsNumeric) || (cLastChar == ")"))
                    {
                        IncreaseExpressionCount("*");
                        ResetValues();
                    }
                    if (IsVariable == false)
                    {
                        IsVariable = true;
                        iExpressionCount++;
                        Array.Resize(ref sExpressions, iExpressionCount);
                    }
                    sExpressions[iExpressionCount - 1] += aChar.ToString();
                }
                else if (SChar == ")")
                {
                    // The last number inside the bracket is still held only in NumericValue. It
                    // must be pushed before the bracket is reduced, or "(3+4)" would be reduced
                    // without its 4.
                    Addconstants();
                    SolveBracket();
                }
                else if (SChar == "(")
                {
                    // A number or a closed bracket right before "(" means multiplication. For
                    // "2(3+4)", 2 and "*" are pushed before the "(", and the result is 14.
                    if ((IsNumeric) || (cLastChar == ")"))
                    {
                        if (IsNumeric)
                            Addconstants();
                        IncreaseExpressionCount("*");
                    }
                    // The "(" is pushed without reducing anything. Its sOrder index of 14 is the
                    // largest, so no incoming operator reduces past it.
                    IncreaseExpressionCount(aChar.ToString().Trim());
                }
                else if (SChar == "-")
                {
                    // A minus at the start, or after "+", "(", "*" or "/", is a sign, not an
                    // operator. It sets iSignValue, which Addconstants applies to the next number
                    // only.
                    if ((cLastChar == "+") || (cLastChar == "("))
                    {
                        iSignValue = -1;
                    }
                    else if ((cLastChar == "") || (cLastChar == "*") || (cLastChar == "/"))
                    {
                        iSignValue = -1;
                    }
                    else
                    {
                        // A minus after a number, a name or ")" is binary. The number is pushed,
                        // pending operators that bind tighter or at the same level are reduced,
                        // and then "-" is pushed.
                        Addconstants();
                        CheckExpressionOrderSmaller(SChar);
                        IncreaseExpressionCount(aChar.ToString().Trim());
                    }
                }
                else
                {
                    // Every other character, including "+", "*", "/", "^" and "√", is handled as
                    // an operator: the pending number is pushed, tighter pending operators are
                    // reduced, and then the character itself is pushed.
                    Addconstants();
                    CheckExpressionOrderSmaller(SChar);
                    IncreaseExpressionCount(aChar.ToString().Trim());
                }
                cLastChar = aChar.ToString().Trim();
            }
            // The final number must reach the stack before the draining starts, as the 4 in
            // "2+3*4" does here.
            if (iExpressionCount > 0)
            {
                Addconstants();
                SolveAllExpression();
            }
            else
            {
                // With no operator on the stack, the text was a plain number such as "5", and that
                // number becomes the result.
                if (IsVariable == false)
                {
                    if (IsNumeric == true)
                    {
                        Addconstants();
                    }
                }
            }


            // For empty text on a fresh instance nothing was pushed, so IntegerValue is still null
            // and indexing it throws NullReferenceException.
            return IntegerValue[0];

        }

        /// <summary>
        /// Finds the positions of both strings in sOrder in one scan and leaves -1 for a string
        /// that is not found. When FirstA equals FirstB, one index matches twice and the scan stops
        /// there, giving A == B.
        /// </summary>
        void GetExpressionOrderValue(string FirstA, string FirstB, out int A, out int B)
        {
            A = -1;
            B = -1;
            int CountFound = 0;
            for (int i = 0; sOrder.Length > i; i++)
            {
                if (sOrder[i] == FirstA)
                {
                    A = i;
                    CountFound++;
                }
                if (sOrder[i] == FirstB)
                {
                    B = i;
                    CountFound++;
                }
                if (CountFound > 1)
                    break;
            }
        }
        /// <summary>
        /// Drains the operator stack from the top once the text ends, so pending operators apply in
        /// the reverse order of pushing: "2+3*4" reduces "*" first and then "+".
        /// </summary>
        void SolveAllExpression()
        {

            while (iExpressionCount > 0)
            {
                // A bracket still open at the end of the text is closed there, so "2*(3+4" gives 14.
                if (sExpressions[iExpressionCount - 1] == "(")
                    SolveBracket();
                else
                    SolveExpression();
            }

        }

        /// <summary>
        /// Applies the function whose name is on top of the operator stack, just after SolveBracket
        /// has popped its "(", to the top operand in place. If the top is an operator instead,
        /// nothing changes, so the bracket in "2*(3)" leaves "*" for later.
        /// </summary>
        void SolveExpression2()
        {
            if (iExpressionCount == 0)
            {
                return;
            }
            Double mult = 1;
            if (iAngleType == 2)
            {
                mult = RadianTODegree;
            }
            // SValue keeps the argument before it is overwritten, so the log reads
            // "Sin(argument)=result" rather than showing the result twice.
            double SValue = IntegerValue[iIntegerValueCount - 1];
            // Sub is uppercased, so a lowercase function name still matches here, although lookups
            // in sOrder are exact.
            string Sub = sExpressions[iExpressionCount - 1].ToUpper();
            switch (Sub)
            {
                case "SIN":
                    IntegerValue[iIntegerValueCount - 1] = Math.Sin(IntegerValue[iIntegerValueCount - 1] * mult);
                    AddString();
                    Mystring[MystringCount - 1] = "Sin(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "COS":
                    IntegerValue[iIntegerValueCount - 1] = Math.Cos(IntegerValue[iIntegerValueCount - 1] * mult);
                    AddString();
                    Mystring[MystringCount - 1] = "COS(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "TAN":
                    IntegerValue[iIntegerValueCount - 1] = Math.Tan(IntegerValue[iIntegerValueCount - 1] * mult);
                    AddString();
                    Mystring[MystringCount - 1] = "TAN(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "COSEC":
                    // COSEC, SEC and COT are the reciprocals of SIN, COS and TAN. They never reach
                    // this code from sOrder-driven reduction, so they act only via brackets.
                    IntegerValue[iIntegerValueCount - 1] = 1 / Math.Sin(IntegerValue[iIntegerValueCount - 1] * mult);
                    AddString();
                    Mystring[MystringCount - 1] = "COSEC(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "SEC":
                    IntegerValue[iIntegerValueCount - 1] = 1 / Math.Cos(IntegerValue[iIntegerValueCount - 1] * mult);
                    AddString();
                    Mystring[MystringCount - 1] = "SEC(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "COT":

                    IntegerValue[iIntegerValueCount - 1] = 1 / Math.Tan(IntegerValue[iIntegerValueCount - 1] * mult);
                    AddString();
                    Mystring[MystringCount - 1] = "COT(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                // Math.Log10 gives 2 for LOG(100), and LN uses the natural log, so LN(1) gives 0.
                // An argument of zero yields negative infinity and a negative argument yields NaN,
                // as Math defines.
                case "LOG":

                    IntegerValue[iIntegerValueCount - 1] = Math.Log10(IntegerValue[iIntegerValueCount - 1]);
                    AddString();
                    Mystring[MystringCount - 1] = "LOG(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "LN":

                    IntegerValue[iIntegerValueCount - 1] = Math.Log(IntegerValue[iIntegerValueCount - 1]);
                    AddString();
                    Mystring[MystringCount - 1] = "LN(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                case "ABS":

                    IntegerValue[iIntegerValueCount - 1] = Math.Abs(IntegerValue[iIntegerValueCount - 1]);
                    AddString();
                    Mystring[MystringCount - 1] = "ABS(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();
                    break;
                // ATAN returns radians whatever iAngleType is: ATAN(1) gives about 0.785398. It is
                // logged as "TanInverse".
                case "ATAN":
                    IntegerValue[iIntegerValueCount - 1] = Math.Atan(IntegerValue[iIntegerValueCount - 1]) ;
                    AddString();
                    Mystring[MystringCount - 1] = "TanInverse(" + SValue.ToString() + ")=" + IntegerValue[iIntegerValueCount - 1].ToString();
                    DecreaseExpressionCount();

                    break;
            }
        }
        /// <summary>
        /// Pops one binary operator with its two top operands and stores the result in place of the
        /// lower one. For "√", this takes the square root of the top operand, records its position
        /// in SqrtPower and pops the symbol.
        /// </summary>
        void SolveExpression()
        {
            double Value = 0;
            bool IsSo = false;
            switch (sExpressions[iExpressionCount - 1].Trim())
            {
                // The operand at count - 2 was pushed earlier and is the left one, so "8/4" gives
                // 2. The operands are doubles, so "1/0" yields infinity rather than an exception.
                case "/":
                    IsSo = true;
                    Value = IntegerValue[iIntegerValueCount - 2] / IntegerValue[iIntegerValueCount - 1];
                    AddString();
                    Mystring[MystringCount - 1] = IntegerValue[iIntegerValueCount - 2].ToString() + "/" + IntegerValue[iIntegerValueCount - 1].ToString() + "=" + Value.ToString();
                    break;
                case "*":
                    IsSo = true;
                    Value = IntegerValue[iIntegerValueCount - 2] * IntegerValue[iIntegerValueCount - 1];
                    AddString();
                    Mystring[MystringCount - 1] = IntegerValue[iIntegerValueCount - 2].ToString() + "*" + IntegerValue[iIntegerValueCount - 1].ToString() + "=" + Value.ToString();
                    break;
                case "-":
                    IsSo = true;
                    Value = IntegerValue[iIntegerValueCount - 2] - IntegerValue[iIntegerValueCount - 1];
                    AddString();
                    Mystring[MystringCount - 1] = IntegerValue[iIntegerValueCount - 2].ToString() + "-" + IntegerValue[iIntegerValueCount - 1].ToString() + "=" + Value.ToString();
                    break;
                case "+":
                    IsSo = true;
                    Value = IntegerValue[iIntegerValueCount - 2] + IntegerValue[iIntegerValueCount - 1];
                    AddString();
                    Mystring[MystringCount - 1] = IntegerValue[iIntegerValueCount - 2].ToString() + "+" + IntegerValue[iIntegerValueCount - 1].ToString() + "=" + Value.ToString();
                    break;
                // Math.Pow with the lower operand as the base: "2^3" gives 8.
                case "^":
                    IsSo = true;
                    Value = Math.Pow(IntegerValue[iIntegerValueCount - 2], IntegerValue[iIntegerValueCount - 1]);
                    AddString();
                    Mystring[MystringCount - 1] = IntegerValue[iIntegerValueCount - 2].ToString() + "^" + IntegerValue[iIntegerValueCount - 1].ToString() + "=" + Value.ToString();
                    break;
                case "√":
                    // The square root is unary. It replaces the top operand in place and pops only
                    // its symbol, so √9 leaves 3 and the operand count stays the same.
                    IntegerValue[iIntegerValueCount - 1] = Math.Sqrt(IntegerValue[iIntegerValueCount - 1]);
                    SqrtPower.Add(new cSqrtInfo_(2, (iIntegerValueCount - 1)));
                    DecreaseExpressionCount();
                    break;

            }
            // The result of a binary operator goes into the lower operand slot, then the top slot
            // and the operator are dropped: [2, 12] with "+" becomes [14].
            if (IsSo)
            {
                IntegerValue[iIntegerValueCount - 2] = Value;
                DecreaseIntegerCount();
                DecreaseExpressionCount();
            }

        }
        int MystringCount = 0;
        string[] Mystring;
        /// <summary>
        /// Grows Mystring by one empty slot, which the caller fills straight after.
        /// </summary>
        void AddString()
        {
            MystringCount++;
            Array.Resize(ref Mystring, MystringCount);
        }
        /// <summary>
        /// Every pop also clears the partial-number state through ResetValues, which is why a
        /// pending number must be pushed before any reduction.
        /// </summary>
        void DecreaseExpressionCount()
        {
            iExpressionCount--;
            Array.Resize(ref sExpressions, iExpressionCount);
            ResetValues();
        }
        void DecreaseIntegerCount()
        {
            iIntegerValueCount--;
            Array.Resize(ref IntegerValue, iIntegerValueCount);

        }
        /// <summary>
        /// Pushes an operator and, through ResetValues, discards any number not yet pushed. Callers
        /// run Addconstants first whenever that number must be kept.
        /// </summary>
        void IncreaseExpressionCount(string Operator)
        {
            iExpressionCount++;
            Array.Resize(ref sExpressions, iExpressionCount);
            sExpressions[iExpressionCount - 1] = Operator;
            ResetValues();
        }
        void IncreaseIntegerCount()
        {
            iIntegerValueCount++;
            Array.Resize(ref IntegerValue, iIntegerValueCount);
        }
        /// <summary>
        /// Reduces everything above the nearest "(", pops it, and then lets SolveExpression2 apply
        /// any function name sitting below it. For "SIN(0)+1", the ")" removes the bracket, SIN
        /// turns 0 into 0, and the later sum gives 1.
        /// </summary>
        void SolveBracket()
        {
            while (sExpressions[iExpressionCount - 1] != "(")
            {
                SolveExpression();
            }
            DecreaseExpressionCount();
            SolveExpression2();
            ResetValues();
        }
        /// <summary>
        /// The loop repeats until the top operator no longer binds tighter, giving left-to-right
        /// reduction for + - * /; "^" and "√" group from the right.
        /// </summary>
        bool CheckExpressionOrderSmaller(string Soperator)
        {
            bool bOrderSmaller = true;

            int A = 0;
            int B = 0;
            bool CallAgain = true;
            while (CallAgain == true)
            {
                CallAgain = false;
                if ((iExpressionCount > 0) && (Soperator != "("))
                {
                    GetExpressionOrderValue(sExpressions[iExpressionCount - 1], Soperator, out A, out B);

                    // In "2*3+4", the incoming "+" has index 13 and the pending "*" has 11, so
                    // 2*3=6 is reduced and the loop checks again, this time against an empty
                    // stack.
                    if (A < B || (A == B && Soperator.Length == 1 && "+-*/".Contains(Soperator)))
                    {
                        CallAgain = true;
                        SolveExpression();
                    }

                }
            }

            return bOrderSmaller;

        }

        /// <summary>
        /// iSignValue is not touched, so a sign set after an operator lasts until the next number
        /// is pushed, as in "2*-3", which gives -6.
        /// </summary>
        void ResetValues()
        {
            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;
            IsVariable = false;
        }
        /// <summary>
        /// Does nothing when no digit is pending, so callers may call it at any time. Otherwise it
        /// scales by the decimal count and the sign: the digits 325 with two decimals and a sign of
        /// -1 push -3.25.
        /// </summary>
        void Addconstants()
        {
            if (IsNumeric == true)
            {
                IncreaseIntegerCount();
                IntegerValue[iIntegerValueCount - 1] = (NumericValue / Math.Pow(10, IsDecimalCounter)) * iSignValue;
                iSignValue = 1;
                ResetValues();
            }
        }

    }

    /// <summary>
    /// Rewrites equation text for the evaluator by putting numbers in place of named values. One
    /// instance keeps its value table in svalueInfo and its output in MyNewString between calls.
    /// </summary>
    public class CUpdateEquation
    {

        struct ValueInfo
        {
            public string Svalue;
            public Double dValue;
        }
        /// <summary>
        /// Name and value pairs from the last non-empty Values text, in input order, with
        /// ivalueInfo holding their count.
        /// </summary>
        ValueInfo[] svalueInfo;
        int ivalueInfo;

        /// <summary>
        /// The output state is reset after parsing and before scanning, so a reused instance starts
        /// with an empty MyNewString.
        /// </summary>
        public string UpdateEquation(string TextEquation, string values)
        {
            ParseValues(values);
            ResetAllValues();

            return UpdateEquation(TextEquation);
        }

        /// <summary>
        /// Uses InfinityString or ZeroString in place of the equation when sVariableTocheck names a
        /// value whose Convert.ToString text is "∞", "-∞" or "0"; otherwise sUpdateEquation is
        /// used. The chosen text is uppercased before substitution.
        /// </summary>
        public string UpdateEquation(CommonClass.UpdateEquationInfo sUpdateEquationInfo, string Values, int AngleType)
        {
            ParseValues(Values.ToUpper());
            string sVariable = sUpdateEquationInfo.sVariableTocheck;
            if ((sVariable != null) && (sVariable != ""))
            {
                double dValue_ = 0;

                if (FindValue(sVariable, out dValue_) == true)
                {
                    if (Convert.ToString(dValue_) == "∞" || (Convert.ToString(dValue_) == "-∞"))
                    {
                        sUpdateEquationInfo.sUpdateEquation = sUpdateEquationInfo.InfinityString;
                    }
                    else if (Convert.ToString(dValue_) == "0")
                    {
                        sUpdateEquationInfo.sUpdateEquation = sUpdateEquationInfo.ZeroString;
                    }
                }
            }
            ResetAllValues();
            return UpdateEquation(sUpdateEquationInfo.sUpdateEquation.ToUpper());
        }
        /// <summary>
        /// Splits "A=2,B=1+3" on commas and then on "=", keeps only pieces with exactly one "=",
        /// and evaluates each right side through a new cSolvePostFix, so B is stored as 4. "R=2*PI"
        /// stores 6.284, because PI is first written rounded to three places. Blank Values keeps
        /// the earlier table.
        /// </summary>
        void ParseValues(string Values)
        {
            if (Values.Trim() != "")
            {
                string[] Values_ = Values.Split(',');
                ivalueInfo = 0;
                for (int i = 0; i < Values_.Length; i++)
                {
                    string[] VV_ = Values_[i].Split('=');
                    if (VV_.Length == 2)
                    {
                        ivalueInfo++;
                        Array.Resize(ref svalueInfo, ivalueInfo);
                        svalueInfo[ivalueInfo - 1].Svalue = VV_[0].Trim();
                        cSolvePostFix CSolvePostFix_ = new cSolvePostFix();

                        svalueInfo[ivalueInfo - 1].dValue = CSolvePostFix_.SolvePostFix(VV_[1].Trim(), "", 1);

                    }
                }
            }

        }

        /// <summary>
        /// The parsed pairs are searched first, ignoring case, so a pair named PI overrides the
        /// built-in one. The fallbacks match only "PI" and "E" exactly as spelled. A name that is
        /// not found gives false and 0.
        /// </summary>
        bool FindValue(string TextVaraiable, out Double dValue_)
        {
            Double dValue = 0;
            bool IsFound = false;

            if (ivalueInfo > 0)
            {
                for (int i = 0; i < ivalueInfo; i++)
                {
                    if (svalueInfo[i].Svalue.ToUpper() == TextVaraiable.ToUpper())
                    {
                        dValue = svalueInfo[i].dValue;
                        IsFound = true;
                        break;
                    }
                }
            }
            if (IsFound == false)
            {
                switch (TextVaraiable)
                {
                    case "PI":
                        dValue = 3.14159265358979323846;
                        IsFound = true;
                        break;
                    case "E":
                        dValue = 2.7182818284590452354;
                        IsFound = true;
                        break;
                }
            }
            dValue_ = dValue;
            return IsFound;

        }
        /// <summary>
        /// Scanner state for the private UpdateEquation: sExpressions holds the name being read,
        /// NumericValue and IsDecimalCounter hold the number, and MyNewString holds the rewritten
        /// text.
        /// </summary>
        string sExpressions = "";
        bool IsDecimal;
        int IsDecimalCounter;
        string MyNewString = "";
        bool IsNumeric;
        bool IsVariable;
        double NumericValue;

        /// <summary>
        /// A name ends at the first character that is neither a letter nor a digit. A name that is
        /// found becomes its value rounded to DecimalPlace, and an unknown one such as "SIN" is
        /// copied unchanged. Spaces are dropped, except one that comes right after an unknown name.
        /// </summary>
        string UpdateEquation(string TextValue, int DecimalPlace = 3)
        {
            string Mystring = TextValue;
            for (int i = 0; i < Mystring.Length; i++)
            {
                char aChar = Mystring[i];
                int iValue;
                bool IsNum = Int32.TryParse(aChar.ToString(), out iValue);

                if (IsNum)
                {
                    // A digit after letters belongs to the name, so "X2" is looked up as one name
                    // rather than as X times 2.
                    if (IsVariable == true)
                    {
                        sExpressions += aChar.ToString();

                    }
                    else if (IsNumeric)
                    {
                        NumericValue = (NumericValue * 10) + iValue;
                        if (IsDecimal)
                        {
                            IsDecimalCounter++;
                        }
                    }
                    else
                    {
                        NumericValue = ((double)iValue);
                        IsNumeric = true;
                        if (IsDecimal)
                        {
                            IsDecimalCounter++;
                        }
                    }
                    continue;
                }
                if (aChar.ToString() == ".")
                {
                    IsDecimal = true;
                    continue;
                }
                // A number written before a name multiplies it, so "2X" with X=3 becomes "2*3".
                if (IsNumeric && (((aChar >= 65) && (aChar < 91)) || ((aChar >= 97) && (aChar < 123))))
                {
                    AddNumericValue();
                    MyNewString += "*";
                }
                if ((aChar >= 65) && (aChar < 91))
                {
                    if (IsVariable == false)
                        IsVariable = true;
                    sExpressions += aChar.ToString().Trim();
                    continue;
                }
                if ((aChar >= 97) && (aChar < 123))
                {
                    if (IsVariable == false)
                        IsVariable = true;
                    sExpressions += aChar.ToString().Trim();
                    continue;
                }
                if (IsVariable)
                {
                    Double TempDouble = 0;
                    // "SIN(X)" with X=30 becomes "SIN(30)": the "(" ends SIN, which is not in the
                    // table and is copied, and the ")" ends X, which is replaced.
                    if (FindValue(sExpressions, out TempDouble) == true)
                    {
                        // With the default DecimalPlace of 3, X=1.23456 is written as 1.235.
                        TempDouble = Math.Round(TempDouble, DecimalPlace);
                        AddValue(TempDouble);


                        sExpressions = "";
                    }
                    else
                    {
                        if (aChar == ' ')
                        {
                            MyNewString += sExpressions;
                            MyNewString += aChar.ToString();
                        }
                        else
                            MyNewString += sExpressions;

                        sExpressions = "";
                    }
                    IsVariable = false;
                }
                // A number that ends on this character is written before the character itself, so
                // the text keeps its order.
                if (IsNumeric)
                {
                    AddNumericValue();
                }

                MyNewString += aChar.ToString().Trim();
            }
            // The end of the text closes a pending number or name the same way a non-letter
            // character would.
            if (IsNumeric)
            {
                AddNumericValue();
            }

            if (IsVariable)
            {
                Double TempDouble = 0;
                if (FindValue(sExpressions, out TempDouble) == true)
                {
                    TempDouble = Math.Round(TempDouble, DecimalPlace);
                    AddValue(TempDouble);
                    sExpressions = "";
                }
                else
                {
                    MyNewString += sExpressions.Trim();
                    sExpressions = "";
                }

                IsVariable = false;
            }

            return MyNewString;
        }
        /// <summary>
        /// Writes a substituted value, mid-text or at the end of the text.
        /// </summary>
        void AddValue(Double TempDouble)
        {
            if (TempDouble < 0)
            {
                if (MyNewString.Length > 0)
                {
                    char cLastchar = MyNewString[MyNewString.Length - 1];
                    // After "+", the "+" is removed and the negative value is written with its own
                    // sign: "2+B" with B=-4 becomes "2-4".
                    if (cLastchar == '+')
                    {
                        MyNewString = MyNewString.Remove(MyNewString.Length - 1, 1);
                        MyNewString += TempDouble.ToString().Trim();
                    }
                    else if (cLastchar == '-')
                    {
                        TempDouble = TempDouble * -1;
                        // A minus that is a sign, at the start or after "+", "(", "*" or "/", is
                        // dropped, so "-B" with B=-4 becomes "4".
                        MyNewString = MyNewString.Remove(MyNewString.Length - 1, 1);
                        // Otherwise a "+" takes the place of the minus: "2-B" with B=-4 becomes
                        // "2+4".
                        if ((MyNewString.Length > 0) && ("+(*/".IndexOf(MyNewString[MyNewString.Length - 1]) < 0))
                        {
                            MyNewString += "+";
                        }
                        MyNewString += TempDouble.ToString().Trim();
                    }
                    else
                    {
                        // After "*", "/", "(" or any other character, the value keeps its own
                        // sign, as in "2*-4", which cSolvePostFix reads as a sign after "*".
                        MyNewString += TempDouble.ToString().Trim();
                    }
                }
                else
                {
                    // At the start of the text the value begins it as "-4", which cSolvePostFix
                    // reads as a leading sign.
                    MyNewString += TempDouble.ToString().Trim();
                }
            }
            else
            {
                MyNewString += TempDouble.ToString().Trim();
            }
        }
        /// <summary>
        /// Rewrites the number from its digits, so "007" becomes "7" and "2.50" becomes "2.5".
        /// sExpressions serves as scratch here because a number and a name are never pending
        /// together: a letter after a number flushes the number, and a digit after a name joins the
        /// name.
        /// </summary>
        void AddNumericValue()
        {
            sExpressions = (NumericValue / Math.Pow(10, IsDecimalCounter)).ToString();
            MyNewString += sExpressions.Trim();
            ResetValues();
        }
        /// <summary>
        /// Unlike ResetValues, this also empties MyNewString, so it runs before a new scan and not
        /// between tokens.
        /// </summary>
        void ResetAllValues()
        {
            sExpressions = "";
            IsDecimal = false;
            IsDecimalCounter = 0;
            MyNewString = "";
            IsNumeric = false;
            IsVariable = false;
            NumericValue = 0;
        }

        void ResetValues()
        {
            sExpressions = "";
            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;
            IsVariable = false;
        }
    }
}
