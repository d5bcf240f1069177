/*
 * Sorts a comma-separated list of numbers with a recursive quick sort and returns the result as
 * text with a trailing comma after every value. SortArray resets the shared substring marker and
 * hands the string to Sort_Array. Sort_Array parses the text, moves the median of the first,
 * middle and last values to the front as the pivot, and partitions the rest around it. It then
 * calls itself on the left and right parts as strings and joins their results around the pivot.
 * Lists of one or two values are returned directly without recursion.
 */
using System;
using System.Collections.Generic;

namespace DesignAndAlgorithms
{
    // Recursive quick sort using median of three as pivot

    public static class cQuickSort2
    {
        static string Matrixstring;
        enum eStringType_ { eFullString_, eLeftSubstring, eRightSubstring };
        /// <summary>
        /// Shared state, set to the full-string kind on entry and to the left or right kind just
        /// before each recursive call.
        /// </summary>
        static eStringType_ eStringType;
        /*
       * FUNCTION      :SortTwoNumbers
       * DESCRIPTION   :This function short two number passed to it
       * PARAMETERS    :2 doubles
       * RETURNS       :string;
       */
        // This function short two number passed to it

        static string SortTwoNumbers(double number1, double number2)
        {

          
                // Equal values keep their given order. The pair comes back without a trailing
                // comma, so the caller adds one.
                if (number1 > number2)
                {
                    return number2 + "," + number1;

                }
                else
                {
                    return number1 + "," + number2;

                }
            }
        /*
      * FUNCTION      :SortArray
      * DESCRIPTION   :Array Sort which generate output on bases on 
      * PARAMETERS    :string
      * RETURNS       :string
      */

        public static string SortArray(string sUnSortedArray)
        {
            // Resets the marker, so a new sort does not start with the kind left over from the
            // last recursive call of a previous sort.
            eStringType = eStringType_.eFullString_;
            return Sort_Array(sUnSortedArray);
        }
        /*
    * FUNCTION      :Sort_Array
    * DESCRIPTION   :Array Sort which generate output on bases on 
    * PARAMETERS    :string
    * RETURNS       :string
    */
        static string Sort_Array(string sUnSortedArray)
        {
            string sFinalSortedString = "";
            // An empty string or a non-numeric item makes double.Parse throw a FormatException.
            double[] iUnSortedArray = Array.ConvertAll(sUnSortedArray.Split(','), double.Parse);
            int iTotalLength = iUnSortedArray.Length;
            // One or two values need no partitioning and end the recursion.
            if (iTotalLength == 1)
                return iUnSortedArray[0] + ",";
            if (iTotalLength == 2)
            {
                cMaths.ArrangeInAscedingOrder(ref iUnSortedArray[0], ref iUnSortedArray[1]);
                return SortTwoNumbers(iUnSortedArray[0], iUnSortedArray[1]) + ",";
            }
            double firstnumber = iUnSortedArray[0];
            double lastnumber = iUnSortedArray[iTotalLength - 1];
            // Both branches give n / 2 in integer division. For example, 5 values give index 2 and
            // 6 values give index 3.
            int iMiddlepostion = (iTotalLength % 2 == 0) ? (iTotalLength / 2) : ((iTotalLength - 1) / 2);
            double middlenumber = iUnSortedArray[iMiddlepostion];
            double MinimumValuePos = cMaths.MinimumPos(firstnumber, middlenumber, lastnumber);
            double MaximumValuePos = cMaths.MaximumPos(firstnumber, middlenumber, lastnumber);

            // Positions 0, 1 and 2 add up to 3. When min and max are two different positions, the
            // median's position is what remains, e.g. 3 - 1 - 0 = 2.
            double MiddleValuPos = (3 - MinimumValuePos - MaximumValuePos);
            // Median goes to the front, minimum to the middle slot and maximum to the end. For
            // 5,9,1,7,3 the three values are 5, 1 and 3, so the array becomes 3,9,1,7,5 with pivot
            // 3.
            switch (MiddleValuPos)
            {
                case 0:
                    iUnSortedArray[0] = firstnumber;

                    break;
                case 1:
                    iUnSortedArray[0] = middlenumber;

                    break;
                case 2:
                    iUnSortedArray[0] = lastnumber;

                    break;
            }
            switch (MinimumValuePos)
            {
                case 0:
                    iUnSortedArray[iMiddlepostion] = firstnumber;

                    break;
                case 1:
                    iUnSortedArray[iMiddlepostion] = middlenumber;

                    break;
                case 2:
                    iUnSortedArray[iMiddlepostion] = lastnumber;

                    break;
            }
            switch (MaximumValuePos)
            {
                case 0:
                    iUnSortedArray[iTotalLength - 1] = firstnumber;

                    break;
                case 1:
                    iUnSortedArray[iTotalLength - 1] = middlenumber;

                    break;
                case 2:
                    iUnSortedArray[iTotalLength - 1] = lastnumber;

                    break;

            }
            double PivotPoint = iUnSortedArray[0];
            bool iIteration = true;
            int j = 1;
            // The left scan starts after index 0 where the pivot sits; k starts one before the end
            // because the last slot already holds a value not less than the pivot.
            int k = iUnSortedArray.Length - 2;

            while (iIteration)
            {

                iIteration = false;
                // This scan always finds a value, because the last slot holds the maximum of the
                // three, which is never below the pivot.
                for (int i = j; i < iTotalLength; i++)
                {
                    if (iUnSortedArray[i] >= PivotPoint)
                    {
                        j = i;
                        break;

                    }
                }
                // Ends at 0 when no value is below the pivot, so k is never left stale.
                for (int i = k; i >= 0; i--)
                {
                    if (iUnSortedArray[i] < PivotPoint || i == 0)
                    {
                        k = i;
                        break;
                    }
                }
                // Out-of-place pair: the value at j is not below the pivot and the value at k is,
                // so they swap. With 3,9,1,7,5 this swaps 9 and 1.
                if (k > j)
                {
                    iIteration = true;
                    double temp = iUnSortedArray[j];
                    iUnSortedArray[j] = iUnSortedArray[k];
                    iUnSortedArray[k] = temp;
                }
                else
                {
                    iIteration = false;
                    // Crossed scans: swapping the pivot into slot k leaves only smaller values to
                    // its left. In the example, 1,3,9,7,5 puts 3 at index 1.
                    double temp = iUnSortedArray[0];
                    iUnSortedArray[0] = iUnSortedArray[k];
                    iUnSortedArray[k] = temp;
                    string sleft = "";
                    for (int i = 0; i < k; i++)
                    {
                        sleft = sleft + (iUnSortedArray[i]) + ",";
                    }
                    // The left part is empty when k is 0, and is then skipped.
                    if (k > 0)
                    {
                        sleft = sleft.Remove(sleft.Length - 1, 1);
                        eStringType = eStringType_.eLeftSubstring;
                        sFinalSortedString += (Sort_Array(sleft)); ;
                    }
                    sFinalSortedString = sFinalSortedString + iUnSortedArray[k] + ",";
                    sleft = "";
                    // The right part always has at least the last element, since k stops at or
                    // before n - 2, so removing its final comma is safe.
                    for (int i = k + 1; i < iTotalLength; i++)
                    {
                        sleft = sleft + iUnSortedArray[i] + ",";

                    }
                    sleft = sleft.Remove(sleft.Length - 1, 1);
                    eStringType = eStringType_.eRightSubstring;

                    sFinalSortedString += (Sort_Array(sleft));
                    // The joined result is parsed back into the array, so the rebuilt string below
                    // holds the sorted order. In the example this is 1,3,5,7,9.
                    cMaths.RemoveLastChar(ref sFinalSortedString);
                    iUnSortedArray = Array.ConvertAll(sFinalSortedString.Split(','), double.Parse);
                    iTotalLength = iUnSortedArray.Length;

                }
            }
            // Rebuilds the text with a comma after each value, the same form every return uses, so
            // the caller's concatenation stays consistent.
            sFinalSortedString = "";
            for (int i = 0; i < iUnSortedArray.Length; i++)
            {

                sFinalSortedString = sFinalSortedString + iUnSortedArray[i] + ",";

            }
            return sFinalSortedString;
        }


        /// <summary>
        /// Returns false at the first value before MiddlePos that is greater than it. Otherwise it
        /// returns false at the first value after it, stopping before the last element, that is
        /// smaller.
        /// </summary>
        static bool Is_Sorted(int[] iUnSortedArray, int MiddlePos)
        {
            bool iIsSorted = true;
            for (int i = 0; i < MiddlePos; i++)
            {
                if (iUnSortedArray[i] > iUnSortedArray[MiddlePos])
                {
                    iIsSorted = false;
                    break;


                }
            }
            if (iIsSorted)
            {
                for (int i = MiddlePos + 1; i < iUnSortedArray.Length - 1; i++)
                {
                    if (iUnSortedArray[i] < iUnSortedArray[MiddlePos])
                    {
                        iIsSorted = false;
                        break;


                    }

                }
            }
            return iIsSorted;


        }
    }
}
