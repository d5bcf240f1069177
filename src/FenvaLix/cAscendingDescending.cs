/*
 * Builds rows of random integers and an HTML worksheet that asks for each row sorted in ascending
 * or descending order. GenerateMatrix fills iMatrixValue with a copy in iAnswer and keeps a
 * comma-joined text of each row. It then sorts iAnswer in place with ArrangeNumberInOrder and
 * renders the table through Generate_Matrix. In testing mode the sorted values fill the answer
 * cells; otherwise each answer cell is an empty text input, and GetMatrixAnswer hands out the
 * sorted rows for checking.
 */
using System;
using System.Linq;

namespace FenvaLix
{
    public class cAscendingDescending
    {
        private bool bIsTesting = false;
        private string[] sMattrixValue;
        private int iTotalQuestion;
        private int iTotalElement;
        private int[,] iMatrixValue;
        /// <summary>
        /// Sorted copy of iMatrixValue, one row per question, filled by GenerateMatrix and sorted
        /// in place.
        /// </summary>
        private int[,] iAnswer;
        private EOrderType Eorder_;



        public int[,] GetMatrixAnswer()
        {
            return iAnswer;
        }


        public static bool NumberExistAlread(int RowID, int ColumnCount, int[,] Matrix2, int Value)
        {
            bool Found = false;
            for (int iitr = 0; iitr < ColumnCount; iitr++)
            {
                var iNumber = Matrix2[RowID, iitr];
            }

            return Found;
        }

        /// <summary>
        /// Selection sort on each row of iAnswer. For position i it scans the later entries while
        /// keeping a running maximum (descending) or minimum (ascending), and Pos records the first
        /// index holding a value beyond iAnswer[Q, i]. Equal later values do not move Pos.
        /// Descending on 3,7,5: i = 0 swaps 7 forward to give 7,3,5, then i = 1 swaps 5 forward to
        /// give 7,5,3.
        /// </summary>
        private void ArrangeNumberInOrder()
        {

            for (int Q = 0; Q < iTotalQuestion; Q++)
            {
                for (int i = 0; i < iTotalElement; i++)
                {

                    int Pos = 0;

                    int MaxNumber = 0;
                    int OldValue = iAnswer[Q, i];

                    MaxNumber = iAnswer[Q, i];

                    for (int j = i + 1; j < iTotalElement; j++)
                    {
                        if (Eorder_ == EOrderType.EDsecnding_)
                        {
                            MaxNumber = Math.Max(MaxNumber, iAnswer[Q, j]);

                            if (MaxNumber != OldValue && MaxNumber > iAnswer[Q, i])
                            {
                                Pos = j;
                                OldValue = MaxNumber;
                            }
                        }
                        else if (Eorder_ == EOrderType.EAscending_)
                        {
                            MaxNumber = Math.Min(MaxNumber, iAnswer[Q, j]);

                            if (MaxNumber != OldValue && MaxNumber < iAnswer[Q, i])
                            {
                                Pos = j;
                                OldValue = MaxNumber;
                            }

                        }
                    }

                    // Pos is only ever set to some j greater than i, so zero means no better value
                    // was found and the row stays as it is.
                    if (Pos > 0)
                    {
                        iAnswer[Q, Pos] = iAnswer[Q, i];
                        iAnswer[Q, i] = MaxNumber;
                    }
                }
            }
        }


        public string GenerateMatrix(int iQuestion, int iElements, int MinRange, int MaxRange, int OrderType , bool iSTesting = false)
        {
            // If OrderType matches neither order member, no swaps happen and the header text stays
            // empty.
            Eorder_ = (EOrderType)OrderType;

            iTotalQuestion = iQuestion;
            iTotalElement = iElements;

            iMatrixValue = new int[iQuestion, iElements];
            iAnswer = new int[iQuestion, iElements];

            sMattrixValue = new string[iQuestion];

            Random dRandom = new Random();

            bIsTesting = iSTesting;

            for (int iitr = 0; iitr < iTotalQuestion; iitr++)
            {
                for (int jitr = 0; jitr < iTotalElement; jitr++)
                {
                    // Random.Next excludes its upper bound, so values run from MinRange to
                    // MaxRange - 1, and a MaxRange below MinRange makes Next throw.
                    iMatrixValue[iitr, jitr] = dRandom.Next(MinRange, MaxRange);
                    iAnswer[iitr, jitr] = iMatrixValue[iitr, jitr];

                    // Commas go only between elements, so a row reads like "3,7,5".
                    var iAddComa = (jitr < (iTotalElement - 1)) ? "," : "";

                    sMattrixValue[iitr] += iMatrixValue[iitr, jitr].ToString() + iAddComa;

                }
            }

            ArrangeNumberInOrder();

            return Generate_Matrix();


        }

        private string Generate_Matrix()
        {
            string sHTML = "";
            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th class = \"TopHeader\">S No A</th>";
            sHTML += "<th +  class = \"TopHeader\">Number </th>";
            string sHeader = "";

            if (Eorder_ == EOrderType.EDsecnding_)
            {
                sHeader = "Arrange Element in Descending Order";
            }
            else if (Eorder_ == EOrderType.EAscending_)
            {
                sHeader = "Arrange Element in Ascending Order";
            }

            sHTML += "<th colspan=" + iTotalElement.ToString() + " class = \"TopHeader\">" + sHeader + "</th>";
            sHTML += "</tr>";

            // Each row has the 1-based question number in column 0, the original numbers in column
            // 1, then one answer cell per element.
            for (int IttrRow = 0; IttrRow < iTotalQuestion; IttrRow++)
            {
                sHTML += "<tr>";

                for (int IttrCol = 0; IttrCol < iTotalElement + 2; IttrCol++)
                {
                    if (IttrCol == 0)
                    {
                        string id_of_A_Textbox = "\"txtIDvalue_" + IttrRow + "\"";
                        sHTML += "<td id = " + id_of_A_Textbox + " class = \"txtIDvalue\"/>" + (IttrRow + 1).ToString() + "</td>";
                    }
                    else if (IttrCol == 1)
                    {
                        string id_of_A_Textbox = "\"txtValues" + IttrRow + "\"";
                        sHTML += "<td id = " + id_of_A_Textbox + " class = \"MatrixAnswer\"/>" + sMattrixValue[IttrRow] + "</td>";
                    }
                    else
                    {
                        // Ids carry the row and element index, for example txtAnswer_0_2 for the
                        // third element of the first row, so each input lines up with an entry of
                        // iAnswer.
                        string id_of_A_Textbox = "\"txtAnswer_" + IttrRow + "_" + (IttrCol - 2).ToString() + "\"";

                        if (bIsTesting)
                        {
                            sHTML += "<td class = \"AMatrixvalue\">" + iAnswer[IttrRow, IttrCol - 2].ToString() + "</td>";
                        }
                        else
                        {
                            sHTML += "<td><input type = \"text\" id = " + id_of_A_Textbox + " class = \"AMatrixvalue\"/></td>";
                        }                        
                    }
                }
            }

            sHTML += "</table >";
            return sHTML;
        }
    }
}
