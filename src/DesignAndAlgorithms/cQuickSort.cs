/*
 * Sorts a comma-separated list of numbers with a recursive quicksort and writes every step as HTML
 * tables into the static Matrixstring through cMatrixDesign. SortArray resets the shared static
 * state, runs Sort_Array on the whole list and closes the last table. It then returns either the
 * sorted list or the HTML. Sort_Array handles one or two values directly. For more values it takes
 * a median of three as the pivot, partitions with two pointers and recurses on the left and right
 * parts, setting eStringType before each call so the messages name the part being sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DesignAndAlgorithms
{
    public static class cQuickSort
    {
        /// <summary>
        /// Collects the HTML of the whole run across all recursive calls. Each Sort_Array call
        /// closes the open table and opens its own.
        /// </summary>
        static string Matrixstring;
        enum eStringType_ { eFullString_, eLeftSubstring, eRightSubstring };
        /// <summary>
        /// Tells a Sort_Array call whether it works on the whole input, a left part or a right
        /// part. This only changes the message text, and deeper calls overwrite it, so callers set
        /// it right before each recursive call.
        /// </summary>
        static eStringType_ eStringType;
        /// <summary>
        /// Returns the smaller value first, with no trailing comma: 7 and 3 give "3,7". Equal
        /// values keep their order.
        /// </summary>
        static string SortTwoNumbers(double a, double b)
        {
            if (a > b)
                return (b.ToString() + "," + a.ToString());
            else
                return (a.ToString() + "," + b.ToString());
        }
        /// <summary>
        /// When FullSolution is true this returns the sorted values as a list ending in a comma;
        /// otherwise it returns the HTML trace. Both static fields are reset first, because they
        /// keep their values from the previous run.
        /// </summary>
        public static string SortArray(string sUnSortedArray, bool FullSolution = false)
        {
            eStringType = eStringType_.eFullString_;
            Matrixstring = "";
            string Answer = Sort_Array(sUnSortedArray, true);
            // Closes the table left open by the last Sort_Array call.
            Matrixstring += "</table>";
            if (FullSolution)
                return Answer;
            return Matrixstring;
        }
        static string Sort_Array(string sUnSortedArray, bool bisMainstring = false)
        {
            // Only the first call of a run finds Matrixstring empty. Every later call closes the
            // table still open before starting its own.
            if (Matrixstring != "")
                Matrixstring += "</table>";
            Matrixstring += "<table class=\"SolutionTable\">";
            string sTemp = "";
            double[] iUnSortedArray = Array.ConvertAll(sUnSortedArray.Split(','), double.Parse);
            double[] iSortedArray;
            int Size = iUnSortedArray.Length;
            int[] RowHeading = new int[Size];
            // One-based column headings for the index row.
            for (int i = 0; i < RowHeading.Length; i++) RowHeading[i]= i + 1;

            #region "Termination cases"
            switch (Size)
            {
                case 1:
                    {
                        switch (eStringType)
                        {
                            case eStringType_.eFullString_:
                                Matrixstring += cMatrixDesign.GenerateText("Given string has only 1 element " + iUnSortedArray[0].ToString() + " .", iUnSortedArray.Length, "INFO4");
                                break;
                            case eStringType_.eLeftSubstring:
                                Matrixstring += cMatrixDesign.GenerateText("Left substring has only 1 element " + iUnSortedArray[0].ToString() + " Left sorting stops,Now start with right substring.", iUnSortedArray.Length, "INFO4");
                                break;
                            case eStringType_.eRightSubstring:
                                Matrixstring += cMatrixDesign.GenerateText("right substring has only 1 element " + iUnSortedArray[0].ToString() + " . so "+ ((bisMainstring)? "String is sorted.": "Substring is sorted"), iUnSortedArray.Length, "INFO4");
                                break;
                        }
                        // Every return path ends the list with a comma, so the caller can join
                        // parts by plain concatenation.
                        return iUnSortedArray[0].ToString() + ",";

                    }
                case 2:
                    {
                        switch (eStringType)
                        {
                            case eStringType_.eFullString_:
                                Matrixstring += cMatrixDesign.GenerateText("Given string has  2 element compare both and  arrange them ", iUnSortedArray.Length, "INFO4");
                                break;
                            case eStringType_.eLeftSubstring:
                                Matrixstring += cMatrixDesign.GenerateText("Left substring has  2 element compare both and  arrange them ", iUnSortedArray.Length, "INFO4");
                                break;
                            case eStringType_.eRightSubstring:
                                Matrixstring += cMatrixDesign.GenerateText("right substring has 2 element  compare both and  arrange them", iUnSortedArray.Length, "INFO4");
                                break;
                        }
                        cMaths.ArrangeInAscedingOrder(ref iUnSortedArray[0], ref iUnSortedArray[1]);
                        Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading,0,-1,-1, "ArrayIndex", "ArrayIndex");
                        Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, 0, -1, -1, "SortingValueSwap", "SortingValue");
                        // This call only adds a one-element message table to Matrixstring. Its
                        // return value is not used.
                        Sort_Array(iUnSortedArray[0].ToString());
                        // SortTwoNumbers orders the pair itself, so the returned pair is ascending
                        // either way: 7,3 returns "3,7,".
                        return SortTwoNumbers(iUnSortedArray[0], iUnSortedArray[1]) + ",";
                    }
            }
            #endregion

            // if bounty consition does not met call it recursive with left and right segment
            switch (eStringType)
            {
                case eStringType_.eFullString_:
                    Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iUnSortedArray.Length.ToString() + " items as follow", iUnSortedArray.Length, "INFO4");
                    break;
                case eStringType_.eLeftSubstring:
                    Matrixstring += cMatrixDesign.GenerateText("Left substring has total " + iUnSortedArray.Length.ToString() + " items as follow", iUnSortedArray.Length, "INFO4");
                    break;
                case eStringType_.eRightSubstring:
                    Matrixstring += cMatrixDesign.GenerateText("right substring has total " + iUnSortedArray.Length.ToString() + " items as follow", iUnSortedArray.Length, "INFO4");
                    break;
            }
            Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, 0, -1, -1, "SortingValueSwap", "SortingValue");
            
            double A = iUnSortedArray[0];
            double B = iUnSortedArray[Size -1];
            // Both branches give Size divided by two, rounded down: 5 gives 2 and 4 gives 2.
            int MiddlePos = (Size % 2 == 0) ? ((Size) / 2) : (Size - 1) / 2; 
            double C = iUnSortedArray[MiddlePos];
            double PosA = cMaths.MinimumPos(A, C, B);
            double PosB = cMaths.MaximumPos(A, C, B);
            // The switches below map 0 to A, 1 to C and 2 to B. When PosA and PosB are two
            // different indexes among these, taking their sum from 3 leaves the third: PosA 2 and
            // PosB 0 give PosC 1.
            double PosC = 3- PosA- PosB ;
            // Only the first, middle and last positions get a class name; the other entries stay
            // null.
            string[] ColorCoding = new string[Size];
            ColorCoding[0] = "SortingComparision";
            ColorCoding[Size-1] = "SortingComparision";
            ColorCoding[MiddlePos] = "SortingComparision";
            Matrixstring += cMatrixDesign.GenerateText("Get First ,Middle and Last Element from Array see the array below ", iUnSortedArray.Length, "INFO2");
            Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, ColorCoding);

            // The switches below put the PosC value at index 0, the PosA value at MiddlePos and
            // the PosB value at Size-1, and index 0 then serves as the pivot. With 9,4,1 and PosA
            // 2, PosB 0, the array becomes 4,1,9 and the pivot is 4.
            Matrixstring += cMatrixDesign.GenerateText("Compare these three value and place largest value at End, smallest at Middle and remaining value at First position ,Check the updated array below", iUnSortedArray.Length, "INFO3");
           
            
            // arrage bountried condtiion
            switch (PosC)
            {
                case 0:
                    iUnSortedArray[0] = A;
                    break;
                case 1:
                    iUnSortedArray[0] = C;
                    break;
                case 2:
                    iUnSortedArray[0] = B;
                    break;
            }
            switch (PosA)
            {
                case 0:
                    iUnSortedArray[MiddlePos] = A;
                    break;
                case 1:
                    iUnSortedArray[MiddlePos] = C;
                    break;
                case 2:
                    iUnSortedArray[MiddlePos] = B;
                    break;
            }
            switch (PosB)
            {
                case 0:
                    iUnSortedArray[Size - 1] = A;
                    break;
                case 1:
                    iUnSortedArray[Size - 1] = C;
                    break;
                case 2:
                    iUnSortedArray[Size - 1] = B;
                    break;
            }
           
            Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, ColorCoding);
            Matrixstring += cMatrixDesign.GenerateText("Now First Element will be called a pivot element ", iUnSortedArray.Length, "INFO3");
            Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, 0 , -1 ,0 , "KeyElement", "SortingValue");

            Matrixstring += cMatrixDesign.GenerateText("Now take two pointer one at 2 place and other on last place ", iUnSortedArray.Length, "INFO3");
            Matrixstring += cMatrixDesign.GenerateText("First pointer will move from left to right and other right to left", iUnSortedArray.Length, "INFO3");
            Matrixstring += cMatrixDesign.GenerateText("First pointer will look  for value larger than pivot other will look for smaller value than pivot", iUnSortedArray.Length, "INFO3");
            Matrixstring += cMatrixDesign.GenerateText("Procedure will stop when pointer crosses each other ", iUnSortedArray.Length, "INFO3");
            
            // rearrange elements accoring to pivot/element
            double PivotElememt = iUnSortedArray[0];
            // LeftPointer and RightPointer carry over between passes, so each scan resumes where
            // it stopped. The left scan includes values equal to the pivot, while the right scan
            // stops on values strictly smaller, or at index 0.
            bool isChange =true;
            // The left scan starts just past the pivot. RightPointer starts at Size-2 and only
            // moves down, so it never goes beyond Size-2.
            int LeftPointer = 1;
            int RightPointer =iUnSortedArray.Length - 2;
            while (isChange)
            {
                isChange = false;
                for (int i = LeftPointer; i < Size; i++)
                {
                    if (iUnSortedArray[i] >= PivotElememt)
                    {
                        LeftPointer = i;
                        break;
                    }
                }
                // If no smaller value exists, the scan ends at index 0, the pivot itself, so
                // RightPointer never keeps a stale value.
                for (int i = RightPointer; i >= 0; i--)
                {
                    if (iUnSortedArray[i] < PivotElememt || i == 0)
                    {
                        RightPointer = i;
                        break;
                    }
                }
                // The pointers have not crossed, so the larger value on the left and the smaller
                // value on the right are swapped, and both scans continue from where they stopped.
                if (RightPointer > LeftPointer)
                {
                    ColorCoding = new string[Size];
                    ColorCoding[0] = "KeyElement";
                    ColorCoding[LeftPointer] = "LargerValue";
                    ColorCoding[RightPointer] = "SmallerValue";
                    Matrixstring += cMatrixDesign.GenerateText("Larger value while traversing from Left is " + iUnSortedArray[LeftPointer].ToString() + " at position " + (LeftPointer + 1).ToString(), iUnSortedArray.Length, "LargerValueText");
                    Matrixstring += cMatrixDesign.GenerateText("Smaller value while traversing from right is " + iUnSortedArray[RightPointer].ToString() + " at position " + (RightPointer + 1).ToString(), iUnSortedArray.Length, "SmallerValueText");
                    Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, ColorCoding);
                    isChange = true;
                    double Temp = iUnSortedArray[LeftPointer];
                    iUnSortedArray[LeftPointer] = iUnSortedArray[RightPointer];
                    iUnSortedArray[RightPointer] = Temp;
                    ColorCoding[LeftPointer] = "SortingComparision";
                    ColorCoding[RightPointer] = "SortingComparision";
                    Matrixstring += cMatrixDesign.GenerateText("Swap both the values  see the updated array below", iUnSortedArray.Length, "INFO3");
                    Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, ColorCoding);
                    Matrixstring += cMatrixDesign.GenerateText("Again start finding large value from left to right and  smaller from right to left  ", iUnSortedArray.Length, "INFO2");
                }
                else
                {
                    // The pointers met or crossed. Swapping index 0 with RightPointer puts the
                    // pivot in its final place. With 4,1,9 the left scan stops at 2 and the right
                    // scan at 1, so the swap gives 1,4,9: left part 1, pivot 4, right part 9.
                    ColorCoding = new string[Size];
                    ColorCoding[0] = "KeyElement";
                    ColorCoding[LeftPointer] = "LargerValue";
                    ColorCoding[RightPointer] = "SmallerValue";
                    Matrixstring += cMatrixDesign.GenerateText("Larger value while traversing from Left is " + iUnSortedArray[LeftPointer].ToString() + " at position " + (LeftPointer + 1).ToString(), iUnSortedArray.Length, "LargerValueText");
                    Matrixstring += cMatrixDesign.GenerateText("Smaller value while traversing from right is " + iUnSortedArray[RightPointer].ToString() + " at position " + (RightPointer + 1).ToString(), iUnSortedArray.Length, "SmallerValueText");
                    Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, ColorCoding);
                    Matrixstring += cMatrixDesign.GenerateText("But larger value and smaller value pointer has crossed each other therfore procedure stop here."
                        , iUnSortedArray.Length, "CrossedEachOther");
                    Matrixstring += cMatrixDesign.GenerateText("Now replace smaller value with pivot element   ", iUnSortedArray.Length, "INFO3");
                    isChange = false;
                    double Temp = iUnSortedArray[0];
                    iUnSortedArray[0] = iUnSortedArray[RightPointer];
                    iUnSortedArray[RightPointer] = Temp;
                    ColorCoding = new string[Size];
                    ColorCoding[0] = "SmallerValue";
                    ColorCoding[LeftPointer] = "LargerValue";
                    ColorCoding[RightPointer] = "KeyElement";
                    Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, ColorCoding);
                    Matrixstring += cMatrixDesign.GenerateText("Now all the element  before pivot element <u> " + Temp.ToString() + "</u> are smaller and after pivot elemnet are larger.But not sorted  ", iUnSortedArray.Length, "INFO1");
                    Matrixstring += cMatrixDesign.GenerateText("Now divide array in two parts left array befor pivot elemet <u> " + Temp.ToString() + "</u> and " +
                        "right array after pivot and apply same procedure on both,do this recursively till array is not sorted  ", iUnSortedArray.Length, "INFO1");

                    string Temp1 = "";

                    // The left part holds indexes 0 to RightPointer-1, the values now before the
                    // pivot.
                    for (int i = 0; i < RightPointer; i++)  // 0 to off set
                    {
                        Temp1 = Temp1 + iUnSortedArray[i].ToString() + ",";
                    }
                    // The left part is empty when RightPointer is 0, and is then skipped.
                    if (RightPointer > 0)
                    {
                        Temp1 = Temp1.Remove(Temp1.Length - 1, 1);
                        eStringType = eStringType_.eLeftSubstring;
                        sTemp = sTemp + Sort_Array(Temp1);
                    }
                    // The pivot is already in its final place, so it is appended between the two
                    // sorted parts.
                    sTemp = sTemp + (iUnSortedArray[RightPointer].ToString() + ",");
                    Temp1 = "";
                    
                    // The right part runs from RightPointer+1 to the end.
                    for (int i = RightPointer + 1; i < Size; i++)  // pivot+1 to end
                    {
                        Temp1 = Temp1 + iUnSortedArray[i].ToString() + ",";
                    }
                    // Closes the table left open by the left recursion and starts a new one for
                    // the split view.
                    Matrixstring += "</table>";
                    Matrixstring += "<table class=\"SolutionTable\">";
                    Matrixstring += cMatrixDesign.GenerateText("String with left substring and  right sub string", iUnSortedArray.Length, "INFO5");
                    Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    ColorCoding = new string[Size];
                    for (int i=0; i <Size ; i++)
                    {
                        if (i <RightPointer )
                            ColorCoding[i] = "SmallerValue" ;
                        else if (i == RightPointer)
                            ColorCoding[i] = "KeyElement";
                        else
                            ColorCoding [i] = "LargerValue";
                    }
                    Matrixstring += cMatrixDesign.GenerateNumRow(iUnSortedArray,ColorCoding);
                    // Temp1 is never empty here, because RightPointer is at most Size-2 and index
                    // Size-1 always lands in the right part, so removing its trailing comma cannot
                    // fail.
                    Temp1 = Temp1.Remove(Temp1.Length-1, 1);
                    // This is set again because the left recursion may have changed the shared
                    // eStringType.
                    eStringType = eStringType_.eRightSubstring;
                    sTemp = sTemp + Sort_Array(Temp1);
                    Matrixstring += "</table>";
                    Matrixstring += "<table class=\"SolutionTable\">";
                    // sTemp joins the left result, the pivot and the right result, each ending in
                    // a comma. The trailing comma has to go before Split, or double.Parse would
                    // get an empty last entry and throw.
                    cMaths.RemoveLastChar(ref sTemp);
                    iUnSortedArray = Array.ConvertAll(sTemp.Split(','), double.Parse);
                    Size = iUnSortedArray.Length;
                    // bisMainstring is true only for the call made by SortArray, so only the whole
                    // input gets the final-answer heading.
                    if (bisMainstring)
                        Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", iUnSortedArray.Length, "FinalAnswerHeading");
                    else
                        Matrixstring += cMatrixDesign.GenerateText("Sorted substring is given below ", iUnSortedArray.Length, "INFO3");
                    Matrixstring += cMatrixDesign.GenerateNumRow(RowHeading, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    Matrixstring += cMatrixDesign.GenerateNumRow<double>(iUnSortedArray, 0, -1, -1, "SortingValueSwap", "SortingValue");

                }
            }
            // Rebuilds the result with a comma after every value, the format shared by every
            // return path.
            sTemp = "";
            for (int i = 0; i < iUnSortedArray.Length; i++)
            {
                sTemp += iUnSortedArray[i].ToString() + ",";
            }
            return sTemp;
        }
        

        /// <summary>
        /// Returns false as soon as a value before MiddlePos is greater than the value at
        /// MiddlePos, or a value after it, up to index Length-2, is smaller.
        /// </summary>
        static bool Is_Sorted(int[] iUnSortedArray, int MiddlePos)
        {
            bool isSorted = true;
            for (int i = 0; i < MiddlePos; i++)
            {
                if (iUnSortedArray[i] > iUnSortedArray[MiddlePos])
                {
                    isSorted = false;
                    break;
                }
            }
            if (isSorted)
            {
                for (int i = MiddlePos + 1; i < iUnSortedArray.Length - 1; i++)
                {
                    if (iUnSortedArray[i] < iUnSortedArray[MiddlePos])
                    {
                        isSorted = false;
                        break;
                    }
                }
            }
            return isSorted;
        }
    }
}
