/*
 * Parses a linear equation written as text, such as "2X+3=7", into variable terms and constant
 * terms. It moves every variable term to the left and every constant to the right with its sign
 * flipped, sums them, and when MaxVariable is 1 divides the summed constant by the summed
 * coefficient. Solver runs the steps in order: ParsingEquation fills strVariableInfo and
 * strconstants, GetTotalVariable builds one structReduce entry per distinct name,
 * RearrangeConstantAndVariable and SolveLeftSideAndRightSide fold the terms into structReduce and
 * dReduceConstant, and FinalSolution divides. Each step appends an HTML fragment to TestString.
 * The result getters read the fields these steps leave, so Solver must run first.
 */
using System;
using System.Web;

namespace MathAlgoLibrary
{
    public class LinearEquationInOneVariable
    {
        /// <summary>
        /// The equation text as passed to Solver, before upper-casing; GetEquationString returns it
        /// and GetCondensedValues copies it out.
        /// </summary>
        private string MyEquation;
        /// <summary>
        /// HTML built up step by step by Solver and returned by GetTestString; on a failed variable
        /// count it holds only the error message.
        /// </summary>
        private string TestString;
        /// <summary>
        /// Set by Solver to ENoVariable_ or EMoreVariable_ when the variable count check fails,
        /// otherwise to ESolved_.
        /// </summary>
        public ESolutionStatus_ ESolutionStatus; 
        /// <summary>
        /// Terms read before '=' are Eleft_, terms read after it are ERight_.
        /// </summary>
        private enum ESide_ { 
            Eleft_ = 1, 
            ERight_ = 2 
        }
        /// <summary>
        /// One parsed variable term. Its value is Coefficeint / CoefficeintD, or just Coefficeint
        /// when CoefficeintD is 0, as in "3X" where no division was read.
        /// </summary>
        private struct sVariableInfo
        {
            public ESide_ Side;
            public double Coefficeint;
            public double CoefficeintD;
            public string VariableName;
        }
        /// <summary>
        /// One parsed constant term, valued the same way: constants / constantD, or constants alone
        /// when constantD is 0.
        /// </summary>
        private struct stconstants
        {
            public ESide_ Side;
            public double constants;
            public double constantD;
        }
        /// <summary>
        /// True once a '*' is read in the current term, so a '-' after it does not drop the stored
        /// factor.
        /// </summary>
        private bool ISlastMultiplySign = false;
        private bool bEqualSignFound = false;
        /// <summary>
        /// A '/' and the signed value read before it are held here until a later variable, number
        /// or ResetValues uses them.
        /// </summary>
        private bool bDivisionFound = false;
        private double dNumerator = 0;
        /// <summary>
        /// Every variable term in the order read, so a name used twice has two entries;
        /// Array.Resize grows it by one per term.
        /// </summary>
        private sVariableInfo[] strVariableInfo;
        private stconstants[] strconstants;
        private int strVariableInfoCounter = 0;
        private int strconstantsCounter = 0;
        /// <summary>
        /// The signed factor read before a '*'; "-3*" leaves true and -3.
        /// </summary>
        private bool isLastIsNumeric = false;
        private double dLastIsNumericValue = 0;
        /// <summary>
        /// The number being read is kept as an integer of all its digits plus the count of digits
        /// after the point; "2.5" gives 25 and 1, read as 25 / 10^1 = 2.5.
        /// </summary>
        private bool IsNumeric = false;
        private double NumericValue = 0;
        private bool IsDecimal = false;
        private int IsDecimalCounter = 0;
        /// <summary>
        /// True while the current term already has a name, so further letters and digits extend
        /// that name.
        /// </summary>
        private bool IsVariable = false;
        private double dFinalSolution = 0;
        private int iTotalVariable = 0;
        private string SecondVariable = "";
        /// <summary>
        /// One entry per distinct variable name in first-seen order; SolveLeftSideAndRightSide sums
        /// every term of that name into its Coefficeint.
        /// </summary>
        private ReduceVariableInfo[] structReduce;

        /// <summary>
        /// Sum of every constant after it has been moved to the right side.
        /// </summary>
        private double dReduceConstant = 0;
        private double dReduceConstantD = 0;
        /// <summary>
        /// Sign of the current term, +1 or -1; ResetValues sets it back to +1.
        /// </summary>
        private int iSignValue = 1;
        private string SFinalVariableName = "";

        public string GetEquationString()
        {
            return MyEquation;
        }
        public void SetSecondVariable(string Var)
        {
            SecondVariable = Var;
        }
        /// <summary>
        /// Hands out the reduced coefficients, summed constant and equation text. Arrays are
        /// reference types, so Value1 shares the structReduce array rather than getting a copy. The
        /// values are filled only once Solver has run.
        /// </summary>
        public void GetCondensedValues(ref Final2Equation Value1)
        {
            Value1.structReduce = structReduce;
            Value1.dReduceConstant = dReduceConstant;
            Value1.dReduceConstantD = dReduceConstantD;
            Value1.MyEquation = MyEquation;
        }
        /// <summary>
        /// Hands out just the reduced coefficients and summed constant, as filled by Solver's
        /// reduce step; the array is shared, not copied.
        /// </summary>
        public void GetCondensedValues(ref ReduceVariableInfo[] Value1, ref double condConst)
        {
            Value1 = structReduce;
            condConst = dReduceConstant;
        }

        /// <summary>
        /// Equationname is used only in the heading added when MaxVariable is above 1.
        /// FinalSolution runs only when MaxVariable is 1, so with more variables the reduced values
        /// are left for GetCondensedValues to collect.
        /// </summary>
        public void Solver(string sEquation, int MaxVariable, string Equationname = "")
        {
            TestString = "";
            MyEquation = sEquation;
            ParsingEquation();
            GetTotalVariable();

            // With no letters in the input, strVariableInfo stays null and structReduce is never
            // built, so the steps below, which index into them, must not run.
            if (iTotalVariable == 0)
            {
                TestString = "<h1 class=\"Error\"> Equation Should contain Zero Variable </h1><br>";
                ESolutionStatus = ESolutionStatus_.ENoVariable_;  
                return;
            }
            // Each distinct name is listed so the error shows what was found; "X+Y=3" with
            // MaxVariable 1 counts 2 and stops here.
            if (iTotalVariable > MaxVariable)
            {
                TestString = "<h1 class=\"Error\"> Equation Should contain only " + MaxVariable.ToString() + " Variable </h1><br>";
                TestString += "<h2 class=\"Error\">Equation contains following variable's <br>";
                foreach (var a in structReduce)
                {
                    TestString += a.VariableName + "<br>";
                }
                TestString += "</h2>";
                ESolutionStatus = ESolutionStatus_.EMoreVariable_;   
                return;
            }
            ESolutionStatus = ESolutionStatus_.ESolved_;
            if(MaxVariable > 1)
            {
                TestString = "<div class=\"TwoVariableSolution\"><h1> Arranging The  " + Equationname + "  Equation</h1><br>";
                TestString += "</div>";
            }
            // Order matters: rearranging negates right-side variables and left-side constants, and
            // the sums then read those flipped signs.
            RearrangeConstantAndVariable();
            SolveLeftSideAndRightSide();
            if (MaxVariable == 1)
            {
                FinalSolution();
            }

        }
        public double GetFinalSolution()
        {
            return dFinalSolution;
        }
        public string GetFinalSolutionWithVariable()
        {
            return SFinalVariableName + "=" + dFinalSolution.ToString();
        }
        /// <summary>
        /// Reads the last structReduce entry, which is the only one when MaxVariable is 1. "2X+3=7"
        /// reduces to 2X=4, so 4 / 2 = 2 and it prints X=2. A zero coefficient, as in "X=X+1",
        /// gives Infinity or NaN by double division rather than an exception.
        /// </summary>
        private void FinalSolution()
        {
            dFinalSolution = dReduceConstant / structReduce[iTotalVariable - 1].Coefficeint;
            SFinalVariableName = structReduce[iTotalVariable - 1].VariableName;
            TestString += "<div class=\"LinearInOneVariable\"><h1>Final Solution</h1>";
            TestString += "<h2 class=\"LinearInOneVariableSol\">⇒ " +
                structReduce[iTotalVariable - 1].VariableName + "=" + dFinalSolution.ToString() + "</h2>";
            if (SecondVariable != "")
            {
                TestString += "<h2 class=\"LinearInOneVariableSol\">⇒ " +
                SecondVariable + "</h2>";
            }
            TestString += "</div>";
        }
        /// <summary>
        /// SecondVariable must contain '=', otherwise Split yields one element and [1] throws
        /// IndexOutOfRangeException. Returns the text between its first and second '=', a comma,
        /// then the solution; "Y=3" with X=2 gives "3,2".
        /// </summary>
        public string SolutionForTesting()
        {
            double sol = dReduceConstant / structReduce[iTotalVariable - 1].Coefficeint;
            var TestingSol = SecondVariable.Split('=')[1].ToString() + ",";
            TestingSol += sol.ToString();
            return TestingSol;
            
        }
        /// <summary>
        /// Recomputes the quotient from the reduced fields without storing it, so it works whether
        /// or not FinalSolution ran.
        /// </summary>
        public string SolvedFinalSolution()
        {
            double sol = dReduceConstant / structReduce[iTotalVariable - 1].Coefficeint;
            return  structReduce[iTotalVariable - 1].VariableName.ToString() + "="+ sol.ToString();

        }
        /// <summary>
        /// Returns one name per parsed term in input order, so repeated names stay. strVariableInfo
        /// is null when no letter was read, and then Length throws NullReferenceException.
        /// </summary>
        public string[] GetFinalVariableOnly()
        {
            var i = 0;
            var NewStrVariable = new string[strVariableInfo.Length];
            foreach (var var in strVariableInfo)
            {
                NewStrVariable[i] = var.VariableName;
                i++;
            }
            return NewStrVariable;
        }
        /// <summary>
        /// Only the summed constant, in a one-element array.
        /// </summary>
        public double [] GetFinalSolutionV()
        {
            return new double[] { dReduceConstant };

        }
        /// <summary>
        /// Recomputes the quotient as SolvedFinalSolution does and appends SecondVariable after "
        /// ,  ".
        /// </summary>
        public string GetFinalSolutionOnly()
        {
            var sol = dReduceConstant / structReduce[iTotalVariable - 1].Coefficeint;
            return structReduce[iTotalVariable - 1].VariableName + "=" + sol.ToString() + "  ,  " + SecondVariable;

        }
        /// <summary>
        /// Starts an h2 and leaves it open. The first term gets "⇒ ", later positive ones get "+",
        /// and negative ones carry the '-' from ToString. Unlike the rearranged line, a coefficient
        /// of 1 is printed, as in "⇒ 1X+2Y=5".
        /// </summary>
        private string PrintEquation()
        {
            string Equation = "<h2 class=\"LinearInOneVariableSol\">";
            int Counter = 0;
            foreach (var v in structReduce)
            {
                if (Counter == 0)
                {
                    Equation += "⇒ " + v.Coefficeint.ToString() + v.VariableName;
                }
                else
                {
                    Equation += (v.Coefficeint > 0 ? "+" : "") + v.Coefficeint.ToString() + v.VariableName;
                }
                Counter++;
            }
            Equation += "=" + dReduceConstant.ToString();
            return Equation;
        }
        /// <summary>
        /// Folds each term into its structReduce entry. After rearranging "2X+3=5X", the X terms 2
        /// and -5 sum to -3 and the constant -3 sums to -3, giving -3X=-3.
        /// </summary>
        private void SolveLeftSideAndRightSide()
        {
            string TempSolve = "";


            foreach (var v in strVariableInfo)
            {
                //Solve LHS
                for (int i = 0; i < iTotalVariable; i++)
                {
                    // Every term of that name is added, each as its own value Coefficeint / CoefficeintD.
                    if (structReduce[i].VariableName == v.VariableName)
                    {
                        structReduce[i].Coefficeint += v.CoefficeintD != 0 ? v.Coefficeint / v.CoefficeintD : v.Coefficeint;   // Solving Left side          
                    }
                }
            }
            // A constant read as "6/3" is stored as 6 over 3 and adds 2 here.
            for (int i = 0; i < strconstantsCounter; i++)
            {
                dReduceConstant += strconstants[i].constantD != 0 ? strconstants[i].constants / strconstants[i].constantD : strconstants[i].constants;   // Solve right Side
            }
            TestString += "<div class=\"LinearInOneVariable\"><h1>Solve Left with same Variable and solve Constant on Right Side</h1>";
            TempSolve = "<h2 class=\"LinearInOneVariableSol\">";
            TempSolve += PrintEquation();
            TestString += TempSolve + "</h2></div>";
        }

        /// <summary>
        /// Moves terms across '=' by negating only the numerator, Coefficeint or constants; the
        /// denominator keeps its sign, so the value C/D flips sign as a whole. The display line
        /// shows the numerators only, not C/D.
        /// </summary>
        private void RearrangeConstantAndVariable()
        {
            TestString += "<div class=\"LinearInOneVariable\"><h1>Arrange all Variable with coefficient to left side and Constant to Right Side</h1>";
            string Temp = "<h2 class=\"LinearInOneVariableSol\">";
            for (int i = 0; i < strVariableInfoCounter; i++)
            {
                // A variable on the right moves left negated; "7=2X" becomes -2X on the left.
                if (strVariableInfo[i].Side == ESide_.ERight_)
                {
                    strVariableInfo[i].Side = ESide_.Eleft_;
                    strVariableInfo[i].Coefficeint *= -1;
                }
                // A coefficient of exactly 1 is shown as the bare name, so 1x prints as x. A term
                // after the first that has no '-' of its own is joined with '+'.
                Temp += (i > 0 && strVariableInfo[i].Coefficeint >= 0 ? "+" : "") + (strVariableInfo[i].Coefficeint != 1 ? strVariableInfo[i].Coefficeint.ToString() : "");
                Temp += strVariableInfo[i].VariableName;
            }
            Temp += "=";
            // When no constant was parsed, as in "2X=X", one entry is forced so the right side has
            // a term to print and sum. It is built from the cleared number state, with
            // NumericValue at 0 after the parse's last reset. Setting IsNumeric around the call
            // sends Addconstants into its number branch.
            if(strconstantsCounter == 0)
            {
                IsNumeric = true;
                Addconstants(true);
                IsNumeric = false;
            }
            for (int i = 0; i < strconstantsCounter; i++)
            {
                // A constant on the left moves right negated.
                if (strconstants[i].Side == ESide_.Eleft_)
                {
                    strconstants[i].Side = ESide_.ERight_;
                    strconstants[i].constants = strconstants[i].constants * (-1);
                }
                Temp += (i > 0 && strconstants[i].constants >= 0 ? "+" : "") + strconstants[i].constants.ToString();
            }

            TestString += Temp + "</h2></div>";
        }
        public string GetTestString()
        {
            return TestString;
        }
        /// <summary>
        /// Reads the upper-cased equation one character at a time. Digits build a number, letters
        /// start or extend a variable name, and '+', '-', ' ' and '=' end the current term through
        /// ResetValues. Characters matched by no branch, such as '(', have no effect. A term is
        /// stored only when it ends, which is why a final ResetValues runs after the loop.
        /// </summary>
        private void ParsingEquation()
        {
            string a = MyEquation.ToUpper();
            for (int i = 0; i < a.Length; i++)
            {
                char Ch = a[i];
                if (int.TryParse(Ch.ToString(), out int result))
                {
                    // A digit right after a name extends it, so "X1" is one variable named X1;
                    // after a '/' the digit is a denominator instead, as in "X/2".
                    if (IsVariable && !bDivisionFound )
                    {
                        strVariableInfo[strVariableInfoCounter - 1].VariableName += Ch.ToString();
                    }
                    else
                    {
                        // A digit after a '*' factor starts a fresh number but keeps the sign. The
                        // factor stays in dLastIsNumericValue for Addconstants to multiply in, so
                        // "3*4" becomes the constant 12.
                        if (isLastIsNumeric)
                        {
                            var bSign = iSignValue;
                            ResetValues();
                            iSignValue = bSign;
                            isLastIsNumeric = false;
                        }
                        if (IsNumeric)
                        {
                            // The point itself adds nothing; each digit after it raises
                            // IsDecimalCounter, so "2.75" gives 275 and 2.
                            NumericValue = (NumericValue * 10) + result;
                            if (IsDecimal)
                            {
                                IsDecimalCounter++;
                            }
                        }
                        else
                        {
                            NumericValue = result;
                            IsNumeric = true;
                            if (IsDecimal)
                            {
                                IsDecimalCounter++;
                            }
                        }
                    }
                }
                else if (Ch.ToString() == ".")
                {
                    IsDecimal = true;
                }
                else if ((Ch >= 'A' && Ch <= '[') || (Ch >= 'a' && Ch <= '{'))
                {
                    // Only the first letter of a term creates an entry and sets its coefficient;
                    // later letters only extend the name.
                    if (!IsVariable)
                    {
                        if (!IsVariable)
                        {
                            IsVariable = true;
                            strVariableInfoCounter++;
                            Array.Resize(ref strVariableInfo, strVariableInfoCounter);

                        }
                        if (bEqualSignFound)
                        {
                            strVariableInfo[strVariableInfoCounter - 1].Side = ESide_.ERight_;
                        }
                        else
                        {
                            strVariableInfo[strVariableInfoCounter - 1].Side = ESide_.Eleft_;
                        }
                        // A factor stored by '*' becomes the coefficient, so "3*X" gives 3X. The
                        // sign before the factor is folded into it; a '-' after the '*' is held
                        // in iSignValue.
                        if (isLastIsNumeric)
                        {
                            int a1 = iSignValue;
                            if (dLastIsNumericValue < 0)
                            {
                                a1 = -iSignValue;
                            }
                            strVariableInfo[strVariableInfoCounter - 1].Coefficeint = a1 * Math.Abs(dLastIsNumericValue);
                            isLastIsNumeric = false;
                            dLastIsNumericValue = 0;
                        }
                        else
                        if (IsNumeric)
                        {
                            // A number after '/' becomes the denominator: "1/2X" stores 1 over 2,
                            // worth 0.5.
                            if (bDivisionFound)
                            {
                                strVariableInfo[strVariableInfoCounter - 1].Coefficeint = dNumerator;
                                strVariableInfo[strVariableInfoCounter - 1].CoefficeintD = iSignValue *  ((NumericValue) /
                                    (Math.Pow(10, IsDecimalCounter)));
                            }
                            else
                            {
                                // "-2.5X" gives -1 * 25 / 10^1 = -2.5.
                                strVariableInfo[strVariableInfoCounter - 1].Coefficeint = iSignValue * ((NumericValue) /
                                      (Math.Pow(10, IsDecimalCounter)));
                            } 
                        }
                        else 
                        if (bDivisionFound)
                        {
                            strVariableInfo[strVariableInfoCounter - 1].Coefficeint = dNumerator * iSignValue;
                            strVariableInfo[strVariableInfoCounter - 1].CoefficeintD = 1;
                        }
                        else
                        {
                            // A bare name gets coefficient +1 or -1 from the sign.
                            strVariableInfo[strVariableInfoCounter - 1].Coefficeint = iSignValue;
                        }
                        // The division is used up by this term, so it cannot carry into the next
                        // one.
                        bDivisionFound = false;
                  
                        isLastIsNumeric = false;
                    }

                    strVariableInfo[strVariableInfoCounter - 1].VariableName += Ch.ToString();

                }
                else if (Ch.ToString() == "/")
                {
                    // Saves the signed value read so far as the numerator, or 1 if no number was
                    // read, then clears the number so the digits after it form the denominator.
                    bDivisionFound = true;
                    dNumerator = !IsNumeric ? 1 : (NumericValue / (Math.Pow(10, IsDecimalCounter))) * iSignValue;
                    iSignValue = 1;
                    isLastIsNumeric = false;
                    dLastIsNumericValue = 0;
                    IsNumeric = false;
                }
                else if (Ch.ToString() == "=")
                {
                    // '=' ends the last left-side term, then marks every later term as right side.
                    isLastIsNumeric = false;
                    ResetValues();
                    bEqualSignFound = true;
                }
                else if (Ch.ToString() == " ")
                {
                    isLastIsNumeric = false;
                    ResetValues();
                }
                else if (Ch.ToString() == "+")
                {
                    isLastIsNumeric = false;
                    ResetValues();
                    iSignValue = 1;
                }
                else if (Ch.ToString() == "-")
                {
                    if(!ISlastMultiplySign)
                    {
                        isLastIsNumeric = false;
                    }
                    ResetValues();
                    iSignValue = -1;
                }
                else if (Ch.ToString() == "*")
                {
                    // Stores the signed number read so far as a factor and resets the sign to 1;
                    // with no number before it, only ISlastMultiplySign is set.
                    ISlastMultiplySign = true;
                    if (IsNumeric)
                    {
                        dLastIsNumericValue = (NumericValue / (Math.Pow(10, IsDecimalCounter))) * iSignValue;
                        iSignValue = 1;
                        isLastIsNumeric = true;
                    }

                }
            }
            // Flushes the last term, which no separator ended.
            ResetValues();
        }
        /// <summary>
        /// Ends the current term: stores a pending "X/2" denominator, saves a finished plain number
        /// as a constant, then clears the per-term state. dLastIsNumericValue, dNumerator and
        /// bEqualSignFound are not cleared here, so a stored factor waits for the term that uses it
        /// and the side holds.
        /// </summary>
        private void ResetValues()
        {
            // A denominator written after the variable, as in "X/2", is stored here, wherever the
            // term ends. A numerator of 0 is taken as 1. The sign is multiplied in twice, so it
            // cancels out.
            if (bDivisionFound && IsVariable)
            {
                if (strVariableInfo[strVariableInfoCounter - 1].Coefficeint == 0)
                {
                    strVariableInfo[strVariableInfoCounter - 1].Coefficeint = 1;
                }
                strVariableInfo[strVariableInfoCounter - 1].CoefficeintD = iSignValue * ((NumericValue) /
                           (Math.Pow(10, IsDecimalCounter))) * iSignValue;
                bDivisionFound = false;
            }
            // A number becomes a constant only when the term has no name and the number is not a
            // pending '*' factor, so "3*" alone is left for the next term.
            if (!IsVariable && IsNumeric && !isLastIsNumeric)
            {
                Addconstants();
            }

            ISlastMultiplySign = false;
            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;
            IsVariable = false;
            iSignValue = 1;
        }
        /// <summary>
        /// Appends one constant entry; AtleatOne forces an entry even when no number is being read.
        /// With a '/', the numerator is dNumerator and a '*' factor multiplies the denominator, so
        /// "6/2*3" gives 6 over 2·3, worth 1. Without one, the factor multiplies the value, as in
        /// "3*4" giving 12.
        /// </summary>
        private void Addconstants(bool AtleatOne = false)
        {
            if (IsNumeric | AtleatOne)
            {
                strconstantsCounter++;
                Array.Resize(ref strconstants, strconstantsCounter);
                if (bEqualSignFound)
                {
                    strconstants[strconstantsCounter - 1].Side = ESide_.ERight_;
                }
                else
                {
                    strconstants[strconstantsCounter - 1].Side = ESide_.Eleft_;
                }
                if (IsNumeric)
                {
                    if (bDivisionFound)
                    {
                        strconstants[strconstantsCounter - 1].constants = dNumerator;
                        strconstants[strconstantsCounter - 1].constantD = NumericValue / (Math.Pow(10, IsDecimalCounter));
                        if (dLastIsNumericValue != 0)
                        {
                            strconstants[strconstantsCounter - 1].constantD = strconstants[strconstantsCounter - 1].constantD * dLastIsNumericValue;
                        }
                    }
                    else
                    {
                        strconstants[strconstantsCounter - 1].constants = NumericValue / (Math.Pow(10, IsDecimalCounter));
                        if (dLastIsNumericValue != 0)
                        {
                            strconstants[strconstantsCounter - 1].constants = (strconstants[strconstantsCounter - 1].constants) * dLastIsNumericValue;
                        }
                    }
                }
                else if (bDivisionFound)
                {

                    strconstants[strconstantsCounter - 1].constants = dNumerator;
                    strconstants[strconstantsCounter - 1].constantD = 1;
                    if (dLastIsNumericValue != 0)
                    {
                        strconstants[strconstantsCounter - 1].constantD = strconstants[strconstantsCounter - 1].constantD * dLastIsNumericValue;
                    }

                }
                else
                {
                    strconstants[strconstantsCounter - 1].constants = 1;
                    if (dLastIsNumericValue != 0)
                    {
                        strconstants[strconstantsCounter - 1].constants = strconstants[strconstantsCounter - 1].constants * dLastIsNumericValue;
                    }
                }
                // The factor and the division are used once; clearing them keeps them out of the next term.
                dLastIsNumericValue = 0;
                bDivisionFound = false;

                // The sign goes on the numerator only, so a negative term is a negative numerator
                // over its denominator.
                strconstants[strconstantsCounter - 1].constants = strconstants[strconstantsCounter - 1].constants * iSignValue;

            }
        }

        /// <summary>
        /// Builds structReduce with one entry per distinct name, in first-seen order. New entries
        /// start with Coefficeint 0, since struct fields default to zero, ready for summing. With
        /// no variable terms it stays null and iTotalVariable stays 0, which Solver checks.
        /// </summary>
        private void GetTotalVariable()
        {
            if (strVariableInfo != null)
            {
                foreach (var a in strVariableInfo)
                {
                    bool bFound  = false;
                    if(structReduce != null)
                    {
                        foreach(var b in structReduce)
                        {
                            if(a.VariableName == b.VariableName)
                            {
                                bFound = true;
                                break;
                            }
                        }
                    }
                    if(!bFound)
                    {
                        iTotalVariable++;
                        Array.Resize(ref structReduce, iTotalVariable);
                        structReduce[iTotalVariable - 1].VariableName = a.VariableName;
                    }
                }
            }

        }
        /// <summary>
        /// Replaces TestString with a dump of each parsed term as coefficient::name::side, each
        /// constant with its side, and each distinct name. A foreach over a null array throws, so
        /// it needs at least one variable and one constant parsed and structReduce built.
        /// </summary>
        private void Testing()
        {
            TestString = "";
            TestString += "<h1>Variable</h1>";
            foreach (var a in strVariableInfo)
            {
                TestString += "<h2>";
                TestString += a.Coefficeint.ToString() + "::" +
                    a.VariableName + "::"+ a.Side.ToString();
                TestString += "</h2>";
            }
            TestString += "<h1>Constant</h1>";
            foreach (var a in strconstants)
            {
                TestString += "<h2>";
                TestString += (a.constants).ToString() + "::" + a.Side.ToString();
                TestString += "</h2>";
            }
            TestString += "<h1>Variables</h1>";
            foreach (var a in structReduce)
            {
                TestString += "<h2>";
                TestString += a.VariableName.ToString();
                TestString += "</h2>";
            }
        }
    }
}
