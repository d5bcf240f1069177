/*
 * Sorts non-negative integers from a comma-separated string by least-significant-digit radix sort
 * and renders each pass as HTML. Each pass extracts one decimal digit from every value and hands
 * that digit list to cCountingSort.SortArray in placement mode. It then uses the returned
 * destination indices to reorder the values. Because counting sort places equal digits stably, the
 * order from earlier passes survives, and after the last pass the array is fully sorted.
 */
using System;
using System.Linq;
using System.Web;
using MathAlgoLibrary;
using MathWebsiteDll.NewTableMatrix;

namespace DesignAndAlgorithms
{
    public static class cRadixSort
    {

        public static String SortArrayNew2(string sUnSortedArray, bool onlySolution = false)
        {
            int[] iUnSortedArray = sUnSortedArray.Split(',').Select(e => Int32.Parse(e)).ToArray();
            int l = iUnSortedArray.Length;
            // The number of passes equals the digit count of the largest value; for example, a
            // maximum of 472 gives 3 passes.
            int digitCount = cMaths.MaximumNumber(iUnSortedArray).ToString().Length;
            double[,] data = new double[2,iUnSortedArray.Length];
            string Matrixstring;
            
            int len1 = l;
            for (int j = 0; j < l; j++)
            {
                data[0, j] = j + 1;
                data[1, j] = iUnSortedArray[j];
            }

            

            CMatrixNewDesign.InitalizeZeroClass(2, l);
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iUnSortedArray.Length.ToString() + " items as follow", iUnSortedArray.Length, "INFO4");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(data, 2, len1, 2);
            


            double dLoopIteration = 0;
            for (int i = 0; i < digitCount; i++)
            {
                String temp = "";
                for (int j= 0; j < l; j++)
                {
                    int d = iUnSortedArray[j];
                    // Divides by 10 once per completed pass, so on pass i, d%10 is the i-th digit
                    // from the right. For example, 472 on pass 1 becomes 47 and then 7.
                    for (int kk = 0; kk < dLoopIteration; kk++)
                    {
                        d = (d - d % 10) / 10;
                    }
                    d = d % 10;
                    temp = temp + ((d%10).ToString()+",");
                    
                   
                }
                cMaths.RemoveLastChar(ref temp);

                #region for Count Sort Hyperlink
                cAddString.AddString("Elements at ", EColorName.Echartreuse);
                cAddString.AddString(cMatrixDesign.sDigitPosPlace[i], EColorName.EOrange_);
                cAddString.AddString(" place are ", EColorName.Echartreuse);
                cAddString.AddString(temp, EColorName.EChocolate_);
                if (dLoopIteration != 0)
                {
                    cAddString.AddString(" from above array.", EColorName.EYellow_);
                }


                Matrixstring += cAddString.AddStringToFinalStringOneLine(l, "OneLiner");
                #endregion
                Matrixstring += cMatrixDesign.GenerateText("<P>Using counting sort algo solve it <a  href =\"CountingSort.aspx?RadixSort=" + temp + "\" target =\"_blank\" > Click For Counting sort solution </a></P>", iUnSortedArray.Length, "INFO2");
                // Runs counting sort on the digits only to get the destination of each element.
                // Its HTML is not used, but the call also resets and marks the shared
                // CMatrixNewDesign highlight state that the render below uses.
                string tempSortedStr = cCountingSort.SortArray(temp, true);
                cMaths.RemoveLastChar(ref tempSortedStr);

                int[] valueSorted = tempSortedStr.Split(',').Select(e => Int32.Parse(e)).ToArray();                
                int[] iTempArray = new int[l];
                int l1 = 0;
                
                // The placement list was built from the last input element to the first, so l1
                // walks forward while j walks backward. Example: 21,13,11 gives digits 1,3,1 and
                // the list 1,2,0, which produces 21,11,13.
                for (int j = valueSorted.Length - 1; j >= 0 ; j--)
                {
                    iTempArray[valueSorted[l1]] = iUnSortedArray[j];
                    l1 = l1 + 1;
                }
                for (int j = 0; j < valueSorted.Length; j++)
                {
                    iUnSortedArray[j] = iTempArray[j];
                }

                Matrixstring += CMatrixNewDesign.CreateMatrix2(iTempArray, 1, iTempArray.Length, 2);

                cAddString.AddString("Now Elements at ", EColorName.EOrange_);
                // dLoopIteration always equals i here; it is converted to int to index the place
                // label.
                cAddString.AddString(cMatrixDesign.sDigitPosPlace[int.Parse(dLoopIteration.ToString())], EColorName.EYellow_);
                cAddString.AddString(" place are sorted " , EColorName.EOrange_);                

                Matrixstring += cAddString.AddStringToFinalStringOneLine(l, "OneLiner");
                dLoopIteration = dLoopIteration + 1;

            }
            Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", iUnSortedArray.Length, "FinalAnswerHeading");
            Matrixstring += CMatrixNewDesign.CreateMatrix2(iUnSortedArray, 1, l, 2);
            Matrixstring += "</table>";
            string tempS = "";
            for (int j = 0; j < l; j++)
            {
                tempS = tempS + iUnSortedArray[j].ToString() + ",";
            }
            // Returns the sorted values as a comma-terminated string when onlySolution is set,
            // otherwise the HTML table.
            if (onlySolution)
            {
                return tempS;
            }
            else
            {
                return Matrixstring;
            }
        }
        
        public class SortWithNumberLen_
        {
            public int[] ArraySize;
        }
    }
}
