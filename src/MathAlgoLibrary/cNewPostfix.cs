/*
 * Evaluates an infix expression made of numbers, + - * / ^, brackets and degree-based trig
 * functions, recording each reduction as a display step through cAddString. Characters are read
 * one at a time, and a number or letter run is collected, then flushed. Numbers go into the value
 * array Expression. Function names go into the operator arrays sOperatorName, sOperator and
 * IsbSpecial, which stay the same length and act as one stack. Before an operator is pushed, the
 * top operator is reduced while its precedence is at least as high, and ')' and the end of input
 * reduce the rest. myStringStack holds the display tokens; each reduction swaps the consumed
 * tokens for the rounded result and redraws the whole expression.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MathAlgoLibrary
{
    public class cNewPostfix
    {
        /// <summary>
        /// Pending-token flags carried between characters, cleared by AddExpression.
        /// </summary>
        bool ISAlphabet;
        bool IsNumeric;
        int iDecimalPlace;
        bool IsDecimalNumber;
        /// <summary>
        /// Digits are accumulated as an integer, and iDecimalPlace counts those after '.'.
        /// AddExpression then divides by that power of ten: "12.5" collects 125 with one place and
        /// gives 12.5.
        /// </summary>
        double Number;
        string sAlphabet = "";
        /// <summary>
        /// Input text from the current character onward, shown after the highlighted token in each
        /// redraw.
        /// </summary>
        string sRemainingStr = "";

        /// <summary>
        /// Display tokens (values, operators and '(') in input order, with the last push or the
        /// latest result on top.
        /// </summary>
        Stack myStringStack = new Stack();
        /// <summary>
        /// ENone_ => Not an Operator.
        /// EOpenBracket.
        /// EAddSub_=>+,-Operator.
        /// EMulTDivide_=>*,/
        /// EPower_=>^
        /// ETrigo_ =>Sin,Cos,Tan,Cot,Sec,Cosec
        /// ECloseBracket
        /// </summary>
        public enum EOperatorPrecedence
        {
            /// <summary>
            /// The numeric order drives the &gt;= test in CheckOperatorPrecedence, where a higher
            /// value binds tighter. EOpenBracket sits below every arithmetic operator, so a new
            /// operator never reduces past an open '('.
            /// </summary>
            ENone_ = 0, EOpenBracket, EAddSub_, EMulTDivide_, EPower_, ETrigo_, ECloseBracket
        };

        /// <summary>
        /// Pops PushValue display tokens, then pushes sValue. A binary step pops 3 (left, operator,
        /// right), a function with a bare argument pops 2, and a function whose argument sat in
        /// brackets pops 3 (name, '(' and value).
        /// </summary>
        void PushValueToStack(string sValue, int PushValue = 0)
        {
            for (int i = 0; i < PushValue; i++)
            {
                myStringStack.Pop();
            }
            myStringStack.Push(sValue);
        }
        /// <summary>
        /// Stack.ToArray lists the top first, so the loop runs from the bottom up to just below the
        /// top. The top token is appended last in the highlight color, followed by the unread
        /// input. Every caller pushes first, so the array always has an element 0.
        /// </summary>
        void AddWholeExpression()
        {
            object[] myElements = myStringStack.ToArray();
            string sTemp = "";
            for (int i = myElements.Length - 1; i > 0; i--)
            {
                sTemp = sTemp + myElements[i];
            }

            string sFinal = CommonClass.UpdateFontColorUnderLine(myElements[0].ToString(), cAddString.sColorType[0]);
            sTemp = sTemp + sFinal;

            sTemp = sTemp + sRemainingStr;
            sTemp = "<h2>" + sTemp + "</h2>";
            cAddString.AddString(sTemp, EColorName.EPink_, "", "");

        }

        double[] Expression;
        int iExpressionCount;

        /// <summary>
        /// Math trig functions take radians, so degree arguments are scaled here: 30 becomes about
        /// 0.5236.
        /// </summary>
        double ConvertDegreeinRadian(double degree)
        {
            return (0.01745329251994329577 * degree);
        }

        /// <summary>
        /// Performs at most one reduction of the top operator. It returns true when something was
        /// reduced, so AddOperator keeps looping until precedence stops it. With ECloseBracket it
        /// reduces back to the matching '(' and removes it.
        /// </summary>
        bool CheckOperatorPrecedence(EOperatorPrecedence EValue = EOperatorPrecedence.ENone_)
        {
           
            string interMediate = "";
            bool sEOperatorResultAssigned = false;
            // No operators means nothing to reduce.
            if (iOperatorCount == 0)
                return false;
            if (EValue == EOperatorPrecedence.ECloseBracket)
            {
                // Encounter First Close Bracket then Start reverse loop until it Find a Open Bracket.
                isCloseBracket = true;
                // Each inner call passes ENone_, which is below every operator, so it reduces the
                // top unconditionally. The loop ends when '(' reaches the top.
                while (sOperator[iOperatorCount - 1] != EOperatorPrecedence.EOpenBracket)
                {
                    CheckOperatorPrecedence();

                }

                //Opening Bracket encounter Now remove that.
                DecreaseOperator();

                // Once the '(' is gone, a function just beneath it takes the bracketed value now,
                // so "sin(30)" is evaluated at ')'. When ')' is the last character its leftover
                // text is cleared, so the redraw does not show it again.
                if (iOperatorCount > 0 && IsbSpecial[iOperatorCount - 1])
                {
                    if (sRemainingStr == ")")
                    {
                        sRemainingStr = "";
                    }
                    bIsSpecial = true;
                    CheckOperatorPrecedence();
                }

                isCloseBracket = false;

                // With plain brackets, the value sits on its "(" display token, and popping both
                // then pushing the value back turns "(5)" into "5". A function already removed the
                // "(" with its 3-token pop.
                if (!bIsSpecial)
                {
                    //Operator inside Brackets needs to be executed.

                    object d = myStringStack.Pop();

                    myStringStack.Pop();

                    myStringStack.Push(d);
                }
                bIsSpecial = false;
            }
            else
            {
                ///On new Operator => Compare sOperator[iOperatorCount - 1] which is old operator.
                if (sOperator[iOperatorCount - 1] >= EValue || CheckAtEnd == true || isCloseBracket)
                {
                    // dTemp is the top value, the argument in the function case. Binary operators
                    // read their operands again below.
                    double dTemp = Expression[iExpressionCount - 1];

                    double convertValue = ConvertDegreeinRadian(dTemp);

                    switch (sOperator[iOperatorCount - 1])
                    {

                        // A function overwrites the top value, so Expression keeps its length. The
                        // name match ignores case.
                        case EOperatorPrecedence.ETrigo_:

                            switch (sOperatorName[iOperatorCount - 1].ToUpper())
                            {

                                case "TAN":

                                    Expression[iExpressionCount - 1] = Math.Tan(convertValue);
                                    break;

                                case "COT":

                                    Expression[iExpressionCount - 1] = 1 / Math.Tan(convertValue);
                                    break;

                                case "COS":
                                    Expression[iExpressionCount - 1] = Math.Cos(convertValue);
                                    break;
                                case "SEC":
                                    Expression[iExpressionCount - 1] = 1 / Math.Cos(convertValue);
                                    break;

                                case "SIN":
                                    Expression[iExpressionCount - 1] = Math.Sin(convertValue);
                                    break;

                                case "COSEC":
                                    Expression[iExpressionCount - 1] = 1 / Math.Sin(convertValue);
                                    break;
                            }

                            interMediate = "<h3>Calculate Value of  " + sOperatorName[iOperatorCount - 1] + dTemp.ToString() + " = " + Math.Round(Expression[iExpressionCount - 1], 4).ToString() + "</h3>";
                            cAddString.AddString(interMediate, EColorName.Echartreuse, "", "");


                            DecreaseOperator();


                            if (bIsSpecial)
                            {
                                PushValueToStack(Math.Round(Expression[iExpressionCount - 1], 4).ToString(), 3);
                            }
                            else
                            {
                                PushValueToStack(Math.Round(Expression[iExpressionCount - 1], 4).ToString(), 2);
                            }

                            AddWholeExpression();

                            sEOperatorResultAssigned = true;

                            break;

                        case EOperatorPrecedence.EAddSub_:
                        case EOperatorPrecedence.EMulTDivide_:
                        case EOperatorPrecedence.EPower_:

                            // The left operand sits one below the top. Rounding applies only to
                            // the step text; the arithmetic uses the full values.
                            double dTemp1 = Math.Round(Expression[iExpressionCount - 2], 4);

                            double dTemp2 = Math.Round(Expression[iExpressionCount - 1], 4);

                            switch (sOperatorName[iOperatorCount - 1])
                            {

                                case "*":

                                    interMediate = "Multiply " + dTemp1.ToString() + "*" + dTemp2.ToString();

                                    // The result overwrites the left operand, and
                                    // DecreaseExpression then drops the right one. Equal
                                    // precedence also reduces, so "8-3-2" gives 3 and "2^3^2"
                                    // gives (2^3)^2 = 64. Division by 0 follows double rules.
                                    Expression[iExpressionCount - 2] = Expression[iExpressionCount - 2] * Expression[iExpressionCount - 1];
                                    break;

                                case "/":

                                    interMediate = "Divide " + dTemp1.ToString() + "/" + dTemp2.ToString();

                                    Expression[iExpressionCount - 2] = Expression[iExpressionCount - 2] / Expression[iExpressionCount - 1];
                                    break;
                                case "+":

                                    interMediate = "Add " + dTemp1.ToString() + "+" + dTemp2.ToString();

                                    Expression[iExpressionCount - 2] = Expression[iExpressionCount - 2] + Expression[iExpressionCount - 1];
                                    break;
                                case "-":

                                    interMediate = "Subtract " + dTemp1.ToString() + "-" + dTemp2.ToString();

                                    Expression[iExpressionCount - 2] = Expression[iExpressionCount - 2] - Expression[iExpressionCount - 1];
                                    break;

                                case "^":

                                    interMediate = "Power of " + dTemp1.ToString() + "^" + dTemp2.ToString();

                                    Expression[iExpressionCount - 2] = Math.Pow(Expression[iExpressionCount - 2], Expression[iExpressionCount - 1]);
                                    break;

                            }

                            interMediate = "<h3>" + interMediate;

                            interMediate = interMediate + "= " + Math.Round(Expression[iExpressionCount - 2], 4).ToString() + "</h3>";

                            cAddString.AddString(interMediate, EColorName.Echartreuse, "", "");


                            DecreaseOperator();

                            DecreaseExpression();

                            PushValueToStack(Math.Round(Expression[iExpressionCount - 1], 4).ToString(), 3);

                            AddWholeExpression();

                            sEOperatorResultAssigned = true;

                            break;
                    }
                }
            }

            // True only after an actual reduction. A '(' on top has no case and gives false, which
            // stops the loop in AddOperator.
            return sEOperatorResultAssigned;
        }
        
        /// <summary>
        /// Pops one value. The array length always equals iExpressionCount.
        /// </summary>
        void DecreaseExpression()
        {
            iExpressionCount--;
            Array.Resize(ref Expression, iExpressionCount);
        }
        /// <summary>
        /// Shrinks all three operator arrays together so their indexes stay aligned.
        /// </summary>
        void DecreaseOperator()
        {
            //Since Operator is already Used So, It must be Poped-out;
            iOperatorCount--;
            Array.Resize(ref sOperatorName, iOperatorCount);
            Array.Resize(ref sOperator, iOperatorCount);
            Array.Resize(ref IsbSpecial, iOperatorCount);
        }
        int iOperatorCount;
        string[] sOperatorName;
        bool[] IsbSpecial;
        bool bIsSpecial = false;
        EOperatorPrecedence[] sOperator;
        bool isCloseBracket = false;
        /// <summary>
        /// An open bracket is pushed without reducing. Any other operator first reduces until
        /// CheckOperatorPrecedence returns false. In "2+3*4", the lower '+' on top stops reduction
        /// at '*', and at the end 3*4=12, then 2+12=14.
        /// </summary>
        void AddOperator(string OperatorExpress, EOperatorPrecedence Value, bool IsSpecial = false)
        {

            if (iOperatorCount > 0 && Value != EOperatorPrecedence.EOpenBracket)
            {
                while (CheckOperatorPrecedence(Value))
                {

                }
            }
            iOperatorCount++;

            Array.Resize(ref sOperatorName, iOperatorCount);
            Array.Resize(ref sOperator, iOperatorCount);
            Array.Resize(ref IsbSpecial, iOperatorCount);

            sOperatorName[iOperatorCount - 1] = OperatorExpress;
            sOperator[iOperatorCount - 1] = Value;
            IsbSpecial[iOperatorCount - 1] = IsSpecial;
            PushValueToStack(OperatorExpress, 0);
        }

        /// <summary>
        /// Recognises a letter run as one of six function names, case-insensitive, and marks it
        /// special so a closing bracket applies it. A run that matches no case returns false and is
        /// dropped without adding a value.
        /// </summary>
        bool isOperatorFound(string sOperator)
        {
            bool isSpecialOperator = false;
            bool isOperator = false;
            EOperatorPrecedence EValue = EOperatorPrecedence.ENone_;
            switch (sOperator.ToUpper())
            {

                case "TAN":
                case "COT":
                case "COS":
                case "SEC":
                case "SIN":
                case "COSEC":

                    EValue = EOperatorPrecedence.ETrigo_;
                    isOperator = true;
                    isSpecialOperator = true;
                    break;

                case "^":

                    EValue = EOperatorPrecedence.EPower_;
                    isOperator = true;

                    break;
            }

            if (isOperator)
            {
                AddOperator(sOperator, EValue, isSpecialOperator);
            }

            return isOperator;
        }

        /// <summary>
        /// Flushes whatever token is pending: a number becomes a value plus a display token, and a
        /// letter run goes to isOperatorFound. With nothing pending it does nothing, so callers can
        /// run it before every operator.
        /// </summary>
        void AddExpression()
        {
            string str = "";


            if (IsNumeric)
            {
                if (IsDecimalNumber)
                {
                    Number = Number / Math.Pow(10, iDecimalPlace);
                    IsDecimalNumber = false;
                    iDecimalPlace = 0;
                }

                str = Number.ToString();


                IsNumeric = false;
                Number = 0;


                iExpressionCount++;

                Array.Resize(ref Expression, iExpressionCount);
                // The stored value and the shown token both come from the same text.
                Expression[iExpressionCount - 1] = double.Parse(str.ToString());

                PushValueToStack(str, 0);
            }

            if (ISAlphabet)
            {
                isOperatorFound(sAlphabet);
                ISAlphabet = false;
                sAlphabet = "";
            }
        }

        /// <summary>
        /// Set once input is read, so CheckOperatorPrecedence reduces whatever precedence is
        /// compared.
        /// </summary>
        bool CheckAtEnd = false;

        /// <summary>
        /// Solve Expression
        /// </summary>
        public string SolveGenericExpression(string sExpression)
        {
            cAddString.ResetString();
            // Each call starts with no numbers, display tokens or end-of-text state of a call before.
            iExpressionCount = 0;
            myStringStack.Clear();
            CheckAtEnd = false;

            //"x1+x3*(sin(x1)-x2)-1"
            for (int i = 0; i < sExpression.Length; i++)
            {
                char Value = sExpression[i];

                // The unread text from this character on. On the last character it is empty,
                // unless that character is ')'.
                sRemainingStr = "";
                if (i < (sExpression.Length - 1))
                {
                    sRemainingStr = sExpression.Substring(i);
                }
                else if (Value == ')')
                {
                    sRemainingStr = ")";
                }

                // A digit right after letters ends the letter run first, so a function name is
                // taken before its number.
                if (char.IsNumber(Value))
                {

                    if (ISAlphabet)
                    {
                        AddExpression();
                    }

                    IsNumeric = true;
                    Number = (Number * 10) + int.Parse(Value.ToString());
                    if (IsDecimalNumber)
                    {
                        iDecimalPlace++;
                    }
                }
                if (char.IsLetter(Value))
                {

                    // A letter right after digits flushes the number and inserts '*', so "2sin30"
                    // reads as 2*sin30 and gives 1.
                    if (IsNumeric)
                    {
                        AddExpression();


                        AddOperator("*", EOperatorPrecedence.EMulTDivide_);
                    }

                    ISAlphabet = true;
                    sAlphabet = sAlphabet + Value;


                }
                else
                {
                    switch (Value)
                    {
                        // Commas, and any other character without a case here such as spaces, are
                        // ignored.
                        case ',':
                            break;
                        case '(':
                            AddExpression();
                            AddOperator(Value.ToString(), EOperatorPrecedence.EOpenBracket);
                            break;
                        case ')':
                            AddExpression();
                            CheckOperatorPrecedence(EOperatorPrecedence.ECloseBracket);
                            break;

                        // A leading '.' starts a number at 0 and counts the digits after it as
                        // decimal places, so ".5" gives 0.5.
                        case '.':
                            IsNumeric = true;
                            IsDecimalNumber = true;
                            break;

                        case '+':
                        case '-':
                            AddExpression();

                            // A '-' at the start or after '(' has no left operand, so it is
                            // taken from 0: "-3" reads as 0-3 and "(-3)" as (0-3).
                            if (Value == '-' && (myStringStack.Count == 0 || myStringStack.Peek().ToString() == "("))
                            {
                                IsNumeric = true;
                                AddExpression();
                            }
                            AddOperator(Value.ToString(), EOperatorPrecedence.EAddSub_);

                            break;

                        case '*':
                        case '/':
                            AddExpression();

                            AddOperator(Value.ToString(), EOperatorPrecedence.EMulTDivide_);

                            break;

                        case '^':

                            AddExpression();

                            AddOperator(Value.ToString(), EOperatorPrecedence.EPower_);

                            break;
                    }
                }
            }
            // Flushes the final token, which no operator follows.
            AddExpression();

            CheckAtEnd = true;
            sRemainingStr = "";

            while (iOperatorCount > 0)
            {
                // A bracket still open at the end is closed there, so "2*(3+4" gives 14.
                if (sOperator[iOperatorCount - 1] == EOperatorPrecedence.EOpenBracket)
                    CheckOperatorPrecedence(EOperatorPrecedence.ECloseBracket);
                else
                    CheckOperatorPrecedence();
            }

            // The one value left in Expression[0] is the answer, shown rounded to 4 places.
            cAddString.AddString("<h1>Answer is : " + Math.Round(Expression[0], 4).ToString() + "</h1>", EColorName.EAqua_, "", "");
            return cAddString.AddStringToFinalString(1, "OneLiner");
        }
    }

}
