/*
 * Bubble-sorts a comma-separated list of integers and builds an HTML solution table that narrates
 * each comparison and swap. The input is shown with 1-based positions, then sorted in passes that
 * each shrink the unsorted range by one, with only the first five passes narrated in detail. After
 * each pass, the static arrays of CMatrixNewDesign mark the settled position NumberSorted, so
 * InitalizeZeroClass must run before the loop. The caller gets either the HTML or the bare sorted
 * list.
 */
using System;

namespace DesignAndAlgorithms
{
    static public class cBubbleSort
    {

       /// <summary>
       /// Being static, this holds the HTML of the most recent call; SortArray reassigns it at the
       /// start of every call.
       /// </summary>
       static string Matrixstring;
        static public string SortArray(string sUnSortedArray, int istartingPos=1,bool fullsolution=false)
        {
            // int.Parse throws on any item that is not an integer, including the single empty item
            // that an empty input produces.
            int[] arr = Array.ConvertAll(sUnSortedArray.Split(','), int.Parse);
            int iTotalArrayElement = arr.Length;
            // Row 0 holds 1-based positions and row 1 the values, so input 3,1,2 is shown as 1 2 3
            // above 3 1 2.
            double[,] TempArr = new double[2, arr.Length];

            int arrLen = iTotalArrayElement;
            for (int z = 0; z < iTotalArrayElement; z++)
            {
                TempArr[0, z] = (z + 1);
                TempArr[1, z] = arr[z];
            }

            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(2, iTotalArrayElement);
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName = new string[2, iTotalArrayElement];

            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText("Given string has total " + arr.Length.ToString() + " items as follow",arr.Length, "INFO4");
            Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(TempArr, 2, arrLen, 2);

            int pass = 0;
            int iCounter = 0;
            bool bShowComplete = false;
            bool bIfShow = false;
            // Passes counted below this limit are narrated in full; later passes emit one
            // continuation notice and then run silently.
            int iToActualDisplay = 5;

            while (iTotalArrayElement > 1)
            {

                // Each step compares a neighbour pair and moves a smaller right value leftwards,
                // so the largest value in range ends at index iTotalArrayElement - 1. Example
                // 3,1,2: pass 0 gives 1,3,2 then 1,2,3; pass 1 compares 1 and 2 and swaps nothing.
                for (int i = istartingPos; i < iTotalArrayElement; ++i)
                {
                   
                    int temp = arr[i];
                    int prev = i - 1;

                    bIfShow = false;
                    if (iCounter < iToActualDisplay || iTotalArrayElement < 1) bIfShow = true;

                    // bShowComplete keeps this notice to a single occurrence across all later
                    // passes.
                    if (!bIfShow && !bShowComplete)
                    {
                        Matrixstring +=  cMatrixDesign.GenerateText("Process Continue for another next " + (arrLen - iToActualDisplay + 1).ToString() + " iteration.", arr.Length, "Continues");
                        bShowComplete = true;    
                    }

                    if (bIfShow)
                    {
                        Matrixstring += cMatrixDesign.GenerateText("Compare two value [" + arr[prev].ToString() + ", " + temp.ToString() + "] if second value is less than swap it ", arr.Length, "TextInfo");
                        Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr, 1, arrLen,0, i, prev, "SortingComparision","SortingComparision");
                    }
                    if (temp < arr[prev])
                    {
                        if (bIfShow)
                            Matrixstring += cMatrixDesign.GenerateText("Swap them [" + arr[prev].ToString() + ", " + temp.ToString() + "]", arr.Length, "TextInfo");

                        arr[i] = arr[prev];
                        arr[prev] = temp;
                       
                        if (bIfShow)
                            Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr, 1, arrLen,0, i, prev,"SortingValueSwapB","SortingValueSwapB");
                    }
                }
                if (bIfShow)
                {
                    Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr, 1, arrLen,0, -1, -1,"SortingComparision","SortingComparision");
                    Matrixstring += cMatrixDesign.GenerateText("At the end of " + cMatrixDesign.Position( pass) + " Iteration, Element at the position " + cMatrixDesign.Position(iTotalArrayElement - 1) + " is sorted ,<u> Next Iteration will run till  " + cMatrixDesign.Position(iTotalArrayElement - 2) + " Element </u>", arr.Length, "INFO3");
                }
                // The last index of the current range is settled by this pass and is marked before
                // the range shrinks.
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, iTotalArrayElement - 1] = true;
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[0, iTotalArrayElement - 1] = "NumberSorted";
                iTotalArrayElement--;
                pass++;
                iCounter++;
            }

            string sFinalString = "";
            for (int z = 0; z < arr.Length; z++)
            {
                // Every value, including the last, is followed by a comma, so 1,2,3 becomes
                // "1,2,3,".
                sFinalString += $"{arr[z].ToString()},";
            }
            // The loop stops once one element remains, so index 0 is never marked inside it and is
            // marked here.
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, 0] = true;
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[0, 0] = "NumberSorted";
            Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer " , arr.Length, "FinalAnswerHeading");
            Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(arr, 1, arrLen, 2);
            Matrixstring += "</table>";
            // The HTML is built in full even when fullsolution asks for the plain list.
            if (fullsolution) return sFinalString;
            return Matrixstring;
        }
    }
}
