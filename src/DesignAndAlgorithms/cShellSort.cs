/*
 * Renders Shell sort of a comma-separated integer list as an HTML walkthrough. It starts with a
 * gap of floor(n/2) and halves the gap after each pass. For each gap, every chain of positions i,
 * i+gap, i+2·gap, … is collected, shown highlighted, sorted with cInsertionSort.SortArray, and
 * written back into the chain's positions. The last pass uses gap 1 and sorts the whole array as
 * one chain. Highlighting goes through the shared CMatrixNewDesign bZeroMatrix and sClassName
 * arrays, which are set before each render and cleared after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MathAlgoLibrary;
using MathWebsiteDll.NewTableMatrix;

namespace DesignAndAlgorithms
{
    public static class cShellSort
    {
        public static String SortArray(string sUnSortedArray, bool Fullsolution = false)
        {
            int[] iUnSortedArray = sUnSortedArray.Split(',').Select(e => Int32.Parse(e)).ToArray();
            int l = iUnSortedArray.Length;
            // Floor of l/2. A single-element list gives 0, so no pass runs and the input is
            // returned unchanged.
            int gap = l % 2 == 0 ? l / 2 : (l - 1) / 2;
            bool bReturn = false;
            string Matrixstring;

            double[,] data = new double[2, iUnSortedArray.Length];
            int len1 = l;
            for (int j = 0; j < l; j++)
            {
                data[0, j] = j + 1;
                data[1, j] = iUnSortedArray[j];
            }

            CMatrixNewDesign.InitalizeZeroClass(2, len1);
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iUnSortedArray.Length.ToString() + " items as follow", iUnSortedArray.Length, "INFO4");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(data, 2, len1, 2);
            Matrixstring += cMatrixDesign.GenerateText("NOTE:Now will take element  at certain gaps and gradually reduce gap  ", l, "INFO3");


            cAddString.AddString("First gap will be at ", EColorName.Echartreuse);
            cAddString.AddString("arraysize/2 ", EColorName.EChocolate_);
            cAddString.AddString(",then at ", EColorName.Echartreuse);
            cAddString.AddString("arraysize/4 ", EColorName.EChocolate_);
            cAddString.AddString(",then at ", EColorName.Echartreuse);
            cAddString.AddString("arraysize/8 ", EColorName.EChocolate_);
            cAddString.AddString("and so on till gap become one", EColorName.Echartreuse);
            Matrixstring += cAddString.AddStringToFinalStringOneLine(l, "OneLiner");

            
            cAddString.AddString("In this case there are ", EColorName.EOrange_);
            cAddString.AddString(l.ToString(), EColorName.EChocolate_);
            cAddString.AddString(" elements ,First gap will be Floor of  ", EColorName.EOrange_);
            cAddString.AddString(l.ToString() + "/2", EColorName.EChocolate_);
            cAddString.AddString("=", EColorName.EOrange_);
            cAddString.AddString(gap.ToString(), EColorName.EChocolate_);


            Matrixstring += cAddString.AddStringToFinalStringOneLine(l, "OneLiner");

            bool First = true;
            // bReturn stops the loop after the gap-1 pass. Halving 1 would also give 0, which ends
            // the loop as well.
            while (!bReturn && gap > 0)
            {
                if (gap == 1)
                {
                    bReturn = true;
                }

               
                // Marks positions already covered by a chain in this pass. Chains started at 0
                // through gap-1 cover every position, so later start points are all skipped.
                bool[] LineDone  = new bool[l];
                bool StartMesg = false;
                for (int i = 0; i < l; i++)
                {
                    if (!LineDone[i])
                    {
                        string TrakingElement = "";
                        string TrakingValue = "";

                        for (int j = i; j < l; j=j+gap)
                        {                         

                            
                            // The guard depends only on i. Because gap ≤ l/2, every chain start
                            // below gap satisfies i+gap < l, so chains processed here hold at
                            // least two elements.
                            if (i + gap >= l)
                            {
                                break;
                            }
                            // Records 1-based positions in TrakingElement and the current values
                            // in TrakingValue while highlighting each chain cell.
                            LineDone[j] = true;

                            TrakingElement = TrakingElement + (j + 1).ToString() + ",";
                            TrakingValue = TrakingValue + iUnSortedArray[j].ToString() + ",";

                            CMatrixNewDesign.bZeroMatrix[0, j] = true;
                            CMatrixNewDesign.sClassName[0, j] = "SortingComparision";
                        }

                       


                        // Once the first gap's pass is done, this message is repeated before every
                        // chain of later passes.
                        if (!First)
                        {
                            cAddString.AddString(" Next, gap will be Floor of  ", EColorName.EOrange_);
                            cAddString.AddString(l.ToString() + "/2", EColorName.EChocolate_);
                            cAddString.AddString("=", EColorName.EOrange_);
                            cAddString.AddString(gap.ToString(), EColorName.EChocolate_);
                            Matrixstring += cAddString.AddStringToFinalStringOneLine(l, "OneLiner");
                        }
                        // Within one gap, the "Take Next Elements" line appears before every chain
                        // except the first.
                        if (StartMesg)
                        {
                            Matrixstring += cMatrixDesign.GenerateText("Take Next Elements with gap " + gap.ToString(), l, "INFO4");
                        }

                        StartMesg = true;

                        // Shows the array with the current chain highlighted, then clears those
                        // cell flags before the chain is sorted.
                        Matrixstring += CMatrixNewDesign.CreateMatrix2(iUnSortedArray, 1, l, 2);
                        for (int j = i; j < l; j = j + gap)
                        {
                            if (i + gap >= l)
                            {
                                break;
                            }  
                            CMatrixNewDesign.bZeroMatrix[0, j] = false;
                        }
                        TrakingValue = TrakingValue.Remove(TrakingValue.Length - 1, 1);
                        string fullSolutionLink = "  <a  href = \"InsertionSort.aspx?InsertionSort=" + TrakingValue + "\" target =\"_blank\" > FullSolution </a>";
                        cAddString.AddString("Apply Insertion or bubble sort and sort them  ", EColorName.EOrange_);
                        cAddString.AddString(TrakingValue, EColorName.EChocolate_);
                        cAddString.AddString(fullSolutionLink, EColorName.EPink_);
                        Matrixstring += cAddString.AddStringToFinalStringOneLine(l, "OneLiner");

                        // The sorted chain values are parsed below after one trailing character is
                        // removed, so the returned string is treated as comma-terminated.
                        String temp = cInsertionSort.SortArray(TrakingValue, 1, true);

                        // Resets the shared highlight state before marking the written-back chain
                        // cells.
                        CMatrixNewDesign.InitalizeZeroClass(2, len1);

                        TrakingElement =  TrakingElement.Remove(TrakingElement.Length - 1, 1);
                        temp = temp.Remove(temp.Length - 1, 1);
                        int[] Elements_ = TrakingElement.Split(',').Select(e => Int32.Parse(e)).ToArray();
                        int[] NewValue = temp.Split(',').Select(e => Int32.Parse(e)).ToArray();

                        // Elements_ holds 1-based positions, hence the -1. NewValue[jj] is written
                        // back in chain order, so the smallest value lands at the chain's first
                        // position. Example: 5,4,3,2,1 with gap 2 has the chain at positions 1,3,5
                        // with values 5,3,1, which becomes 1,4,3,2,5.
                        for (int jj = 0; jj < Elements_.Length; jj++)
                        {
                            CMatrixNewDesign.bZeroMatrix[0, Elements_[jj]-1] = true;
                            CMatrixNewDesign.sClassName[0, Elements_[jj]-1] = "SortingComparision";
                            // Cells whose value changed get a different class from cells that kept
                            // their value.
                            if (iUnSortedArray[Elements_[jj] - 1] != NewValue[jj])
                            {
                                CMatrixNewDesign.sClassName[0, Elements_[jj]-1] = "SortingValueSwapB";
                            }
                            iUnSortedArray[Elements_[jj]-1] = NewValue[jj];

                        }
                        Matrixstring += cMatrixDesign.GenerateText("After applying Insertion or bubble sort Array become " , l, "INFO3");
                        Matrixstring += CMatrixNewDesign.CreateMatrix2(iUnSortedArray, 1, l, 2);
                        for (int jj = 0; jj < Elements_.Length; jj++)
                        {
                            CMatrixNewDesign.bZeroMatrix[0, Elements_[jj] -  1] = false;
                        }
                        
                    }
                }
                First = false;
                // Halves the gap with floor, e.g. 5, then 2, then 1.
                gap = (gap % 2 == 0) ? gap / 2 : (gap - 1) / 2;   //divide by two and take floor            
            }

            // Builds the comma-terminated value list and marks every cell as sorted for the final
            // row.
            string tempString = "";
            for (int i = 0; i < iUnSortedArray.Length; i++)
            {
                tempString = tempString + iUnSortedArray[i].ToString() + ",";
                CMatrixNewDesign.bZeroMatrix[0, i] = true;
                CMatrixNewDesign.sClassName[0, i] = "NumberSorted";
            }

            Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", iUnSortedArray.Length, "FinalAnswerHeading");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(iUnSortedArray, 1, l, 2);
            Matrixstring += "</table>";
            // Here the flag named Fullsolution selects the plain value string; without it, the
            // HTML table is returned.
            if (Fullsolution)
            {
                return tempString;
            }
            else
            {
                return Matrixstring;
            }
        }
    }
}
