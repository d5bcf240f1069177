/*
 * Sorts a comma-separated list of integers in passes with a doubling block size, giving each block
 * to cInsertionSort.SortArray and joining what comes back. Each pass cuts the current values into
 * blocks of 2, then 4, 8 and so on, and folds any leftover values into the last block. It then
 * parses the joined output back into an array for the next pass, after resetting
 * cInsertionSort.iCounter to 0. The loop ends after the first pass that has a single block.
 */
using System;
using System.Collections.Generic;

namespace DesignAndAlgorithms
{
    public static class cDivideAndMerge
    {
        public static string SortArray( string sUnSortedArray)
        {
            string sTemp = "";
            // int.Parse throws on an empty or non-numeric entry, so an empty input string fails
            // here.
            int[] iUnSortedArray = Array.ConvertAll(sUnSortedArray.Split(','), int.Parse);
            if (iUnSortedArray.Length == 1)
                return iUnSortedArray[0].ToString() + ",";
            int iPower = 1;
            int iCink = Convert.ToInt16(Math.Pow(2, Convert.ToDouble(iPower)));
            // This is the number of whole blocks of iCink values. With 5 values and iCink 2 it is
            // 2, and the fifth value joins the last block.
            int iContainer = (iUnSortedArray.Length % iCink == 0) ? (iUnSortedArray.Length / iCink) : ((iUnSortedArray.Length - 1) / iCink);

            sUnSortedArray = "";
            cInsertionSort.iCounter = 0;
            while (iContainer >= 1)
            {
                for (int j = 0; j < iContainer; j++)
                {
                    string sValue = "";
                    for (int i = 0; i < iCink; i++)
                    {
                        sValue = sValue + iUnSortedArray[iCink * j + i].ToString() + ",";
                    }
                    // Leftover values past the whole blocks go into the last block of the pass, so
                    // none is dropped. With 5 values and blocks of 2, the second block is indexes
                    // 2, 3 and 4.
                    if (j == (iContainer - 1) && iContainer * iCink < iUnSortedArray.Length)
                    {
                        for (int i = (iContainer * iCink); i < iUnSortedArray.Length; i++)
                        {
                            sValue = sValue + (iUnSortedArray[i].ToString() + ",");
                        }

                    }
                    sValue = sValue.Remove(sValue.Length - 1, 1);
                    sTemp += cInsertionSort.SortArray(sValue, (iCink / 2), true);
                }
                // A pass with one block covered every value, so its joined output is returned
                // without the reparse below.
                if (iContainer == 1)
                    break;
                iPower = iPower + 1;
                iCink = Convert.ToInt32(Math.Pow(2, Convert.ToDouble(iPower)));
                int iMOD = iUnSortedArray.Length % iCink;
                // The last pass had two or more blocks, so at least one block of the doubled size
                // fits and iContainer stays 1 or more. A single value is returned before the loop.
                iContainer = (iMOD == 0) ? (iUnSortedArray.Length / iCink) : ((iUnSortedArray.Length - iMOD) / iCink);
                // The last character of the joined output is dropped before reparsing, because the
                // next pass needs integers separated by commas.
                sTemp = sTemp.Remove(sTemp.Length - 1, 1);
                iUnSortedArray = Array.ConvertAll(sTemp.Split(','), int.Parse);
                sTemp = "";
                cInsertionSort.iCounter = 0;
            }
            return sTemp;
        }
    }
}
