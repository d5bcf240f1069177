using System;
using System.Linq;

/********************************************************************************
* FILE NAME     :cInsertionSort.cs
*
* DESCRIPTION   :Insertion sort is based on the idea that one element
                 from the input elements is consumed in each iteration to find it’s 
                 correct position i.e, the position to which it belongs in a sorted array.
                 it picks up an element in each pass and inserts it to its correct position in the list being sorted. the number of times the sort passes through the list is one less than the number of items in the list.
                 we select one data item and see where it would go in the sorted order . we then insert it at the appropriate place shifting all the items with a higher value to the right to make room. we then go on and pick up the next element and see where that one would go
*********************************************************************************/
namespace DesignAndAlgorithms
{
    /// <summary>
    /// Sorting state lives in static fields shared by every call, so concurrent requests on the
    /// same app domain would overwrite each other's output; callers must not run two sorts at once.
    /// </summary>
    public static class cInsertionSort
    {
        /// <summary>
        /// Incremented once per call of the string overload and then reset to zero inside the ref
        /// overload, so after a sort it holds the number of passes made, not the number of calls.
        /// </summary>
        public static int iCounter;
        /// <summary>
        /// Accumulates the HTML walkthrough; it is reset only when a full walkthrough starts, so
        /// with onlyFinalSolution true it keeps whatever the previous walkthrough left.
        /// </summary>
        static string Matrixstring;
        static string sFinalSolution;
        /*
        * FUNCTION      :SortArray
        * DESCRIPTION   :Array Sort which generate output on bases on 
        * PARAMETERS    :Array,eSortingOrder_
        * RETURNS       :double[]
        */
        public static double[] SortArray(double[] iUnSortedArray, eSortingOrder_ sortingOrder)
        {
            // iLength is not read; the loop bound uses the array length directly.
            int iLength = iUnSortedArray.Length;
            for (int i = 1; i < iUnSortedArray.Length; i++)

            {
                // The element being inserted; each step moves the larger neighbour right and drops
                // key into the vacated slot, so key is always at index j after a swap.
                double key = iUnSortedArray[i];

                // Starts at the element just left of key; j going below zero ends the pass, so key
                // may travel to index 0.
                int j = i - 1;
                bool iTravserseBackward = false;
                while (!iTravserseBackward)
                {

                    if (j >= 0)
                    {
                        bool iSwapValue = false;
                        // Strict comparisons mean equal values never move past each other, which
                        // keeps the sort stable; an order value other than the two listed stops
                        // every pass at once and leaves the array unchanged.
                        if (sortingOrder == eSortingOrder_.EAscending_ && iUnSortedArray[j] > key)
                        {
                            iSwapValue = true;

                        }
                        else if (sortingOrder == eSortingOrder_.EDescending_ && iUnSortedArray[j] < key)
                        {
                            iSwapValue = true;

                        }
                        if (iSwapValue)
                        {
                            // Writing key back on every step instead of once at the end costs an
                            // extra store per shift but keeps the array a valid permutation after
                            // each step.
                            iUnSortedArray[j + 1] = iUnSortedArray[j];
                            iUnSortedArray[j] = key;
                        }
                        else
                        {
                            iTravserseBackward = true;

                        }
                    }
                    else
                        iTravserseBackward = true;
                    j--;

                }
            }

            // The input array is sorted in place and the same reference returned, so the caller's
            // array is changed too.
            return iUnSortedArray;
        }
        /*
      * FUNCTION      :SortArray
      * DESCRIPTION   :Array Sort which generate output on bases on 
      * PARAMETERS    :Array,bool,int
      * RETURNS       :string
      */
        static string SortArray(ref double[] iUnSortedArray, bool onlyFinalSolution, int istartingPos = 1)
        {
            // Cleared here because the loop at the end appends every element followed by a comma;
            // for 3,1,2 the result is "1,2,3," with a trailing comma.
            sFinalSolution = "";
            iCounter = 0;
            int  iTotalLength = iUnSortedArray.Length;
            // istartingPos lets a caller skip the first passes, assuming the prefix before it is
            // already sorted; starting at 1 gives a full sort.
            for (int i = istartingPos; i < iUnSortedArray.Length; i++)

            {
                double key = iUnSortedArray[i];
                int j = i;
                int iBackward = i - 1;
                if (onlyFinalSolution == false)
                {
                    Matrixstring += cMatrixDesign.GenerateText("Key element value  is<u>[" + key + "]</u> now we will traverse toward left and  swap it with any large value ", iUnSortedArray.Length, "INFO2");
                    // Flags the key cell so the table renderer styles it with the KeyElement
                    // class, then the flag is cleared straight after so later tables show it
                    // plainly.
                    MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, iBackward + 1] = true;
                    MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[0, iBackward + 1] = "KeyElement";
                    Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(iUnSortedArray, 1, iTotalLength, 2);
                    MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, iBackward + 1] = false;

                }
                bool iTravserseBackward = false;
                while (!iTravserseBackward)
                {

                    // Only strictly larger values are shifted, so this overload always sorts
                    // ascending and equal values keep their order.
                    if (iBackward >= 0)
                    {
                        if (iUnSortedArray[iBackward] > key)
                        {
                            if (onlyFinalSolution == false)
                            {

                                Matrixstring += cMatrixDesign.GenerateText("Compare Key  value [" + key + "] with " + iUnSortedArray[iBackward] + " ,if key value is less than swap it ", iUnSortedArray.Length, "TextInfo");
                                // j tracks key's current index, so j - 1 and iBackward + 1 mark
                                // the pair of cells being compared for the renderer.
                                Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(iUnSortedArray, 1, iTotalLength, 0, j - 1, iBackward + 1);
                            }

                            iUnSortedArray[iBackward + 1] = iUnSortedArray[iBackward];

                            iUnSortedArray[iBackward] = key;
                            j = iBackward;
                            if (onlyFinalSolution == false)
                            {
                                Matrixstring += cMatrixDesign.GenerateText("Array after Swaping", iUnSortedArray.Length, "TextInfo");
                                Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(iUnSortedArray, 1, iTotalLength, 0, iBackward, iBackward + 1, "SortingValueSwapB", "SortingValueSwapB");
                            }
                        }
                        else
                        {
                            if (onlyFinalSolution == false)
                            {
                                Matrixstring += cMatrixDesign.GenerateText("Compare Key  value [" + key + "] with " + iUnSortedArray[iBackward] + " ,since key value is greater or equal so Iteration Stops  ", iUnSortedArray.Length, "TextInfo");
                                Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(iUnSortedArray, 1, iTotalLength, 0, 
                                j - 1, iBackward + 1);
                            }

                            iTravserseBackward = true;
                        }
                    }
                    else
                        iTravserseBackward = true;
                    iBackward--;

                }
                // The iteration note is skipped on the last pass; for five items passes 0 to 2 get
                // it and pass 3 does not.
                if (iCounter < (iTotalLength - 2) && onlyFinalSolution == false)
                {

                    Matrixstring += cMatrixDesign.GenerateText("At the end of " + cMatrixDesign.Position(iCounter) + " Iteration,<u> Key Element will move to  the  " + cMatrixDesign.Position(iCounter + 2) + " position </u>", iUnSortedArray.Length, "INFO3");
                }
                iCounter++;

            }
            // Marks every cell as sorted so the final table is styled uniformly; the answer-only
            // form builds no table and leaves the renderer's flags to its caller.
            for (int i = 0; i < iTotalLength; i++)
            {
                if (onlyFinalSolution == false)
                {
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, i] = true;

                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[0, i] = "NumberSorted";
                }

                sFinalSolution = sFinalSolution + iUnSortedArray[i] + ",";

            }
            if (onlyFinalSolution == false)
            {
                Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", iUnSortedArray.Length, "FinalAnswerHeading");
                Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(iUnSortedArray, 1, iTotalLength, 2);
            }

            return sFinalSolution;

        }
        /*
      * FUNCTION      :SortArray
      * DESCRIPTION   :Array Sort which generate output on bases on 
      * PARAMETERS    :string,int,bool
      * RETURNS       :string
      */
        public static string SortArray(string sUnSortedArray, int istartingPos = 1, bool onlyFinalSolution = false)
        {
            iCounter++;
            // Throws FormatException on an empty item or non-numeric text, so input must be plain
            // numbers without a trailing comma.
            double[] iUnSortedArray = Array.ConvertAll(sUnSortedArray.Split(','), double.Parse);
            // Two-row table for the opening display: row 0 is the 1-based position, row 1 the
            // value, so 5,3 shows positions 1,2 above 5,3.
            double[,] iUnSortedArrayMatrix = new double[2, iUnSortedArray.Length];
            for (int x = 0; x < iUnSortedArray.Length; x++)
            {
                iUnSortedArrayMatrix[0, x] = x + 1;
                iUnSortedArrayMatrix[1, x] = iUnSortedArray[x];
            }

            if (onlyFinalSolution == false)
            {
                // Resets the renderer's styling flags sized to the input before any table is
                // drawn, since the ref overload indexes them by column.
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(2, iUnSortedArray.Length);

            }

            if (onlyFinalSolution == false)
            {
                Matrixstring = "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iUnSortedArray.Length + " items as follow", iUnSortedArray.Length, "INFO4");
                Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(iUnSortedArrayMatrix, 2, iUnSortedArray.Length, 2);
            }
            SortArray(ref iUnSortedArray, onlyFinalSolution, istartingPos);
            if (onlyFinalSolution == false)
            {
                // The closing tag ends the solution table opened above.
                Matrixstring += "</table>";
            }
            if (onlyFinalSolution)
                return sFinalSolution;
            else

                return Matrixstring;

        }

    }
}
