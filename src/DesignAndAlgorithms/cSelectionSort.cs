/*
 * Selection-sorts a comma-separated list of integers and builds an HTML table narrating every
 * pass. Each pass takes the first unsorted position as key, scans the rest for the smallest value,
 * swaps it in if one is found, then marks that position NumberSorted in the static arrays of
 * CMatrixNewDesign, which InitalizeZeroClass prepares first. The caller gets the HTML, or with
 * OnlyFinalSolution the sorted values, each followed by a comma.
 */
using System;
using System.Linq;

namespace DesignAndAlgorithms
{
    static public class cSelectionSort
    {



        static public string SortArray(string sUnSortedArray, bool OnlyFinalSolution = false)
        {
            // int.Parse throws on any non-integer item; an empty input gives one empty item and
            // also throws.
            int[] arr = Array.ConvertAll(sUnSortedArray.Split(','), int.Parse);
            int iTotalArrayElement = arr.Length;

            // Row 0 holds 1-based positions and row 1 the values, for the input table.
            double[,] TempArr = new double[2, iTotalArrayElement];

            for (int z = 0; z < iTotalArrayElement; z++)
            {
                TempArr[0, z] = (z + 1);
                TempArr[1, z] = arr[z];
            }
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(2, arr.Length);

            string Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText($"Given string has total {arr.Length.ToString()} items as follow", iTotalArrayElement, "INFO4");
            Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(TempArr, 2, arr.Length, 2);


            // Only length - 1 passes run, because once those positions hold their minima the last
            // element must be the largest.
            for (int iPass = 0; iPass < (arr.Length - 1); iPass++)
            {

                Matrixstring += cMatrixDesign.GenerateText($"Now set element at  {cMatrixDesign.Position(iPass)} position as Current Minimum or Key Element", iTotalArrayElement, "INFO2");
           
                Matrixstring +=  MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr, 1, iTotalArrayElement, 0, iPass, -1);




                Matrixstring += cMatrixDesign.GenerateText($"Start traversing from {cMatrixDesign.Position(iPass + 1)} position and look minimum value than Key element", iTotalArrayElement, "INFO3");
                Matrixstring += cMatrixDesign.GenerateText($"Once all the elements traversed ,if any element found less than key element than swap it.", iTotalArrayElement, "INFO3");
                // iKey_pos tracks the index of the smallest value seen so far in this pass; the
                // strict greater-than test keeps the first of equal minima.
                int iKey_pos = iPass;
                // Example 3,1,2 at pass 0: n=1 finds 1 below 3, so the key moves to index 1; n=2
                // finds 2 not below 1; the swap gives 1,3,2, and pass 1 then gives 1,2,3.
                for (int n = (iPass + 1); n < arr.Length; n++)
                {
                    if (arr[iKey_pos] > arr[n])
                    {
                        // A narration row is added for each new minimum found, not just for the
                        // final one.
                        Matrixstring += cMatrixDesign.GenerateText($"Element at {cMatrixDesign.Position(n)} position is  minimum than Key element,so element {arr[n].ToString()} becomes the current minimum.Continue traversing till we reach the end of array look for next smaller value then {arr[n].ToString()}.", iTotalArrayElement, "TextInfo");
                        Matrixstring +=  MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr,1, iTotalArrayElement, 0, iPass, n,"SortingComparision","SortingValueSwapC");
                        iKey_pos = n;
                    }
                }
                // When no smaller value turned up, the key already holds the minimum and nothing
                // is swapped.
                if (iKey_pos != iPass)
                {
                    // The old key value is saved before arr[iPass] is overwritten so that it can
                    // move to iKey_pos.
                    int temp = arr[iPass];
                    Matrixstring += cMatrixDesign.GenerateText($"After  traversing all the element, Element at {cMatrixDesign.Position(iKey_pos)} position is  minimum than Key element  at {cMatrixDesign.Position(iPass)} position,so swap them", iTotalArrayElement, "INFO5");
                    arr[iPass] = arr[iKey_pos];
                    arr[iKey_pos] = temp;
                    Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr, 1, iTotalArrayElement, 0, iPass, iKey_pos,"SortingValueSwapB","SortingValueSwapB");
                }
                else
                {
                    Matrixstring += cMatrixDesign.GenerateText($"After  traversing all the element, None element found smaller than Key element ", iTotalArrayElement, "INFO3");
                    Matrixstring +=  MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.NewCreateMatrix(arr, 1, iTotalArrayElement, 0,  iPass, -1);
                }
             MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, iPass] = true;
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[0, iPass] = "NumberSorted";
            }
            // The pass loop never reaches the final index, so it is marked sorted here.
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[0, iTotalArrayElement - 1] = true;
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[0, iTotalArrayElement - 1] = "NumberSorted";

            Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", arr.Length, "FinalAnswerHeading");
            Matrixstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(arr, 1, iTotalArrayElement, 2);

            string sFinalString = "";
            for (int z = 0; z < arr.Length; z++)
            {
                sFinalString += $"{arr[z].ToString()},";
            }
            Matrixstring += "</table>";
            // The HTML is built in full even when only the plain list is returned.
            if (OnlyFinalSolution) return sFinalString;

            return Matrixstring;
        }
    }
}
