/*
 * Solves a whole-number arithmetic expression step by step and returns the text built through
 * cAddString. SolveExpression splits the input into the Numbers and charNumbers lists.
 * FinalSolution then repeatedly picks the leftmost operator of one kind and computes it. It calls
 * GenrateString to show the expression before and after that step while shrinking both lists. Both
 * lists are instance state, so each expression needs a new instance.
 */
using System;
using System.Collections.Generic;
using MathAlgoLibrary;

namespace MathWebsiteDll.PrimaryClass.ClsFour
{
    public class cDmas
    {
        /// <summary>
        /// Numbers holds one more entry than charNumbers; the operator at index k sits between
        /// Numbers[k] and Numbers[k+1].
        /// </summary>
        List<int> Numbers = new List<int>();
        List<char> charNumbers = new List<char>();

        public string SolveExpression(string Expression)
        {
            int i = 0;
            // Consecutive digits build one number. Spaces are skipped, and any other character
            // ends the number and is stored as an operator.
            foreach (char c in Expression)
            {
                if (Char.IsNumber(c))
                {
                    i = i * 10 + int.Parse(c.ToString());
                }
                else if (!Char.IsWhiteSpace(c))
                {
                    Numbers.Add(i);
                    i = 0;
                    charNumbers.Add(c);
                }
            }

            // The digits after the last operator form the final operand; if the text ends with an
            // operator, that operand is 0.
            Numbers.Add(i);

            return FinalSolution();
        }

        /// <summary>
        /// Pos is the index of the operator just solved and Solution is its value. The expression
        /// is printed with the items at Pos and Pos+1 in a second color. Numbers[Pos] then takes
        /// Solution, operator Pos and Numbers[Pos+1] are removed, and the shorter expression is
        /// printed with the result colored. For [2,12], ['+'], Pos 0 and Solution 14, the lists
        /// become [14] and empty.
        /// </summary>
        public string GenrateString(int Pos, int Solution)
        {
            int i = 0;

            foreach (char ch in charNumbers)
            {
                EColorName bM = (EColorName)((i == Pos || i == Pos + 1) ? 1 : 6);
                cAddString.AddString(Numbers[i].ToString(), bM);
                cAddString.AddString(ch.ToString(), bM);
                i++;
            }

            EColorName bM1 = (EColorName)((i == Pos || i == Pos + 1) ? 1 : 6);
            cAddString.AddString(Numbers[Numbers.Count - 1].ToString(), bM1);
            cAddString.AddString("=", EColorName.EYellow_);

            Numbers[Pos] = Solution;
            charNumbers.RemoveAt(Pos);
            Numbers.RemoveAt(Pos + 1);

            i = 0;

            foreach (char ch in charNumbers)
            {
                EColorName bM2 = (EColorName)((i == Pos) ? 1 : 6);
                cAddString.AddString(Numbers[i].ToString(), bM2);
                cAddString.AddString(ch.ToString(),bM2);
                i++;
            }

            EColorName bM3 = (EColorName)((i == Pos) ? 1 : 6);
            cAddString.AddString(Numbers[Numbers.Count - 1].ToString(),bM3);

            return cAddString.AddStringToFinalStringOneLine(1, "OnelinerNew");
        }

        string GenerateExpression(string Info,char Operator, string firstNumber, string secondNumber, string solution)
        {
            return Info + firstNumber + Operator.ToString() + secondNumber + " = " + solution;
        }

        /// <summary>
        /// Operators are handled by kind in the fixed order '/', '*', '+', '-'; for example, 2+3*4
        /// first gives 3*4 = 12 and then 2+12 = 14.
        /// </summary>
        string FinalSolution()
        {
            string Solution = cAddString.AddStartingTable("SolutionTable");

            char[] c = new char[] { '/', '*', '+', '-' };

            for (int k = 0; k < 4; k++ )
            {
                bool Flag = true;
                // Each pass solves only the leftmost matching operator and starts over, because
                // GenrateString has just removed items from the lists being walked.
                while (Flag)
                {
                    Flag = false;
                    int i = 0;

                    foreach (char ch in charNumbers)
                    {
                        int n = 0;

                        if (c[k] == ch)
                        {
                            Flag = true;
                            switch (c[k])
                            {
                                case '/':
                                    // Integer division truncates, so 7/2 gives 3; a zero divisor
                                    // throws DivideByZeroException.
                                    n = Numbers[i] / Numbers[i + 1];
                                    cAddString.AddString(GenerateExpression("Divide ", c[k], Numbers[i].ToString(), Numbers[i + 1].ToString(), 
                                        n.ToString()), EColorName.EAqua_);

                                    break;
                                case '*':
                                    n = Numbers[i] * Numbers[i + 1];
                                    cAddString.AddString(GenerateExpression("Multiply ", c[k], Numbers[i].ToString(), Numbers[i + 1].ToString(), 
                                        n.ToString()), EColorName.EAqua_);

                                    break;
                                case '+':
                                    n = Numbers[i] + Numbers[i + 1];
                                    cAddString.AddString(GenerateExpression("Add ", c[k], Numbers[i].ToString(), Numbers[i + 1].ToString(), 
                                        n.ToString()), EColorName.EAqua_);

                                    break;
                                case '-':
                                    n = Numbers[i] - Numbers[i + 1];
                                    cAddString.AddString(GenerateExpression("Subtract ", c[k], Numbers[i].ToString(), Numbers[i + 1].ToString(), 
                                        n.ToString()), EColorName.EAqua_);

                                    break;
                            }

                            Solution += cAddString.AddStringToFinal("AnswerTable");
                            Solution += GenrateString(i, n);

                            Numbers[i] = n;
                        }

                        if (Flag)
                        {
                            // Leaving the foreach right after a change keeps the enumerator from
                            // moving over the modified charNumbers list.
                            break;
                        }

                        i += 1;
                    }
                }
            }

            Solution += cAddString.AddEndingTable();

            return Solution;
        }
    }
}
