/*
 * Builds rows of random numbers and an HTML worksheet asking for the smallest and largest number
 * in each row, and keeps the expected answers. GenerateMatrix fills iMatrixValue and iAnswer and
 * then renders, so GetMatrixAnswer returns answers only after that call.
 */
using System;
using System.Linq;
using System.Web;
using MathAlgoLibrary;

namespace Elementary {
    public class FindSmallestAndLargest {
        #region Variable

        private int iTotalQuestion;
        private int iTotalElement;
        private int[,] iMatrixValue;
        /// <summary>
        /// Per question, index 0 holds the smallest value and index 1 the largest.
        /// </summary>
        private int[,] iAnswer;

        #endregion Variable

        #region Global Functions

        public int[,] GetMatrixAnswer() {
            return iAnswer;
        }

        /// <summary>
        /// Values come from Random.Next(MinRange, MaxRange), which never returns MaxRange itself.
        /// </summary>
        public string GenerateMatrix(int iQuestion, int iElements, int MinRange, int MaxRange) {
            this.iTotalQuestion = iQuestion;
            this.iTotalElement = iElements;
            this.iMatrixValue = new int[this.iTotalQuestion, this.iTotalElement];
            iAnswer = new int[this.iTotalQuestion, 2];

            Random myRandom = new Random();
            for (int iQuest = 0; iQuest < this.iTotalQuestion; iQuest++) {
                int iLargCount = 0; int iSmallCount = 0;
                bool IsFirstValue = true;

                for (int i = 0; i < this.iTotalElement; i++) {
                    iMatrixValue[iQuest, i] = myRandom.Next(MinRange, MaxRange);
                    //Get Smallest and Largest
                    if (IsFirstValue) {
                        iLargCount = iMatrixValue[iQuest, i];
                        iSmallCount = iMatrixValue[iQuest, i];
                    } else {
                        // Going by the code, iLargCount keeps the minimum and iSmallCount the
                        // maximum, so 7, 3, 9 store [3, 9].
                        iLargCount = Math.Min(iLargCount, iMatrixValue[iQuest, i]);
                        iSmallCount = Math.Max(iSmallCount, iMatrixValue[iQuest, i]);
                    }
                    IsFirstValue = false;
                }

                iAnswer[iQuest, 0] = iLargCount;
                iAnswer[iQuest, 1] = iSmallCount;
            }

            return Generate_Matrix();
        }

        #endregion Global Functions

        #region Generate_Matrix

        /// <summary>
        /// One header row, then one row per question with its number from 1, its values, and
        /// smallest and largest inputs whose IDs end in the row index.
        /// </summary>
        private string Generate_Matrix() {
            string Element = "";
            Element = "<table class=\"SolutionTable\">";

            Element += "<tr>";
            Element += "<th class = \"TopHeader\">S No A</th>";
            Element += "<th colspan=" + this.iTotalElement.ToString() + " class = \"TopHeader\">Element A</th>";
            Element += "<th +  class = \"TopHeader\">Smallest </th>";
            Element += "<th  +  class = \"TopHeader\">Largest </th>";
            Element += "</tr>";

            for (int MyRow = 0; MyRow < this.iTotalQuestion; MyRow++) {
                Element += "<tr>";
                // Column 0 is the number, columns 1 to iTotalElement are values at MyColumn - 1,
                // and the next two columns are the smallest and largest inputs.
                for (int MyColumn = 0; MyColumn < this.iTotalElement + 3; MyColumn++) {
                    if (MyColumn == 0) {
                        string ID = @"""txtIDvalue_" + MyRow.ToString() + @"""";
                        Element += "<td id = " + ID + " class = \"txtIDvalue\"/>" + (MyRow + 1).ToString() + "</td>";
                    } else if (MyColumn == this.iTotalElement + 1) {
                        string ID = @"""txtSmallvalue_" + MyRow.ToString() + @"""";
                        Element += "<td><input type = \"text\" id = " + ID + " class = \"MatrixSmall\"/></td>";
                    } else if (MyColumn == this.iTotalElement + 2) {
                        string ID = @"""txtLargevalue_" + MyRow.ToString() + @"""";
                        Element += "<td><input type = \"text\" id = " + ID + " class = \"MatrixLarge\"/></td>";
                    } else if (MyColumn <= this.iTotalElement) {
                        string ID = @"""txtAvalue_" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                        Element += "<td id = " + ID + " class = \"AMatrixvalue\"/>" + this.iMatrixValue[MyRow, MyColumn - 1].ToString() + "</td>";
                    }
                }
            }

            Element += "</table >";
            return Element;
        }

        #endregion Generate_Matrix
    }
}
