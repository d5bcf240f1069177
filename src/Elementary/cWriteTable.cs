/*
 * Builds an HTML worksheet of multiplication questions with an answer input box beside each
 * question. Questions are either consecutive multiples of one table number, running forward or
 * backward, or random products drawn from configurable ranges. Both public generators set the
 * shared fields and then call Generate_Matrix. Generate_Matrix splits the questions into two
 * halves: the first half fills the left column group and the rest fills the right. The expected
 * answers collect in iAnswer, which GetCountingAnswer hands back once a table has been generated.
 */
using MathForEight;

namespace Elementary
{
    using System;

    public class cWriteTable
    {
        private int iStartingNumber;
        private int iEndingNumber;
        /// <summary>
        /// True when the sequence counts down. It is also true when start and end are equal, which
        /// still yields a single question.
        /// </summary>
        private bool bIsBackWard;
        private int iTotalNumber;
        /// <summary>
        /// Rows in the rendered table, equal to half the question count rounded up. Row r shows
        /// question r on the left and question r + iMaxRow on the right.
        /// </summary>
        private int iMaxRow;
        /// <summary>
        /// Expected answers indexed by question position. Random mode fills it before rendering;
        /// table mode fills it while rendering.
        /// </summary>
        private int[] iAnswer;
        /// <summary>
        /// When true, each answer input is rendered with its expected value already filled in. It
        /// only affects tables generated after it is set.
        /// </summary>
        private bool IsTesting;
        private int iCounter;
        private int iTableNumber;
        private bool bIsRandomNummbers;
        /// <summary>
        /// Default bounds for random mode; each call to GenerateMatrixForRandomTable replaces all
        /// four.
        /// </summary>
        private int iMinRange = 1;
        private int iMaxRange = 20;
        private int iMinTable = 2;
        private int iMaxTable = 10;
        /// <summary>
        /// Random-mode operands, parallel to iAnswer by index.
        /// </summary>
        private int[] imultiplicand;
        private int[] imultiplier;

        /// <summary>
        /// Has effect only if it is called before a Generate method.
        /// </summary>
        public void SetTesting(bool IsTesting_)
        {
            IsTesting = IsTesting_;
        }

        private void GenerateRandomNumbers()
        {
            // Random.Next excludes its upper bound. With the defaults, the table number falls in 2
            // to 9 and the multiplier in 1 to 19. Random.Next throws if an upper bound is below
            // its lower bound.
            Random random = new Random();
            for (int i = 0; i < iTotalNumber; i++)
            {
                imultiplicand[i] = random.Next(iMinTable, iMaxTable);
                imultiplier[i] = random.Next(iMinRange, iMaxRange);
                iAnswer[i] = imultiplicand[i] * imultiplier[i];
            }
        }

        /// <summary>
        /// Example: table 3 from 1 to 10 gives 10 questions in 5 rows, 3*1 to 3*5 on the left and
        /// 3*6 to 3*10 on the right.
        /// </summary>
        public string GenerateMatrixForTable(int TableNumber, int startNumber, int EndNumber)
        {
            iTableNumber = TableNumber;
            bIsRandomNummbers = false;
            iTotalNumber = Math.Abs(iStartingNumber - iEndingNumber) + 1;
            iStartingNumber = startNumber;
            iEndingNumber = EndNumber;
            bIsBackWard = iEndingNumber - iStartingNumber <= 0;
            // The count is the same in either direction: 1 to 10 and 10 to 1 both give 10.
            iTotalNumber = Math.Abs(iEndingNumber - iStartingNumber) + 1;
            // Allocated empty here; Generate_Matrix writes each answer as it renders that
            // question's input cell.
            iAnswer = new int[iTotalNumber];
            // Ceiling of half the count: 10 gives 5 rows and 7 gives 4, so the left half holds the
            // extra question when the count is odd.
            iMaxRow = iTotalNumber % 2 == 0 ? iTotalNumber / 2 : (iTotalNumber + 1) / 2;
            iCounter = iStartingNumber;
            return Generate_Matrix();
        }

        /// <summary>
        /// Random mode stays on until GenerateMatrixForTable is called on the same instance,
        /// which switches it off again.
        /// </summary>
        public string GenerateMatrixForRandomTable(int TotalQuestion, int TableNumberRange1, int TableNumberRange2,
            int MinRange, int MaxRange)
        {
            bIsRandomNummbers = true;
            iMinRange = MinRange;
            iMaxRange = MaxRange;
            iMinTable = TableNumberRange1;
            iMaxTable = TableNumberRange2;
            iTotalNumber = TotalQuestion;
            // All three arrays share the same length, so index i names one question throughout. A
            // TotalQuestion of 0 renders only the headers.
            iAnswer = new int[iTotalNumber];
            imultiplicand = new int[iTotalNumber];
            imultiplier = new int[iTotalNumber];
            iMaxRow = iTotalNumber % 2 == 0 ? iTotalNumber / 2 : (iTotalNumber + 1) / 2;
            iCounter = iStartingNumber;
            // The operands must exist before rendering, because Generate_Matrix reads them by
            // index.
            GenerateRandomNumbers();
            return Generate_Matrix();
        }

        /// <summary>
        /// Returns the instance's own array, not a copy. The next Generate call replaces it with a
        /// new array.
        /// </summary>
        public int[] GetCountingAnswer()
        {
            return iAnswer;
        }

        /// <summary>
        /// Renders the whole table as one HTML string. Each row has six cells: left question, left
        /// input, X cell, right question, right input, X cell. Cells are handled in column order,
        /// because column 4 relies on the value that column 3 computed.
        /// </summary>
        private string Generate_Matrix()
        {
            int Value2Change = iStartingNumber;
            // This local shadows the field of the same name. It increments at column 0 of each
            // row, so from column 1 onward in row r it equals r + 1. That makes iCounter - 1 the
            // left question index and iCounter + iMaxRow - 1 the right question index.
            int iCounter = 0;
            string Value = "";
            Value = "<table class=\"SolutionTable\">";
            Value += "<tr>";
            if (bIsRandomNummbers)
                Value += "<th  colspan=" + 6 + "  class = \"TopHeader\">Write in Tables </th>";
            else
                Value += "<th  colspan=" + 6 + "  class = \"TopHeader\">Write  Table of  " + iTableNumber.ToString() + "   From (" + iStartingNumber + " to " + iEndingNumber + ")</th>";
            Value += "</tr>";
            Value += "<tr>";
            // The three header cells are emitted twice, once for each half of the question list.
            for (int index = 0; index < 2; index++)
            {
                Value += "<td +  class = \"txtTo\">Table </td>";
                Value += "<td +  class = \"txtWords\">Answer </td>";
                Value += "<td  +  class = \"txtX\">X</td>";
            }
            Value += "</tr>";
            for (int row = 0; row < iMaxRow; row++)
            {
                Value += "<tr>";
                for (int column = 0; column < 6; column++)
                {
                    if (column == 0)
                    {
                        if (bIsRandomNummbers)
                        {
                            string sId = "\"" + "txtNumber_" + iAnswer[row] + "\"";
                            Value += "<td id = " + sId + " class = \"txtNumber\"/>" + imultiplicand[row].ToString() + "*" + imultiplier[row].ToString() + "</td>";
                        }
                        else
                        {
                            // Left operand for row r is start plus or minus r. For 10 down to 1,
                            // row 0 shows 10 and row 1 shows 9.
                            if (bIsBackWard)
                                Value2Change = iStartingNumber - iCounter;
                            else
                                Value2Change = iStartingNumber + iCounter;
                            string sId = "\"" + "txtNumber_" + Value2Change + "\"";
                            Value += "<td id = " + sId + " class = \"txtTable\"/>" + iTableNumber + "*" + Value2Change + "=</td>";
                        }
                        // Incremented only in column 0, so the count advances once per row.
                        iCounter++;
                    }
                    else if (column == 1)
                    {
                        if (bIsRandomNummbers)
                        {
                            string sId = "\"" + "txtNumberWord_" + row + "\"";
                            if (!IsTesting)
                                Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"/></td>";
                            else
                            {
                                Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"value =";
                                // In random mode the answer already exists from
                                // GenerateRandomNumbers; here it is only printed.
                                string sValue = iAnswer[iCounter - 1].ToString();
                                Value += sValue;
                                Value += "></td>";
                            }
                        }
                        else
                        {
                            // The tab index is the multiplier itself, so tabbing follows the
                            // numeric order of the questions rather than the cell layout.
                            string sTabIndex = "tabindex = " + "\" " + Value2Change + " \"";
                            // The left answer is stored now, using the operand computed in column
                            // 0 of the same row.
                            iAnswer[iCounter - 1] = Value2Change * iTableNumber;
                            string sId = "\"" + "txtNumberWord_" + (iCounter - 1) + "\"";
                            if (!IsTesting)
                                Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"" + sTabIndex + "/></td>";
                            else
                            {
                                Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"value =";
                                string sValue = iAnswer[iCounter - 1].ToString();
                                Value += sValue;
                                Value += "></td>";
                            }
                        }
                    }
                    else if (column == 3)
                    {
                        if (bIsRandomNummbers)
                        {
                            // Equivalent to row + iMaxRow < iTotalNumber, meaning a right-hand
                            // question exists. For 5 questions in 3 rows, rows 0 and 1 show
                            // questions 3 and 4, while row 2 gets an empty cell because 3 + 3 > 5.
                            if ((iCounter + iMaxRow <= iTotalNumber))
                            {
                                string sId = "\"" + "txtNumber_" + (row + iMaxRow).ToString() + "\"";
                                Value += "<td id = " + sId + " class = \"txtNumber\"/>" + imultiplicand[row + iMaxRow].ToString() + "*" + imultiplier[row + iMaxRow].ToString() + "</td>";
                            }
                            else
                                Value += "<td id = Empty class = \"txtNumber\"/></td>";
                        }
                        else
                        {
                            // Right operand is start plus or minus (iMaxRow + r). Counting from 1
                            // to 10 gives 6 in row 0; from 10 down to 1 it gives 5.
                            if (bIsBackWard)
                                Value2Change = iStartingNumber - iMaxRow - iCounter + 1;
                            else
                                Value2Change = iStartingNumber + iMaxRow + iCounter - 1;
                            string sId = "\"" + "txtNumber_" + Value2Change + "\"";
                            // Past the end of the list, the computed operand is used only in the
                            // empty cell's id.
                            if ((iCounter + iMaxRow <= iTotalNumber))
                                Value += "<td id = " + sId + " class = \"txtTable\"/>" + iTableNumber + "*" + Value2Change + "=</td>";
                            else
                                Value += "<td id = " + sId + " class = \"txtNumber\"/></td>";
                        }
                    }
                    else if (column == 4)
                    {
                        if (bIsRandomNummbers)
                        {
                            if ((iCounter + iMaxRow <= iTotalNumber))
                            {
                                string sId = "\"" + "txtNumberWord_" + (row + iMaxRow).ToString() + "\"";
                                if (!IsTesting)
                                    Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"/></td>";
                                else
                                {
                                    Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"value =";
                                    string sValue = iAnswer[iCounter + iMaxRow - 1].ToString();
                                    Value += sValue;
                                    Value += "></td>";
                                }
                            }
                            else
                                Value += "<td id = Empty class = \"txtEmptyNumber\"/></td>";
                        }
                        else if ((iCounter + iMaxRow <= iTotalNumber))
                        {
                            string sTabIndex = "tabindex = " + "\" " + Value2Change + " \"";
                            // Value2Change now holds the right-hand operand set in column 3, so
                            // the stored answer belongs to question r + iMaxRow.
                            iAnswer[iCounter + iMaxRow - 1] = Value2Change * iTableNumber;
                            string sId = "\"" + "txtNumberWord_" + (iCounter + iMaxRow - 1) + "\"";
                            if (!IsTesting)
                                Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"" + sTabIndex + "/></td>";
                            else
                            {
                                Value += "<td><input type = \"text\" id = " + sId + " class = \"txtNumberWord\"value =";
                                string sValue = iAnswer[iCounter + iMaxRow - 1].ToString();
                                Value += sValue;
                                Value += "></td>";
                            }
                        }
                        else
                        {
                            string sId = "\"" + "txtEmpty" + row + "\"";
                            Value += "<td id = " + sId + " class = \"txtEmptyNumber\"/></td>";
                        }
                    }
                    else
                    {
                        // Columns 2 and 5 are blank cells whose ids carry the row and column.
                        string sId = "\"" + "txtXValue_" + row + "_" + column + "\"";
                        Value += "<td id = " + sId + " class = \"txtXValue\"/></td>";
                    }
                }
            }
            Value += "</table >";
            return Value;
        }
    }
}
