/*
 * Builds an HTML grid for writing consecutive numbers from a start to an end, counting down when
 * the end is not above the start, and records the expected number for each position.
 * GenerateMatrix sets the range and row count and then renders. Generate_Matrix fills iAnswer as
 * it writes the cells, so GetCountingAnswer returns filled values only after GenerateMatrix.
 */
using System;
using MathAlgoLibrary;

namespace Elementary {
    public class cCounting {
        #region MyVariable

        private int iStartingNumber;
        private int iEndingNumber;
        private bool bIsBackWard;
        private int iTotalNumber;
        private int iMaxRow;
        private int[] iAnswer;

        int iCounter;

        #endregion MyVariable

        #region Global Functions

        public string GenerateMatrix(int startNumber, int EndNumber) {
            iStartingNumber = startNumber;
            iEndingNumber = EndNumber;
            // Equal start and end count as backward, which still gives a single number.
            bIsBackWard = (iEndingNumber - iStartingNumber <= 0) ? true : false;
            iTotalNumber = Math.Abs(iEndingNumber - iStartingNumber) + 1;
            iAnswer = new int[iTotalNumber];
            // Up to 100 numbers fit 10 rows of 10; larger counts get the rows needed for 10 per
            // row, rounded up, so 150 numbers use 15 rows.
            iMaxRow = (iTotalNumber <= 100) ? 10 : (iTotalNumber + 9) / 10;
            iCounter = iStartingNumber;
            return Generate_Matrix();
        }

        //Send the Answer
        public int[] GetCountingAnswer() {
            return iAnswer;
        }

        #endregion Global Functions

        #region Generate_Matrix

        private string Generate_Matrix() {
            string Element = "";
            Element = "<table class=\"SolutionTable\">";

            Element += "<tr>";
            Element += "<th  colspan=" + 20.ToString() + "  class = \"TopHeader\">Write Counting From (" + iStartingNumber.ToString() + " to " + iEndingNumber.ToString() + ")</th>";
            Element += "</tr>";
            Element += "<tr>";
            for (int i = 0; i < 10; i++) {
                Element += "<td +  class = \"txtTo\">TO </td>";
                Element += "<td  +  class = \"txtX\">X</td>";
            }

            Element += "</tr>";

            // Numbers fill downward column by column, each number cell followed by an X cell.
            for (int MyRow = 0; MyRow < iMaxRow; MyRow++) {
                Element += "<tr>";
                //max 20 column for 10 number in each row
                for (int MyColumn = 0; MyColumn < 20; MyColumn++) {
                    if (MyColumn % 2 == 0) {
                        // Position of this cell: for 1 to 25 with 10 rows, row 0 holds positions
                        // 0, 10 and 20 and then blanks, and row 4, grid column 4 holds position
                        // 24, the end number.
                        int iCounter = (iMaxRow * MyColumn / 2) + MyRow;
                        if (iCounter == 0) {
                            string ID = @"""txtNumber_" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                            Element += "<td id = " + ID + " class = \"txtNumber\"/>" + this.iStartingNumber.ToString() + "</td>";
                            iAnswer[iCounter] = iStartingNumber;
                        } else if (iCounter == this.iTotalNumber - 1) {
                            string ID = @"""txtNumber_" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                            Element += "<td id = " + ID + " class = \"txtNumber\"/>" + this.iEndingNumber.ToString() + "</td>";
                            iAnswer[iCounter] = iEndingNumber;
                        } else if (iCounter < this.iTotalNumber) {
                            // The first and last positions are shown as text. The others become
                            // inputs whose tab index is the position plus one, so Tab moves down
                            // each column, and their answers are the start plus or minus the
                            // position.
                            int GetIndex = (MyRow + (iMaxRow * (MyColumn / 2)) + 1);
                            string TabIndex = @"tabindex = "" " + GetIndex.ToString() + @" """;
                            string ID = @"""txtNumber_" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                            Element += "<td><input type = \"text\" id = " + ID + " class = \"txtNumber\"" +TabIndex+ "/></td>";
                            if (bIsBackWard) {
                                iAnswer[iCounter] = ((this.iStartingNumber - iCounter));
                            } else {
                                iAnswer[iCounter] = ((this.iStartingNumber + iCounter));
                            }
                        } else {
                            string ID = @"""txtNumber_" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                            Element += "<td id = " + ID + " class = \"txtEmptyNumber\"/></td>";
                        }
                    } else {
                        string ID = @"""txtXValue_" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                        Element += "<td id = " + ID + " class = \"txtXValue\"/></td>";
                    }
                }
            }

            Element += "</table >";
            return Element;
        }

        #endregion Generate_Matrix
    }
}
