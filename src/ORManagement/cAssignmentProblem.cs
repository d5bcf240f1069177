/*
 * Solves a square assignment problem with the Hungarian method and returns every worked step as a
 * chain of HTML tables. Solver is the only public member. It parses the row-major cost string and,
 * for a maximization, rewrites the costs as a minimization. It subtracts row minima and then
 * column minima. It then repeats rounds of zero allocation, row and column ticking, line drawing
 * and theta reduction until every row holds an assigned zero or the retry limit is hit. All steps
 * share instance fields, chiefly iJobCost, IsJobUnAllocated and JobAllocated, so the helpers
 * depend on the order in which Solver calls them. Element ids encode step counters and cell
 * positions and are passed through onmouseover to script functions named in the markup.
 */
using System.Linq;
using System;
namespace ORManagement
{
    public class cAssignmentProblem
    {


        #region Declarations
        /// <summary>
        /// Starting value for the row and column minimum searches. Solver raises it to the largest
        /// cost, so it is never below 100 and never below any entry once Solver has run.
        /// </summary>
        private int iMaxCost = 100;
        /// <summary>
        /// Progress flag of the allocation passes. Each pass or arbitrary allocation that assigns a
        /// zero sets it, and the inner allocation loop in Solver repeats while it is set.
        /// </summary>
        private bool IsZeroAllocated = true;
        /// <summary>
        /// State of each cell of IsJobUnAllocated during one round. ENone_ marks an unresolved
        /// cell, EAssigned_ the zero given to its row, and ECrossed_ a zero struck out because its
        /// row or column is already taken. ENone_ is the first member, so a freshly created grid
        /// starts with every cell at ENone_.
        /// </summary>
        private enum ZeroStatus
        {
            ENone_,
            EAssigned_,
            ECrossed_,
        };
        /// <summary>
        /// 0-based row and column of the cell that supplied theta, or -1 when no uncovered cell
        /// exists; CreateTickMatrix highlights that cell in the line table.
        /// </summary>
        private int MinThetaRow = -1;
        private int MinThetaCol = -1;
        #endregion

        #region Class Structure


        /// <summary>
        /// One step of the ticking explanation. sTickedColRowInfo is the sentence shown. LabelName
        /// lists the ticked lines as R_ and C_ with 0-based indices joined by ':', and it becomes
        /// part of the step's element id.
        /// </summary>
        private class cTickedRowCol
        {
            public string sTickedColRowInfo;
            public string LabelName;
        }
        /// <summary>
        /// One drawn line: sLineCrossing is the text shown, slineName is R: or C: followed by a
        /// 1-based row or column number and goes into the element id.
        /// </summary>
        private class cLineCrossing
        {
            public string sLineCrossing;
            public string slineName;
        }

        #endregion


        /// <summary>
        /// Index into objticked: ERow_ is 0 for rows, ECol_ is 1 for columns.
        /// </summary>
        private enum eTickedInfo
                {
                    ERow_,
                    ECol_
                };
        /// <summary>
        /// bIsTicked marks a ticked row or column; bisTraversed marks one whose zeros or assignment
        /// have already been followed, so each line is expanded at most once per ticking.
        /// </summary>
        struct TickedInfo
        {
            public bool[] bIsTicked;
            public bool[] bisTraversed;
        }
        /// <summary>
        /// Slot 0 holds rows, slot 1 columns. CreateTickSolution rebuilds both, and
        /// CreateTickMatrix and CreateLineCrossingMatrice read them afterwards.
        /// </summary>
        TickedInfo[] objticked = new TickedInfo[2];
        /// <summary>
        /// A value of 2 selects maximization; any other value is solved as a minimization of the
        /// given costs.
        /// </summary>
        private int iAssignmentType = 1;
        /// <summary>
        /// Takes the size n, the n*n costs as text read row by row, and the problem type, and
        /// returns the concatenated HTML of all steps. Example for n = 2: "4:2:7:3:" gives row 1 as
        /// 4, 2 and row 2 as 7, 3.
        /// </summary>
        public string Solver(int iJobs, string sCostArray,int AssigmentType)
        {
            iAssignmentType = AssigmentType;
            iTotalJobs = iJobs;
            // Each cost is followed by ':', so the split yields one extra piece after the last
            // separator, which the Resize removes. Without the trailing ':' the last cost would be
            // the piece removed.
            string[] words = sCostArray.Split(':');
            System.Array.Resize(ref words, words.Length - 1);
            System.Array.Resize(ref iJobCost, words.Length);
            // iJobCost is the working matrix that every step reduces in place. iInitialJobCost is
            // a separate array parsed from the same text before any conversion, so the final table
            // shows the values as entered.
            iJobCost = Array.ConvertAll(words, int.Parse);

            System.Array.Resize(ref iInitialJobCost, words.Length);
            iInitialJobCost = Array.ConvertAll(words, int.Parse);


            // All buffers are sized from iJobs, and every index is derived from iTotalJobs, so the
            // string has to hold exactly iJobs * iJobs values.
            sMinimumValue = new string[iTotalJobs * iTotalJobs];
            isMinimumValueUpdated = new bool[iTotalJobs * iTotalJobs];
            // Created once per Solver call and kept across rounds and theta reductions, so a zero
            // picked arbitrarily in one round is passed over in later rounds while untried open
            // zeros exist.
            bUnableToProceedZeroState = new bool[iTotalJobs * iTotalJobs];
            iMinimumValue = new int[iTotalJobs];
            System.Array.Resize(ref iRowValueIsZero, iTotalJobs);
            iColValueIsZero = new bool[iTotalJobs];
            string sHTML = "";
            int Cnt;
            int Iterations;
            //Assigment type =2 denotes maximization problem	
            if(iAssignmentType==2)
            {
               // Example: costs 3, 9, 5, 1 with largest 9 become 6, 0, 4, 8.
               // ConvertMaxToMinProblem rewrites iJobCost and renders the result in the same pass.
               int iMaxValue= iJobCost.Max();
               sHTML = ConvertMaxToMinProblem("Convert  Assignment Problem to Minimization problem by subtracting all entry by largest entry " + iMaxValue, iMaxValue);
            }
           
            // Runs after the conversion so the search start covers the values that are actually
            // reduced.
            for (int i = 0; i < iJobCost.Length; i++)
            {
                iMaxCost = (Math.Max(iMaxCost, iJobCost[i]));
            }

            // Zeros present before reduction. The reduction steps add one for each cell they bring
            // to zero, and the allocation loop compares this count with iTotalZerosAssigned to
            // know when every zero is resolved.
            iTotalZeros = int.Parse(iJobCost.Count(n => n == 0).ToString());
            // InitalizeMinimumString resets the per-cell text and minima to the current costs
            // before each reduction, so the column table starts from the row-reduced values rather
            // than the input.
            InitalizeMinimumString();
            CreateZeroRowWiseMatrices();
            // The row table is rendered before the column step overwrites the shared per-cell text
            // and minima.
            sHTML = sHTML + GenerateZeroMatrices("Calculate Row Minimum", true);

            InitalizeMinimumString();
            CreateZeroColWiseMatrices();
            sHTML = sHTML + GenerateZeroMatrices("Calculate Column Minimum", false);
            // Cnt counts rows that hold an assignment, and starting it at 0 enters the loop.
            // iTickLableCounter and Iterations run across the whole solve, for unique tick-table
            // ids and for the retry count.
            Cnt = 0;
            iTickLableCounter = 0;
            Iterations = 0;
            // Each pass is one allocation round on the current matrix. The loop ends when all
            // iTotalJobs rows are assigned, or breaks once Iterations exceeds iTotalZeros - 1. A
            // round that assigns fewer rows is followed by ticking, line drawing and a theta
            // reduction.
            while (Cnt < iTotalJobs)
            {
                // The previous round could not assign every row. The next round starts with an
                // arbitrary zero, and Iterations counts these attempts.
                iArbitaryPosCol = 0;
                iArbitaryPosRow = 0;
                if (UnableToProceed)
                {
                    Iterations++;
                }
                // Each round rebuilds the allocation from scratch: a new status grid with every
                // cell at ENone_, no row assigned and no zero resolved. iZeroAllocationCounter
                // goes up so this round's element ids differ from earlier rounds'.
                Cnt = 0;
                IsZeroAllocated = true;
                IsJobUnAllocated = new ZeroStatus[iTotalJobs, iTotalJobs];
                JobAllocated = new int[iTotalJobs];
                iTotalZerosAssigned = 0;
                iZeroAllocationCounter++;
                iZeroAssignedCount = 0;
                // Captured here because UnableToProceed still holds the previous round's outcome;
                // it is cleared after the first inner pass.
                bool bInitialization = UnableToProceed;
                // The loop exits only when iTotalZerosAssigned equals iTotalZeros. While they
                // differ, either a pass assigns a zero or the arbitrary allocation sets
                // IsZeroAllocated again.
                while (IsZeroAllocated)
                {
                    // A retried round starts with an arbitrary allocation, before the first pass.
                    if(bInitialization)
                    {
                        InitialArbitaryAllocation();
                    }
                    IsZeroAllocated = false;
                    if (iTotalZeros != iTotalZerosAssigned)
                    {
                        // Row pass first, then column pass. Each assigns zeros that are the only
                        // open zero in their line and crosses the competing zeros.
                        StartZeroAllocationsRow();
                        StartZeroAllocationsColumn();
                        // The passes assigned nothing while zeros are still open: one of them is
                        // allocated arbitrarily and the passes go on.
                        if (!IsZeroAllocated && iTotalZeros != iTotalZerosAssigned)
                        {
                            InitialArbitaryAllocation();
                        }
                    }
                    bInitialization = false;


                }
                // Builds the sentences from this round's ids, and it has to run before
                // GenerateAllocationMatrices, which reads sZeroStringAllocations.
                GenerateZeroAllocationStrings();
                string sMessage = "Since we are unable to make allocation ,so we make an aribitary allocation at  Row: " + iArbitaryPosRow.ToString() + " Col: " + iArbitaryPosCol.ToString();
                // Both positions stay 0 only if no arbitrary allocation happened this round,
                // because SetUnableToProceedZeroStatePos stores 1-based values. With several
                // arbitrary allocations the header names the last one.
                if (iArbitaryPosCol == 0 && iArbitaryPosRow == 0)
                {
                    sHTML = sHTML + GenerateAllocationMatrices("Allocate Zeros in solution", false);
                }
                else
                {
                    sHTML = sHTML + GenerateAllocationMatrices(sMessage, false, true);

                }
                // Open zeros left at this point mark the round as failed and it is retried. Cnt is
                // 0 here, so continue re-enters the outer loop. Example: with iTotalZeros = 3,
                // retries go on while Iterations is at most 2.
                if (iTotalZeros != iTotalZerosAssigned)
                {

                    UnableToProceed = true;
                    if (Iterations <= iTotalZeros - 1)
                        continue;
                    else
                        break;
                }
                UnableToProceed = false;
                // JobAllocated holds 1-based columns, so 0 means the row got no assignment.
                for (int i = 0; i < iTotalJobs; i++)
                {
                    if (JobAllocated[i] > 0)
                    {
                        Cnt++;
                    }
                }
                if (Cnt < iTotalJobs)
                {

                    // The line table is rendered before ReduceMatrixWithThetaValue so it shows the
                    // costs theta was taken from. The theta table after it shows the reduced
                    // values.
                    CreateTickSolution(); ;
                    // Each tick or line table gets its own counter value so their element ids stay
                    // distinct.
                    iTickLableCounter++;
                    sHTML = sHTML + CreateTickMatrix("Create Tick Column");
                    CreateLineCrossingMatrice();
                    iTickLableCounter++;
                    sHTML = sHTML + CreateTickMatrix("Line Crossing Matrix", true);
                    // Also recounts iTotalZeros over the whole matrix for the next round's
                    // allocation loop.
                    ReduceMatrixWithThetaValue();
                    // MinThetaValue stays -1 when no cell is left uncovered by lines: the arbitrary
                    // choices left a row unassigned, so the round is retried from another zero.
                    if (MinThetaValue < 0)
                    {
                        //No more Line crossing possible
                        sHTML = sHTML + GenerateMessage("Since all line are ticked ,so there is no minimum theta");
                        UnableToProceed = true;
                        // Without a break, Cnt is still below iTotalJobs and the loop starts a
                        // retried round that opens with an arbitrary allocation.
                        if (Iterations > iTotalZeros - 1)
                            break;
                    }
                    else
                    {
                        // In theta mode the renderer reads the already reduced iJobCost and
                        // rebuilds each old value from it and MinThetaValue.
                        sHTML = sHTML + GenerateAllocationMatrices("Reduce Matrix By Theta ie : " + MinThetaValue.ToString(), true);
                        UnableToProceed = false;
                    }

                }
            }
            // UnableToProceed is still set only when the loop ended through a break on the retry
            // limit. In that case a failure row replaces the final solution table.
            if (UnableToProceed)
            {

                string sTempHtml = "<table class=\"SolutionTable\">";
                sTempHtml = sTempHtml +  //no of cols
                    "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"FailedToAllocation\">Failed To Make All Allocations</th>";
                sTempHtml += "</table>";
                sHTML = sHTML + sTempHtml;
            }
            else
                sHTML = sHTML + GenerateFinalSolution("Final Solution of the problem");
            return sHTML;
        }

        /// <summary>
        /// Appends one empty explanation entry that the caller fills at index iTickedColRowCount -
        /// 1. Resize keeps earlier entries, and since CreateTickSolution resets the count to 0, the
        /// first append of a new ticking truncates the old list.
        /// </summary>
        private void AddTickRowColCount()
        {
            iTickedColRowCount++;

            System.Array.Resize(ref ObjTickedRowCol, iTickedColRowCount);


            ObjTickedRowCol[iTickedColRowCount - 1] = new cTickedRowCol();
        }
        #region Create Tick Solution
        /// <summary>
        /// Marks lines for the covering step. Every row without an assignment is ticked, every
        /// column with a zero in a ticked row is ticked, and every row whose assigned zero lies in
        /// a ticked column is ticked, repeating until a pass ticks nothing new. Example, 2x2 where
        /// row 1 is assigned column 1 and row 2's only zero is in column 1: row 2 ticks column 1,
        /// column 1 ticks row 1, and row 1 adds nothing.
        /// </summary>
        private void CreateTickSolution()
        {
            iTickedColRowCount = 0;
            // Fresh tick and traversal arrays for rows and columns on every call.
            for (int k = 0; k < 2; k++)
            {
                objticked[k] = new TickedInfo();
                objticked[k].bIsTicked = new bool[iTotalJobs];
                objticked[k].bisTraversed = new bool[iTotalJobs];
            }
            bool IsNewZeroFound;
            IsNewZeroFound = true;
            // IsNewZeroFound is set whenever a pass ticks a line that is not yet traversed, so the
            // loop stops after a pass that finds nothing to expand.
            while (IsNewZeroFound)
            {
                IsNewZeroFound = false;

                //Tick the row if there is no aossignment for JobCost
                for (int i = 0; i < iTotalJobs; i++)
                {
                    // A row is expanded once, and only if it has no assignment or was ticked by
                    // the column step.
                    if (!objticked[(int)eTickedInfo.ERow_].bisTraversed[i])
                    {
                        if (JobAllocated[i] == 0 || objticked[(int)eTickedInfo.ERow_].bIsTicked[i])
                        {
                            // Only unassigned rows open a new explanation entry. A row ticked
                            // through its assignment appends its columns to the most recently
                            // added entry.
                            if (JobAllocated[i] == 0)
                            {
                                AddTickRowColCount();
                                ObjTickedRowCol[iTickedColRowCount - 1].sTickedColRowInfo = "Ticked the Unallocated/Unassigned Row" + (i + 1).ToString() + ",";

                                ObjTickedRowCol[iTickedColRowCount - 1].LabelName = "R_" + i.ToString();
                            }
                            objticked[(int)eTickedInfo.ERow_].bIsTicked[i] = true;
                            objticked[(int)eTickedInfo.ERow_].bisTraversed[i] = true;
                            bool bTick = false;
                            for (int j = 0; j < iTotalJobs; j++)
                            {
                                // Zeros are read from the reduced costs rather than the status
                                // grid, so assigned and crossed zeros both tick their columns.
                                // Columns already traversed are skipped.
                                if (GetCostValue(i + 1, j + 1) == 0 && !objticked[(int)eTickedInfo.ECol_].bisTraversed[j])
                                {
                                    if (!bTick)
                                    {
                                        ObjTickedRowCol[iTickedColRowCount - 1].sTickedColRowInfo += "If Ticked Row has an zero then ticked the corresponding column";
                                        bTick = true;

                                    }
                                    ObjTickedRowCol[iTickedColRowCount - 1].sTickedColRowInfo += ", " + (j + 1).ToString();
                                    ObjTickedRowCol[iTickedColRowCount - 1].LabelName += ":C_" + j.ToString();
                                    objticked[(int)eTickedInfo.ECol_].bIsTicked[j] = true;
                                    IsNewZeroFound = true;
                                }
                            }

                        }
                    }
                }
                // Column step: each ticked, untraversed column ticks the rows holding an assigned
                // zero in it, then is marked traversed so it is not expanded again.
                for (int i = 0; i < iTotalJobs; i++)
                {
                    if (!objticked[(int)eTickedInfo.ECol_].bisTraversed[i])
                    {

                        if (objticked[(int)eTickedInfo.ECol_].bIsTicked[i])
                        {

                            for (int j = 0; j < iTotalJobs; j++)
                            {
                                // Only EAssigned_ cells tick rows; crossed zeros in the column do
                                // not.
                                if (IsJobUnAllocated[j, i] == ZeroStatus.EAssigned_ && !objticked[(int)eTickedInfo.ERow_].bisTraversed[j])
                                {
                                    objticked[(int)eTickedInfo.ERow_].bIsTicked[j] = true;
                                    IsNewZeroFound = true; ;
                                    AddTickRowColCount();
                                    ObjTickedRowCol[iTickedColRowCount - 1].sTickedColRowInfo = "if the column is ticked " + (i + 1).ToString() + " and has assignment then tick the corresponding row(if the row is not yet ticked)";

                                    ObjTickedRowCol[iTickedColRowCount - 1].LabelName = "R_" + j.ToString() + ":C_" + i.ToString();

                                }

                            }
                            objticked[(int)eTickedInfo.ECol_].bisTraversed[i] = true;
                        }
                    }
                }
            }
        }
        #endregion
        #region Matrix Methods
        /// <summary>
        /// Renders an (n + 2) by (n + 2) grid: header row and column, the costs, a last column of
        /// row ticks and a last row of column ticks. With IsLineDrawing, cells are coloured by the
        /// cover grids and theta cell from CreateLineCrossingMatrice; otherwise by allocation
        /// status. The notes below come from ObjTickedRowCol or objLineCrossing accordingly.
        /// </summary>
        private string CreateTickMatrix(string sHeader, bool IsLineDrawing = false)
        {
            int Cnt = 0;
            string sHTML = "<table class=\"SolutionTable\">";
            sHTML = sHTML +  //no of cols
                "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"TopHeader\">" + sHeader + "</th>";
            // Cnt walks iJobCost in row-major order, because cost cells are visited row by row and
            // only they advance it.
            for (int i = 0; i < iTotalJobs + 2; i++)
            {

                sHTML = sHTML + "<tr>";
                for (int j = 0; j < iTotalJobs + 2; j++)
                {
                    // Blank corners: top-left, bottom-left, top-right and bottom-right.
                    if ((i == 0 && j == 0) || (i == (iTotalJobs + 1) && j == 0) || (j == (iTotalJobs + 1) && i == 0) || (i == (iTotalJobs + 1) && j == (iTotalJobs + 1)))
                    {
                        sHTML = sHTML + "<td></td>";
                    }
                    else if (i == 0 && j > 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">Cost" + j.ToString() + "</td>";
                    }
                    else if (i > 0 && j == 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">JOBS" + i.ToString() + "</td>";
                    }
                    else if (j == (iTotalJobs + 1))
                    {

                        // Ids carry the tick counter and the 0-based row, e.g. TickingCell_1_R_2
                        // for row 3 in the table with counter 1.
                        string sTickJobs = "\"TickingCell_" + iTickLableCounter.ToString() + "_R_" + (i - 1).ToString() + "\"";

                        if (objticked[(int)eTickedInfo.ERow_].bIsTicked[i - 1])
                        {
                            sHTML = sHTML + "<td id = " + sTickJobs + " class=\"TickingCell\">☑</td>";
                        }
                        else
                        {
                            sHTML = sHTML + "<td id = " + sTickJobs + " class=\"TickingCell\"></td>";
                        }
                    }
                    else if (i == (iTotalJobs + 1))
                    {
                        string sTickJobs = "\"TickingCell_" + iTickLableCounter.ToString() + "_C_" + (j - 1).ToString() + "\"";

                        if (objticked[(int)eTickedInfo.ECol_].bIsTicked[j - 1])
                        {
                            sHTML = sHTML + "<td id = " + sTickJobs + " class=\"TickingCell\">☑</td>";
                        }
                        else
                        {
                            sHTML = sHTML + "<td id = " + sTickJobs + " class=\"TickingCell\"></td>";
                        }

                    }
                    else
                    {

                        if (IsLineDrawing)
                        {
                            string sCellID = "\"LineDrawing_" + iTickLableCounter.ToString() + "_" + i.ToString() + "_" + j.ToString() + "\"";
                            // Covered cells win; the theta cell is always uncovered, so the next
                            // branch fires only for it.
                            if (IsLinePassing[i - 1, j - 1])
                            {
                                sHTML = sHTML + "<td id = " + sCellID + " class=\"LineCrossingCell\">" + iJobCost[Cnt].ToString() + "</td>";
                            }
                            else if (MinThetaRow == i - 1 && MinThetaCol == j - 1)
                            {
                                sHTML = sHTML + "<td id = " + sCellID + " class=\"MinimumTheta\">" + iJobCost[Cnt].ToString() + "</td>";
                            }
                            else
                            {

                                sHTML = sHTML + "<td id = " + sCellID + " class=\"MinimumJobValue\">" + iJobCost[Cnt].ToString() + "</td>";
                            }
                        }
                        else
                        {
                            string sCellID = "\"Ticking_" + iZeroAllocationCounter.ToString() + "_" +
                                i.ToString() + "_" + j.ToString() + "\"";
                            // Crossed cells show the word Zero in place of the value.
                            switch (IsJobUnAllocated[i - 1, j - 1])
                            {
                                case ZeroStatus.ENone_:
                                    sHTML = sHTML + "<td id = " + sCellID + " class=\"MinimumJobValue\">" + iJobCost[Cnt].ToString() + "</td>";
                                    break;
                                case ZeroStatus.EAssigned_:
                                    sHTML = sHTML + "<td id = " + sCellID + " class=\"ZeroAssigned\">" + iJobCost[Cnt].ToString() + "</td>";
                                    break;
                                case ZeroStatus.ECrossed_:
                                    sHTML = sHTML + "<td id = " + sCellID + " class=\"ZeroUnassigned\">Zero</td>";
                                    break;

                            }

                        }
                        Cnt++;

                    }
                }
                sHTML += "</tr>";
            }

            if (!IsLineDrawing)
            {
                string sOnMouseOver = "HighlightTickRowColCells(this.id);";

                for (int i = 0; i < iTickedColRowCount; i++)
                {

                    // The id joins the counter and LabelName, e.g. TickedColumnRow:1:R_1:C_0, so
                    // the handler receives the lines that step ticked.
                    string sID = "TickedColumnRow:" + iTickLableCounter.ToString() + ":" + ObjTickedRowCol[i].LabelName;
                    sHTML = sHTML + "<tr><th  id = " + sID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"ZeroAssignedInfo\"  onmouseover =" + sOnMouseOver + ">"

                        + ObjTickedRowCol[i].sTickedColRowInfo + "</th></tr>";
                }
            }
            else
            {
                string sOnMouseOver = "HighlightLineCrossing(this.id);";

                for (int i = 0; i < iLineCrossingCount; i++)
                {
                    // Line ids also carry iTotalJobs, e.g. LineCrossing:3:2:R:1 for a line through
                    // row 1 of a 3x3 matrix in the table with counter 2.
                    string sID = "LineCrossing:" + iTotalJobs.ToString() + ":" + iTickLableCounter.ToString() + ":" + objLineCrossing[i].slineName;
                    sHTML = sHTML + "<tr><th  id = " + sID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"ZeroAssignedInfo\"  onmouseover =" + sOnMouseOver + ">"

                        + objLineCrossing[i].sLineCrossing + "</th></tr>";
                }
            }
            sHTML += "</table>";
            return sHTML;
        }
        #endregion
        #region Job_Cost Accessor Methhods
        //Initilaize the minimum string
        private void InitalizeMinimumString()
        {
            // Each cell's text starts as its current cost, e.g. "7", and a reduction appends
            // "-3=4". Flags and minima start cleared, so a line left untouched reads as already
            // zero.
            for (int i = 0; i < iJobCost.Length; i++)
            {
                sMinimumValue[i] = iJobCost[i].ToString();
                isMinimumValueUpdated[i] = false;
            }
            for (int j = 0; j < iTotalJobs; j++)
            {
                iMinimumValue[j] = 0;
            }
        }
        //Get Value for iRow and iCol
        private int GetCostValue(int iRow, int iCol)
        {
            // Row and column are 1-based and the index is row-major. Example with iTotalJobs = 3:
            // row 2, column 3 gives (2 - 1) * 3 + 3 - 1 = 5.
            return iJobCost[(iRow - 1) * iTotalJobs + iCol - 1];
        }
        //Get Value for iRow and iCol
        private bool GetUnableToProceedZeroStatePos(int iRow, int iCol)
        {
            // Same 1-based row-major index, into the record of zeros already picked arbitrarily.
            return bUnableToProceedZeroState[(iRow - 1) * iTotalJobs + iCol - 1];
        }
        //Set Value for iRow and iCol
        private void SetUnableToProceedZeroStatePos(int iRow, int iCol)
        {
            // Also stores the position for the arbitrary-allocation header that Solver shows after
            // the round.
            iArbitaryPosCol = iCol;
            iArbitaryPosRow = iRow;
            bUnableToProceedZeroState[(iRow - 1) * iTotalJobs + iCol - 1] = true;
        }
        #endregion
        #region Zero Matrix Methods
        //Create Zero Row Wise Matrices

        private void CreateZeroRowWiseMatrices()
        {
            // Subtracts each row's minimum from that row. The search starts at iMaxCost and stops
            // at the first 0. iColZero is the column where the running minimum last dropped, which
            // holds a zero afterwards, so the column step skips it. Example: row 5, 2, 8 with
            // iMaxCost 100 gives minimum 2 at column 2 and becomes 3, 0, 6.
            for (int i = 1; i <= iTotalJobs; i++)
            {
                int iMin = iMaxCost;
                int iColZero = -1;
                for (int j = 1; j <= iTotalJobs; j++)
                {
                    int iTempMin = Math.Min(iMin, GetCostValue(i, j));

                    if (iMin != iTempMin)
                    {
                        iMin = iTempMin;
                        iColZero = j;
                    }
                    if (iMin == 0)
                    {
                        break;
                    }
                }
                if (iColZero != -1)
                {
                    iRowValueIsZero[i - 1] = true;
                    iColValueIsZero[iColZero - 1] = true;
                }
                // Rows that already hold a zero stay as they are. A row with a positive minimum
                // had no zero before, so each zero it gains is new and is added to iTotalZeros
                // once.
                if (iMin > 0)
                {
                    int Cnt = (i - 1) * iTotalJobs;
                    for (int j = 0; j < iTotalJobs; j++)
                    {
                        sMinimumValue[Cnt] = sMinimumValue[Cnt] + "-" + iMin.ToString();
                        iJobCost[Cnt] -= iMin;
                        sMinimumValue[Cnt] = sMinimumValue[Cnt] + "=" + iJobCost[Cnt].ToString();
                        isMinimumValueUpdated[Cnt] = true;
                        iMinimumValue[i - 1] = iMin;
                        if (iJobCost[Cnt] == 0)
                            iTotalZeros++;
                        Cnt++;


                    }
                }

            }
        }
        /// <summary>
        /// Same reduction per column on the row-reduced matrix, skipping columns the row step
        /// marked. Cnt steps by iTotalJobs to move down a column of the row-major array, and
        /// iMinimumValue is reused per column, which is why it was reset first.
        /// </summary>
        private void CreateZeroColWiseMatrices()
        {
            for (int i = 1; i <= iTotalJobs; i++)
            {
                if (!iColValueIsZero[i - 1])
                {
                    int iMin = iMaxCost;
                    for (int j = 1; j <= iTotalJobs; j++)
                    {
                        iMin = Math.Min(iMin, GetCostValue(j, i));
                        if (iMin == 0)
                        {
                            break;
                        }
                    }
                    if (iMin > 0)
                    {
                        int Cnt = i - 1;

                        for (int j = 0; j < iTotalJobs; j++)
                        {
                            sMinimumValue[Cnt] = sMinimumValue[Cnt] + "-" + iMin.ToString();

                            iJobCost[Cnt] -= iMin;
                            sMinimumValue[Cnt] = sMinimumValue[Cnt] + "=" + iJobCost[Cnt].ToString();

                            isMinimumValueUpdated[Cnt] = true;
                            iMinimumValue[i - 1] = iMin;
                            if (iJobCost[Cnt] == 0)
                                iTotalZeros++;
                            Cnt += iTotalJobs;

                        }
                    }

                }
            }
        }
        /// <summary>
        /// One-row table carrying a single note, such as the missing-theta message.
        /// </summary>
        private string GenerateMessage(string sMessage)
        {
            string sHTML = "<table class=\"SolutionTable\">";
            sHTML = sHTML +  //no of cols
                "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"ShowMessage\">" + sMessage + "</th>";
            sHTML += "</table>";
            return sHTML;
        }
        /// <summary>
        /// Renders the current matrix by allocation status followed by one note per entry of
        /// sZeroStringAllocations, or, with ThetaReduction, the theta arithmetic per cell.
        /// IsArbitary only switches the header style.
        /// </summary>
        private string GenerateAllocationMatrices(string sHeader, bool ThetaReduction = false,bool IsArbitary=false)
        {

            int Cnt = 0;
            string sHTML = "<table class=\"SolutionTable\">";
            if (!IsArbitary)
                sHTML = sHTML +  //no of cols
                    "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"TopHeader\">" + sHeader + "</th>";
            else
                sHTML = sHTML +  //no of cols
                    "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"TopHeaderArbitary\">" + sHeader + "</th>";

            for (int i = 0; i < iTotalJobs + 1; i++)
            {
                sHTML = sHTML + "<tr>";
                for (int j = 0; j < iTotalJobs + 1; j++)
                {
                    if (i == 0 && j == 0)
                    {
                        sHTML = sHTML + "<td></td>";
                    }
                    else if (i == 0 && j > 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">Cost" + j.ToString() + "</td>";
                    }
                    else if (i > 0 && j == 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">JOBS" + i.ToString() + "</td>";
                    }
                    else
                    {
                        if (ThetaReduction)
                        {
                            string sCellID2 = "\"ReduceWithTheta" + iZeroAllocationCounter.ToString() + "_" + i.ToString() + "_" + j.ToString() + "\"";
                            // iJobCost is already reduced here, so old values are rebuilt. Example
                            // with theta 2: an uncovered cell now 3 shows 5-2 = 3, a cell under
                            // two lines now 7 shows 5+2 = 7, and a cell under one line just shows
                            // its value.
                            if (!IsLinePassing[i - 1, j - 1])
                            {
                                //No Line crossing therefore subtract minimum theta
                                sHTML = sHTML + "<td " +
                                    "id = " + sCellID2 + " class=\"ThetAdjustmentWhenLineNotCrossing\">" + (iJobCost[Cnt] + MinThetaValue).ToString() + "-" + MinThetaValue.ToString() +
                                    " = " + iJobCost[Cnt].ToString() + "</td>";

                            }
                            else if (IsLinePassingCol[i - 1, j - 1] && IsLinePassingRow[i - 1, j - 1])
                            {
                                //Line Passes through both Column and row therefore we need to add value
                                sHTML = sHTML + "<td " +
                                    "id = " + sCellID2 + " class=\"ThetAdjustmentWhenTwolineCrossing\">" + (iJobCost[Cnt] - MinThetaValue).ToString() + "+" + MinThetaValue.ToString() +
                                    " = " + iJobCost[Cnt].ToString() + "</td>";

                            }
                            else
                            {
                                sHTML = sHTML + "<td " +
                                    "id = " + sCellID2 + " class=\"MinimumJobValue\">" + iJobCost[Cnt].ToString() + "</td>";

                            }
                        }
                        else
                        {
                            // Ids carry the round counter and 1-based row and column, e.g.
                            // ZeroAllocationtxtCost_2_1_3.
                            string sCellID = "\"ZeroAllocationtxtCost_" + iZeroAllocationCounter.ToString() + "_" + i.ToString() + "_" + j.ToString() + "\"";
                            switch (IsJobUnAllocated[i - 1, j - 1])
                            {
                                case ZeroStatus.ENone_:
                                    sHTML = sHTML + "<td id = " + sCellID + " class=\"MinimumJobValue\">" + iJobCost[Cnt].ToString() + "</td>";
                                    break;
                                case ZeroStatus.EAssigned_:
                                    sHTML = sHTML + "<td id = " + sCellID + " class=\"ZeroAssigned\">" + iJobCost[Cnt].ToString() + "</td>";
                                    break;
                                case ZeroStatus.ECrossed_:
                                    sHTML = sHTML + "<td id = " + sCellID + " class=\"ZeroUnassigned\">Zero</td>";
                                    break;

                            }
                        }
                        Cnt++;

                    }
                }
                sHTML += "</tr>";
            }
            if (!ThetaReduction)
            {
                // Note rows line up with sZeroAssignedCellID by index. Each id, used as the
                // element id, lists the assigned cell and the cells it struck out.
                for (int i = 0; i < iZeroAssignedCount; i++)
                {
                    string sHighlightCells = "HighlightAssignedZeroCells(this.id);";
                    string CellID = sZeroAssignedCellID[i];
                    sHTML = sHTML + "<tr><th  id = " + CellID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"ZeroAssignedInfo\"  onmouseover =" + sHighlightCells + ">"

                        + sZeroStringAllocations[i] + "</th></tr>";
                }
            }
            else
            {
                string sMessage = "Add Theta if two line pass through,subtract theta if no line Passes";
                string sID = "ThetaInfo";
                sHTML = sHTML + "<tr><th  id = " + sID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"ZeroAssignedInfo\">"

                       + sMessage + "</th></tr>";
            }
            sHTML += "</table>";
            return sHTML;
        }
        /// <summary>
        /// Shows the value of each assigned cell from iInitialJobCost and -- elsewhere.
        /// JobAllocated[i - 1] holds the 1-based column of row i. For a maximization these are the
        /// entered profits, not the converted costs.
        /// </summary>
        private string GenerateFinalSolution(string sHeader)
        {
            int Cnt = 0;
            string sHTML = "<table class=\"SolutionTable\">";
            sHTML = sHTML +  //no of cols
                "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"FinalTopHeader\">" + sHeader + "</th>";

            for (int i = 0; i < iTotalJobs + 1; i++)
            {
                sHTML = sHTML + "<tr>";
                for (int j = 0; j < iTotalJobs + 1; j++)
                {
                    if (i == 0 && j == 0)
                    {
                        sHTML = sHTML + "<td></td>";
                    }
                    else if (i == 0 && j > 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">Cost" + j.ToString() + "</td>";
                    }
                    else if (i > 0 && j == 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">JOBS" + i.ToString() + "</td>";
                    }
                    else
                    {

                        string sCellID = "\"ZerotxtCost_" + j.ToString() + i.ToString() +

                                                 "\"";
                        if (JobAllocated[i - 1] == j)
                        {
                            sHTML = sHTML + "<td id = " + sCellID + " class=\"FinalSolution\">" + iInitialJobCost[Cnt].ToString() + "</td>";
                        }
                        else
                        {
                            sHTML = sHTML + "<td id = " + sCellID + " class=\"FinalSolutionZero\">--</td>";
                        }

                        Cnt++;
                    }
                }
                sHTML += "</tr>";
            }
            sHTML += "</table>";
            return sHTML;
        }
        /// <summary>
        /// Replaces each cost by iMaxValue minus it while rendering, so the table shows the new
        /// values. With the largest entry as iMaxValue, every result is at least 0 and the largest
        /// entries become 0. It runs before Solver derives iMaxCost and iTotalZeros.
        /// </summary>
        private string ConvertMaxToMinProblem(string sHeader, int iMaxValue)
        {
            int Cnt = 0;
            string sHTML = "<table class=\"SolutionTable\">";
            sHTML = sHTML +  //no of cols
                "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"MaxToMinProblemHeading\">" + sHeader + "</th>";

            for (int i = 0; i < iTotalJobs + 1; i++)
            {
                sHTML = sHTML + "<tr>";
                for (int j = 0; j < iTotalJobs + 1; j++)
                {
                    if (i == 0 && j == 0)
                    {
                        sHTML = sHTML + "<td></td>";
                    }
                    else if (i == 0 && j > 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">Cost" + j.ToString() + "</td>";
                    }
                    else if (i > 0 && j == 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">JOBS" + i.ToString() + "</td>";
                    }
                    else
                    {

                        string sCellID = "\"ZerotxtCostMaxMin_" + i.ToString() + j.ToString() +
                                                                                                 "\"";
                        iJobCost[Cnt] = iMaxValue - iJobCost[Cnt];
                        sHTML = sHTML + "<td id = " + sCellID + " class=\"MaxToMinProblem\">" +
                            iJobCost[Cnt].ToString()
                            + "</td>";

                        Cnt++;
                    }
                }
                sHTML += "</tr>";
            }
            sHTML += "</table>";
            return sHTML;
        }
        /// <summary>
        /// Renders a reduction table from sMinimumValue, highlighting changed cells, then one note
        /// per row or column from iMinimumValue. IsRow picks R or C in the ids and the wording. A
        /// line whose minimum is 0, including a column the row step skipped, gets the already-zero
        /// note.
        /// </summary>
        private string GenerateZeroMatrices(string sHeader, bool IsRow = true)
        {
            string sIndicator = "C";
            if (IsRow)
            {
                sIndicator = "R";
            }
            int Cnt = 0;
            string sHTML = "<table class=\"SolutionTable\">";
            sHTML = sHTML +  //no of cols
                "<th  colspan=" + (iTotalJobs + 1).ToString() + "  class = \"TopHeader\">" + sHeader + "</th>";

            for (int i = 0; i < iTotalJobs + 1; i++)
            {
                sHTML = sHTML + "<tr>";
                for (int j = 0; j < iTotalJobs + 1; j++)
                {
                    if (i == 0 && j == 0)
                    {
                        sHTML = sHTML + "<td></td>";
                    }
                    else if (i == 0 && j > 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">Cost" + j.ToString() + "</td>";
                    }
                    else if (i > 0 && j == 0)
                    {
                        sHTML = sHTML + "<td class=\"TR_TD_Heading\">JOBS" + i.ToString() + "</td>";
                    }
                    else
                    {

                        // Ids join the indicator with 1-based row and column, e.g. ZerotxtCost_R23
                        // for row 2, column 3.
                        string sCellID = "\"ZerotxtCost_" + sIndicator + i.ToString() + j.ToString() +
                                                 "\"";
                        if (isMinimumValueUpdated[Cnt])
                        {
                            sHTML = sHTML + "<td id = " + sCellID + " class=\"MinimumJobValueUpdated\">" + sMinimumValue[Cnt].ToString() + "</td>";
                        }
                        else
                        {
                            sHTML = sHTML + "<td id = " + sCellID + " class=\"MinimumJobValue\">" + sMinimumValue[Cnt].ToString() + "</td>";
                        }

                        Cnt++;
                    }
                }
                sHTML += "</tr>";
            }
            for (int i = 0; i < iTotalJobs; i++)
            {
                string sID = "HighlightCells(this.id);";
                string sCellID = "\"HighLightZero_" + sIndicator + "_" +
                   iTotalJobs.ToString() + "_" + (1 + i).ToString() +
                    "\"";
                if (iMinimumValue[i] > 0)
                {
                    string sMessage = "";
                    if (IsRow)
                    {
                        sMessage = "Minimum Value for Row "
                            + (i + 1).ToString() + " is " +
                            iMinimumValue[i].ToString() +
                            " so subtract all cell for the given row by " +
                            iMinimumValue[i].ToString();
                        sHTML = sHTML + "<tr><th id = " + sCellID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"MinimumValueInfo\"  onmouseover =" + sID + ">"

                      + sMessage + "</th></tr>";
                    }
                    else
                    {
                        sMessage = "Minimum Value for Column "
                            + (i + 1).ToString() + " is " +
                            iMinimumValue[i].ToString() +
                            " so subtract all cell for the given column by " +
                            iMinimumValue[i].ToString();
                        sHTML = sHTML + "<tr><th id = " + sCellID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"MinimumValueInfo\"  onmouseover =" + sID + ">"

                     + sMessage + "</th></tr>";
                    }
                }
                else
                {
                    string sMessage = "";
                    if (IsRow)
                    {
                        sMessage = "Minimum Value for Row "
                            + (i + 1).ToString() + " is already zero,"
                            + "So no need to calculate minimum ";
                    }
                    else
                    {
                        sMessage = "Minimum Value for Column  "
                            + (i + 1).ToString() + " is already zero,"
                            + "So no need to calculate minimum "
                            ;
                    }
                    sHTML = sHTML + "<tr><th  id = " + sCellID + " colspan =" + (iTotalJobs + 1).ToString() + "  class = \"ZeroValueInfo\"  onmouseover =" + sID + ">"

                     + sMessage + "</th></tr>";

                }
            }
            sHTML += "</table>";

            return sHTML;
        }
        #endregion
        /// <summary>
        /// Set when a round ends with open zeros or without a theta. The next round then counts a
        /// retry and begins with an arbitrary allocation, and the final value decides between the
        /// failure row and the final solution.
        /// </summary>
        private bool UnableToProceed = false;
        /// <summary>
        /// Cover grids built by CreateLineCrossingMatrice: any line through the cell, and row or
        /// column lines separately, so a cell set in both lies where two lines cross.
        /// </summary>
        private bool[,] IsLinePassing;
        private bool[,] IsLinePassingRow;
        private bool[,] IsLinePassingCol;
        #region Util Methods
        /// <summary>
        /// Picks the first open zero, in row-major order, that has not been tried before, or else the
        /// first open zero. It is assigned, and the other zeros in its column and row are struck
        /// out. bGoNext keeps the outer loop scanning rows until it finds an untried zero.
        /// </summary>
        private void InitialArbitaryAllocation()
        {
            int MaxAllocatedRow = 0; ;
            int MaxAllocatedCol = 0;
            bool bGoNext = true;
            for (int i = 1; i <= iTotalJobs; i++)
            {
                int CntZeros = 0;
                for (int j = 1; j <= iTotalJobs; j++)
                {

                    // The first open zero in row-major order is kept as the fallback for the case
                    // where every open zero was already tried.
                    if (GetCostValue(i, j) == 0 && IsJobUnAllocated[i - 1, j - 1] == ZeroStatus.ENone_ && MaxAllocatedRow == 0)
                    {
                        MaxAllocatedRow = i;
                        MaxAllocatedCol = j;
                    }
                    if (GetCostValue(i, j) == 0 && IsJobUnAllocated[i - 1, j - 1] == ZeroStatus.ENone_ && !GetUnableToProceedZeroStatePos(i, j))
                    {
                        MaxAllocatedRow = i;
                        MaxAllocatedCol = j;

                        CntZeros++;
                        // Clearing the flag ends the row scan once a zero is taken, so only one
                        // zero is allocated per call.
                        bGoNext = false;
                        //no longer trying for multiple zeros in current state
                        break;

                    }


                }
                if (!bGoNext)
                    break;

            }
            // Marks the chosen zero as tried, a mark that lasts for the rest of the solve.
            SetUnableToProceedZeroStatePos(MaxAllocatedRow, MaxAllocatedCol);

            //Assign Zero Allocations
            iZeroAssignedCount++;
            System.Array.Resize(ref sZeroAssignedCellID, iZeroAssignedCount);
            sZeroAssignedCellID[iZeroAssignedCount - 1] = "R:" + iZeroAllocationCounter.ToString() + ":" + MaxAllocatedRow.ToString() + "_" + (MaxAllocatedCol).ToString();
            JobAllocated[MaxAllocatedRow - 1] = MaxAllocatedCol;
            IsJobUnAllocated[MaxAllocatedRow - 1, MaxAllocatedCol - 1] = ZeroStatus.EAssigned_;
            iTotalZerosAssigned++;
            IsZeroAllocated = true;
            // Strikes out the other open zeros in the chosen column and appends them to the R
            // entry's id.
            for (int i = 1; i <= iTotalJobs; i++)
            {
                if (GetCostValue(i, MaxAllocatedCol) == 0 && IsJobUnAllocated[i - 1, MaxAllocatedCol - 1] == ZeroStatus.ENone_)
                {
                    IsJobUnAllocated[i - 1, (MaxAllocatedCol - 1)] = ZeroStatus.ECrossed_;
                    sZeroAssignedCellID[iZeroAssignedCount - 1] = sZeroAssignedCellID[iZeroAssignedCount - 1]
                        + ":" + (i).ToString() + "_" + (MaxAllocatedCol).ToString();
                    iTotalZerosAssigned++;
                }

            }
            // A second entry tagged C restates the assignment so the struck zeros in the row get
            // their own note. iTotalZerosAssigned is not raised again for the same cell.
            JobAllocated[MaxAllocatedRow - 1] = MaxAllocatedCol;
            iZeroAssignedCount++;
            System.Array.Resize(ref sZeroAssignedCellID, iZeroAssignedCount);
            sZeroAssignedCellID[iZeroAssignedCount - 1] =
                "C:" + iZeroAllocationCounter.ToString() + ":" + (MaxAllocatedRow).ToString() + "_" + (MaxAllocatedCol).ToString();
            IsJobUnAllocated[MaxAllocatedRow - 1, (MaxAllocatedCol - 1)] = ZeroStatus.EAssigned_;
            IsZeroAllocated = true;
            // Strikes out the other open zeros in the chosen row and appends them to the C entry's
            // id.
            for (int i = 1; i <= iTotalJobs; i++)
            {
                if (GetCostValue(MaxAllocatedRow, i) == 0 && IsJobUnAllocated[MaxAllocatedRow - 1, i - 1] == ZeroStatus.ENone_)
                {
                    IsJobUnAllocated[MaxAllocatedRow - 1, i - 1] = ZeroStatus.ECrossed_;
                    sZeroAssignedCellID[iZeroAssignedCount - 1] = sZeroAssignedCellID[iZeroAssignedCount - 1]
                        + ":" + MaxAllocatedRow.ToString() + "_" + i.ToString();
                    iTotalZerosAssigned++;
                }

            }


        }
        //Start Allocation for Zero column wise matrice
        private void StartZeroAllocationsColumn()
        {
            //Column Wise Allocation
            for (int i = 1; i <= iTotalJobs; i++)
            {
                // Counts open zeros in column i, and iPos ends as the row of the last one.
                // Example: open zeros only in row 3 give CntZeros 1 and iPos 3, so row 3 takes
                // column i.
                int CntZeros = 0;
                int iPos = 0;
                for (int j = 1; j <= iTotalJobs; j++)
                {
                    if (GetCostValue(j, i) == 0 && IsJobUnAllocated[j - 1, i - 1] == ZeroStatus.ENone_)
                    {
                        CntZeros++;
                        iPos = j;
                    }

                }
                // A column with exactly one open zero takes it. The other open zeros in that row
                // are crossed, each adding to iTotalZerosAssigned, so the count reaches
                // iTotalZeros once every zero is resolved.
                if (CntZeros == 1)
                {
                    JobAllocated[iPos - 1] = i;
                    iZeroAssignedCount++;
                    System.Array.Resize(ref sZeroAssignedCellID, iZeroAssignedCount);
                    sZeroAssignedCellID[iZeroAssignedCount - 1] = "C:" + iZeroAllocationCounter.ToString() + ":" + (iPos).ToString() + "_" + (i).ToString();
                    IsJobUnAllocated[iPos - 1, i - 1] = ZeroStatus.EAssigned_;
                    iTotalZerosAssigned++;
                    IsZeroAllocated = true;
                    for (int j = 1; j <= iTotalJobs; j++)
                    {
                        if (j != i && GetCostValue(iPos, j) == 0 && IsJobUnAllocated[iPos - 1, j - 1] == ZeroStatus.ENone_)
                        {
                            IsJobUnAllocated[iPos - 1, j - 1] = ZeroStatus.ECrossed_;
                            sZeroAssignedCellID[iZeroAssignedCount - 1] = sZeroAssignedCellID[iZeroAssignedCount - 1]
                                + ":" + iPos.ToString()
                                
                                + "_" + (j).ToString();
                            iTotalZerosAssigned++;
                        }

                    }



                }

            }
        }
        //Start Allocation for Zero row wise allocation
        private void StartZeroAllocationsRow()
        {
            // Mirror of the column pass: a row with exactly one open zero is assigned it, and the
            // other open zeros in that zero's column are crossed. It runs before the column pass
            // in each iteration.
            for (int i = 1; i <= iTotalJobs; i++)
            {
                int CntZeros = 0;
                int iPos = 0;
                for (int j = 1; j <= iTotalJobs; j++)
                {
                    if (GetCostValue(i, j) == 0 && IsJobUnAllocated[i - 1, j - 1] == ZeroStatus.ENone_)
                    {
                        CntZeros++;
                        iPos = j;
                    }

                }
                // The id holds R, the round counter, the assigned cell and then each crossed cell,
                // e.g. R:2:1_3:4_3 when row 1 takes column 3 and row 4's zero there is crossed.
                if (CntZeros == 1)
                {
                    iZeroAssignedCount++;
                    System.Array.Resize(ref sZeroAssignedCellID, iZeroAssignedCount);
                    sZeroAssignedCellID[iZeroAssignedCount - 1] = "R:" + iZeroAllocationCounter.ToString() + ":" + (i).ToString() + "_" + (iPos).ToString();
                    JobAllocated[i - 1] = iPos;
                    IsJobUnAllocated[i - 1, iPos - 1] = ZeroStatus.EAssigned_;
                    iTotalZerosAssigned++;
                    IsZeroAllocated = true;
                    for (int j = 1; j <= iTotalJobs; j++)
                    {
                        if (j != i && GetCostValue(j, iPos) == 0 && IsJobUnAllocated[j - 1, iPos - 1] == ZeroStatus.ENone_)
                        {
                            IsJobUnAllocated[j - 1, iPos - 1] = ZeroStatus.ECrossed_;


                            sZeroAssignedCellID[iZeroAssignedCount - 1] = sZeroAssignedCellID[iZeroAssignedCount - 1]
                              + ":" + j.ToString() + "_" + (iPos).ToString();

                            iTotalZerosAssigned++;
                        }

                    }



                }

            }
        }
        //This method prints the row col information of zero assignments
        private void GenerateZeroAllocationStrings()
        {
            // Parses each id: the tag before the first ':' picks the wording, and the third field
            // is the assigned row_col. Example: R:2:1_3:4_3 gives row 1, column 3.
            sZeroStringAllocations = new string[iZeroAssignedCount];
            for (int i = 0; i < iZeroAssignedCount; i++)
            {
                string sMessage = "";
                string[] Summary = sZeroAssignedCellID[i].Split(':');
                string sRowCol = Summary[2].Split('_')[0];
                string sColRow = Summary[2].Split('_')[1];
                switch (Summary[0])
                {
                    case "R":
                        sMessage = "Zero is allocated to Row Number " + sRowCol + " and column Number " + sColRow;
                        sMessage += "Therefore remianing Zeros in the given Column (" + sColRow + " ) Cann't be assigned therefore strike them out ";
                        break;
                    case "C":
                        sMessage = "Zero is allocated to Column Number " + sColRow + " and Row Number " + sRowCol;
                        sMessage += "Therefore remianing Zeros in the given Row (" + sRowCol + " ) Cann't be assigned therefore strike them out ";
                        break;
                }
                sZeroStringAllocations[i] = sMessage;

            }
        }
        #endregion
        /// <summary>
        /// Appends one empty line entry that the caller fills at index iLineCrossingCount - 1.
        /// </summary>
        private void AddLineCrossingInfo()
        {
            iLineCrossingCount++;

            System.Array.Resize(ref objLineCrossing, iLineCrossingCount);


            objLineCrossing[iLineCrossingCount - 1] = new cLineCrossing();
        }
        /// <summary>
        /// Draws lines through every unticked row and every ticked column, then takes theta as the
        /// smallest uncovered cost and records its first cell in row-major order. Theta and its
        /// position stay -1 when every cell is covered.
        /// </summary>
        private void CreateLineCrossingMatrice()
        {
            // Cover grids are rebuilt on each call so no cell stays covered from an earlier round.
            IsLinePassing = new bool[iTotalJobs, iTotalJobs];
            IsLinePassingCol = new bool[iTotalJobs, iTotalJobs];
            IsLinePassingRow = new bool[iTotalJobs, iTotalJobs];
            iLineCrossingCount = 0;
            MinThetaRow = -1;
            MinThetaCol = -1;
            MinThetaValue = -1;
            for (int i = 0; i < iTotalJobs; i++)
            {
                if (!objticked[(int)eTickedInfo.ERow_].bIsTicked[i])
                {
                    AddLineCrossingInfo();
                    objLineCrossing[iLineCrossingCount - 1].sLineCrossing =
                        "Draw Line through Un-Ticked row ("
                        + (i + 1).ToString() + ")";
                    objLineCrossing[iLineCrossingCount - 1].slineName = "R:" + (i + 1).ToString();
                    for (int j = 0; j < iTotalJobs; j++)
                    {
                        IsLinePassing[i, j] = true;
                        IsLinePassingRow[i, j] = true;
                    }

                }
            }
            for (int i = 0; i < iTotalJobs; i++)
            {
                if (objticked[(int)eTickedInfo.ECol_].bIsTicked[i])
                {
                    AddLineCrossingInfo();
                    objLineCrossing[iLineCrossingCount - 1].sLineCrossing =
                        "Draw Line through Ticked Col("
                        + (i + 1).ToString() + ")";
                    objLineCrossing[iLineCrossingCount - 1].slineName = "C:" + (i + 1).ToString();
                    for (int j = 0; j < iTotalJobs; j++)
                    {
                        IsLinePassing[j, i] = true;
                        IsLinePassingCol[j, i] = true;
                    }
                }
            }
            //find minimum from uncoverd lines
            bool bFirstEntry = true;
            for (int i = 0; i < iTotalJobs; i++)
            {

                for (int j = 0; j < iTotalJobs; j++)
                {

                    if (!IsLinePassing[i, j])
                    {
                        int CurrentValue = GetCostValue(i + 1, j + 1);

                        int NextCalculatedVaue = 0;
                        // The first uncovered value seeds the minimum, since MinThetaValue starts
                        // at -1.
                        if (!bFirstEntry)
                        {
                            NextCalculatedVaue = Math.Min(MinThetaValue, CurrentValue);
                        }
                        else
                        {
                            NextCalculatedVaue = CurrentValue;
                        }
                        bFirstEntry = false;
                        // The position moves only when the minimum strictly drops, so ties keep
                        // the earlier cell. Example: uncovered values 4, 2, 2 give theta 2 at the
                        // first 2.
                        if (MinThetaValue != NextCalculatedVaue)
                        {
                            MinThetaRow = i;
                            MinThetaCol = j;
                            MinThetaValue = NextCalculatedVaue;

                        }

                    }

                }

            }

        }
        /// <summary>
        /// Subtracts theta from uncovered cells and adds it where a row line and a column line
        /// cross; cells under one line keep their value. The zero count is rebuilt over the whole
        /// matrix for the next round.
        /// </summary>
        private void ReduceMatrixWithThetaValue()
        {
            iTotalZeros = 0;
            int Cnt = 0;
            for (int i = 0; i < iTotalJobs; i++)
            {

                for (int j = 0; j < iTotalJobs; j++)
                {
                    if (!IsLinePassing[i, j])
                    {
                        iJobCost[Cnt] -= MinThetaValue;
                    }
                    else if (IsLinePassingCol[i, j] && IsLinePassingRow[i, j])
                    {
                        iJobCost[Cnt] += MinThetaValue;
                    }
                    if (iJobCost[Cnt] == 0)
                    {
                        iTotalZeros++;

                    }
                    Cnt++;
                }

            }
        }
        #region Class Var
        /// <summary>
        /// Entries in use in ObjTickedRowCol; CreateTickSolution resets it.
        /// </summary>
        private int iTickedColRowCount;
        private int iTickLableCounter;
        private cTickedRowCol[] ObjTickedRowCol;
        private cLineCrossing[] objLineCrossing;
        private int iLineCrossingCount;
        /// <summary>
        /// Working costs, n*n in row-major order, reduced in place by every step.
        /// </summary>
        private int[] iJobCost;
        private int iTotalJobs;
        private bool[] iRowValueIsZero;
        /// <summary>
        /// Columns the row step left with a zero, which the column step skips.
        /// </summary>
        private bool[] iColValueIsZero;
        private string[] sMinimumValue;
        private bool[] isMinimumValueUpdated;
        /// <summary>
        /// Minimum subtracted from each row, then reused for each column.
        /// </summary>
        private int[] iMinimumValue;
        /// <summary>
        /// 1-based column assigned to each row, 0 when the row has none.
        /// </summary>
        private int[] JobAllocated;
        private ZeroStatus[,] IsJobUnAllocated;
        /// <summary>
        /// Zeros in iJobCost, counted at start, raised by reductions and recounted after each theta
        /// step.
        /// </summary>
        private int iTotalZeros;
        /// <summary>
        /// Zeros assigned or crossed in the current round.
        /// </summary>
        private int iTotalZerosAssigned;
        /// <summary>
        /// One id per allocation note: tag, round counter, assigned cell, then crossed cells.
        /// </summary>
        private string[] sZeroAssignedCellID;
        private int iZeroAssignedCount;
        private string[] sZeroStringAllocations;
        private int iZeroAllocationCounter;
        /// <summary>
        /// Current theta, -1 when no cell is uncovered.
        /// </summary>
        private int MinThetaValue;
        private bool[] bUnableToProceedZeroState;
        /// <summary>
        /// 1-based position of the round's last arbitrary allocation, 0 when none.
        /// </summary>
        private int iArbitaryPosCol;
        private int iArbitaryPosRow;
        /// <summary>
        /// Costs as parsed, before conversion or reduction.
        /// </summary>
        private int[] iInitialJobCost;
        #endregion
    }
}
