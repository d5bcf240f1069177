/*
 * Renders counting sort as an HTML walkthrough for a comma-separated list of integers. It also
 * returns the destination index of each input element, which the radix sort in this document
 * relies on. It counts occurrences into a CountMatrix spanning every integer from min to max,
 * turns the counts into cumulative totals, and then places elements scanning right to left. It
 * shares highlight state with CMatrixNewDesign (bZeroMatrix, sClassName) and builds its output in
 * the static Matrixstring.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using MathWebsiteDll.NewTableMatrix;

using MathAlgoLibrary;
namespace DesignAndAlgorithms
{
    public static class cCountingSort
    {
        /// <summary>
        /// Output buffer; SortArray resets it at the start of each table, so results from earlier
        /// calls do not carry over.
        /// </summary>
        static string Matrixstring;

        /// <summary>
        /// With bReturnPlace set, returns the 0-based destination index of each input element as a
        /// comma-terminated string. The indices are listed from the last input element to the
        /// first, and the table tag is left unclosed in that case.
        /// </summary>
        public static string SortArray(string sUnSortedArray, bool bReturnPlace = false)
        {

            // With csize 1, every remainder below is 0: minimum and maximum equal min and max, and
            // each value maps to column value - minimum.
            int csize = 1;
            int[] iUnSortedArray = sUnSortedArray.Split(',').Select(e => Int32.Parse(e)).ToArray();
            int l = iUnSortedArray.Length;

            double[,] data = new double[2, iUnSortedArray.Length];
            int len1 = l;
            for (int j = 0; j < l; j++)
            {
                data[0, j] = j + 1;
                data[1, j] = iUnSortedArray[j];
            }
            // finding minimum and maximum value of the array
            int min = cMaths.MinimumNumber(iUnSortedArray);
            int max = cMaths.MaximumNumber(iUnSortedArray);

            int minimum;
            int remainder = min % csize;
            minimum = (remainder == 0) ? min : min - remainder;

            remainder = max % csize;
            int maximum = (remainder == 0) ? max : max + remainder;

            int NumberCount = ((maximum - minimum) + 1) / csize;
            // Sized to the wider of the count row and the input row, because the final loop sets
            // bZeroMatrix and sClassName entries for every input position.
            int LenOfCreatedmatrix = Math.Max(NumberCount, len1);
            CMatrixNewDesign.InitalizeZeroClass(2, LenOfCreatedmatrix);

            // Row 0 lists every value from minimum to maximum and row 1 holds its count. The width
            // grows with max-min, not with the number of items, so a wide value range means a wide
            // table.
            int[,] CountMatrix = new int[2, NumberCount];
            for (int j = 0; j < NumberCount; j++)
            {
                CountMatrix[0, j] = j + minimum;
            }

            int GreaterColumnCount = (len1 > NumberCount) ? len1 : NumberCount;
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iUnSortedArray.Length.ToString() + " items as follow", GreaterColumnCount, "INFO4");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(data, 2, len1, 2);

            Matrixstring += cMatrixDesign.GenerateText("Find the Minimum and Maximum number from the give array  [" + sUnSortedArray + "] ,Minimum number = " + minimum.ToString() + "; Maximum number = " + maximum.ToString(), GreaterColumnCount, "TextInfo");
            Matrixstring += cMatrixDesign.GenerateText("create array of index from minimum number to maximum number of the  in this case, (" + minimum.ToString() + " to " + maximum.ToString() + " ) and set there value to zero", GreaterColumnCount, "TextInfo");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(CountMatrix, 2, NumberCount, 2);

            Matrixstring += cMatrixDesign.GenerateText("Now start traversing give array [" + sUnSortedArray + "] from right to left, i.e (" + iUnSortedArray[len1 - 1].ToString() + " to " + iUnSortedArray[0].ToString() + " )", GreaterColumnCount, "TextInfo");
            for (int j = len1 - 1; j >= 0; j--)
            {
                int temp = (iUnSortedArray[j] % csize);
                int temp1 = (temp == 0) ? iUnSortedArray[j] / csize : (iUnSortedArray[j] - temp) / csize;
                temp1 = temp1 - minimum;
                CountMatrix[1, temp1] = CountMatrix[1, temp1] + 1;

                Matrixstring += cMatrixDesign.GenerateText(cMatrixDesign.Position(j) + " element is  " + iUnSortedArray[j].ToString() + " in the give array [" + sUnSortedArray + "], so increment its value  from (" + (CountMatrix[1, temp1] - 1).ToString() + " to " + CountMatrix[1, temp1].ToString() + ")", GreaterColumnCount, "INFO3");

                Matrixstring += CMatrixNewDesign.NewCreateMatrix(CountMatrix, 2, NumberCount, 1, temp1, -1, "SortingComparision", "SortingComparision");

            }
            // Running sum: afterwards, column j holds how many elements are less than or equal to
            // minimum+j.
            for (int j = 1; j < NumberCount; j++)
            {
                CountMatrix[1, j] = CountMatrix[1, j] + CountMatrix[1, j - 1];
            }
            Matrixstring += cMatrixDesign.GenerateText("Since all the element are traversed ,now calculate the cumulative values of above row ", GreaterColumnCount, "INFO6");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(CountMatrix, 2, NumberCount, 2);

            int[] iResultArray = new int[l];
            Matrixstring += cMatrixDesign.GenerateText("Since there are " + l.ToString() + " item for sorting , in the give array[" + sUnSortedArray + "], create Empty array of size " + l.ToString(), GreaterColumnCount, "INFO2");

            Matrixstring += CMatrixNewDesign.CreateMatrix2(iResultArray, 1, l, 2);

            cAddString.AddString("Now start traversing give array [" + sUnSortedArray + "] from ", EColorName.Echartreuse);
            cAddString.AddString("right to left , i.e ", EColorName.EOrange_);
            cAddString.AddString("(" + iUnSortedArray[len1 - 1].ToString() + " to " + iUnSortedArray[0].ToString() + " )", EColorName.EPink_);

            Matrixstring += cAddString.AddStringToFinalStringOneLine(GreaterColumnCount, "OneLiner");
            string returnStr = "";
            // Scanning right to left and decrementing after each placement puts equal values in
            // their original relative order. Radix sort needs this stability.
            for (int j = len1 - 1; j >= 0; j--)
            {
                int temp = iUnSortedArray[j];
                int temp1 = CountMatrix[1, temp - minimum];
                // Example: input 3,1,3 gives cumulative counts [1,1,3]. The last 3 goes to index 2
                // (the count drops to 2), 1 goes to index 0, and the first 3 goes to index 1. The
                // result is 1,3,3 and returnStr is "2,0,1,".
                iResultArray[temp1 - 1] = temp;
                returnStr += (temp1 - 1).ToString() + ",";
                CountMatrix[1, temp - minimum] = CountMatrix[1, temp - minimum] - 1;
                Matrixstring += cMatrixDesign.GenerateText(cMatrixDesign.Position(j) + " element is  " + iUnSortedArray[j].ToString() + " in the give array [" + sUnSortedArray + "] , check value in cumilative row above at position " + iUnSortedArray[j].ToString() + " which is  " + (CountMatrix[1, (temp - minimum)] + 1).ToString() + ", place the Numer " + iUnSortedArray[j].ToString() + " at this position and decrement  it to " + CountMatrix[1, temp - minimum].ToString(), GreaterColumnCount, "INFO3");
                Matrixstring += CMatrixNewDesign.NewCreateMatrix(iResultArray, 1, l, 0, CountMatrix[1, temp - minimum], -1, "SortingComparision", "SortingComparision");
                // After the last placement, the cumulative row is not shown again.
                if (j != 0)
                {
                    Matrixstring += cMatrixDesign.GenerateText("Updated cumulative values ", GreaterColumnCount, "INFO7");
                    Matrixstring += CMatrixNewDesign.CreateMatrix2(CountMatrix, 2, NumberCount, 2);
                }
            }

            // Marks every result cell as sorted for the final row. This loop indexes up to l,
            // which relies on the width chosen above.
            for (int j = 0; j < l; j++)
            {
                CMatrixNewDesign.bZeroMatrix[0, j] = true;
                CMatrixNewDesign.sClassName[0, j] = "NumberSorted";
            }

            Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", GreaterColumnCount, "FinalAnswerHeading");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(iResultArray, 1, l, 2);

            if (bReturnPlace)
            {
                return returnStr;
            }
            else
            {
                Matrixstring += "</table>";
                return Matrixstring;
            }

        }
    }
}
