/*
 * Generates a sheet of random multiplication questions and renders them as one HTML table of
 * answer grids, with all state kept in static fields shared by every caller. GenerateMatrix fills
 * QuestionBank with each question's digits, partial-product rows and final answer digits, using
 * one of two generators chosen by carryOver. It then hands off to GenerateTableWithoutCarryOver2,
 * which groups the questions into rows and writes the HTML. While rendering, blank and crossed-out
 * cells in the stored steps are rewritten to -1, so GetTestAnswer reflects them only when it runs
 * after GenerateMatrix.
 */
using System;
using System.Linq;
using MathAlgoLibrary;

namespace Elementary {
    public static class CMultiplication {
        /// <summary>
        /// When true, the rendered answer inputs are prefilled with the expected digits;
        /// GenerateMatrix overwrites this flag on every call.
        /// </summary>
        public static bool bIsTesting = false;
        /// <summary>
        /// Indexed by the largest multiplicand digit minus one, each row gives the Random.Next
        /// bounds (upper bound excluded) for multiplier digits in the no-carry generator, which
        /// keeps every digit product below 10: largest digit 2 gives {1,4}, so multiplier digits 1
        /// to 3 and products up to 6, and a largest digit of 5 or more gives {1,1}, for which
        /// Random.Next returns 1.
        /// </summary>
        private static int[,] MaxAndMinValue = new int[9, 2]
        {
            { 1,9},
            { 1,4},
            { 1,3},
            { 1,2},
            { 1,1},
            { 1,1},
            { 1,1},
            { 1,1},
            { 1,1},
        };

        /// <summary>
        /// One partial-product row, one entry per grid column, least significant column first.
        /// </summary>
        private struct StepCounts {
            public int[] steps;
        }

        //Our MainStructure is sQuestion Value
        //That contain Lot of values that are good for our study
        private struct sQuestionValue {
            /// <summary>
            /// One row per multiplicand digit, all padded to the same length; rendering sets blank
            /// and crossed cells to -1.
            /// </summary>
            public StepCounts[] NewstepSolution;
            /// <summary>
            /// Each partial-product row as a whole number, already shifted by its row index.
            /// </summary>
            public int[] StepFullValue;
            public int FinalSolution;
            /// <summary>
            /// Final answer digits, units first, one per column of MaxColumn; columns above the
            /// answer's top digit hold "".
            /// </summary>
            public string[] aFinalSolution;
            /// <summary>
            /// Digits are stored units first, so index 0 is drawn in the rightmost column.
            /// </summary>
            public int[] iMultipicand;
            public int[] iMultiplier;
            /// <summary>
            /// Grid width for this question, covering the longest row, the answer and, when needed,
            /// the extra column added by the width rules below.
            /// </summary>
            public int MaxColumn;
        }

        /// <summary>
        /// Filled by GenerateMatrix, then read and partly rewritten by the renderer and read by
        /// GetTestAnswer.
        /// </summary>
        private static sQuestionValue[] QuestionBank;
        private static int MyQuestionCount;
        private static int MyMultiplier;
        private static int MyMultiplicand;
        private static int MycarryOver;
        /// <summary>
        /// Number of questions in each row of the outer table, recomputed by the renderer.
        /// </summary>
        public static int[] iMaxQuestionPerQues;

        /// <summary>
        /// A new array is built for every question and QuestionBank keeps a reference to it, so
        /// later questions do not overwrite earlier rows.
        /// </summary>
        static private StepCounts[] MyStepCount;

        //use for testing
        public static string GetTestAnswer() {
            // Emits one record per question: each partial row's entries units first with -1
            // written as Z and "::" after each row, then the final digits units first (Z for "-1",
            // "" adding nothing) and a comma. Rows [6,-1] and [-1,3] with digits "6","3","" give
            // "6Z::Z3::63,".
            string sTotalData = "";
            for (int i = 0; i < MyQuestionCount; i++) {
                string stepData = "";
                //Get Each Array Single Data
                //Use this Method To separate each value
                for (int j = 0; j < QuestionBank[i].NewstepSolution.Length; j++) {
                    stepData = "";
                    for (int k = 0; k < QuestionBank[i].NewstepSolution[j].steps.Length; k++) {
                        if (QuestionBank[i].NewstepSolution[j].steps[k] == -1) {
                            stepData += "Z";
                        } else {
                            stepData+=QuestionBank[i].NewstepSolution[j].steps[k].ToString();
                        }
                    }
                    sTotalData += stepData + "::";
                }
                stepData = "";
                for (int j = 0; j < QuestionBank[i].aFinalSolution.Length; j++) {
                    if (QuestionBank[i].aFinalSolution[j] == "-1") {
                        stepData += "Z";
                    } else {
                        stepData += QuestionBank[i].aFinalSolution[j];
                    }
                }
                sTotalData += stepData + ",";
            }
            return sTotalData;
        }

        /// <summary>
        /// Multiplier and Multiplicand are digit counts, not values; carryOver 0 selects the
        /// generator whose digit products stay single digits, and any other value selects the one
        /// with full multi-digit partial products.
        /// </summary>
        public static string GenerateMatrix(int QuestionCount,int Multiplier,int Multiplicand,int carryOver,bool IsTesting = false) {
            bIsTesting = IsTesting;
            Random rd = new Random();
            MyQuestionCount = QuestionCount;
            MyMultiplier = Multiplier;
            MyMultiplicand = Multiplicand;
            MycarryOver = carryOver;
            QuestionBank = new sQuestionValue[MyQuestionCount];
            for (int i = 0; i < MyQuestionCount; i++) {
                int[] iMultipicand = new int[Multiplicand];
                int[] iMultiplier = new int[Multiplier];

                int mylagestValue = 0;
                int iMinValue = 1; int iMaxvalue = 9;
                // In the no-carry generator, questions 0 to 5 get multiplicand digits 1 or 2,
                // because Random.Next excludes 3; later questions get 1 to 8. The carry generator
                // uses its own bounds.
                if (i > 5) {
                    iMinValue = 1; iMaxvalue = 9;
                } else {
                    iMinValue = 1; iMaxvalue = 3;
                }

                int[] iFinalStepValues = new int[Multiplicand];
                int iFinalValue = 0;

                if (MycarryOver == 0) {
                    //Genrator for Multipicand
                    for (int k = 0; k < Multiplicand; k++) {
                        iMultipicand[k] = rd.Next(iMinValue, iMaxvalue);
                        mylagestValue = Math.Max(mylagestValue, iMultipicand[k]);
                    }
                    //finding the min and max for next array size generation MaxAndMinValue
                    iMinValue = MaxAndMinValue[mylagestValue - 1, 0]; iMaxvalue = MaxAndMinValue[mylagestValue - 1, 1];

                    //Genrator for Multiplier as this is Multiplier it should be less than the maxvalue
                    for (int k = 0; k < Multiplier; k++) {
                        // The bounds were taken from MaxAndMinValue for the largest multiplicand
                        // digit, which keeps every digit product here below 10 and the partial
                        // rows free of carries.
                        iMultiplier[k] = rd.Next(iMinValue, iMaxvalue);
                    }

                    //Generate Steps
                    int iTotalValu = 0;
                    // Row k starts at column k: iMyStep begins at k, so the first k entries stay 0
                    // and the product with multiplier digit j lands at k + j. Array.Resize creates
                    // the array on the first pass. For multiplicand [2,1] and multiplier [3], row
                    // 0 is [6] and row 1 is [0,3].
                    MyStepCount = new StepCounts[Multiplicand];
                    for (int k = 0; k < Multiplicand; k++) {
                        int iMyStep = iTotalValu;
                        for (int j = 0; j < Multiplier; j++) {
                            iMyStep++;
                            Array.Resize<int>(ref MyStepCount[k].steps, iMyStep);
                            MyStepCount[k].steps[iMyStep - 1] = iMultipicand[k] * iMultiplier[j];
                        }
                        iTotalValu++;
                    }

                    // Pads every row with zeros to the longest one, Multiplicand - 1 + Multiplier
                    // entries; the example becomes [6,0] and [0,3].
                    int temp2 = 0;
                    foreach (StepCounts item in MyStepCount) {
                        temp2 = Math.Max(temp2, item.steps.Length);
                    }
                    for (int k = 0; k < MyStepCount.Length; k++) {
                        Array.Resize<int>(ref MyStepCount[k].steps, temp2);
                    }

                    // Reads each row as a number with entry j worth 10^j and sums the rows: [6,0]
                    // is 6 and [0,3] is 30, giving 36, which is 12 × 3.
                    for (int k = 0; k < Multiplicand; k++) {
                        for (int j = 0; j < MyStepCount[k].steps.Length; j++) {
                            iFinalStepValues[k] += MyStepCount[k].steps[j] * int.Parse(Math.Pow(10, j).ToString());
                        }
                        iFinalValue += iFinalStepValues[k];
                    }
                    //Genrting Matrix//
                    int temp = iFinalValue.ToString().Length;
                    // Widens to the answer's digit count. When the width equals the multiplicand
                    // digit count, one more column is added, because the renderer draws the * sign
                    // in the column just left of the multiplicand's digits. In the example, width
                    // 2 becomes 3.
                    if (temp > temp2) {
                        temp2 = temp;
                    }
                    if (MyMultiplicand == temp2) {
                        temp2++;
                    }
                    QuestionBank[i].MaxColumn = temp2;
                    QuestionBank[i].FinalSolution = iFinalValue;
                    QuestionBank[i].StepFullValue = iFinalStepValues;
                    QuestionBank[i].NewstepSolution = MyStepCount;
                    QuestionBank[i].iMultipicand = iMultipicand;
                    QuestionBank[i].iMultiplier = iMultiplier;

                    // Final answer digits are stored least significant first, one per column.
                    QuestionBank[i].aFinalSolution = new string[temp2];
                    // Takes off the lowest digit on each pass; once the value reaches 0, the
                    // remaining columns get "", so 36 over three columns gives "6","3","".
                    for (int j = 0; j < temp2; j++) {
                        if (iFinalValue == 0) {
                            QuestionBank[i].aFinalSolution[j] = ("");
                        } else {
                            QuestionBank[i].aFinalSolution[j] = (iFinalValue % 10).ToString();
                        }
                        iFinalValue = iFinalValue - (iFinalValue % 10);
                        iFinalValue = iFinalValue / 10;
                    }
                } else {
                    // Both numbers get digits 1 to 8 with no bound between them, so partial
                    // products can be several digits long.
                    for (int k = 0; k < Multiplicand; k++) {
                        iMultipicand[k] = rd.Next(1, 9);
                        mylagestValue = Math.Max(mylagestValue, iMultipicand[k]);
                    }
                    //Genrator for Multiplier as this is Multiplier it should be less than the maxvalue
                    int iMulResult = 0;//Get the Multiplier Value
                    for (int k = 0; k < Multiplier; k++) {
                        iMultiplier[k] = rd.Next(1, 9);
                        // Reassembles the multiplier from its units-first digits: [4,2] gives 24.
                        iMulResult += iMultiplier[k] * int.Parse(Math.Pow(10, k).ToString());
                    }

                    int Maxvalue = 0;
                    int[] iFinalMultiplySteps = new int[Multiplicand];
                    // Each partial product is the whole multiplier times one multiplicand digit.
                    // Its shifted width is its length plus k, and Maxvalue keeps the widest.
                    for (int k = 0; k < Multiplicand; k++) {
                        iFinalMultiplySteps[k] += iMulResult * iMultipicand[k];
                        Maxvalue = Math.Max(Maxvalue, iFinalMultiplySteps[k].ToString().Length + k);
                    }
                    // Shifts row k by 10^k and sums into the answer; for multiplicand [3] and
                    // multiplier [4,2], the single row and the answer are both 72.
                    for (int k = 0; k < Multiplicand; k++) {
                        iFinalStepValues[k] += iFinalMultiplySteps[k] * int.Parse(Math.Pow(10, k).ToString());
                        iFinalValue += iFinalStepValues[k];
                    }
                    Maxvalue = Math.Max(Maxvalue, iFinalValue.ToString().Length);
                    // When the width equals either digit count, one column is added, so 72 with a
                    // two-digit multiplier gets width 3.
                    if (Maxvalue == Multiplicand || Maxvalue == Multiplier) {
                        Maxvalue = Maxvalue + 1;
                    }
                    // Writes each partial product's digits units first starting at column k,
                    // leaving the lower columns 0; 72 in row 0 at width 3 becomes [2,7,0].
                    MyStepCount = new StepCounts[Multiplicand];
                    int ICounter = 0;
                    for (int k = 0; k < Multiplicand; k++) {
                        int iMyStep = iFinalMultiplySteps[k];
                        Array.Resize<int>(ref MyStepCount[k].steps, Maxvalue);
                        for (int j = 0; j < iFinalMultiplySteps[k].ToString().Length; j++) {
                            MyStepCount[k].steps[j + ICounter] = iMyStep % 10;
                            iMyStep = iMyStep - (iMyStep % 10);
                            iMyStep = iMyStep / 10;
                        }
                        ICounter++;
                    }

                    QuestionBank[i].NewstepSolution = MyStepCount;

                    //Genrting Matrix//
                    QuestionBank[i].MaxColumn = Maxvalue;
                    QuestionBank[i].FinalSolution = iFinalValue;
                    QuestionBank[i].StepFullValue = iFinalStepValues;
                    QuestionBank[i].iMultipicand = iMultipicand;
                    QuestionBank[i].iMultiplier = iMultiplier;

                    QuestionBank[i].aFinalSolution = new string[Maxvalue];
                    for (int j = 0; j < Maxvalue; j++) {
                        if (iFinalValue == 0) {
                            QuestionBank[i].aFinalSolution[j] = ("");
                        } else {
                            QuestionBank[i].aFinalSolution[j] = (iFinalValue % 10).ToString();
                        }
                        iFinalValue = iFinalValue - (iFinalValue % 10);
                        iFinalValue = iFinalValue / 10;
                    }
                }
            }
            return GenerateTableWithoutCarryOver2();
        }

        private static int cMaXColumn = 20;

        /// <summary>
        /// Cells in each grid row are written from column MaxColumn down to 1, so stored index 0
        /// appears rightmost. Which grid rows exist depends on MycarryOver and MyMultiplicand.
        /// </summary>
        private static string GenerateTableWithoutCarryOver2() {
            int iTotalArrayElement = 0;
            int ICounter = 0;
            int iQuesCount = 0;
            //finding the total number of line we need to display
            for (int i = 0; i < MyQuestionCount; i++) {
                iQuesCount++;
                ICounter += QuestionBank[i].MaxColumn;
                bool IsEqyual = false;
                if (ICounter > cMaXColumn) {
                    iTotalArrayElement++;
                    Array.Resize<int>(ref iMaxQuestionPerQues, iTotalArrayElement);
                    iMaxQuestionPerQues[iTotalArrayElement - 1] = iQuesCount - 1;
                    iQuesCount = 1;
                    ICounter = QuestionBank[i].MaxColumn;
                } else if (ICounter == cMaXColumn) {
                    iTotalArrayElement++;
                    Array.Resize<int>(ref iMaxQuestionPerQues, iTotalArrayElement);
                    iMaxQuestionPerQues[iTotalArrayElement - 1] = iQuesCount;
                    iQuesCount = 0;
                    ICounter = 0;
                    IsEqyual = true;
                }
                if (i == MyQuestionCount - 1 && IsEqyual == false) {
                    iTotalArrayElement++;
                    Array.Resize<int>(ref iMaxQuestionPerQues, iTotalArrayElement);
                    iMaxQuestionPerQues[iTotalArrayElement - 1] = iQuesCount;
                }
            }

            // Without carry the rows are the multiplier, the multiplicand, one per multiplicand
            // digit for partial products, and the final answer. A single-digit multiplicand drops
            // its only partial row, since that row equals the answer.
            int iTotalRow = MyMultiplicand + 3;
            if (MyMultiplicand == 1)
                iTotalRow = 3;
            string Element = "";
            int ICountr = 0;
            int iGenrator2 = 0;
            byte iGenrator3 = 2;
            // With carry, a top row of carry inputs shifts every row down by one. iGenrator2 is
            // that row's index, with -1 meaning no such row, and iGenrator3 is subtracted so
            // answer-row IDs number from 0.
            if (MycarryOver == 1) {
                iGenrator3 = 3;
                iTotalRow++;
            } else {
                iGenrator2 = -1;
            }

            Element = @"<table class=""SolutionTable"">";
            for (int k = 0; k < iTotalArrayElement; k++) {
                Element += @"<tr>";
                for (int j = 0; j < iMaxQuestionPerQues[k]; j++) {
                    // Closes the outer row early once every question has been written.
                    if (ICountr == MyQuestionCount) {
                        Element += @"</tr>";
                        break;
                    }
                    ICountr++;
                    Element += @"<td>";
                    Element += @"<table class=""SolutionTable"">";
                    for (int i = 0; i < iTotalRow; i++) {
                        bool bIncttistartingtime = true;
                        //Generate From Here
                        if (ICountr % 2 == 0) {
                            Element += @"<tr class = ""trOne"">";
                        } else {
                            Element += @"<tr class = ""trTwo"">";
                        }
                        // Cell IDs combine the question number (from 1), the grid row and the
                        // column number.
                        for (int imyswitch = QuestionBank[ICountr - 1].MaxColumn; imyswitch > 0; imyswitch--) {
                            string txtDigitID = @"""txtDigit_" + ICountr.ToString() + "_" + i.ToString() + "_" + imyswitch.ToString() + @"""";
                            if (i == iGenrator2) {
                                Element += "<td><input type = \"text\" id = " + txtDigitID + " class = \"CarryOver\"" +
                                    "value =";
                                Element += ("");
                                Element += "></td>";
                            } else if (i == iGenrator2 + 1) {
                                // In the multiplier row, columns past the multiplier's digits are
                                // blank.
                                if ((imyswitch - 1) < MyMultiplier) {
                                    Element += "<td id = " + txtDigitID + " class = \"DigitCell\"/>" + QuestionBank[ICountr - 1].iMultiplier[imyswitch - 1].ToString() + "</td>";
                                } else {
                                    Element += "<td id = " + txtDigitID + " class = \"DigitCellEmpty\"/></td>";
                                }
                            } else if (i == iGenrator2 + 2) {
                                // In the multiplicand row, the column right after its last digit
                                // holds the * sign.
                                if ((imyswitch - 1) < MyMultiplicand) {
                                    Element += "<td id = " + txtDigitID + " class = \"DigitCell\"/>" + QuestionBank[ICountr - 1].iMultipicand[imyswitch - 1].ToString() + "</td>";
                                } else if ((imyswitch - 1) == MyMultiplicand) {
                                    Element += "<td id = " + txtDigitID + " class = \"AddSignValue\"/>*</td>";
                                } else {
                                    Element += "<td id = " + txtDigitID + " class = \"DigitCellEmpty\"/></td>";
                                }
                            } else if (i < (iTotalRow - 1)) {
                                // Partial-product row r, counted from 0, reads NewstepSolution[r].
                                txtDigitID = @"""txtAnswer_" + ICountr.ToString() + "_" + (i - iGenrator3).ToString() + "_" + imyswitch.ToString() + @"""";
                                if (QuestionBank[ICountr - 1].NewstepSolution[i - (iGenrator2 + 3)].steps.Length >= imyswitch) {
                                    int txtvalue = QuestionBank[ICountr - 1].NewstepSolution[i - (iGenrator2 + 3)].steps[imyswitch - 1];
                                    // Zero entries on the left, up to a row's first nonzero digit,
                                    // become empty inputs and are marked -1; bIncttistartingtime
                                    // is reset for each grid row.
                                    if (txtvalue == 0 && bIncttistartingtime != false) {
                                        Element += "<td><input type = \"text\" id = " + txtDigitID + " class = \"AnswerCell\"" +
                                       "value =";
                                        Element += "";
                                        Element += "></td>";
                                        QuestionBank[ICountr - 1].NewstepSolution[i - (iGenrator2 + 3)].steps[imyswitch - 1] = -1;
                                    } else {
                                        bIncttistartingtime = false;
                                        // After the first nonzero digit, the rightmost r columns
                                        // of partial row r are the place-value shift, drawn as X
                                        // and marked -1; the other cells become inputs. At width
                                        // 3, row [6,0] renders blank, empty input, 6, and row
                                        // [0,3] renders blank, 3, X.
                                        if ((i - (iGenrator2 + 3)) < imyswitch) {
                                            Element += "<td><input type = \"text\" id = " + txtDigitID + " class = \"AnswerCell\"" +
                                                "value =";
                                            if (bIsTesting) {
                                                Element += txtvalue;
                                            }
                                            Element += "></td>";
                                        } else {
                                            Element += "<td id = " + txtDigitID + " class = \"CrossCell\"/>";
                                            Element += "X";
                                            Element += "</td>";
                                            QuestionBank[ICountr - 1].NewstepSolution[i - (iGenrator2 + 3)].steps[imyswitch - 1] = -1;
                                        }
                                    }
                                } else {
                                    Element += "<td id = " + txtDigitID + " class = \"DigitCellEmpty\"/></td>";
                                }
                            } else {
                                // Every column of the final row becomes a FinalAnswerCell input
                                // for aFinalSolution[imyswitch - 1], which is "" above the
                                // answer's top digit.
                                txtDigitID = @"""txtAnswer_" + ICountr.ToString()
                                    + "_" + (i - iGenrator3).ToString() + "_" + imyswitch.ToString() + @"""";
                                if (imyswitch > QuestionBank[ICountr - 1].aFinalSolution.Length) {
                                    Element += "<td id = " + txtDigitID + " class = \"DigitCellEmpty\"/></td>";
                                    QuestionBank[ICountr - 1].aFinalSolution[imyswitch - 1] = "-1";
                                } else {
                                    Element += "<td><input type = \"text\" id = " + txtDigitID + " class = \"FinalAnswerCell\"" +
                                   "value =";
                                    if (bIsTesting) {
                                        Element += QuestionBank[ICountr - 1].aFinalSolution[imyswitch - 1].ToString();
                                    }
                                    Element += "></td>";
                                }
                            }
                        }
                        Element += "</tr>";
                    }
                    Element += "</table >";
                    Element += "</td>";
                }
                Element += "</tr>";
            }

            Element += "</table >";
            return Element;
        }
    }
}
