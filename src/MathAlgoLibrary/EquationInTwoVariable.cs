/*
 * Solves a pair of linear equations in two variables by substitution, elimination or cross
 * multiplication, and returns the working as HTML. Solver parses each equation with a
 * LinearEquationInOneVariable and condenses it into a Final2Equation record. It then checks that
 * at most two variable names appear and packs the coefficients, as numerator and denominator
 * pairs, into two cSubstitute_ entries, with the same variable in the X slot of each. The chosen
 * method rewrites those coefficients step by step, appends HTML built with cAddString and cMatrix,
 * and ends in SetFinalSolution, whose arrays the result getters read afterwards. FindRatio is a
 * separate path that reads a single equation and reports the variable ratio its coefficients give.
 */
using MathWebsiteCommon.MatriX;
using System;
using System.Collections.Generic;
using System.Net;

namespace MathAlgoLibrary
{
    /// <summary>
    /// Holds the state of one solve: the two parsers, the condensed equations, the variable names
    /// found and the solved values. The names, the count and the Substitute list live on the
    /// instance, so they carry over from one Solver call to the next on the same object.
    /// </summary>
    public class EquationInTwoVariable
    {
        /// <summary>
        /// Appears only in the error text that GetErrorMessage builds.
        /// </summary>
        private const int CMaximumVariable = 2;
        /// <summary>
        /// Solver adds the first equation's entry and then the second's, and every solve method
        /// reads indexes 0 and 1.
        /// </summary>
        private List<cSubstitute_> Substitute = new List<cSubstitute_>();

        /// <summary>
        /// HTML error text set by GetErrorMessage when the equations use more than two variable
        /// names; GetSolution appends it after the parsers' strings.
        /// </summary>
        private string MyString;
        /// <summary>
        /// Condensed form of each equation: its terms in structReduce and its right-hand constant
        /// in dReduceConstant. Solver and FindRatio resize it to two entries.
        /// </summary>
        private Final2Equation[] objFinal2Equation;

        /// <summary>
        /// Upper-case names that GetFinalSolutionForTesting looks up, entry 0 first, so the output
        /// lists that variable's value first.
        /// </summary>
        private string[] sOrder = { "YZA", "XZA"};
        /// <summary>
        /// Parallel to FinalVariableName: entry i holds the value solved for the name at index i.
        /// </summary>
        private double[] dFinalSolution;
        /// <summary>
        /// Distinct variable names in order of first appearance across both equations, grown one
        /// slot at a time by CheckVariableCount.
        /// </summary>
        private string[] FinalVariableName;
        /// <summary>
        /// Entries of the form name=value, written together with dFinalSolution.
        /// </summary>
        private string[] FinalVariableNameWithValue;
        /// <summary>
        /// Number of names in FinalVariableName; it is the loop bound used by SetFinalSolution,
        /// GetFinalSolutionOnly, GetFinalSolutionForTesting and CheckVariableCount.
        /// </summary>
        private int FinalVariableCount;
        private double dEqu1CofficentValue = 1;

        /// <summary>
        /// Parser for the first equation. Solver and FindRatio call its Solver before
        /// GetCondensedValues, because the condensed values come from that parse.
        /// </summary>
        private LinearEquationInOneVariable objEquationFirst = new LinearEquationInOneVariable();
        /// <summary>
        /// Parser for the second equation, used by Solver.
        /// </summary>
        private LinearEquationInOneVariable objEquationSecond = new LinearEquationInOneVariable();

        private LinearEquationInOneVariable objEquationThird = new LinearEquationInOneVariable();
        /// <summary>
        /// Solver casts its integer argument to this enum, so by the default numbering 0 selects
        /// substitution, 1 elimination and 2 cross multiplication.
        /// </summary>
        private enum eSolverType
        {
            eSubstitution_,
            eElimination_,
            eCrossMultiplication_
        }
        private Final2Equation MyTempB = new Final2Equation();
        /// <summary>
        /// Renders equation ArrayNumber of objFinal2Equation as one HTML table row: the nonzero
        /// terms in order, then = and the constant. Variable names are HTML-encoded, and
        /// coefficients are printed with ToString as they stand.
        /// </summary>
        private string PrintEquation(int ArrayNumber, string VariableName = "")
        {
            string FinalOutput = "<tr class=\"LinearInOneVariableSol\"><td>";
            int LeftPart = 0;
            int Count = 0;
            // LeftPart counts only printed terms, so the arrow prefix goes on the first nonzero
            // term even when earlier terms had a zero coefficient and were skipped.
            foreach (ReduceVariableInfo TempArray in objFinal2Equation[ArrayNumber].structReduce)
            {
                if (TempArray.Coefficeint != 0)
                {
                    if (LeftPart == 0)
                    {
                        // A term whose name equals VariableName prints its coefficient without the
                        // name. With the default empty VariableName, every named term shows its
                        // name.
                        if(TempArray.VariableName == VariableName)
                        {
                            FinalOutput += "⇒ " + TempArray.Coefficeint.ToString();
                        }
                        else
                        {
                            FinalOutput += "⇒ " + TempArray.Coefficeint.ToString() + WebUtility.HtmlEncode(TempArray.VariableName);
                        }
                    }
                    else
                    {
                        if (TempArray.VariableName == VariableName)
                        {
                            // Positive coefficients get an explicit plus sign; negative ones
                            // already carry a minus from ToString, so nothing is added for them.
                            FinalOutput += ((TempArray.Coefficeint > 0 ? "+" : "")) + TempArray.Coefficeint.ToString();
                        }
                        else
                        {
                            FinalOutput += ((TempArray.Coefficeint > 0 ? "+" : "")) + TempArray.Coefficeint.ToString() + WebUtility.HtmlEncode(TempArray.VariableName);
                        }
                    }

                    LeftPart++;
                }
                Count++;
            }
            // Terms 2x and -3y with constant 5 give the cell text ⇒ 2x-3y=5.
            FinalOutput += "=" + objFinal2Equation[ArrayNumber].dReduceConstant.ToString();
            FinalOutput += "</td></tr>";
            return FinalOutput;
        }
        public string GetSolution()
        {
            // MyString stays null unless the variable check failed. Concatenating a null string
            // adds nothing, so a valid solve returns only the two parsers' strings.
            return objEquationFirst.GetTestString() + objEquationSecond.GetTestString() + MyString;
        }
        /// <summary>
        /// Reads the solved values in the variable order set by sOrder and joins them with commas.
        /// Names are upper-cased before they are compared, and an sOrder name that the equations
        /// lack is skipped.
        /// </summary>
        public string GetFinalSolutionForTesting()
        {
            int Count = 0;
            string sFinal = "";
            // The loop runs for Count 0 and then 1, so only the two sOrder entries are looked up.
            // The inner break keeps only the first name that matches each entry.
            do
            {
                for (int i = 0; i < FinalVariableCount; i++)
                {
                    // Reads dFinalSolution, so a solve must have reached SetFinalSolution first;
                    // until then the array is null.
                    if (FinalVariableName[i].ToUpper() == sOrder[Count])
                    {
                        sFinal += dFinalSolution[i].ToString() + ",";
                        break;
                    }
                }
                Count++;
            }
            while (Count < 2);
            // Removes the comma left after the last appended value, so values 3 and 2 come out as
            // 3,2.
            CommonClass.RemoveLastChar(ref sFinal);
            return sFinal;
        }
        /// <summary>
        /// Stores the solved values in the order of FinalVariableName, for the result getters.
        /// </summary>
        private void SetFinalSolution(string sVariableX, double dX, string sVariableY, double dY)
        {
            // Both arrays are rebuilt with FinalVariableCount slots on each call. Any name other
            // than sVariableX receives dY. With names {x, y}, sVariableX x, dX 3 and dY 2, the
            // results are [3, 2] and [x=3, y=2].
            dFinalSolution = new double[FinalVariableCount];
            FinalVariableNameWithValue = new string[FinalVariableCount];
            for (int i = 0; i < FinalVariableCount; i++)
            {
                dFinalSolution[i] = FinalVariableName[i] == sVariableX ? dX : dY;
                FinalVariableNameWithValue[i] = FinalVariableName[i] + "=" + dFinalSolution[i].ToString();
            }
        }
        public string[] GetFinalSolutionArray()
        {
            // Returns the array from the last SetFinalSolution, or null if none has run on this
            // instance.
            return FinalVariableNameWithValue;
        }
        public string GetFinalSolutionOnly()
        {
            // Joins the name=value entries with commas, for example x=3,y=2. When
            // FinalVariableCount is above zero, SetFinalSolution must already have run, because
            // this indexes FinalVariableNameWithValue.
            string sReturn = "";
            for (int i = 0; i < FinalVariableCount; i++)
            {
                sReturn += FinalVariableNameWithValue[i] + ",";
            }
            CommonClass.RemoveLastChar(ref sReturn);
            return sReturn;
        }
        /// <summary>
        /// Reads one equation a·v1 + b·v2 = c and reports the ratio v1:v2 that the coefficients
        /// give for a·v1 + b·v2 = 0. The constant is read but plays no part in the ratio.
        /// structReduce must hold at least two terms.
        /// </summary>
        public string FindRatio(string FirstEqn)
        {
            string FinalOutput = "";
            Array.Resize(ref objFinal2Equation, 2);
            objEquationFirst.Solver(FirstEqn, 2, "First");


            Final2Equation FinalSol = new Final2Equation();
            // This overload fills the term array and the constant straight into FinalSol, without
            // going through objFinal2Equation.
            objEquationFirst.GetCondensedValues(ref FinalSol.structReduce, ref FinalSol.dReduceConstant);

            // Negating b moves it across the equals sign: a·v1 = -b·v2, so v1:v2 = -b:a.
            FinalSol.structReduce[1].Coefficeint = (FinalSol.structReduce[1].Coefficeint * -1);

            // The quotient -b/a is positive only when a and b have opposite signs. Same signs, b
            // of zero, or a NaN quotient from two zero coefficients all lead to the Error text.
            if (FinalSol.structReduce[1].Coefficeint / FinalSol.structReduce[0].Coefficeint > 0)
            {
                // The larger magnitude is divided by the smaller and the smaller is set to 1. For
                // 2x-3y=0 the pair becomes [2, 3], then [1, 1.5], and the output is (X:Y=1.5:1).
                // Equal magnitudes skip both branches and print as they are, for example 2:2.
                if (Math.Abs(FinalSol.structReduce[1].Coefficeint) > Math.Abs(FinalSol.structReduce[0].Coefficeint))
                {
                    FinalSol.structReduce[1].Coefficeint = (FinalSol.structReduce[1].Coefficeint / FinalSol.structReduce[0].Coefficeint);
                    FinalSol.structReduce[0].Coefficeint = 1;
                }
                else if (Math.Abs(FinalSol.structReduce[0].Coefficeint) > Math.Abs(FinalSol.structReduce[1].Coefficeint))
                {
                    FinalSol.structReduce[0].Coefficeint = (FinalSol.structReduce[0].Coefficeint / FinalSol.structReduce[1].Coefficeint);
                    FinalSol.structReduce[1].Coefficeint = 1;
                }

                FinalOutput = "(" + FinalSol.structReduce[0].VariableName + ":" + FinalSol.structReduce[1].VariableName + "="
                   + Math.Abs(FinalSol.structReduce[1].Coefficeint).ToString() +
                   ":" + Math.Abs(FinalSol.structReduce[0].Coefficeint).ToString() + ")";
            }
            else
            {
                FinalOutput = ("Error");
            }

            // Upper-casing applies to the whole text, so the variable names and the Error result
            // also come back in capitals.
            return FinalOutput.ToUpper();
        }
        /// <summary>
        /// Clears the fractions of one equation in place by multiplying every numerator by the LCM
        /// of the three denominators, and returns the HTML of that step. When the multiplier is 1,
        /// it returns an empty string and leaves the values unchanged. The ref parameter lets the
        /// caller's variable receive the rewritten entry.
        /// </summary>
        string RemoveDenominator(ref cSubstitute_ cSubStituteF, string sEquation)
        {
            string FinalOutput = ""; ;
            double dLCM = 0;
            
            // The three denominators are joined as a comma list. If any has a dot in its text, the
            // product of their absolute values is used as the multiplier; otherwise CMaths
            // computes the LCM of the list.
            string sLCM = cSubStituteF.XDenoNum_.Deno.ToString() + "," + cSubStituteF.YDenoNum_.Deno.ToString() + "," + cSubStituteF.Constant_.Deno.ToString();
            if (sLCM.Contains("."))
            {
                dLCM = Math.Abs(cSubStituteF.XDenoNum_.Deno) * Math.Abs(cSubStituteF.YDenoNum_.Deno) * Math.Abs(cSubStituteF.Constant_.Deno);
            }
            else
            {
                dLCM = CMaths.GetLCMValue(sLCM);
            }

            if (dLCM != 1)
            {
                // Each block of step text keeps the same order: AddStartingTable, the AddString
                // lines, AddStringToFinal, then AddEndingTable. The results of the AddString calls
                // are not used here, so their text reaches FinalOutput through the
                // AddStringToFinal call.
                FinalOutput = cAddString.AddStartingTable("SolutionTable");              
                cAddString.AddString("Calculate the LCM of Denominator for given equation :" + WebUtility.HtmlEncode(sEquation), EColorName.EOrange_);
                cAddString.AddString("LCM of " + sLCM + " is " + dLCM.ToString(), EColorName.EAqua_);
                cAddString.AddString("Multiply whole equation by " + dLCM.ToString(), EColorName.Echartreuse);
                cAddString.AddString("After multiplying equation becomes", EColorName.EOrange_);

                // Each numerator is scaled by dLCM divided by its own denominator, and that
                // denominator is set to 1. For x/2 + y/3 = 1 the LCM is 6, giving 3x + 2y = 6.
                // SolveElimination later relies on these denominators being 1.
                cSubStituteF.XDenoNum_.Num = cSubStituteF.XDenoNum_.Num *(dLCM /cSubStituteF.XDenoNum_.Deno);
                cSubStituteF.XDenoNum_.Deno = 1;

                cSubStituteF.YDenoNum_.Num = cSubStituteF.YDenoNum_.Num*(dLCM / cSubStituteF.YDenoNum_.Deno);
                cSubStituteF.YDenoNum_.Deno = 1;

                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num * (dLCM / cSubStituteF.Constant_.Deno);
                cSubStituteF.Constant_.Deno = 1;

                string T7 = (cSubStituteF.XDenoNum_.Num.ToString() + cSubStituteF.XDenoNum_.Variable);
                // The sign is written separately and the y coefficient as an absolute value, so a
                // negative term prints as 3x-2y rather than 3x+-2y.
                string T8 = (cSubStituteF.YDenoNum_.Num > 0 ? "+" : "-");
                cAddString.AddString(T7 + T8 + Math.Abs(cSubStituteF.YDenoNum_.Num).ToString() + cSubStituteF.YDenoNum_.Variable + "=" + cSubStituteF.Constant_.Num.ToString(), EColorName.EWhite_);
                
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput +=cAddString.AddEndingTable();
            }
            return FinalOutput;
        }
        void ReduceFraction(ref double YvalueNum, ref double YvalueDeno)
        {
            // Whole-number pairs are divided by the HCF that CMaths returns for their absolute
            // values. If either value's text has a dot, the fraction is collapsed into a decimal
            // over 1 instead.
            if (!(YvalueNum.ToString().Contains(".") || YvalueDeno.ToString().Contains(".")))
            {
                double dHcf = CMaths.GetHCFValue(Math.Abs(YvalueNum).ToString() + "," + Math.Abs(YvalueDeno).ToString());
                if (dHcf != 1)
                {
                    YvalueNum = YvalueNum / dHcf; YvalueDeno = YvalueDeno / dHcf;
                }
            }
            else
            {
                YvalueNum = YvalueNum / YvalueDeno;  YvalueDeno = 1;
            }
            // Runs after either branch and moves a minus sign from the denominator to the
            // numerator. For -40/-20 with HCF 20, the pair becomes -2/-1 and then 2/1.
            if (YvalueDeno < 0)
            {
                YvalueDeno = Math.Abs(YvalueDeno);  YvalueNum = YvalueNum * -1;
            }
        }
        /// <summary>
        /// Builds the three-row cross-multiplication grid. Row 0 is a header with the x name, the y
        /// name and 1 in cells 1, 3 and 5. Rows 1 and 2 hold b, -k, a and b of the first and second
        /// equation, written as a·x + b·y = k, with arrow images in cells 1, 3 and 5.
        /// </summary>
        string DrawTable(cSubstitute_ cSubStituteF, cSubstitute_ cSubStituteS)
        {
            string FinalString = cAddString.AddStartingTable("SolutionTable");
            cSubstitute_ cTemp;
            for (int j = 0; j < 3; j++)
            {
                // Rows 0 and 1 take the first equation and row 2 takes the second; row 0 reads
                // only the variable names.
                cTemp = cSubStituteF;
                if (j == 2)
                {
                    cTemp = cSubStituteS;
                }
                FinalString += "<tr>";
                for (int i = 0; i <= 6; i++)
                {
                    if (j == 0)
                    {
                        
                        // Header text sits in the odd cells above the arrows; (i-1)/2 maps cells
                        // 1, 3 and 5 to cases 0, 1 and 2.
                        if (i % 2 == 1)
                        {
                            switch ((i - 1) / 2)
                            {
                                case 0:
                                    FinalString += "<td>" + WebUtility.HtmlEncode(cSubStituteF.XDenoNum_.Variable) + "</td>";
                                    break;
                                case 1:
                                    FinalString += "<td>" + WebUtility.HtmlEncode(cSubStituteF.YDenoNum_.Variable) + "</td>";
                                    break;
                                case 2:
                                    FinalString += "<td>1</td>";
                                    break;
                            }
                        }
                        else
                        {
                            FinalString += "<td></td>";
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 0:
                                FinalString += "<td>" + cTemp.YDenoNum_.Num.ToString() + "</td>";
                                break;
                            case 1:
                                FinalString += "<td><img src =\"/Images/CrossArrow.png\"></td>";
                                break;
                            case 2:
                                // The right-hand constant is negated to the c of the a·x + b·y + c
                                // = 0 form that the cross-multiplication rule uses.
                                FinalString += "<td>" + (cTemp.Constant_.Num * -1).ToString() + "</td>";
                                break;
                            case 3:
                                FinalString += "<td><img src =\"/Images/CrossArrow.png\"></td>";                               
                                break;
                            case 4:
                                FinalString += "<td>" + cTemp.XDenoNum_.Num.ToString() + "</td>";    
                                break;
                            case 5:
                                FinalString += "<td><img src =\"/Images/CrossArrow.png\"></td>";
                               
                                break;
                            case 6:
                                FinalString += "<td>" + cTemp.YDenoNum_.Num.ToString() + "</td>";
                                break;
                        }
                    }
                }
                FinalString += "</tr>";
            }
            
            FinalString += cAddString.AddEndingTable();
            return FinalString;
        }
        /// <summary>
        /// Applies x/(b1·c2 - b2·c1) = y/(c1·a2 - c2·a1) = 1/(a1·b2 - a2·b1) with c = -k, after
        /// clearing each equation's fractions. The output shows, in order, the grid, the rule with
        /// substituted factors, the products, the differences, the two separate ratios and the
        /// reduced values of x and y.
        /// </summary>
        string SolveCrossMultiplication(cSubstitute_ cSubStituteF, cSubstitute_ cSubStituteS, string FirstEqn, string SecondEqn)
        {
            string FinalOutput = RemoveDenominator(ref cSubStituteF, FirstEqn);
            FinalOutput += RemoveDenominator(ref cSubStituteS, SecondEqn);
            FinalOutput += DrawTable(cSubStituteF, cSubStituteS);

            string LHS = "(" + cSubStituteF.YDenoNum_.Num.ToString() + ")(" + (cSubStituteS.Constant_.Num * -1).ToString() + ")";
            string RHS = "(" + cSubStituteS.YDenoNum_.Num.ToString() + ")(" + (cSubStituteF.Constant_.Num * -1).ToString() + ")";

            // dFourth - dThird is b1·c2 - b2·c1 with c = -k: the value set under x in the rule,
            // which becomes the numerator of x. For 2x+3y=8 and x-y=-1, dFourth = 3 and dThird =
            // 8, giving -5.
            double dFourth =  (cSubStituteF.YDenoNum_.Num * cSubStituteS.Constant_.Num * -1);
            double dThird = (cSubStituteF.Constant_.Num * -1 * cSubStituteS.YDenoNum_.Num);
            double dDenominatorOfX = dFourth - dThird;

            LHS = "(" + (cSubStituteF.Constant_.Num * -1).ToString() + ")(" + cSubStituteS.XDenoNum_.Num.ToString() + ")";
            RHS = "(" + (cSubStituteS.Constant_.Num * -1).ToString() + ")(" + cSubStituteF.XDenoNum_.Num.ToString() + ")";
                       
            // c1·a2 - c2·a1 is the numerator of y; for the same pair it is -8 - 2 = -10.
            double dFourth2 = (cSubStituteF.Constant_.Num * -1 * cSubStituteS.XDenoNum_.Num);
            double dThird2 = (cSubStituteS.Constant_.Num * -1 * cSubStituteF.XDenoNum_.Num);
            double dDenominatorOfY = dFourth2 - dThird2;

            LHS = "(" + cSubStituteF.XDenoNum_.Num.ToString() + ")(" + cSubStituteS.YDenoNum_.Num.ToString() + ")";
            RHS = "(" + cSubStituteS.XDenoNum_.Num.ToString() + ")(" + cSubStituteF.YDenoNum_.Num.ToString() + ")";
                     
            // a1·b2 - a2·b1 is the common denominator of both values; for the same pair it is -2 -
            // 3 = -5.
            double dFirst = (cSubStituteF.XDenoNum_.Num* cSubStituteS.YDenoNum_.Num);
            double dSecond = (cSubStituteS.XDenoNum_.Num * cSubStituteF.YDenoNum_.Num);
            double dDenominator = dFirst - dSecond;

            double dYValueNum = dDenominatorOfY, dYValueDeno = dDenominator;
            double dXValueNum = dDenominatorOfX, dXValueDeno = dDenominator;

            // Both fractions are reduced before display. With HCF 5, x = -5/-5 becomes 1/1 and y =
            // -10/-5 becomes 2/1, so x = 1 and y = 2.
            ReduceFraction(ref dYValueNum, ref dYValueDeno);
            ReduceFraction(ref dXValueNum, ref dXValueDeno);

            List<cMatrix.cDivisionRow> objTempList = new List<cMatrix.cDivisionRow>();
            // First rendered row: the rule with the substituted factors, for example x over
            // (b1)(-k2)-(b2)(-k1), with the = signs and the 1 over the denominator expression.
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.EWhite_, "(" + cSubStituteF.YDenoNum_.Num.ToString()
                                                                                                        + ")(" + (cSubStituteS.Constant_.Num * -1).ToString() + ")" + "-" +
                                                                                                        "(" + cSubStituteS.YDenoNum_.Num.ToString()
                                                                                                        + ")(" + (cSubStituteF.Constant_.Num * -1).ToString() + ")"), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_, "(" + (cSubStituteF.Constant_.Num * -1).ToString()
                                                                                                        + ")(" + cSubStituteS.XDenoNum_.Num.ToString() + ")" + "-" +
                                                                                                        "(" + (cSubStituteS.Constant_.Num * -1).ToString()
                                                                                                        + ")(" + cSubStituteF.XDenoNum_.Num.ToString() + ")"), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EWhite_, "(" + cSubStituteF.XDenoNum_.Num.ToString()
                                                                                                        + ")(" + cSubStituteS.YDenoNum_.Num.ToString() + ")" + "-" +
                                                                                                        "(" + cSubStituteS.XDenoNum_.Num.ToString()
                                                                                                        + ")(" + cSubStituteF.YDenoNum_.Num.ToString()+")"), 1));
           
            FinalOutput+=cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            objTempList = new List<cMatrix.cDivisionRow>();
            // Second row shows the multiplied products; the following row shows their differences.
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.EWhite_, "(" + dFourth.ToString() + ")-(" +dThird.ToString()+ ")"), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_, "(" + dFourth2.ToString() + ")-(" +dThird2+ ")"), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EWhite_, "(" + dFirst.ToString() + ")-(" +dSecond+ ")"), 1));
                  
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
            objTempList = new List<cMatrix.cDivisionRow>();

            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.EWhite_, dDenominatorOfX.ToString()), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_, dDenominatorOfY.ToString()), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EWhite_, dDenominator.ToString()), 1));
                  
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            objTempList = new List<cMatrix.cDivisionRow>();
            // Splits the chained ratio into two separate statements, x over its denominator and y
            // over its denominator, each equal to 1 over the common denominator.
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.EWhite_, (dDenominatorOfX).ToString()), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EWhite_, (dDenominator).ToString()), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("and", EColorName.EAqua_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_, (dDenominatorOfY).ToString()), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("1", EColorName.EWhite_, (dDenominator).ToString()), 1));
                         
            FinalOutput+=cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
            FinalOutput += cAddString.AddStartingTable("SolutionTable");
            cAddString.AddString("On Solving above two equations we get", EColorName.EOrange_);
            FinalOutput += cAddString.AddStringToFinal("AnswerTable");
            FinalOutput += cAddString.AddEndingTable();
            objTempList = new List<cMatrix.cDivisionRow>();
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.EWhite_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            // A denominator of 1 is passed as an empty string, so only the numerator is shown.
            string T2 = (dXValueDeno == 1) ? "" : (dXValueDeno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dXValueNum.ToString(), EColorName.EWhite_, T2), 1));
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            objTempList = new List<cMatrix.cDivisionRow>();
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            string T = (dYValueDeno == 1) ? "" : (dYValueDeno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dYValueNum.ToString(), EColorName.EWhite_, T), 1));
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
            // Stores the divided values under the first equation's two variable names.
            SetFinalSolution(cSubStituteF.XDenoNum_.Variable, dXValueNum / dXValueDeno, cSubStituteF.YDenoNum_.Variable, dYValueNum / dYValueDeno);

            return FinalOutput;
        }
        /// <summary>
        /// Eliminates the variable whose coefficients have the smaller LCM: x when its LCM is
        /// strictly smaller, otherwise y, including on a tie. It scales both equations so that this
        /// variable's coefficients match, combines them to solve the other variable, then
        /// substitutes back into the scaled first equation. The two branches mirror each other with
        /// x and y swapped.
        /// </summary>
        string SolveElimination(cSubstitute_ cSubStituteF, cSubstitute_ cSubStituteS, string FirstEqn, string SecondEqn)
        {
            double temp1Num = 0, temp1Deno = 0, temp2Num = 0, temp2Deno = 0;

            string FinalOutput = "";
            FinalOutput += RemoveDenominator(ref cSubStituteF, FirstEqn);
            FinalOutput += RemoveDenominator(ref cSubStituteS, SecondEqn);

            double dLCM = 0;
            // This LCM list uses the signed numerators as they are. Decimal coefficients use the
            // product of absolute values instead.
            string sLCM = cSubStituteF.XDenoNum_.Num.ToString() + "," + cSubStituteS.XDenoNum_.Num.ToString();
            if (sLCM.Contains("."))
            {
                dLCM = Math.Abs(cSubStituteF.XDenoNum_.Num) * Math.Abs(cSubStituteS.XDenoNum_.Num);
            }
            else
            {
                dLCM = CMaths.GetLCMValue(sLCM);
            }
            sLCM = cSubStituteF.YDenoNum_.Num.ToString() + "," + cSubStituteS.YDenoNum_.Num.ToString();
            double dLCM1 = 0;
            if (sLCM.Contains("."))
            {
                dLCM1 = Math.Abs(cSubStituteF.YDenoNum_.Num) * Math.Abs(cSubStituteS.YDenoNum_.Num);
            }
            else
            {
                dLCM1 = CMaths.GetLCMValue(sLCM);
            }

            // For 2x+3y=12 and 4x+y=14, the x LCM is 4 and the y LCM is 3, so the else branch runs
            // and y is eliminated.
            if (dLCM < dLCM1)
            {
                FinalOutput += cAddString.AddStartingTable("SolutionTable");

                // Each multiplier is the LCM divided by that equation's coefficient, so each
                // scaled coefficient equals the LCM itself: a1·(L/a1) = L.
                double dMul = dLCM / cSubStituteF.XDenoNum_.Num;
                double dMul1 = dLCM / cSubStituteS.XDenoNum_.Num;

                cAddString.AddString("Multiply equation 1 by " + dMul.ToString() + " and equation 2 by "+dMul1.ToString()+ " to make the coefficients of x equal then we get the equations:", EColorName.EOrange_);

                
                cSubStituteF.XDenoNum_.Num = cSubStituteF.XDenoNum_.Num * (dMul);
                cSubStituteF.YDenoNum_.Num = cSubStituteF.YDenoNum_.Num * (dMul);
                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num * (dMul);

                // The scaled first equation is labelled equation 3 and the scaled second equation
                // equation 4; later text refers to those labels.
                string T7 = (cSubStituteF.XDenoNum_.Num.ToString() + cSubStituteF.XDenoNum_.Variable);
                string T8 = (cSubStituteF.YDenoNum_.Num > 0 ? "+" : "-");
                cAddString.AddString(T7 + T8 + Math.Abs(cSubStituteF.YDenoNum_.Num).ToString() + cSubStituteF.YDenoNum_.Variable + "=" + cSubStituteF.Constant_.Num.ToString()+"     =>(3)", EColorName.EAqua_);
 
               
                cSubStituteS.XDenoNum_.Num = cSubStituteS.XDenoNum_.Num * (dMul1);
                cSubStituteS.YDenoNum_.Num = cSubStituteS.YDenoNum_.Num * (dMul1);
                cSubStituteS.Constant_.Num = cSubStituteS.Constant_.Num * (dMul1);

                string T71 = (cSubStituteS.XDenoNum_.Num.ToString() + cSubStituteS.XDenoNum_.Variable);
                string T81 = (cSubStituteS.YDenoNum_.Num > 0 ? "+" : "-");
                cAddString.AddString(T71 + T81 + Math.Abs(cSubStituteS.YDenoNum_.Num).ToString() + cSubStituteS.YDenoNum_.Variable + "=" + cSubStituteS.Constant_.Num.ToString() + "     =>(4)", EColorName.EAqua_);

                // The scaled x coefficients are compared exactly. When they are equal, equation 3
                // is subtracted from equation 4 and the result is stored in the second entry;
                // otherwise the else branch zeroes x and adds the two equations.
                if (cSubStituteF.XDenoNum_.Num == cSubStituteS.XDenoNum_.Num)
                {
                    cSubStituteS.XDenoNum_.Num -= cSubStituteF.XDenoNum_.Num;

                    cSubStituteS.YDenoNum_.Num -= cSubStituteF.YDenoNum_.Num;
                    cSubStituteS.Constant_.Num -= cSubStituteF.Constant_.Num;

                    // What remains is c·y = k, so y = k/c, reduced to lowest terms.
                    temp1Num = cSubStituteS.Constant_.Num;
                    temp1Deno = cSubStituteS.YDenoNum_.Num;

                    ReduceFraction(ref temp1Num, ref temp1Deno);

                    cAddString.AddString("subrtact equation 4 from equation 3 to eliminate x,because coefficients of x are same.", EColorName.EOrange_);
                    cAddString.AddString("After subtracting eqn. becomes", EColorName.EOrange_);
                    cAddString.AddString(cSubStituteS.YDenoNum_.Num.ToString() + cSubStituteS.YDenoNum_.Variable + "=" + cSubStituteS.Constant_.Num.ToString(), EColorName.EAqua_);
                    cAddString.AddString("After solving above equ. we get", EColorName.EOrange_);

                }
                else
                {
                    cSubStituteS.XDenoNum_.Num = 0;
                    cSubStituteS.YDenoNum_.Num += cSubStituteF.YDenoNum_.Num;
                    cSubStituteS.Constant_.Num += cSubStituteF.Constant_.Num;

                    temp1Num = cSubStituteS.Constant_.Num;
                    temp1Deno = cSubStituteS.YDenoNum_.Num;

                    ReduceFraction(ref temp1Num, ref temp1Deno);

                    cAddString.AddString("Add equation 4 and equation 3 to eliminate x,because coefficients of x are same but with diffrent sign.", EColorName.EOrange_);
                    cAddString.AddString("After adding  eqn. becomes", EColorName.EOrange_);
                    cAddString.AddString(cSubStituteS.YDenoNum_.Num.ToString() + cSubStituteS.YDenoNum_.Variable + "=" + cSubStituteS.Constant_.Num.ToString(), EColorName.EAqua_);
                    cAddString.AddString("After solving above equ. we get", EColorName.EOrange_);

                }
               
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput += cAddString.AddEndingTable();



                List<cMatrix.cDivisionRow> objTempList = new List<cMatrix.cDivisionRow>();
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.YDenoNum_.Variable, EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                // sLCM is reused to hold the denominator text, which is empty when the denominator
                // is 1.
                sLCM = (temp1Deno == 1) ? "" : (temp1Deno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(temp1Num.ToString(), EColorName.EWhite_, sLCM), 1));
                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");               

                FinalOutput += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Substitute the value of " + cSubStituteS.YDenoNum_.Variable + " in 3<sup>rd</sup> equation we get", EColorName.EOrange_);
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput += cAddString.AddEndingTable();

                objTempList = new List<cMatrix.cDivisionRow>();
                // Shows a·x + b·(y value) = k with the scaled first equation's numbers before it
                // is solved for x.
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Num.ToString(), EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable.ToString(), EColorName.EWhite_), 1));
                T8 = (cSubStituteF.YDenoNum_.Num > 0 ? "+" : "-");
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T8, EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteF.YDenoNum_.Num).ToString(), EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("*", EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(temp1Num.ToString(), EColorName.EWhite_, sLCM), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.Constant_.Num.ToString(), EColorName.EWhite_), 1));
                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

                // Back-substitution into equation 3, a·x + b·y = k, with y = n/d. The y term
                // becomes b·n/d, the constant becomes k·d/d, their numerators are subtracted, and
                // a is multiplied into the denominator, giving x = (k·d - b·n)/(d·a). This assumes
                // both denominators were 1 beforehand.
                cSubStituteF.YDenoNum_.Num = cSubStituteF.YDenoNum_.Num * temp1Num;
                cSubStituteF.YDenoNum_.Deno=cSubStituteF.YDenoNum_.Deno * temp1Deno;

                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num * temp1Deno;
                cSubStituteF.Constant_.Deno = cSubStituteF.Constant_.Deno * temp1Deno;

                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num - cSubStituteF.YDenoNum_.Num;
                cSubStituteF.Constant_.Deno *= cSubStituteF.XDenoNum_.Num;


                temp2Num = cSubStituteF.Constant_.Num;
                temp2Deno = cSubStituteF.Constant_.Deno;

                ReduceFraction(ref temp2Num, ref temp2Deno);

                FinalOutput += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("On solving above equation we get", EColorName.EOrange_);
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput += cAddString.AddEndingTable();

                objTempList = new List<cMatrix.cDivisionRow>();
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                sLCM = (temp2Deno == 1) ? "" : (temp2Deno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(temp2Num.ToString(), EColorName.EWhite_, sLCM), 1));
                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
                // x comes from the back-substitution and y from the combined equation.
                SetFinalSolution(cSubStituteF.XDenoNum_.Variable, temp2Num / temp2Deno, cSubStituteS.YDenoNum_.Variable, temp1Num / temp1Deno);
            }
            else
            {
                // For 2x+3y=12 and 4x+y=14, the multipliers are 3/3 = 1 and 3/1 = 3, giving
                // 2x+3y=12 as equation 3 and 12x+3y=42 as equation 4.
                FinalOutput += cAddString.AddStartingTable("SolutionTable");

                double dMul = dLCM1 / cSubStituteF.YDenoNum_.Num;
                double dMul1 = dLCM1 / cSubStituteS.YDenoNum_.Num;

                cAddString.AddString("Multiply equation 1 by " + dMul.ToString() + " and equation 2 by " + dMul1.ToString() + " to make the coefficients of y equal then we get the equations:", EColorName.EOrange_);


                cSubStituteF.XDenoNum_.Num = cSubStituteF.XDenoNum_.Num * (dMul);
                cSubStituteF.YDenoNum_.Num = cSubStituteF.YDenoNum_.Num * (dMul);
                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num * (dMul);

                string T7 = (cSubStituteF.XDenoNum_.Num.ToString() + cSubStituteF.XDenoNum_.Variable);
                string T8 = (cSubStituteF.YDenoNum_.Num > 0 ? "+" : "-");
                cAddString.AddString(T7 + T8 + Math.Abs(cSubStituteF.YDenoNum_.Num).ToString() + cSubStituteF.YDenoNum_.Variable + "=" + cSubStituteF.Constant_.Num.ToString() + "     =>(3)", EColorName.EAqua_);


                cSubStituteS.XDenoNum_.Num = cSubStituteS.XDenoNum_.Num * (dMul1);
                cSubStituteS.YDenoNum_.Num = cSubStituteS.YDenoNum_.Num * (dMul1);
                cSubStituteS.Constant_.Num = cSubStituteS.Constant_.Num * (dMul1);

                string T71 = (cSubStituteS.XDenoNum_.Num.ToString() + cSubStituteS.XDenoNum_.Variable);
                string T81 = (cSubStituteS.YDenoNum_.Num > 0 ? "+" : "-");
                cAddString.AddString(T71 + T81 + Math.Abs(cSubStituteS.YDenoNum_.Num).ToString() + cSubStituteS.YDenoNum_.Variable + "=" + cSubStituteS.Constant_.Num.ToString() + "     =>(4)", EColorName.EAqua_);

                // Equal y coefficients lead to subtraction, so for the example 10x = 30 is left.
                // Otherwise the else branch zeroes y and adds the equations.
                if (cSubStituteF.YDenoNum_.Num == cSubStituteS.YDenoNum_.Num)
                {
                    cSubStituteS.YDenoNum_.Num -= cSubStituteF.YDenoNum_.Num;

                    cSubStituteS.XDenoNum_.Num -= cSubStituteF.XDenoNum_.Num;
                    cSubStituteS.Constant_.Num -= cSubStituteF.Constant_.Num;

                    // The remaining c·x = k gives x = k/c; 30/10 reduces to 3/1.
                    temp1Num = cSubStituteS.Constant_.Num;
                    temp1Deno = cSubStituteS.XDenoNum_.Num;

                    ReduceFraction(ref temp1Num, ref temp1Deno);

                    cAddString.AddString("subrtact equation 4 from equation 3 to eliminate y,because coefficients of y are same.", EColorName.EOrange_);
                    cAddString.AddString("After subtracting eqn. becomes", EColorName.EOrange_);
                    cAddString.AddString(cSubStituteS.XDenoNum_.Num.ToString() + cSubStituteS.XDenoNum_.Variable + "=" + cSubStituteS.Constant_.Num.ToString(), EColorName.EAqua_);
                    cAddString.AddString("After solving above equ. we get", EColorName.EOrange_);

                }
                else
                {
                    cSubStituteS.YDenoNum_.Num = 0;
                    cSubStituteS.XDenoNum_.Num += cSubStituteF.XDenoNum_.Num;
                    cSubStituteS.Constant_.Num += cSubStituteF.Constant_.Num;

                    temp1Num = cSubStituteS.Constant_.Num;
                    temp1Deno = cSubStituteS.XDenoNum_.Num;

                    ReduceFraction(ref temp1Num, ref temp1Deno);

                    cAddString.AddString("Add equation 4 and equation 3 to eliminate y,because coefficients of y are same but with diffrent sign.", EColorName.EOrange_);
                    cAddString.AddString("After adding  eqn. becomes", EColorName.EOrange_);
                    cAddString.AddString(cSubStituteS.XDenoNum_.Num.ToString() + cSubStituteS.XDenoNum_.Variable + "=" + cSubStituteS.Constant_.Num.ToString(), EColorName.EAqua_);
                    cAddString.AddString("After solving above equ. we get", EColorName.EOrange_);

                }
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput += cAddString.AddEndingTable();



                List<cMatrix.cDivisionRow> objTempList = new List<cMatrix.cDivisionRow>();
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.XDenoNum_.Variable, EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                sLCM = (temp1Deno == 1) ? "" : (temp1Deno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(temp1Num.ToString(), EColorName.EWhite_, sLCM), 1));

                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");               

                FinalOutput += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Substitute the value of " + cSubStituteS.XDenoNum_.Variable + " in 3<sup>rd</sup> equation we get", EColorName.EOrange_);
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput += cAddString.AddEndingTable();

                objTempList = new List<cMatrix.cDivisionRow>();
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Num.ToString(), EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("*", EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(temp1Num.ToString(), EColorName.EWhite_, sLCM), 1));
                T8 = (cSubStituteF.YDenoNum_.Num > 0 ? "+" : "-");
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T8, EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteF.YDenoNum_.Num).ToString(), EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.Constant_.Num.ToString(), EColorName.EWhite_), 1));
                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

                // Substitutes x = n/d into equation 3. For 2x+3y=12 and x = 3/1, the x term is 6
                // and the constant becomes 12 - 6 = 6 over 1·3, which reduces to y = 2.
                cSubStituteF.XDenoNum_.Num = cSubStituteF.XDenoNum_.Num * temp1Num;
                cSubStituteF.XDenoNum_.Deno = cSubStituteF.XDenoNum_.Deno * temp1Deno;

                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num * temp1Deno;
                cSubStituteF.Constant_.Deno = cSubStituteF.Constant_.Deno * temp1Deno;

                cSubStituteF.Constant_.Num = cSubStituteF.Constant_.Num - cSubStituteF.XDenoNum_.Num;
                cSubStituteF.Constant_.Deno *= cSubStituteF.YDenoNum_.Num;

                temp2Num = cSubStituteF.Constant_.Num;
                temp2Deno = cSubStituteF.Constant_.Deno;

                ReduceFraction(ref temp2Num, ref temp2Deno);

                FinalOutput += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("On solving above equation we get", EColorName.EOrange_);
                FinalOutput += cAddString.AddStringToFinal("AnswerTable");
                FinalOutput += cAddString.AddEndingTable();

                objTempList = new List<cMatrix.cDivisionRow>();
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EWhite_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                sLCM = (temp2Deno == 1) ? "" : (temp2Deno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(temp2Num.ToString(), EColorName.EWhite_, sLCM), 1));
                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
                // Here temp1 holds the x value and temp2 the y value, the reverse of the branch
                // above.
                SetFinalSolution(cSubStituteS.XDenoNum_.Variable, temp1Num / temp1Deno, cSubStituteF.YDenoNum_.Variable, temp2Num / temp2Deno);
            }
            return FinalOutput;
        }        
        /// <summary>
        /// Rewrites the first equation a·x + b·y = k into its own fields as x = k/a - (b/a)·y and
        /// renders it as equation 3. Dividing by a = n/d multiplies each numerator by d and each
        /// denominator by n, and the y coefficient also takes a minus sign. For 2x+3y=12 this
        /// leaves x = 12/2 - 3/2·y, unreduced. ConvertSecEqn treats its first argument as being in
        /// this form.
        /// </summary>
        string ConvertFirstEqn(cSubstitute_ cSubStitute, string EquationOne)
        {
            double dTemp = cSubStitute.XDenoNum_.Num;
            double dTemp1 = cSubStitute.XDenoNum_.Deno;

            cSubStitute.YDenoNum_.Num = cSubStitute.YDenoNum_.Num * (dTemp1 * -1);
            cSubStitute.YDenoNum_.Deno = cSubStitute.YDenoNum_.Deno * (dTemp);

            cSubStitute.Constant_.Num = cSubStitute.Constant_.Num * (dTemp1);
            cSubStitute.Constant_.Deno = cSubStitute.Constant_.Deno * (dTemp);

            // X is set to 1/1 only after its numerator and denominator have been copied into dTemp
            // and dTemp1, which the lines above use.
            cSubStitute.XDenoNum_.Num = 1;
            cSubStitute.XDenoNum_.Deno = 1;

            string FinalOutput = cAddString.AddStartingTable("SolutionTable");         
            cAddString.AddString("We choose first equation and write one variable in terms of the other", EColorName.EOrange_);
            cAddString.AddString(WebUtility.HtmlEncode(EquationOne), EColorName.ECornflowerblue);
            cAddString.AddString("On rearranging above eqn we get", EColorName.EOrange_);           
            FinalOutput += cAddString.AddStringToFinal("AnswerTable");
            FinalOutput += cAddString.AddEndingTable();


            List<cMatrix.cDivisionRow> objTempList = new List<cMatrix.cDivisionRow>();
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStitute.XDenoNum_.Variable, EColorName.Echartreuse), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            // A denominator of 1 is passed as empty text, so the constant shows as a whole number.
            string T2 = (cSubStitute.Constant_.Deno == 1) ? "" : (cSubStitute.Constant_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStitute.Constant_.Num.ToString(), EColorName.EAqua_, T2), 1));
            string T = (cSubStitute.YDenoNum_.Num > 0 ? "+" : "-");
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T, EColorName.EYellow_), 1));
            T2 = (cSubStitute.YDenoNum_.Deno == 1) ? "" : (cSubStitute.YDenoNum_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStitute.YDenoNum_.Num).ToString(), EColorName.EAqua_, T2), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStitute.YDenoNum_.Variable, EColorName.EAqua_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("    =>(3)", EColorName.EPink_), 1));
                 
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            FinalOutput += cAddString.AddStartingTable("SolutionTable");
            cAddString.AddString("Substitute the value of the " + cSubStitute.XDenoNum_.Variable + " in the 2<sup>nd</sup> eqn. We get", EColorName.EWhite_);
            FinalOutput += cAddString.AddStringToFinal("AnswerTable");
            FinalOutput += cAddString.AddEndingTable();
            return FinalOutput;
        }
        /// <summary>
        /// Substitutes x = C + D·y from the rewritten first entry into the second equation a2·x +
        /// b2·y = k2, which gives (b2 + a2·D)·y = k2 - a2·C. It then solves y, computes x = C +
        /// D·y, renders each stage, and stores both values through SetFinalSolution.
        /// </summary>
        string ConvertSecEqn(cSubstitute_ cSubStituteF, cSubstitute_ cSubStituteS)
        {
            List<cMatrix.cDivisionRow> objTempList = new List<cMatrix.cDivisionRow>();
           
            string T2 = (cSubStituteS.XDenoNum_.Deno == 1) ? "" : (cSubStituteS.XDenoNum_.Deno.ToString());
            // bIsChange is true when a2 is not exactly 1. Only then is a factor shown before the
            // bracket and an extra expanded line rendered.
            bool bIsChange = false;
            if (cSubStituteS.XDenoNum_.Num != 1 || cSubStituteS.XDenoNum_.Deno != 1)
            {
                bIsChange = true;                
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.XDenoNum_.Num.ToString(), EColorName.EAqua_, T2), 1));
            }
           
            T2 = (cSubStituteF.Constant_.Deno == 1) ? "" : (cSubStituteF.Constant_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.Constant_.Num.ToString(), EColorName.EAqua_, T2, cMatrix.BracketType_.eLeft_), 1));
            string T = (cSubStituteF.YDenoNum_.Num > 0 ? "+" : "-");
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T, EColorName.EYellow_), 1));
            T2 = (cSubStituteF.YDenoNum_.Deno == 1) ? "" : (cSubStituteF.YDenoNum_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteF.YDenoNum_.Num).ToString(), EColorName.EAqua_, T2), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EAqua_, "", cMatrix.BracketType_.eRight_), 1));
            T = (cSubStituteS.YDenoNum_.Num > 0 ? "+" : "-");
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T, EColorName.EYellow_), 1));
            T2 = (cSubStituteS.YDenoNum_.Deno == 1) ? "" : (cSubStituteS.YDenoNum_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteS.YDenoNum_.Num).ToString(), EColorName.EAqua_, T2), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.YDenoNum_.Variable, EColorName.EAqua_), 1));


            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            T2 = (cSubStituteS.Constant_.Deno == 1) ? "" : (cSubStituteS.Constant_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteS.Constant_.Num).ToString(), EColorName.EAqua_, T2), 1));
                  
            string FinalOutput = cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            // a2·D as a numerator and denominator pair: for D = -3/2 and a2 = 4 this is -12/2.
            double dPlus = cSubStituteF.YDenoNum_.Num * cSubStituteS.XDenoNum_.Num;
            double dPlusDeno = cSubStituteF.YDenoNum_.Deno * cSubStituteS.XDenoNum_.Deno;

            // a2·C as a numerator and denominator pair: for C = 12/2 and a2 = 4 this is 48/2.
            double dConstant = cSubStituteF.Constant_.Num * cSubStituteS.XDenoNum_.Num;
            double dConstantDeno = cSubStituteF.Constant_.Deno * cSubStituteS.XDenoNum_.Deno;

            if (bIsChange)
            {
                objTempList = new List<cMatrix.cDivisionRow>();
                T2 = (dConstantDeno == 1) ? "" : (dConstantDeno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dConstant.ToString(), EColorName.EAqua_, T2), 1));
                T2 = (dPlusDeno == 1) ? "" : (dPlusDeno.ToString());
                T = (dPlus > 0 ? "+" : "-");
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T, EColorName.EYellow_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(dPlus).ToString(), EColorName.EAqua_, T2), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.YDenoNum_.Variable, EColorName.EAqua_), 1));
                T = (cSubStituteS.YDenoNum_.Num > 0 ? "+" : "-");
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T, EColorName.EYellow_), 1));
                T2 = (cSubStituteS.YDenoNum_.Deno == 1) ? "" : (cSubStituteS.YDenoNum_.Deno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteS.YDenoNum_.Num).ToString(), EColorName.EAqua_, T2), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.YDenoNum_.Variable, EColorName.EAqua_), 1));
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
                T2 = (cSubStituteS.Constant_.Deno == 1) ? "" : (cSubStituteS.Constant_.Deno.ToString());
                objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(cSubStituteS.Constant_.Num).ToString(), EColorName.EAqua_, T2), 1));

                FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
            }

            // Brings the new y coefficient b2 + a2·D over the common multiplier dLCM. With b2 = 1
            // and -12/2, the LCM of 1 and 2 is 2, giving 1·2/1 + (-12)·2/2 = -10, stored as -10/2.
            double dLCM = 1;
            if (cSubStituteS.YDenoNum_.Deno.ToString().Contains(".") || dPlusDeno.ToString().Contains("."))
            {
                dLCM = Math.Abs(cSubStituteS.YDenoNum_.Deno) * Math.Abs(dPlusDeno);
            }
            else
            {
                dLCM = CMaths.GetLCMValue(Math.Abs(cSubStituteS.YDenoNum_.Deno).ToString() + "," +Math.Abs(dPlusDeno).ToString());
            }

            double dAns = (cSubStituteS.YDenoNum_.Num * dLCM) / cSubStituteS.YDenoNum_.Deno + (dPlus * dLCM) / dPlusDeno;

            cSubStituteS.YDenoNum_.Num = dAns;
            cSubStituteS.YDenoNum_.Deno = dLCM;


            // k2 - a2·C in the same way: 14·2/1 - 48·2/2 = -20, stored as -20/2.
            dLCM =1;
            if (cSubStituteS.Constant_.Deno.ToString().Contains(".") || dConstantDeno.ToString().Contains("."))
            {
                dLCM = Math.Abs(cSubStituteS.Constant_.Deno) * Math.Abs(dConstantDeno);
            }
            else
            {
                dLCM = CMaths.GetLCMValue(Math.Abs(cSubStituteS.Constant_.Deno).ToString() + "," + Math.Abs(dConstantDeno).ToString());
            }

             dAns = (cSubStituteS.Constant_.Num * dLCM) / cSubStituteS.Constant_.Deno - (dConstant * dLCM) / (dConstantDeno);

            cSubStituteS.Constant_.Num = dAns;
            cSubStituteS.Constant_.Deno = dLCM;

            objTempList = new List<cMatrix.cDivisionRow>();
            T2 = (cSubStituteS.YDenoNum_.Deno == 1) ? "" : (cSubStituteS.YDenoNum_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.YDenoNum_.Num.ToString(), EColorName.EAqua_, T2), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.YDenoNum_.Variable, EColorName.EAqua_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            T2 = (cSubStituteS.Constant_.Deno == 1) ? "" : (cSubStituteS.Constant_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.Constant_.Num.ToString(), EColorName.EAqua_, T2), 1));
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            // y is the constant divided by the y coefficient, which is constant numerator times
            // coefficient denominator over constant denominator times coefficient numerator.
            // dFinalDeno holds the numerator of y and dFinalNum its denominator. Here -20·2 over
            // 2·(-10) is -40/-20, which reduces to 2/1.
            double dFinalDeno = cSubStituteS.Constant_.Num * cSubStituteS.YDenoNum_.Deno;
            double dFinalNum = cSubStituteS.Constant_.Deno * cSubStituteS.YDenoNum_.Num;
            ReduceFraction(ref dFinalDeno, ref dFinalNum);

            objTempList = new List<cMatrix.cDivisionRow>();
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteS.YDenoNum_.Variable, EColorName.EAqua_), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            T2 = (dFinalNum == 1) ? "" : (dFinalNum.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dFinalDeno.ToString(), EColorName.Echartreuse, T2), 1));
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");

            FinalOutput += cAddString.AddStartingTable("SolutionTable");
            cAddString.AddString("Substitute the value of the " + cSubStituteS.YDenoNum_.Variable + " in the 3<sup>rd</sup> eqn. We get", EColorName.EWhite_);
            FinalOutput += cAddString.AddStringToFinal("AnswerTable");
            FinalOutput += cAddString.AddEndingTable();

            // Keeps the original D for the display row, because the next lines overwrite it with
            // D·y.
            double dTempNum = cSubStituteF.YDenoNum_.Num;
            double dTempDeno = cSubStituteF.YDenoNum_.Deno;

            // D·y: -3/2 times 2/1 gives -6/2.
            cSubStituteF.YDenoNum_.Num = cSubStituteF.YDenoNum_.Num * dFinalDeno;
            cSubStituteF.YDenoNum_.Deno = cSubStituteF.YDenoNum_.Deno * (dFinalNum);

            // The common multiplier for C + D·y comes from the second entry's constant denominator
            // and the new D denominator. Here both are 2, so x = (12·2/2 + (-6)·2/2)/2 = 6/2,
            // which reduces to 3.
            if (cSubStituteS.Constant_.Deno.ToString().Contains(".") || cSubStituteF.YDenoNum_.Deno.ToString().Contains(".") )
            {
                dLCM = Math.Abs(cSubStituteS.Constant_.Deno) * Math.Abs(cSubStituteF.YDenoNum_.Deno);
            }
            else
            {
                dLCM = CMaths.GetLCMValue(Math.Abs(cSubStituteS.Constant_.Deno).ToString() + "," + Math.Abs(cSubStituteF.YDenoNum_.Deno).ToString());
            }

            dAns = (cSubStituteF.Constant_.Num * dLCM) / cSubStituteF.Constant_.Deno + (cSubStituteF.YDenoNum_.Num * dLCM) / cSubStituteF.YDenoNum_.Deno;
            double dFinalAnsNum = dAns;
            double dFinalAnsDeno = dLCM;

            ReduceFraction(ref dFinalAnsNum, ref dFinalAnsDeno);

            objTempList = new List<cMatrix.cDivisionRow>();
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.Echartreuse), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            T2 = (cSubStituteF.Constant_.Deno == 1) ? "" : (cSubStituteF.Constant_.Deno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.Constant_.Num.ToString(), EColorName.EAqua_, T2), 1));
            T = (dTempNum > 0 ? "+" : "-");
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T, EColorName.EYellow_), 1));
            T2 = (dTempDeno == 1) ? "" : (dTempDeno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(Math.Abs(dTempNum).ToString(), EColorName.EAqua_, T2), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("*", EColorName.EAqua_), 1));
            T2 = (dFinalNum == 1) ? "" : (dFinalNum.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dFinalDeno.ToString(), EColorName.EAqua_, T2), 1));
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");


            objTempList = new List<cMatrix.cDivisionRow>();
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(cSubStituteF.XDenoNum_.Variable, EColorName.Echartreuse), 1));
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_), 1));
            T2 = (dFinalAnsDeno == 1) ? "" : (dFinalAnsDeno.ToString());
            objTempList.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dFinalAnsNum.ToString(), EColorName.EAqua_, T2), 1));
            FinalOutput += cMatrix.GenerateDivisionRow2(objTempList, "DivisionDTD");
            // x is the reduced C + D·y; y is dFinalDeno over dFinalNum, as computed above.
            SetFinalSolution(cSubStituteF.XDenoNum_.Variable, dFinalAnsNum / dFinalAnsDeno, cSubStituteS.YDenoNum_.Variable, dFinalDeno / dFinalNum);

            return FinalOutput;
        }
        /// <summary>
        /// Parses both equations into objFinal2Equation and checks that no more than two variable
        /// names appear. It then builds the two cSubstitute_ entries and runs the method selected
        /// by iSolverType, returning that method's HTML. A failed check or a value outside 0 to 2
        /// returns an empty string.
        /// </summary>
        public string Solver(string FirstEqn, string SecondEqn, int iSolverType,bool IsForTesting = false)
        {
            string T1 = "";
            // Two fresh Final2Equation objects on each call, filled by the parsers'
            // GetCondensedValues.
            Array.Resize(ref objFinal2Equation, 2);
            objFinal2Equation[0] = new Final2Equation();
            objFinal2Equation[1] = new Final2Equation();
            objEquationFirst.Solver(FirstEqn, 2, "First");
            objEquationSecond.Solver(SecondEqn, 2, "Second");

            objEquationFirst.GetCondensedValues(ref objFinal2Equation[0]);
            objEquationSecond.GetCondensedValues(ref objFinal2Equation[1]);

            // Must follow the condensing, because it reads the variable names from
            // objFinal2Equation.
            if(CheckVariableCount())
            {
                // The first equation fixes the slots: term 0 goes to X, term 1 to Y, and the
                // constant is placed over 1.
                cDenoNum objT1 = new cDenoNum(objFinal2Equation[0].structReduce[0].Coefficeint, objFinal2Equation[0].structReduce[0].CoefficeintD, objFinal2Equation[0].structReduce[0].VariableName);
                cDenoNum objT2 = new cDenoNum(objFinal2Equation[0].structReduce[1].Coefficeint, objFinal2Equation[0].structReduce[1].CoefficeintD, objFinal2Equation[0].structReduce[1].VariableName);
                cDenoNum objT3 = new cDenoNum(objFinal2Equation[0].dReduceConstant, 1, "");
                Substitute.Add(new cSubstitute_(objT1, objT2, objT3));

                // The second equation's terms go into the same slots by name. If its first term
                // carries the first equation's X name, the order stays; otherwise the two terms
                // are swapped. For 2x+3y=12 and y+4x=14, the second entry gets X = 4x and Y = 1y.
                if (objFinal2Equation[0].structReduce[0].VariableName == objFinal2Equation[1].structReduce[0].VariableName)
                {                   
                    objT1 = new cDenoNum(objFinal2Equation[1].structReduce[0].Coefficeint, objFinal2Equation[1].structReduce[0].CoefficeintD, objFinal2Equation[1].structReduce[0].VariableName);
                    objT2 = new cDenoNum(objFinal2Equation[1].structReduce[1].Coefficeint, objFinal2Equation[1].structReduce[1].CoefficeintD, objFinal2Equation[1].structReduce[1].VariableName);
                }
                else
                {
                    objT2 = new cDenoNum(objFinal2Equation[1].structReduce[0].Coefficeint, objFinal2Equation[1].structReduce[0].CoefficeintD, objFinal2Equation[1].structReduce[0].VariableName);
                    objT1 = new cDenoNum(objFinal2Equation[1].structReduce[1].Coefficeint, objFinal2Equation[1].structReduce[1].CoefficeintD, objFinal2Equation[1].structReduce[1].VariableName);
                }

                // Unlike the first equation, the second equation's constant keeps its own
                // denominator.
                objT3 = new cDenoNum(objFinal2Equation[1].dReduceConstant, objFinal2Equation[1].dReduceConstantD, "");
                Substitute.Add(new cSubstitute_(objT1, objT2, objT3));

                // Each case reads Substitute[0] and Substitute[1]. The substitution case needs
                // ConvertFirstEqn to run before ConvertSecEqn, which reads the rewritten first
                // entry.
                switch ((eSolverType)iSolverType)
                {
                    case eSolverType.eSubstitution_:
                        T1 = ConvertFirstEqn(Substitute[0], FirstEqn);
                        T1 += ConvertSecEqn(Substitute[0], Substitute[1]);
                        break;
                    case eSolverType.eElimination_:
                        T1 = SolveElimination(Substitute[0], Substitute[1], FirstEqn, SecondEqn);
                        break;                   
                    case eSolverType.eCrossMultiplication_:
                        T1 = SolveCrossMultiplication(Substitute[0], Substitute[1], FirstEqn, SecondEqn);
                        break;
                }
            }
                        
            return T1;
        }
         
        /// <summary>
        /// Adds to FinalVariableName each variable name from both equations' terms that is not yet
        /// listed, including terms with a zero coefficient. It returns false and sets the error
        /// message once the count exceeds two. For example, x and y in the first equation with y
        /// and z in the second give x, y, z, a count of 3, and false.
        /// </summary>
        private bool CheckVariableCount()
        {
            bool FinalOutput = true;

            foreach (Final2Equation Temp in objFinal2Equation)
            {
                foreach (ReduceVariableInfo Temparray in Temp.structReduce)
                {
                    bool Present = false;
                    for (int i = 0; i < FinalVariableCount; i++)
                    {
                        if (FinalVariableName[i] == Temparray.VariableName)
                        {
                            Present = true;
                            break;
                        }
                    }
                    if (Present == false)
                    {
                        FinalVariableCount++;
                        // Array.Resize also creates the array when FinalVariableName is still
                        // null.
                        Array.Resize(ref FinalVariableName, FinalVariableCount);
                        FinalVariableName[FinalVariableCount - 1] = Temparray.VariableName;
                    }
                }
            }
            if (FinalVariableCount > 2)
            {
                FinalOutput = false;
                GetErrorMessage();
            }
            return FinalOutput;
        }
        private void GetErrorMessage()
        {
            // Replaces MyString with an error heading that states the limit, followed by an
            // HTML-encoded list of every name found, one per line.
            MyString = "<h1 class=\"Error\"> Equation Should contain only " + CMaximumVariable.ToString() + " Variable </h1><br>";
            MyString += "<h2 class=\"Error\">Equation contains following variable's <br>";
            foreach (string str in FinalVariableName)
            {
                MyString += WebUtility.HtmlEncode(str) + "<br>";
            }
            MyString += "</h2>";
        }
    }
}
