/*
 * Builds an HTML walkthrough of bucket sort for a comma-separated list of integers, or returns
 * only the sorted list. SortArray parses the input, makes buckets of width Interval starting at
 * the rounded-down minimum, puts each value in its bucket and renders them through BucketInfo. It
 * then sorts each non-empty bucket with cInsertionSort.SortArray and renders the buckets again.
 * The static bucketBeforeSorting array carries each bucket's unsorted contents from SortArray into
 * that second BucketInfo call, so the four-column form of BucketInfo depends on SortArray having
 * filled it first.
 */
using System;
using System.Linq;
using System.Web;
using MathWebsiteDll.NewTableMatrix;
using MathAlgoLibrary;
namespace DesignAndAlgorithms
{
    public static class cBucketSort
    {
        /// <summary>
        /// Holds each bucket's contents before sorting, one comma-joined string per bucket.
        /// SortArray replaces it on every call, and the FullSolution links in BucketInfo read it,
        /// so the array must have at least as many entries as the Bucket_ array passed there.
        /// </summary>
        public static string[] bucketBeforeSorting;
        /// <summary>
        /// Returns table rows only, with no table tag: a header row, then one row per entry of
        /// Bucket_. BucketRange_ must have at least as many entries as Bucket_. iColumnCount 3
        /// gives number, range and elements; 4 adds a Solution column.
        /// </summary>
        public static String BucketInfo(string[] BucketRange_, string[] Bucket_, int iColumnCount, bool bAfterSorting = false)
        {

            // Sets the colspan of the elements cell so that both layouts span six columns: 1+1+4
            // for three columns and 1+1+3+1 for four, matching the width of 6 used for the text
            // rows.
            int columnCount = (iColumnCount == 3) ? 4 : 3;

            string tableStr = "<tr>";
            tableStr += "<th class = \"TopHeader\">S No A</th>";
            tableStr += "<th  +  class = \"TopHeader\">Bucket Range</th>";
            if (bAfterSorting)
            {
                tableStr += "<th  colspan = " + columnCount.ToString() + " class = \"TopHeader\"> Elements in each bucket after sorting</th>";
            }
            else
            {
                tableStr += "<th  colspan = " + columnCount.ToString() + " class = \"TopHeader\"> Elements in each bucket</th>";
            }

            if (iColumnCount == 4)
            {
                tableStr += "<th  +  class = \"TopHeader\"> Solution</th>";
            }
            tableStr += "</tr>";

            for (int i = 0; i < Bucket_.Length; i++)
            {
                // A bucket with zero or one element has no comma, so Split returns one piece; only
                // buckets with two or more elements get a solution link.
                bool bHide = (Bucket_[i].Split(',').Length == 1) ? false : true;
                tableStr += "<tr>";
                for (int j = 0; j < iColumnCount; j++)
                {

                    if (j == 0)
                    {
                        string sIDvalue = "\"txtIDvalue_" + i.ToString() + "\"";
                        tableStr += "<td id = " + sIDvalue + " class = \"INFO4\"/>" + (i + 1).ToString() + "</td>";
                    }
                    else if (j == 1)
                    {
                        string sunique = "\"txtRangeValues_" + i.ToString() + "\"";
                        tableStr += "<td id = " + sunique + "class = \"INFO3\">" + BucketRange_[i] + "</td>";
                    }
                    else if (j == 2)
                    {
                        string sunique = "\"txtValues_" + i.ToString() + "\"";
                        if (bAfterSorting)
                        {
                            sunique = "\"txtSortedValues_" + i.ToString() + "\"";
                        }
                        tableStr += "<td colspan = " + columnCount.ToString() + " id = " + sunique + "class = \"INFO2\">" + Bucket_[i] + "</td>";

                    }
                    else if (j == 3)
                    {

                        if (bHide == false)
                        {
                            tableStr += "<td class = \"TextInfoA\">--</td>";
                        }
                        else
                        {
                            // The link carries the bucket's contents before sorting, not the
                            // sorted values shown in the elements cell.
                            tableStr += "<td ><div class = \"INFO5\"><a  href =\"InsertionSort.aspx?InsertionSort=" + (bucketBeforeSorting[i]).ToString() + "\" target =\"_blank\" > FullSolution </a></div></td>";
                        }
                    }
                }
                // Adds a hidden placeholder row with an indexed id, only for buckets that got a
                // solution link.
                if ((iColumnCount == 4) & (bHide))
                {
                    string sSolutionClassIndex = "\"SolutionDiv_" + i.ToString() + "\"";
                    tableStr += "<tr><td colspan =6><div id = " + sSolutionClassIndex + "  hidden=hidden=/></td>";
                }
            }

            return tableStr;
        }

        /// <summary>
        /// With onlySolution set, returns the sorted values as a comma-terminated string; otherwise
        /// it returns the HTML. Input is parsed with Int32.Parse, so an empty or non-numeric entry
        /// throws.
        /// </summary>
        public static string SortArray(string sUnSortedArray, int Interval = 1, bool onlySolution = false)
        {
            int[] iUnSortedArray = sUnSortedArray.Split(',').Select(e => Int32.Parse(e)).ToArray();
            int min = cMaths.MinimumNumber(iUnSortedArray);
            int max = cMaths.MaximumNumber(iUnSortedArray);
            int remainder = min % Interval;
            // Rounds the minimum down to a multiple of Interval when the minimum is non-negative,
            // so bucket boundaries fall on multiples of Interval.
            int minimum = (remainder == 0) ? min : min - remainder;
            remainder = max % Interval;
            int add1 = Interval == 1 ? 0 : Interval;
            // Example: values 3,17,25 with Interval 10 give minimum 0. The max rounds to 20, plus
            // 10 gives 30, and (30-0+1)/10 = 3 buckets: 0-9, 10-19 and 20-29. With Interval 1 this
            // is max-min+1, one bucket per value.
            int LoopCount = ((remainder == 0) ? max + add1 : max - remainder + add1);
            LoopCount = (LoopCount - minimum + 1) / Interval;

            string[] sBucketArray = new string[LoopCount];
            string[] sBucketRangle = new string[LoopCount];

            bucketBeforeSorting = new string[LoopCount];

            for (int j = 0; j < LoopCount; j++)
            {
                if (Interval == 1)
                {
                    // Width-1 buckets are labelled by their single value; wider ones get a
                    // "low-high" label.
                    sBucketRangle[j] = (minimum + Interval - 1 + Interval * j).ToString();
                }
                else
                {
                    sBucketRangle[j] = (minimum + Interval * j).ToString() + "-" + (minimum + Interval - 1 + Interval * j).ToString();
                }


            }
            for (int i = 0; i < iUnSortedArray.Length; i++)
            {
                int temp = iUnSortedArray[i] % Interval;
                // Both branches subtract the remainder, so the bucket index is (value -
                // value%Interval - minimum)/Interval. For example, 17 with Interval 10 and minimum
                // 0 goes to index 1.
                int temp1 = temp == 0 ? (iUnSortedArray[i] - minimum) / Interval : (iUnSortedArray[i] - temp - minimum) / Interval;
                sBucketArray[temp1] = sBucketArray[temp1] + iUnSortedArray[i].ToString() + ",";
            }
            for (int i = 0; i < sBucketArray.Length; i++)

            {
                if (sBucketArray[i] != null)

                {
                    // Drops the trailing comma left by the append above; buckets that got no
                    // values stay null until set to "" here.
                    cMaths.RemoveLastChar(ref sBucketArray[i]);
                }
                else
                {
                    sBucketArray[i] = "";
                }
                bucketBeforeSorting[i] = sBucketArray[i];
            }



            String matrixString;
            matrixString = "<table class=\"SolutionTable\">";

            matrixString += cMatrixDesign.GenerateText("Total bucket required are " + (LoopCount).ToString(), GreaterOfColumnCount: 6, sClass: "TextInfo");

            // Renders the buckets before sorting; the three-column layout needs no solution links.
            matrixString += BucketInfo(sBucketRangle, sBucketArray, 3);
            matrixString += cMatrixDesign.GenerateText("Sort each  bucket individually either by insertion sort or bubble sort", GreaterOfColumnCount: 6, sClass: "TextInfo");

            matrixString += cMatrixDesign.GenerateText("Bucket After Sorting are given below  ", GreaterOfColumnCount: 6, sClass: "FinalAnswerHeading");

            matrixString += "</table>";
            string tempRes = "";
            for (int i = 0; i < sBucketArray.Length; i++)
            {

                // Empty buckets are skipped, so they add nothing to tempRes and show as empty
                // cells after sorting.
                if (sBucketArray[i] != "")
                {
                    sBucketArray[i] = cInsertionSort.SortArray(sBucketArray[i], 1, true);
                    // The buckets are visited in ascending range order, so appending each sorted
                    // bucket builds the whole sorted sequence. The RemoveLastChar calls here and
                    // below treat each returned string as ending in one separator.
                    tempRes += sBucketArray[i];
                    cMaths.RemoveLastChar(ref sBucketArray[i]);
                }


            }

            // Renders the sorted buckets; each FullSolution link in this layout uses
            // bucketBeforeSorting.
            matrixString += BucketInfo(sBucketRangle, sBucketArray, 4, bAfterSorting: true);

            matrixString += "</table>";

            int[] SortedBucket = new int[iUnSortedArray.Length];
            for (int j = 0; j < SortedBucket.Length; j++)
            {
                // Builds the 1-based position labels shown above the final answer row.
                SortedBucket[j] = j + 1;
            }

            cMaths.RemoveLastChar(ref tempRes);
            // Reuses iUnSortedArray to hold the sorted values parsed from tempRes.
            iUnSortedArray = tempRes.Split(',').Select(e => Int32.Parse(e)).ToArray();



            matrixString += "<table class=\"SolutionTable\">";
            matrixString += cMatrixDesign.GenerateText("Final Sorted Answer ", iUnSortedArray.Length, "FinalAnswerHeading");

            matrixString += cMatrixDesign.GenerateNumRow(SortedBucket, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            matrixString += cMatrixDesign.GenerateNumRow(iUnSortedArray, 0, -1, -1, "FinalAnswer", "FinalAnswer");

            matrixString += "</table>";
            tempRes = "";
            // Rebuilds tempRes as a comma-terminated list, the form returned when onlySolution is
            // set.
            for (int i = 0; i < iUnSortedArray.Length; i++)
            {
                tempRes = tempRes + iUnSortedArray[i].ToString() + ",";
            }
            if (onlySolution)
            {
                return tempRes;
            }
            else
            {
                return matrixString;
            }
        }
    }
}
