/*
 * Scans an expression such as 2sin30 one character at a time into a flat list of text tokens. It
 * passes that list to cSolvePostFixTrigo2 and returns its initial and final output joined. Digits
 * build a number and letters build a name, both held in fields until AddExpression flushes them on
 * the next operator, bracket, symbol or change of kind. A "*" is pushed wherever multiplication is
 * implied, with a matching flag in SpecialStar. The fields keep their values between calls and
 * StackValues is never cleared, so a second call on one instance also passes the earlier tokens.
 */
using System;
using System.Collections.Generic;
using MathAlgoLibrary;
using static MathAlgoLibrary.CommonClass;
using static MathWebsiteDll.Class910.TrigoSpecificAngle;
namespace MathWebsiteDll.Class910
{
    public class cNewPostfixTrigo
    {
        private bool ISAlphabet;
        private bool IsNumeric;
        private int iDecimalPlace;
        private bool IsDecimalNumber;
        private double Number;
        private string sAlphabet = "";
        private string sRemainingStr = "";
        private List<string> StackValues = new List<string>();
        /// <summary>
        /// One flag per StackValues entry. It is true for an implied "*" after a number or between
        /// ")" and a digit, and false otherwise, including for an implied "*" between ")" and a
        /// letter.
        /// </summary>
        private List<bool> SpecialStar = new List<bool>();
        private List<int> SpecialStarPos = new List<int>();
        private void PushValueToStack(string sValue, bool SpecialStar_ = false)
        {
            StackValues.Add(sValue);
            SpecialStar.Add(SpecialStar_);
        }
        /// <summary>
        /// Only the six trig names or "^" are pushed; any other letter run, such as a variable
        /// name, is dropped and false is returned.
        /// </summary>
        private bool isOperatorFound(string sOperator)
        {
            bool bFound = false;
            // Matching ignores case, and the name is pushed in upper case, as the solver reads it.
            switch (sOperator.ToUpper())
            {
                case "TAN":
                case "COT":
                case "COS":
                case "SEC":
                case "SIN":
                case "COSEC":
                    bFound = true;
                    break;
                case "^":
                    bFound = true;
                    break;

            }
            if (bFound)
            {

                PushValueToStack(sOperator.ToUpper());
            }
            return bFound;
        }
 
        /// <summary>
        /// Flushes the pending number first, then the pending name. A decimal is scaled by the
        /// digits after the point, so 0.5 is built as 5 and then divided by 10.
        /// </summary>
        private void AddExpression()
        {
            string sTempNumber = "";
            if (IsNumeric)
            {
                
                if ( IsDecimalNumber)
                {
                    Number /= Math.Pow(10, iDecimalPlace);
                    IsDecimalNumber = false;
                    iDecimalPlace = 0;
                }
                sTempNumber = Number.ToString();
                IsNumeric = false;
                Number = 0;
                PushValueToStack(sTempNumber);
            }
            if (ISAlphabet)
            {
                isOperatorFound(sAlphabet);
                ISAlphabet = false;
                sAlphabet = "";
            }
        }
        public string SolveGenericExpression(string sExpression)
        {
            cAddString.ResetString();
            // prev starts as '-', so the first character never gets an implied "*".
            char prev = '-';
            int ForIndex = 0;
            while (ForIndex < sExpression.Length)
            {
                char c = sExpression[ForIndex];
                sRemainingStr = "";
                if ( ForIndex < sExpression.Length - 1)
                {
                    sRemainingStr = sExpression.Substring(ForIndex);
                }
                else if ( c == ')')
                    sRemainingStr = ")";
                if (Char.IsNumber(c))
                {
                    // A digit right after a name ends that name, so "sin30" pushes "SIN" before 30
                    // starts.
                    if ( ISAlphabet)
                    {
                        AddExpression();
                    }
                    else if (prev == ')')
                    {
                        PushValueToStack("*", true);
                    }
                    IsNumeric = true;
                    // The number is built as an integer; "," neither flushes nor resets it, so
                    // "1,000" reads as 1000.
                    Number = Number * 10 + int.Parse(c.ToString());
                    if (IsDecimalNumber)
                    {
                        iDecimalPlace++;
                    }
                }
                if (Char.IsLetter(c))
                {

                    // For "2sin", the 2 is pushed, then a "*" flagged true, and then the name
                    // starts.
                    if (IsNumeric)
                    {
                        AddExpression();
                        PushValueToStack("*", true);
                        
                    }
                    else if (prev == ')')
                    {
                        PushValueToStack("*", false);
                    }
                    ISAlphabet = true;
                    sAlphabet = sAlphabet + c;
                }
                else
                {
                    bool bValueSet = false;
                    switch (c)
                    {
                        case '(':
                            AddExpression();
                            PushValueToStack(c.ToString());
                            bValueSet = true;
                            break;
                        case ')':
                            AddExpression();
                            PushValueToStack(c.ToString());
                            bValueSet = true;
                            break;
                        case '.':
                            // A point sets IsNumeric even with no digit before it, so ".5" still
                            // flushes as 0.5.
                            IsNumeric = true;
                            IsDecimalNumber = true;
                            bValueSet = true;
                            break;
                        case '+':
                        case '-':
                            AddExpression();
                            PushValueToStack(c.ToString());
                            bValueSet = true;
                            break;
                        case '*':
                        case '/':
                            AddExpression();
                            PushValueToStack(c.ToString());
                            bValueSet = true;
                            break;
                        case '^':
                            AddExpression();
                            PushValueToStack(c.ToString());
                            bValueSet = true;
                            break;
                        case ',':
                            break;
                    }
                    if ( !bValueSet )
                    {
                        // A symbol right after a number gets an implied "*" flagged true.
                        if (cSymbol.SymbolPresent(c))
                        {
                            if (IsNumeric)
                            {
                                AddExpression();
                                PushValueToStack("*",true);
                            }
                            else
                            {
                                AddExpression();
                            }
                            PushValueToStack(c.ToString());
                            bValueSet = true;
                        }
                    }
                   
                }
                ++ForIndex;
                prev = c;
            }//end of for
            // The last pending number or name is flushed before solving.
            AddExpression();
            cSolvePostFixTrigo2 SolveTrigo = new cSolvePostFixTrigo2();
            // Initialize takes the token list before SolverNew runs.
            var sInitial = SolveTrigo.Initialize(StackValues);
            var sFinal = SolveTrigo.SolverNew();
            return sInitial + sFinal;
        }
    }
}
