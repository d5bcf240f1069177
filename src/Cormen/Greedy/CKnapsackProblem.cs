/*
 * Builds the HTML and step text for an interactive knapsack tutorial, keeping all of its state in
 * static fields that every caller shares. GenerateArrayMatrix must run first, because it sets the
 * item count and index header that Solver uses to size its arrays and parse the input. Solver
 * reads the profits and weights. Problem type 1 runs a greedy fractional allocation by
 * profit/weight ratio. Any other type fills a 0/1 table, records a trace-back of the chosen items
 * and returns the empty table. FillMatrixValues then moves a cursor forward or back through the
 * filled cells and the trace-back steps, returning one step each time.
 */
using System;
using System.Linq;
using System.Web;
using MathAlgoLibrary;
using DesignAndAlgorithms;

namespace Cormen.Greedy
{
    public static class CKnapsackProblem
    {
        /// <summary>
        /// Greedy state for one item: Traversed marks that solver has already picked it, so it is
        /// never chosen twice, and weightAllocated records how much of it went into the knapsack.
        /// </summary>
        private struct sKnapsack
        {
            public float weightAllocated;
            public bool Traversed;

        }

        /// <summary>
        /// One cell of the 0/1 table: CellValue is the best whole-number profit for that row and
        /// capacity, and CellStatemet is the accumulated HTML explanation shown when the cursor
        /// reaches the cell.
        /// </summary>
        private struct sKnapsackZeroOneSol
        {
            public int CellValue;
            public string CellStatemet;

        }

        static sKnapsack[] sknapsacks;
        static string[] ArrayPos;
        /// <summary>
        /// The numeric arrays are indexed from 0 by item, while the display arrays below have
        /// iArraySize+1 entries with a row label at index 0, so item i appears at display index
        /// i+1.
        /// </summary>
        static float[] Weight, Profit, ProfitbyWeight;
        static string[] sWeight, sProfit, sProfitbyWeight;

        static string[] sWeightClass, sProfitClass, sProfitbyWeightClass, sProfitbyWeightID;
        static int iArraySize;
        /// <summary>
        /// iMaxWeight starts as the capacity and is reduced by solver as weight is allocated;
        /// iiMaxWeight keeps the starting capacity rounded to an integer and names the last table
        /// column.
        /// </summary>
        static float iMaxWeight;
        static int iiMaxWeight;

        /// <summary>
        /// A value of 1 selects the greedy fractional method; any other value selects the 0/1
        /// table.
        /// </summary>
        static int iProblemType;
        /// <summary>
        ///  Fillling Matrix
        /// </summary>
        static int[,] sFillMatrixValue;
        /// <summary>
        /// Step cursor moved by FillMatrixValues; values 1 to iArraySize*capacity address table
        /// cells row by row, and larger values address trace-back steps.
        /// </summary>
        static int MyCurrentId;

        /// <summary>
        /// Row and column of the previously shown cell, returned with each step so the page can
        /// clear the earlier highlight.
        /// </summary>
        static int MyLastCol, MyLastRow;

        /// <summary>
        /// matrix to store the values and their CellState
        /// </summary>
        static sKnapsackZeroOneSol[,] sknapsackZeroOneSol;


        /// <summary>
        /// Trace-back text steps: entry 0 is the max-profit summary, and each later entry describes
        /// one included item.
        /// </summary>
        static string[] sZeroOneFinalSolution;

        /// <summary>
        /// Paired script calls for mouse-over highlighting, rebuilt for each trace-back step; entry
        /// k of one array matches entry k of the other.
        /// </summary>
        static string[] MyHighLight, MyHighLightOut;

        static int MyHighLightCount;




        /// <summary>
        /// size is the item count. ArrayPos gets size+1 entries with "Index" first, e.g. size 3
        /// gives ["Index","1","2","3"], and Solver later reuses it as the header row.
        /// </summary>
        public static string GenerateArrayMatrix(int size)
        {
            ArrayPos = new string[size + 1];

            iArraySize = size;
            for (int j = 0; j < ArrayPos.Length; j++)
            {
                if (j > 0)
                {
                    ArrayPos[j] = j.ToString();
                }
                else
                {
                    ArrayPos[j] = "Index";
                }

            }
            string sHtml1 = "<table class=\"SolutionTable\">" + cMatrixDesign.GenerateNumRow(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex") + "</table>";
            string sHtml2 = GenrateRowAndText();
            return sHtml1 + sHtml2;
        }

        /// <summary>
        /// Emits two input rows, i=1 for profit and i=2 for weight, plus a row for the capacity.
        /// Each input id joins the row and column numbers, e.g. row 2, column 3 gives txtAvalue23.
        /// </summary>
        private static string GenrateRowAndText()
        {
            string sHtml = "<table class=\"SolutionTable\">";
            for (int i = 1; i < 3; i++)
            {
                sHtml += "<tr>";
                for (int j = 0; j < iArraySize + 1; j++)
                {
                    if (j == 0)
                    {
                        if (i == 1)
                        {
                            sHtml += "<td class = \"INFO3\" > Profit</td>";
                        }
                        else
                        {
                            sHtml += "<td class = \"INFO3\" > Weight</td>";
                        }
                    }
                    else
                    {
                        string sIndex = "\"txtAvalue" + (i).ToString() + (j).ToString() + "\"";
                        sHtml += "<td><input type = \"text\" id = " + sIndex + " class = \"AMatrixvalue\"/></td>";
                    }
                }
                sHtml += "</tr>";
            }
            sHtml += "<tr>";
            // A colspan of iArraySize plus the single input cell spans the iArraySize+1 columns of
            // the rows above.
            sHtml += "<td colspan=" + iArraySize.ToString() + " class = \"INFO5\">Max Weight Allowed</td>";

            sHtml += "<td><input type = \"text\" id = txtMaxWeight class = \"AMatrixvalue\"/></td>";
            sHtml += "</tr>";
            sHtml += "</table>";
            return sHtml;

        }

        /// <summary>
        /// Greedy fractional allocation. Each pass picks the untraversed item with the largest
        /// profit/weight ratio, allocates min(its weight, remaining capacity) and appends one
        /// "before:allocated:after:" triple, the cumulative "index:amount:" list and "@@@@".
        /// Example: capacity 5, weights [3,4], profits [9,8], ratios [3,2]. Pass 1 appends
        /// "5:3:2:0:3:@@@@", pass 2 appends "2:2:0:0:3:1:2:@@@@", and the capacity reaches 0.
        /// </summary>
        public static string solver()
        {
            string sStringAlloc = "";
            string strInfo = "";

            bool bLoop = true;
            while (bLoop)
            {
                // The loop runs again only when the step below resets this flag, so it ends once
                // no item is picked or the capacity is used up.
                bLoop = false;
                float fpostionofci = 0;
                int iFoundArrayPos = -1;
                // loop.
                for (int j = 0; j < iArraySize; j++)
                {
                    if (sknapsacks[j].Traversed == false)
                    {
                        // Taking the max and then testing equality means that when two ratios are
                        // equal, the later index wins.
                        fpostionofci = Math.Max(fpostionofci, ProfitbyWeight[j]);
                        if (fpostionofci == ProfitbyWeight[j])
                        {
                            iFoundArrayPos = j;
                        }
                    }
                }

                ////////////////////////////////////////////////
                /// Found
                if (iFoundArrayPos > -1 && iMaxWeight > 0)
                {
                    float FinalWeightToBeAllocated = Math.Min(Weight[iFoundArrayPos], iMaxWeight);
                    string s11 = iMaxWeight.ToString() + ":" + FinalWeightToBeAllocated.ToString() + ":" + (iMaxWeight - FinalWeightToBeAllocated).ToString() + ":";
                    strInfo += iFoundArrayPos.ToString() + ":" + FinalWeightToBeAllocated.ToString() + ":";
                    iMaxWeight -= FinalWeightToBeAllocated;
                    sknapsacks[iFoundArrayPos].Traversed = true;
                    sknapsacks[iFoundArrayPos].weightAllocated = FinalWeightToBeAllocated;
                    sStringAlloc = sStringAlloc + s11 + strInfo + "@@@@";
                    // If the chosen item fits completely, capacity remains and another pass looks
                    // for the next-best ratio.
                    if (iMaxWeight > 0)
                    {
                        bLoop = true;
                    }
                }

            }

            return sStringAlloc;

        }

        /// <summary>
        /// Needs iArraySize from GenerateArrayMatrix. After its last character is dropped,
        /// sMatrixValues is a colon-separated list whose first iArraySize numbers are profits and
        /// whose next iArraySize numbers are weights. Type 1 returns the ratio tables joined by
        /// "####" to the greedy steps; other types return the empty 0/1 table.
        /// </summary>
        public static string Solver(string sMatrixValues, float MaxWeight, int ProblemType)
        {
            iProblemType = ProblemType;
            Profit = new float[iArraySize];
            ProfitbyWeight = new float[iArraySize];
            Weight = new float[iArraySize];
            sknapsacks = new sKnapsack[iArraySize];

            sProfit = new string[iArraySize + 1];
            sProfitbyWeight = new string[iArraySize + 1];
            sWeight = new string[iArraySize + 1];

            sProfitClass = new string[iArraySize + 1];
            sProfitbyWeightClass = new string[iArraySize + 1];
            sProfitbyWeightID = new string[iArraySize + 1];
            sWeightClass = new string[iArraySize + 1];
            sProfit[0] = "Profit";
            sWeight[0] = "Weight";
            sProfitbyWeight[0] = "Profit/Weight";
            sProfitbyWeightID[0] = "PBYW" + 0.ToString();

            sProfitClass[0] = "INFO3";
            sProfitbyWeightClass[0] = "INFO3";
            sWeightClass[0] = "INFO3";


            iMaxWeight = MaxWeight;
            // Convert.ToInt16 rounds a fractional capacity to the nearest integer (ties to even)
            // and throws OverflowException outside the Int16 range.
            iiMaxWeight = Convert.ToInt16(iMaxWeight);
            cMaths.RemoveLastChar(ref sMatrixValues);
            // float.Parse throws FormatException on an empty or non-numeric piece, and fewer than
            // 2*iArraySize pieces make the loop below index past the end.
            float[] farr = Array.ConvertAll(sMatrixValues.Split(':'), float.Parse);

            int Count = 0;
            // Count runs on across both passes, so pass j=0 consumes the profits and pass j=1 the
            // weights that follow them.
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < iArraySize; i++)
                {
                    if (j == 0)
                    {
                        Profit[i] = farr[Count];
                        sProfit[i + 1] = Profit[i].ToString();
                        sProfitClass[i + 1] = "INFO6";
                    }
                    else
                    {
                        Weight[i] = farr[Count];
                        sWeight[i + 1] = Weight[i].ToString();
                        sWeightClass[i + 1] = "INFO6";
                    }
                    Count++;
                }
            }


            if (iProblemType == 1)
            {
                for (int Item = 0; Item < iArraySize; Item++)
                {
                    // With float division, a zero weight gives Infinity for a positive profit and
                    // NaN for zero profit instead of throwing.
                    ProfitbyWeight[Item] = Profit[Item] / Weight[Item];


                    // Shown with three decimals, e.g. 10/3 becomes "3.333"; the PBYW ids let the
                    // page find each ratio cell.
                    sProfitbyWeight[Item + 1] = string.Format("{0:0.000}", ProfitbyWeight[Item]);
                    sProfitbyWeightClass[Item + 1] = "INFO2";
                    sProfitbyWeightID[Item + 1] = "PBYW" + (Item + 1).ToString();
                }

                string sHtml1 = "<table class=\"SolutionTable\">";

                cAddString.AddString("Calculate ", EColorName.EChocolate_);

                cAddString.AddString("profit by weight row ", EColorName.EPink_);
                cAddString.AddString(" as shown below in last Row. ", EColorName.EChocolate_);

                string sHtml11 = sHtml1
             + cAddString.AddStringToFinalStringOneLine(iArraySize + 1, "OneLiner")
             + cMatrixDesign.GenerateNumRow(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex")
             + cMatrixDesign.GenerateNumRow(sProfit, sProfitClass)
             + cMatrixDesign.GenerateNumRow(sWeight, sWeightClass)
             + cMatrixDesign.GenerateNumRow(sProfitbyWeight, sProfitbyWeightClass, sProfitbyWeightID)
             ;
                cAddString.AddString("Now will find  ", EColorName.Echartreuse);
                cAddString.AddString("Max Profit by weight cell",EColorName.EPink_);
                cAddString.AddString(",click Next btn to find it. ", EColorName.Echartreuse);
                // The page receives the ratio tables, then "####", then the greedy steps, each
                // ended by "@@@@".
                return sHtml11
               + cAddString.AddStringToFinalStringOneLine(iArraySize + 1, "OneLiner")
                + "####"
                + solver();





            }
            else
            {
                // Cells are indexed [item row 0..n, capacity 0..W], with W rounded by
                // Convert.ToInt32.
                sknapsackZeroOneSol = new sKnapsackZeroOneSol[iArraySize + 1, Convert.ToInt32(iMaxWeight) + 1];
                sFillMatrixValue = new int[iArraySize + 1, Convert.ToInt32(iMaxWeight) + 1];


                // Cells must be filled before FinalSolution reads the bottom-right cell, and this
                // call also resets the step cursor.
                GeerateMatrixCellValue();


                FinalSolution();

                return GenerateInitialZeroOeMatrix();


            }
        }

        /// <summary>
        /// Fills rows top to bottom and capacities left to right, since each cell reads only row
        /// Item-1. Every cell stores four explanation lines: the symbolic recurrence, the item's
        /// weight and profit substituted, the column computed, and the evaluated values followed by
        /// the result.
        /// </summary>
        static void GeerateMatrixCellValue()
        {
            MyLastCol = 0; MyLastRow = 0; MyCurrentId = 0;



            for (int Item = 1; Item < iArraySize + 1; Item++)
            {

                for (int k = 1; k < iMaxWeight + 1; k++)
                {
                    cAddString.AddString("M[" + Item.ToString() + "," + k.ToString() + "]", EColorName.EOrange_);
                    cAddString.AddString("=", EColorName.EChocolate_);
                    cAddString.AddString("Max{", EColorName.Echartreuse);
                    cAddString.AddString("M[" + (Item - 1).ToString() + "," + k.ToString() + "]", EColorName.EPink_);

                    cAddString.AddString(",", EColorName.EChocolate_);

                    cAddString.AddString("M[" + Item.ToString() + "," + k.ToString() + "-W<sub>" + Item.ToString() + "</sub>]+P<sub>" + Item.ToString() + "</sub>]", EColorName.EChocolate_);
                    cAddString.AddString("}", EColorName.Echartreuse);

                    sknapsackZeroOneSol[Item, k].CellStatemet = cAddString.AddStringToFinalStringOneLine(0, "OneLiner");


                    cAddString.AddString("M[" + Item.ToString() + "," + k.ToString() + "]", EColorName.EOrange_);
                    cAddString.AddString("=", EColorName.EChocolate_);
                    cAddString.AddString("Max{", EColorName.Echartreuse);
                    cAddString.AddString("M[" + (Item - 1).ToString() + "," + k.ToString() + "]", EColorName.EPink_);

                    cAddString.AddString(",", EColorName.EChocolate_);

                    cAddString.AddString("M[" + Item.ToString() + "," + k.ToString() + "-" + Weight[Item - 1].ToString() + "] + " + Profit[Item - 1].ToString(), EColorName.EChocolate_);
                    cAddString.AddString("}", EColorName.Echartreuse);

                    sknapsackZeroOneSol[Item, k].CellStatemet += cAddString.AddStringToFinalStringOneLine(0, "OneLinerB");


                    cAddString.AddString("M[" + Item.ToString() + "," + k.ToString() + "]", EColorName.EOrange_);
                    cAddString.AddString("=", EColorName.EChocolate_);
                    cAddString.AddString("Max{", EColorName.Echartreuse);
                    cAddString.AddString("M[" + (Item - 1).ToString() + "," + k.ToString() + "]", EColorName.EPink_);

                    cAddString.AddString(",", EColorName.EChocolate_);
                    cAddString.AddString("M[" + Item.ToString() + "," + (k - Weight[Item - 1]).ToString() + "] + " + Profit[Item - 1].ToString(), EColorName.EChocolate_);
                    cAddString.AddString("}", EColorName.Echartreuse);

                    sknapsackZeroOneSol[Item, k].CellStatemet += cAddString.AddStringToFinalStringOneLine(0, "OneLinerB");



                    cAddString.AddString("M[" + Item.ToString() + "," + k.ToString() + "]", EColorName.EOrange_);
                    cAddString.AddString("=", EColorName.EChocolate_);
                    cAddString.AddString("Max{", EColorName.Echartreuse);

                    // The value when the current item is left out: the best profit without it at
                    // the same capacity.
                    float sVal1 = sknapsackZeroOneSol[Item - 1, k].CellValue;
                    float sVal2 = 0;
                    cAddString.AddString(sknapsackZeroOneSol[Item - 1, k].CellValue.ToString(), EColorName.EPink_);
                    cAddString.AddString(",", EColorName.EChocolate_);
                    // Column left if the item is taken. Example: weight 3, profit 4, k=5,
                    // M[Item-1,5]=3, M[Item-1,2]=2 gives kR=2 and sVal2=6, so the cell becomes 6.
                    int kR = k - Convert.ToInt16(Weight[Item - 1]);
                    // A negative kR means the item does not fit; sVal2 stays 0 and the max takes
                    // the excluded value.
                    if (kR < 0)
                    {
                        cAddString.AddString("Column pos is less than 0 i.e." + kR.ToString() + " ,Hence undefined so will take first value", EColorName.ERed_);
                    }
                    else
                    {
                        sVal2 = sknapsackZeroOneSol[Item - 1, kR].CellValue + Profit[Item - 1];
                        cAddString.AddString((sknapsackZeroOneSol[Item - 1, kR].CellValue + Profit[Item - 1]).ToString(), EColorName.EChocolate_);
                    }
                    cAddString.AddString("}", EColorName.Echartreuse);

                    sknapsackZeroOneSol[Item, k].CellStatemet += cAddString.AddStringToFinalStringOneLine(0, "OneLinerB");

                    // Convert.ToInt16 rounds the max, so fractional profits are stored as whole
                    // numbers.
                    sknapsackZeroOneSol[Item, k].CellValue = Convert.ToInt16(Math.Max(sVal1, sVal2));

                    cAddString.AddString("Max Value is " + sknapsackZeroOneSol[Item, k].CellValue.ToString(), EColorName.EChocolate_);


                    sknapsackZeroOneSol[Item, k].CellStatemet += cAddString.AddStringToFinalStringOneLine(0, "OneLinerB");
                }

            }
        }

        /// <summary>
        /// Grows both highlight arrays by one and stores the matching in/out calls at the same
        /// index; resetting MyHighLightCount to 0 makes the next call shrink the arrays back to one
        /// entry.
        /// </summary>
        static void SetHighLightArr(string MouseOverInfo)
        {
            MyHighLightCount++;
            Array.Resize(ref MyHighLight, MyHighLightCount);
            Array.Resize(ref MyHighLightOut, MyHighLightCount);
            MyHighLight[MyHighLightCount - 1] = "GetHighlightText(\"" + MouseOverInfo + "\");";
            MyHighLightOut[MyHighLightCount - 1] = "GetHighlightTextOut(\"" + MouseOverInfo + "\");";
        }


        /// <summary>
        /// Traces the chosen items back from the bottom-right cell. While the remaining profit
        /// equals the value one row up in the current column, the item is skipped and the trace
        /// moves up. Otherwise the item is included, its profit and weight are subtracted, and one
        /// text step is recorded for it.
        /// </summary>
        static void FinalSolution()
        {
            // Despite its name this holds the remaining profit, not a weight.
            int Allocatedweight = sknapsackZeroOneSol[iArraySize, iiMaxWeight].CellValue;

            //////////////////// final Section



            cAddString.AddString("After Filling all the Cell Max Profit is " + Allocatedweight.ToString(), EColorName.Echartreuse);



            bool bPresentInPrvRow = false;
            // Starts one row above the last item because each test compares against the previous
            // row; the item tested at row iRow is Weight[iRow], shown at table row iRow+1.
            int iRow = iArraySize - 1;
            // The column of the remaining capacity; it drops by the weight of each item taken.
            int iCol = iiMaxWeight;

            int Findex = 1;
            Array.Resize(ref sZeroOneFinalSolution, Findex);
            sZeroOneFinalSolution[Findex - 1] = cAddString.AddStringToFinalString(0, "OneLiner");

            // Stops when the remaining profit reaches 0 or no rows remain.
            while (iRow >= 0 && Allocatedweight > 0)
            {
                MyHighLightCount = 0;

                bPresentInPrvRow = false;

                SetHighLightArr("ArrayPos_" + iRow.ToString() + "_" + iiMaxWeight.ToString() + "_" + iArraySize.ToString() + "_" + cAddString.sColorType[4] + "_0");
                cAddString.AddString("Now check is this Profit " + Allocatedweight.ToString() + " is present in the previuos row " + iRow.ToString() + ",if yes then this profit is not because the current item so don't include it .", EColorName.EChocolate_);

                // Keeps moving up while the profit matches. Row 0 holds only zeros, so while the
                // profit is positive a mismatch, and with it an inclusion, is always reached by
                // row 0.
                while (!bPresentInPrvRow)
                {
                    bPresentInPrvRow = true;

                    bool bFound = Allocatedweight == sknapsackZeroOneSol[iRow, iCol].CellValue;

                    if (!bFound)
                    {

                        int tempVl = Allocatedweight;

                        SetHighLightArr("ArrayPos_" + iRow.ToString() + "_" + iiMaxWeight.ToString() + "_" + iArraySize.ToString() + "_" + cAddString.sColorType[1] + "_1");


                        cAddString.AddString("since this profit " + Allocatedweight.ToString() + "  is not found in previous row " + iRow.ToString() + " ,so include this item with weight " +
                                                            sWeight[iRow + 1] + ".", EColorName.EPink_);



                        // The profit is parsed back from its display string, and the column drops
                        // by the item's weight so later tests use the remaining capacity.
                        Allocatedweight = Allocatedweight - Convert.ToInt32(sProfit[iRow + 1]);
                        iCol = iCol - Convert.ToInt16(Weight[iRow]);

                        SetHighLightArr("Subtract_" + iRow.ToString() + "_" + iiMaxWeight.ToString() + "_" + iArraySize.ToString() + "_" + cAddString.sColorType[2] + "_1");

                        cAddString.AddString("Subtract the profit of a given row " + sProfit[iRow + 1] + " from the max profit " + tempVl.ToString() + ".Remaining profit is " + Allocatedweight.ToString(), EColorName.EYellow_);

                        iRow--;


                    }
                    else
                    {
                        bPresentInPrvRow = false;


                        SetHighLightArr("ArrayPos_" + (iRow - 1).ToString() + "_" + iiMaxWeight.ToString() + "_" + iArraySize.ToString() + "_" + cAddString.sColorType[8] + "_0");


                        cAddString.AddString("Since this profit " + Allocatedweight.ToString() + "  is present on the previous Row " + iRow.ToString() + ",Repeat process on Next Previous row  " + (iRow - 1).ToString(), EColorName.EAqua_);
                        iRow--;
                    }
                }

                // One step entry is added per included item, carrying that step's highlight calls.
                Findex++;
                Array.Resize(ref sZeroOneFinalSolution, Findex);
                sZeroOneFinalSolution[Findex - 1] = cAddString.AddStringToFinalStringWithMouseOver(0, MyHighLight, MyHighLightOut);
            }

        }

        /// <summary>
        /// Rows run from i=-2 (heading) and i=-1 (capacity numbers) through items 0..n. Columns
        /// j=-3, -2 and -1 hold profit, weight and row number, then capacities 0..W follow. Row 0
        /// and column 0 show 0, and the other cells are empty with Matrix_i_j ids for the page to
        /// fill.
        /// </summary>
        private static string GenerateInitialZeroOeMatrix()
        {

            bool bHeader = true;

            string sHTML = "<table class=\"SolutionTable\">";
            for (int i = -2; i < iArraySize + 1; i++)
            {
                sHTML += "<tr>";
                for (int j = -3; j < iMaxWeight + 1; j++)
                {
                    if (i == -2)
                    {
                        // Row -2 visits every j, and this flag lets only the first visit write the
                        // single heading cell.
                        if (bHeader)
                        {
                            // The colspan covers the three label columns plus W+1 cells, e.g.
                            // capacity 5 gives 9.
                            sHTML += "<td colspan=" + (Convert.ToInt16(iMaxWeight) + 1 + 1 + 1 + 1).ToString() + " class=\"Heading1\">Zero One Problem Type</td>";
                            bHeader = false;

                        }
                    }

                    else if (i == -1 && j == -3)
                    {
                        sHTML += "<td class=\"TDText\">-</td>";
                    }
                    else if (i == -1 && j == -1)
                    {
                        sHTML += "<td class=\"INFO4\">M<sub>i,j</sub>→</td>";
                    }
                    else if (i == -1 && j == -2)
                    {
                        sHTML += "<td class=\"ArrayIndex\">Max Weights</td>";
                    }
                    else if (i == 0 && j == -3)
                    {
                        sHTML += "<td class=\"INFO3\">Profit(P<sub>i</sub>↓)</td>";
                    }
                    else if (i == 0 && j == -2)
                    {
                        sHTML += "<td class=\"INFO2\">Weights(W<sub>i</sub>↓)</td>";
                    }
                    else if (i >= 0 && j == -1)
                    {
                        sHTML += "<td class=\"INFO2\">" + i.ToString() + "</td>";
                    }
                    else if (i == -1 && j >= 0)
                    {
                        sHTML += "<td class=\"ArrayIndex\">" + j.ToString() + "</td>";
                    }
                    else if (j == -3 && i > 0)
                    {
                        sHTML += "<td id = Profit_" + i.ToString() + " class=\"INFO3\">" + Profit[i - 1].ToString() + "</td>";
                    }
                    else if (j == -2 && i > 0)
                    {
                        sHTML += "<td id = Weight_" + i.ToString() + " class=\"INFO2\">" + Weight[i - 1].ToString() + "</td>";
                    }
                    else if (i == 0 || j == 0)
                    {
                        sHTML += "<td id = Matrix_" + i.ToString() + "_" + j.ToString() + " class=\"TDCurrent\">" + 0.ToString() + "</td>";
                    }
                    else
                    {
                        sHTML += "<td id = Matrix_" + i.ToString() + "_" + j.ToString() + " class=\"TDPrevious\"></td>";
                    }
                }
                sHTML += "</tr>";
            }
            cAddString.AddString("M[i,j]", EColorName.EOrange_);
            cAddString.AddString("=", EColorName.EChocolate_);
            cAddString.AddString("Max{", EColorName.Echartreuse);
            cAddString.AddString("M[i-1,j]", EColorName.EPink_);
            cAddString.AddString(",", EColorName.EChocolate_);
            cAddString.AddString("M[i-1,j-W<sub>i</sub>]+P<sub>i</sub>]", EColorName.EChocolate_);
            cAddString.AddString("}", EColorName.Echartreuse);


            // Uses the same colspan as the heading so the note spans the full table width.
            sHTML = sHTML + "<td colspan=" + (Convert.ToInt16(iMaxWeight) + 1 + 1 + 1 + 1).ToString() + " class=\"Heading2\">we will fill above matrix with formula given below  </td>";
            sHTML += cAddString.AddStringToFinalStringOneLine(Convert.ToInt16(iMaxWeight) + 1 + 1 + 1 + 1, "OneLinerA");
            sHTML += "</table>";
            return sHTML;
        }

        public static string FillMatrixValues(int id)
        {

            string sHtml1 = "";

            MyCurrentId += id;

            if (MyCurrentId <= iArraySize * iMaxWeight && MyCurrentId > 0)
            {
                int k = MyCurrentId % Convert.ToInt32(iMaxWeight);

                int col = k == 0 ? Convert.ToInt32(iMaxWeight) : k;

                int iRow = ((MyCurrentId - col) / Convert.ToInt32(iMaxWeight)) + 1;

                sHtml1 = (sknapsackZeroOneSol[iRow, col].CellStatemet)
                         + "@@@" + iRow.ToString() + ":" + col.ToString() + ":" + sknapsackZeroOneSol[iRow, col].CellValue.ToString() + ":" + MyLastRow.ToString() + ":" + MyLastCol.ToString() + ":";

                MyLastCol = col;
                MyLastRow = iRow;


            }
            else if (MyCurrentId > iArraySize * iMaxWeight && MyCurrentId - iArraySize * iMaxWeight <= sZeroOneFinalSolution.Length)
            {
                // Cursor positions after the last cell map to trace-back entries, e.g. with 3
                // items and capacity 5, cursor 16 shows entry 0, the summary.
                sHtml1 = sZeroOneFinalSolution[(MyCurrentId - (iArraySize * Convert.ToInt32(iMaxWeight))) - 1]
                         + "@@@" + 1.ToString() + ":" + 1.ToString() + "::" + 1.ToString() + ":" + 1.ToString() + ":";

            }

            else if (MyCurrentId == 0)
            {
                // Cursor 0 returns fixed coordinates with no text and clears the remembered cell.
                sHtml1 = "@@@" + 1.ToString() + ":" + 1.ToString() + "::" + 1.ToString() + ":" + 1.ToString() + ":";
                MyLastCol = MyLastRow = 0;
                return sHtml1;
            }
            else
            {
                // A move out of range is undone so the cursor stays valid, and an empty string is
                // returned.
                MyCurrentId -= id;
            }

            return sHtml1;

        }

    }
}
