/*
 * Evaluates an infix expression in the variable X at a given value, using two stacks: MyExpression
 * for operand values and Operator for pending operators. Solve uppercases the text and scans it
 * one character at a time, building numbers and names in Entry, which PushValue turns into a value
 * when an operator or bracket ends it. Before an operator is pushed, SolveExpressions runs while
 * the stack top binds at least as tightly; each run pops one operator with its operands and pushes
 * the result. Function names become one-operand operators, and a number or name directly before a
 * letter or "(" implies multiplication.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MathWebsiteDll.MathGLibrary
{
    public class ClsSolveExpression
    {
        /// <summary>
        /// Filled by Initalize. "(" gets 0, the lowest value, so the precedence loops in Solve
        /// never solve past an open bracket. SolveExpressions treats level 3 as a one-operand
        /// function.
        /// </summary>
        Dictionary<String, int> OperatorPrecednce = new Dictionary<string, int>();
        
        /// <summary>
        /// Must run after Initalize, which clears VariableV; Solve keeps that order.
        /// </summary>
        void UpdateXValue(float value)
        {
            VariableV["X"] = value;
        }

        /// <summary>
        /// Clears before adding, so it can run at the start of every Solve without duplicate-key
        /// errors. The only names left defined are E, set here, and X, set by UpdateXValue.
        /// </summary>
        public void Initalize()
        {
            OperatorPrecednce.Clear();
            VariableV.Clear();
            OperatorPrecednce.Add("-", 1);
            OperatorPrecednce.Add("+", 1);
            OperatorPrecednce.Add("*", 2);
            OperatorPrecednce.Add("/", 2);
            OperatorPrecednce.Add("SIN", 3);
            OperatorPrecednce.Add("COS", 3);
            OperatorPrecednce.Add("TAN", 3);
            OperatorPrecednce.Add("COT", 3);
            OperatorPrecednce.Add("SEC", 3);
            OperatorPrecednce.Add("COSEC", 3);
            OperatorPrecednce.Add("LOG", 3);
            OperatorPrecednce.Add("LN", 3);
            OperatorPrecednce.Add("^", 4);
            OperatorPrecednce.Add("(", 0);
            VariableV.Add("E", 2.7182817f);
        }
        /// <summary>
        /// Values by uppercase name. Looking up any other name, such as "Y", throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<string, float> VariableV = new Dictionary<string, float>();
        /// <summary>
        /// Created fresh by each Solve.
        /// </summary>
        Stack MyExpression;
        Stack Operator;
        /// <summary>
        /// isVariable marks Entry as a name to look up and isNumber marks it as digits to parse.
        /// The letter and "(" branches use both flags to insert an implied "*".
        /// </summary>
        Boolean isVariable;
        int Sign = 1;
        Boolean isNumber ;

        /// <summary>
        /// Precedence-3 operators pop only B and leave A at 0. The others pop B and then A, so A is
        /// the left operand: in "8-3", A is 8 and B is 3. The trig functions work in radians. Too
        /// few values on MyExpression makes Pop throw, as with a trailing "+".
        /// </summary>
        void SolveExpressions()
        {
            String Operators = (String)Operator.Pop();
            float B = (float)MyExpression.Pop();
            float A = 0;
            if (OperatorPrecednce[Operators] != 3)
            {
                A = (float)MyExpression.Pop();
            }
            float result = 0;
            switch (Operators)
            {
                case "+":
                    result = A + B;
                    break;
                case "-":
                    result = A - B;
                    break;
                case "*":
                    result = A * B;
                    break;
                // Float division, so a zero divisor gives infinity or NaN instead of an exception.
                case "/":
                    result = A / B;
                    break;
                case "^":
                    result = float.Parse(Math.Pow(A, B).ToString());
                    break;
                case "SIN":
                    result = float.Parse(Math.Sin(B).ToString());
                    break;
                case "COS":
                    result = float.Parse(Math.Cos(B).ToString());
                    break;
                case "TAN":
                    result = float.Parse(Math.Tan(B).ToString());
                    break;
                case "COT":
                    result = float.Parse((1 / Math.Tan(B)).ToString());
                    break;
                case "COSEC":
                    result = float.Parse((1 / Math.Sin(B)).ToString());
                    break;
                case "SEC":
                    result = float.Parse((1 / Math.Cos(B)).ToString());
                    break;
                case "LOG":
                    result = float.Parse(Math.Log10(B).ToString());
                    break;
                case "LN":
                    result = float.Parse(Math.Log(B).ToString());
                    break;
                default:
                    break;
            }
            MyExpression.Push(result);
        }

        /// <summary>
        /// Pushes the pending token, either as a variable lookup or as a number, and then resets
        /// Entry, isNumber and Sign. An empty Entry that is not a variable makes float.Parse throw,
        /// so after ")" the callers skip it.
        /// </summary>
        private void PushValue(ref string Value)
        {
            if (isVariable)
            {
                MyExpression.Push(VariableV[Value] * Sign);
                isVariable = false;
            }
            else
            {
                MyExpression.Push(float.Parse(Value) * Sign);
            }
            isNumber = false;
            Value = "";
            Sign = 1;
        }

        /// <summary>
        /// Returns the expression's value with X set to value. For example, Solve("2x+1", 3): the 2
        /// is flushed with an implied "*", X is looked up as 3, and the "+" solves 2*3 before it is
        /// pushed, giving 7.
        /// </summary>
        public float Solve(String SExpression,float value)
        {
            Initalize();
            SExpression = SExpression.Trim().ToUpper();
            UpdateXValue(value);
            MyExpression = new Stack();
            Operator = new Stack();

            String Entry = "";
            // A space matches none of the branches below, so it is skipped without ending a
            // number: "2 3" reads as 23.
            for (int i = 0; i < SExpression.Length; i++)
            {
                char Current = SExpression[i];
                // Digits and "." extend Entry, so "12.5" is gathered whole and parsed once by
                // PushValue.
                if (int.TryParse(Current.ToString(), out int result))
                {
                    Entry += Current.ToString().Trim();
                    isNumber = true;
                }
                else if (Current.ToString().Trim() == ".")
                {
                    Entry += Current.ToString().Trim();
                    isNumber = true;
                }
                else if (Current == 'E')
                {
                    // E is split off a preceding name, so "XE" reads as X*E. The exceptions are
                    // Entry "COS" or "S", where the E belongs to COSEC or SEC and is appended
                    // instead.
                    if (isVariable)
                    {
                        if (Entry != "COS" && Entry != "S")
                        {
                            PushValue(ref Entry);
                            Operator.Push("*");
                            Entry = "E";
                            isVariable = true;
                        }
                        else
                            Entry += Current.ToString();
                    }
                    // A number before E, as in "2E", becomes 2*E.
                    if (isNumber)
                    {
                       
                        PushValue(ref Entry);
                        Operator.Push("*");
                        Entry = "E";
                        isVariable = true;
                    }
                    // A lone E, as in "E^X", is the constant.
                    if (!isVariable)
                    {
                        Entry = "E";
                        isVariable = true;
                    }
                }
                else if (Current >= 65 && Current <= 91)
                {
                    // A letter after a number flushes the number with an implied "*", so "3X" is
                    // 3*X.
                    if (isNumber)
                    {
                        PushValue(ref Entry);
                        Operator.Push("*");
                        isNumber = false;
                    }
                    // Consecutive letters build a single name, so a function must start a fresh
                    // Entry. "X*SIN(X)" works, but "XSIN(X)" builds "XSIN", which is no function
                    // and fails the lookup.
                    Entry += Current.ToString().Trim();
                    isVariable = true;
                }
                else if (Current >= 97 && Current <= 123)
                {
                    if (isNumber)
                    {
                        PushValue(ref Entry);
                        Operator.Push("*");
                        isNumber = false;
                    }
                    Entry += Current.ToString().Trim();
                    isVariable = true;
                }
                else if (Current.ToString().Trim() == "+")
                {
                    // An empty Entry, as after ")", pushes the operator without flushing a
                    // value.
                    if (Entry != "")
                    {
                        PushValue(ref Entry);
                        // Equal precedence also pops, so operators group from left to right:
                        // "2^3^2" gives (2^3)^2 = 64, and "-2^2" gives 0-(2^2) = -4.
                        while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                        {
                            SolveExpressions();
                        }
                        Operator.Push(Current.ToString().Trim());
                    }
                    else
                    {
                        while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                        {
                            SolveExpressions();
                        }
                        Operator.Push(Current.ToString().Trim());
                        Sign = 1;
                    }
                }
                else if (Current.ToString().Trim() == "-")
                {
                    if (Entry != "")
                    {
                        PushValue(ref Entry);
                        while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                        {
                            SolveExpressions();
                        }
                        Operator.Push(Current.ToString().Trim());
                    }
                    else
                    {
                        // A "-" at the start or just after "(" has no left operand, so it is taken
                        // from 0: "-X" reads as 0-X.
                        if (i == 0 || SExpression[i - 1] == '(')
                            MyExpression.Push(0f);
                        while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                        {
                            SolveExpressions();
                        }
                        Operator.Push(Current.ToString().Trim());
                        Sign = 1;
                    }
                }
                else if (Current.ToString().Trim() == "/")
                {
                    // "*", "/" and "^" flush Entry unless it is empty, as after ")".
                    if (Entry != "")
                        PushValue(ref Entry);
                    while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                    {
                        SolveExpressions();
                    }
                    Operator.Push(Current.ToString().Trim());
                }
                else if (Current.ToString().Trim() == "*")
                {
                    if (Entry != "")
                        PushValue(ref Entry);
                    while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                    {
                        SolveExpressions();
                    }
                    Operator.Push(Current.ToString().Trim());
                }
                else if (Current.ToString().Trim() == "^")
                {
                    if (Entry != "")
                        PushValue(ref Entry);
                    while (Operator.Count > 0 && OperatorPrecednce[Current.ToString().Trim()] <= OperatorPrecednce[(string)Operator.Peek()])
                    {
                        SolveExpressions();
                    }
                    Operator.Push(Current.ToString().Trim());
                }
                else if (Current.ToString().Trim() == "(")
                {
                    // A number or name before "(" implies multiplication, so "2(X+1)" reads as
                    // 2*(X+1).
                    if(isNumber || isVariable)
                        Operator.Push("*");
                    Operator.Push(Current.ToString().Trim());
                    if (isNumber || isVariable)
                    {
                        PushValue(ref Entry);
                        Entry = "";
                        isNumber = false;
                        isVariable = false;
                    }
                }
                else if (Current.ToString().Trim() == ")")
                {
                    // The trailing value is flushed, the inner operators are solved and the "("
                    // is popped.
                    if (isNumber || isVariable)
                    {
                        PushValue(ref Entry);
                        Entry = "";
                        isNumber = false;
                        isVariable = false;
                    }
                    // A ")" with no matching "(" solves down to an empty stack, and then Peek
                    // throws.
                    while ((string)Operator.Peek() != "(")
                    {
                        SolveExpressions();
                    }
                    Operator.Pop();
                }
                // Checked after every character, so a function name becomes an operator as soon as
                // its last letter arrives. "COS" waits when an 'E' follows, so "COSEC" is read
                // whole.
                switch (Entry)
                {
                    case "SIN":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "COS":
                        if (i + 1 < SExpression.Length && SExpression[i + 1] == 'E')
                            break;
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "TAN":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "COT":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "COSEC":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "SEC":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "LOG":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    case "LN":
                        Operator.Push(Entry);
                        Entry = "";
                        break;
                    default:
                        break;
                }
                // A name taken as a function leaves no variable pending, so "SIN(X)" opens its
                // bracket without an implied "*".
                if (Entry == "")
                    isVariable = false;
            }
            // The last number or name has no operator after it to flush it, so it is pushed here.
            if (Entry != "")
                PushValue(ref Entry);
            // Remaining operators are applied from the top of the stack down.
            while (Operator.Count != 0)
            {
                SolveExpressions();
            }
            // The value left on top is the result; an empty expression leaves nothing, and Pop
            // throws.
            return (float)MyExpression.Pop();
        }


    }
}
