/*
 * Solves a transportation problem, with supply rows, demand columns and one cost per cell, and
 * records each step as HTML fragments appended to a growing string array.
 * UpdateCostSupplyAndDemand parses the data and has to run first, because every solver reads the
 * arrays it fills. North-West, minimum-cost or Vogel then builds a starting allocation, or
 * ModiMethod builds one and improves it with potentials and theta loops until no reduced cost is
 * negative. All methods share the object's fields: allocation uses up the remaining supply and
 * demand, bCostAllocated marks basic cells, and display flags steer what CreateMatrix writes.
 * My_Matrix returns the fragments.
 */
using System;
using System.Linq;
using System.Web;

namespace ORManagement
{
    public class TransportationProblem
    {
        /// <summary>
        /// Direction of the next leg in the loop search: ECol_ scans across the columns of a cell's
        /// row, and ERow_ scans down the rows of a cell's column.
        /// </summary>
        private enum ETraversing_
        {
            ERow_ = 1,
            ECol_ = 2
        };

        /// <summary>
        /// Index of the cell allocated in the current step, which CreateMatrix highlights; -1 means
        /// no cell is highlighted.
        /// </summary>
        private int AllocationCellid = 0;
        /// <summary>
        /// Number of entries in MyMatrix. The entry being written is always myStringMatrix - 1,
        /// right after UpdateStringArray has grown the array.
        /// </summary>
        private int myStringMatrix = 0;
        /// <summary>
        /// HTML fragments in output order. CreateMatrix writes one entry per tag or cell, while
        /// RegenerateUnBalanceMatrix builds its whole table in a single entry.
        /// </summary>
        private string[] MyMatrix;
        /// <summary>
        /// Costs in row-major order: the cell at supply row r and demand column c sits at r *
        /// iDemandsPoint + c, which is the layout GetCostPos and GetCostRowCol use.
        /// </summary>
        private int[] dCost;
        private int[] Allocations;
        /// <summary>
        /// Remaining demand and supply. They start as the parsed amounts and drop by each
        /// allocation, so they reach zero as rows and columns are used up.
        /// </summary>
        private int[] dDemandS;
        private int[] dSupplyS;

        /// <summary>
        /// Number of demand columns and supply rows, taken from the caller and not checked against
        /// the lengths of the parsed lists.
        /// </summary>
        private int iDemandsPoint, iSupplyPoint;
        private string[] Scost;
        /// <summary>
        /// Start as the parsed text and are later replaced by HTML showing the struck old amount,
        /// the new amount and, under Vogel, the penalty.
        /// </summary>
        private string[] SDemand;
        private string[] SSupply;

        /// <summary>
        /// Demand column and supply row changed in the current step, drawn with the updated style;
        /// -1 when none is.
        /// </summary>
        private int CurrentDemand = 0;
        private int CurrentSupply = 0;
        private bool[] bCostAllocated;
        /// <summary>
        /// Set only by VogelApproximation and never cleared here. Once set, CreateMatrix shows the
        /// SDemand/SSupply markup with penalties instead of plain remaining amounts.
        /// </summary>
        private bool bIsVogueApproximation = false;
        private int[] iDemandsMaxPenalty;
        private int[] iSupplyMaxPenalty;

        private int[,] iMinDemandPosCost;
        private int[,] iMinSupplyPosCost;
        private int[,] iMinDemandPos;
        private int[,] iMinSupplyPos;

        /// <summary>
        /// MODI potentials: iui has one per supply row and ivj one per demand column. bui and bvj
        /// mark which of them have been fixed in the current pass.
        /// </summary>
        private int[] iui, ivj;

        private bool[] bui, bvj;
        /// <summary>
        /// Reduced cost cost - (u + v) for each cell with no allocation. CreateMatrix prints it in
        /// those cells while IsModiSolver is set.
        /// </summary>
        private int[] iCij_vj_ui;
        /// <summary>
        /// While true, CreateMatrix adds the potentials to the headings and the reduced costs to
        /// empty cells. This needs iui, ivj and iCij_vj_ui, which only ModiMethod allocates.
        /// </summary>
        private bool IsModiSolver = false;
        /// <summary>
        /// Position of the entering cell, meaning the most negative reduced cost. It is kept
        /// unchanged when no reduced cost is negative.
        /// </summary>
        private int iMinCij_vj_ui;
        private bool[] iAllocationTravelled;
        /// <summary>
        /// Set by the loop search when the loop closes. It also makes CreateMatrix mark loop cells
        /// with their ± theta.
        /// </summary>
        private bool bIsLoopFound = false;
        /// <summary>
        /// Loop cells in the order the search adds them, with the entering cell appended last.
        /// LoopPositionSign holds +1 or -1 for each of them.
        /// </summary>
        private int[] LoopPositions;
        private int[] LoopPositionSign;
        private int LoopPositionCounts = 0;
        private int iLowestTheta = 0;
        /// <summary>
        /// Set by the caller. It is read only to choose which notice RegenerateUnBalanceMatrix
        /// writes.
        /// </summary>
        public bool IsSupplyMoreThanDemand = false;
        /// <summary>
        /// Writes the notices and then the parsed costs, supplies and demands as one table. It
        /// changes no data. It depends on dCost, dDemandS and SSupply, so it runs only after
        /// parsing.
        /// </summary>
        public void RegenerateUnBalanceMatrix()
        {
            CreateTable("<h1 class=\"UnBalanceProblem\">Since Demand and Supply Not Matching Problem need to be Balanced</h1>");
            if (IsSupplyMoreThanDemand)
            {
                CreateTable("<h1 class=\"UnBalanceProblem\">Add One Demand Column with Zero Cost and adjust remaining Demand</h1>");
            }
            else
            {
                CreateTable("<h1 class=\"UnBalanceProblem\">Add One Supply Column with Zero Cost and adjust remaining supply</h1>");
            }
            UpdateStringArray();
            MyMatrix[myStringMatrix - 1] = "<table class=\"SolutionTable\">";


            int i, j;
            // iRow counts table columns (demands plus heading and total) and iCol counts table
            // rows (supplies plus heading and total); i walks rows and j walks columns.
            int iRow = iDemandsPoint + 2;
            int iCol = iSupplyPoint + 2;

            int r = 0;
            for (i = 0; i < iCol; i++)
            {

                MyMatrix[myStringMatrix - 1] += "<tr>";

                for (j = 0; j < iRow; j++)
                {
                    if (j == 0 && i == 0)
                    {
                        MyMatrix[myStringMatrix - 1] += "<td></td>";
                        continue;
                    }
                    if (j == iRow - 1 && i == 0)
                    {
                        MyMatrix[myStringMatrix - 1] += "<td></td>";
                        continue;
                    }
                    if (i == iCol - 1 && j == 0)
                    {
                        MyMatrix[myStringMatrix - 1] += "<td></td>";
                        continue;
                    }
                    if (i == iCol - 1 && j == iRow - 1)
                    {
                        MyMatrix[myStringMatrix - 1] += "<td></td>";
                        continue;
                    }
                    // The last column shows supply row i-1's raw text and the last row shows
                    // demand j-1's amount; the four corners stay empty.
                    if (j == iRow - 1)
                    {
                        MyMatrix[myStringMatrix - 1] += ("<td>" + SSupply[i - 1] + "</td>");
                        continue;
                    }
                    if (i == iCol - 1)
                    {
                        MyMatrix[myStringMatrix - 1] += ("<td>" + dDemandS[j - 1] + "</td>");
                        continue;
                    }
                    if (j == 0 && i > 0 && i < (iCol - 1))
                    {
                        MyMatrix[myStringMatrix - 1] += "<td class=\"TR_TD_Heading\">Supply" + i + "</td>";
                        continue;
                    }
                    if (j > 0 && i == 0)
                    {
                        MyMatrix[myStringMatrix - 1] += "<td class=\"TR_TD_Heading\">Demand" + j + "</td>";
                        continue;
                    }
                    else
                    {
                        MyMatrix[myStringMatrix - 1] += ("<td>" + dCost[r] + "</td>");

                        r++;

                    }





                }
                MyMatrix[myStringMatrix - 1] += "</tr>";
            }
            MyMatrix[myStringMatrix - 1] += "</table>";
        }
        /// <summary>
        /// Each list is colon-separated and must end with ':'. The last piece of the split is
        /// dropped, so "4:6:8:" gives 4, 6 and 8. Costs are row-major, supply rows by demand
        /// columns. int.Parse throws FormatException on a piece that is not an integer.
        /// </summary>
        public void UpdateCostSupplyAndDemand(
    string sCosts,
    string sDemandS,
    string sSupply,
    int iDemand,
    int iSupply,
    bool UnbalanceProblem = false)

        {
            char[] charSeparators = new char[] { ':' };
            Scost = sCosts.Split(charSeparators);
            SDemand = sDemandS.Split(charSeparators);
            SSupply = sSupply.Split(charSeparators);


            Array.Resize(ref Scost, Scost.Length - 1);
            Array.Resize(ref SDemand, SDemand.Length - 1);
            Array.Resize(ref SSupply, SSupply.Length - 1);

            // One allocation slot and one "used" flag per cost cell; MODI flags its basic cells,
            // a zero allocation among them. A resize keeps the old values, so a second call on
            // the same object starts with the previous allocations.
            Array.Resize(ref Allocations, Scost.Length);
            Array.Resize(ref bCostAllocated, Scost.Length);


            dCost = Array.ConvertAll(Scost, str => int.Parse(str));
            dDemandS = Array.ConvertAll(SDemand, str => int.Parse(str));
            dSupplyS = Array.ConvertAll(SSupply, str => int.Parse(str));
            // The counts come from the caller. Every later index computation relies on iSupply *
            // iDemand equalling the number of costs.
            iDemandsPoint = iDemand;
            iSupplyPoint = iSupply;

            if (UnbalanceProblem)
            {
                RegenerateUnBalanceMatrix();
            }

        }

        private int GetCostPos(int Row, int Column)
        {
            int iPos = iDemandsPoint * Row + Column;
            return iPos;
        }
        /// <summary>
        /// Splits a row-major position into supply row and demand column. For example, with 4
        /// demand columns, position 6 has remainder 2 and gives row 1, column 2, and position 8 has
        /// remainder 0 and gives row 2, column 0.
        /// </summary>
        private void GetCostRowCol(int costPos, ref int Row, ref int Col)
        {

            int iReminder = costPos % iDemandsPoint;
            if (iReminder == 0)
            {
                Row = costPos / iDemandsPoint;
                Col = 0;
                return;
            }

            costPos = costPos - iReminder;

            Row = costPos / iDemandsPoint;
            Col = iReminder;
        }
        /// <summary>
        /// Builds a starting allocation (1 = North-West, 2 = minimum cost, 3 = Vogel; any other
        /// value keeps the current allocations), then repeats: it fixes the potentials, computes
        /// reduced costs and draws them. If one is negative, it finds the loop through that cell,
        /// shifts theta and goes on; otherwise it stops and reports the total cost.
        /// </summary>
        public void ModiMethod(int InitialSolution)
        {
            switch (InitialSolution)
            {
                case 1:
                    SolverNorthWest(false);
                    break;
                case 2:
                    MinimumCostMethod(false);
                    break;
                case 3:
                    VogelApproximation(false);
                    break;
            }

            GetTotalCost();

            bool bException = true;
            while (bException)
            {
                bException = false;
                // Set again on every pass because UpdateDemandAndSupply clears it to draw its
                // plain matrix.
                IsModiSolver = true;
                iui = new int[iSupplyPoint];
                ivj = new int[iDemandsPoint];
                bui = new bool[iSupplyPoint];
                bvj = new bool[iDemandsPoint];
                Array.Resize(ref iCij_vj_ui, Scost.Length);
                Array.Resize(ref iAllocationTravelled, Scost.Length);


                // One potential is free, so u of the first supply row is fixed at 0 and all others
                // follow from the basic cells.
                iui[0] = 0;
                bui[0] = true;

                int rep = 0;



                bool bRepaeat = true;

                // Alternates two passes until neither fixes a new potential. For a basic cell,
                // u + v = cost gives v = cost - u, and then u = cost - v. When the passes stall
                // with a row or column unreached, a zero allocation joins it to a reached one,
                // so the basis keeps m+n-1 cells.
                while (bRepaeat)
                {
                    bRepaeat = false;
                    for (int k = 0; k < iSupplyPoint; k++)
                    {

                        if (!bui[k])
                        {
                            continue;
                        }

                        for (int l = 0; l < iDemandsPoint; l++)
                        {
                            rep = GetCostPos(k, l);

                            if (bCostAllocated[rep])
                            {
                                if (bvj[l]) continue;

                                bvj[l] = true;
                                ivj[l] = dCost[rep] - iui[k];

                                bRepaeat = true;
                            }

                        }
                    }
                    for (int l = 0; l < iDemandsPoint; l++)
                    {
                        if (!bvj[l])
                        {
                            continue;
                        }

                        for (int k = 0; k < iSupplyPoint; k++)
                        {
                            rep = GetCostPos(k, l);
                            if (bCostAllocated[rep])
                            {
                                if (bui[k]) continue;
                                bui[k] = true;
                                iui[k] = dCost[rep] - ivj[l];
                                bRepaeat = true;
                            }

                        }
                    }
                    // This scan runs only when both passes fixed nothing. It stops at the first
                    // row/column mismatch, because marking that cell sets bRepaeat, so each stall
                    // adds exactly one zero cell.
                    for (int l = 0; l < dCost.Length && !bRepaeat; l++)
                    {
                        int row = 0, col = 0;
                        GetCostRowCol(l, ref row, ref col);
                        if (bui[row] != bvj[col])
                        {
                            bCostAllocated[l] = true;
                            bRepaeat = true;
                        }
                    }
                }

                // iMin starts at 0, so only negative reduced costs count. The position moves only
                // when iMin drops, so ties keep the first cell in row-major order; for reduced
                // costs -2, -5, -5 the second cell is chosen.
                int iMin = 0;
                int iPreMin = 0;
                int iPos = -1;

                for (int l = 0; l < dCost.Length; l++)
                {
                    // Only cells without an allocation get a reduced cost; cells holding a
                    // positive amount keep whatever iCij_vj_ui held before.
                    if (Allocations[l] == 0)
                    {
                        int row = 0, col = 0;
                        GetCostRowCol(l, ref row, ref col);

                        iCij_vj_ui[l] = dCost[l] - (iui[row] + ivj[col]);
                        iMin = Math.Min(iMin, iCij_vj_ui[l]);
                        if (iMin != iPreMin)
                        {
                            iPos = l;
                            iPreMin = iMin;
                            iMinCij_vj_ui = iPos;
                        }

                    }

                }
                // Clears the step highlights so the matrix shows potentials and reduced costs
                // without marking a current row, column or cell.
                CurrentDemand = -1;
                CurrentSupply = -1;
                AllocationCellid = -1;
                CreateMatrix();
                CreateTable("<h1 class=\"SolutionTable\">Calculate Ui,Vj and Ci-(Ui+Vj)</h1>");
                if (iMin < 0)
                {
                    bException = true;

                    // The order matters: the search fills the loop list, the entering cell is
                    // appended last, and SetLoopSign gives signs from that end, so the entering
                    // cell gets the plus sign.
                    FindLooop(iMinCij_vj_ui);
                    AddPositioninLoopCount(iMinCij_vj_ui);
                    SetLoopSign();

                    CurrentDemand = -1;
                    CurrentSupply = -1;
                    AllocationCellid = -1;
                    CreateMatrix();

                    int iRow = 0, iCol = 0;
                    GetCostRowCol(iMinCij_vj_ui, ref iRow, ref iCol);
                    // Row and column are shown 1-based.
                    CreateTable("<h1 class=\"SolutionTable\">Find Loop From Minimum Ci-(Ui+Vj) :" + iMin + " At ("
                        + (iRow + 1) + "," + (iCol + 1) + ")</h1>");
                    CreateTable("<h1 class=\"SolutionTable\">Lowest theta in loop is :" + iLowestTheta + "</h1>");
                    UpdateDemandAndSupply();
                }
                else
                {
                    // bException stays false, so the while loop ends and the final total is
                    // written below.
                    CreateTable("<h1 class=\"SolutionTable\">Since No Ci-(Ui+Vj) Found less than Zero Solver Stop  </h1>");
                }


            }

            GetTotalCost();
        }
        /// <summary>
        /// Uses three entries (opening tags, message, closing tags), so a message always sits in
        /// its own one-cell table.
        /// </summary>
        private void CreateTable(string MyString)
        {
            UpdateStringArray();
            MyMatrix[myStringMatrix - 1] = "<table><tr><td>";
            UpdateStringArray();
            MyMatrix[myStringMatrix - 1] = MyString;
            UpdateStringArray();
            MyMatrix[myStringMatrix - 1] = "</td></tr></table>";
        }
        /// <summary>
        /// Sums amount times cost over cells with a positive allocation; for example, 10 units at
        /// cost 4 and 5 units at cost 3 give 55.
        /// </summary>
        private void GetTotalCost()
        {
            int iTotalCost = 0;
            for (int i = 0; i < Allocations.Length; i++) {
                if (Allocations[i] > 0) {
                    iTotalCost += Allocations[i] * dCost[i];
                }
            }
            CreateTable("<h1 class=\"SolutionTable\">Total Cost of Transportation is :" + iTotalCost + "</h1>");
        }
        /// <summary>
        /// Shifts theta around the loop. The entering cell receives theta and joins the basis, plus
        /// cells gain it and minus cells lose it. The first minus cell holding exactly theta drops
        /// to 0 and leaves the basis; on a tie the others stay in it with 0.
        /// </summary>
        private void UpdateDemandAndSupply()
        {
            bool bLeft = false;
            // Clearing both flags makes the matrix below show plain allocations, with no
            // potentials or theta marks.
            IsModiSolver = false;
            bIsLoopFound = false;
            for (int i = 0; i < LoopPositionCounts; i++)
            {
                if (LoopPositions[i] == iMinCij_vj_ui)
                {
                    Allocations[LoopPositions[i]] = iLowestTheta;
                    bCostAllocated[LoopPositions[i]] = true;
                    continue;
                }

                if (LoopPositionSign[i] == 1)
                {
                    Allocations[LoopPositions[i]] = Allocations[LoopPositions[i]] + iLowestTheta;
                }
                else
                {
                    Allocations[LoopPositions[i]] = Allocations[LoopPositions[i]] - iLowestTheta;
                    // bLeft lets only the first minus cell that reaches zero leave the basis,
                    // which keeps the basis size unchanged.
                    if (Allocations[LoopPositions[i]] == 0 && !bLeft)
                    {
                        bCostAllocated[LoopPositions[i]] = false;
                        bLeft = true;
                    }
                }
            }
            CurrentDemand = -1;
            CurrentSupply = -1;
            AllocationCellid = -1;
            CreateMatrix();
            CreateTable("<h1 class=\"SolutionTable\">New Matrix After Theta Update </h1>");
        }
        /// <summary>
        /// Returns the index of Pos in the loop list, or -1 when the cell is not on the loop;
        /// CreateMatrix uses it to find each cell's sign.
        /// </summary>
        private int ispositionInLoop(int Pos)
        {
            int iRet = -1;
            for (int i = 0; i < LoopPositionCounts; i++)
            {
                if (LoopPositions[i] == Pos)
                {
                    iRet = i;
                    break;
                }

            }

            return iRet;
        }
        private void SetLoopSign()
        {
            // Signs are given from the last entry, the entering cell, backwards: +, -, +, … For a
            // list [a, b, c, e], e is +, c is -, b is + and a is -, and theta is the smaller of
            // the allocations in c and a.
            int iSign = 1;

            Array.Resize(ref LoopPositionSign, LoopPositionCounts);
            // Starts at int.MaxValue so the first minus cell always sets theta.
            iLowestTheta = int.MaxValue;
            for (int i = LoopPositionCounts - 1; i >= 0; i--)
            {
                LoopPositionSign[i] = iSign;
                if (LoopPositionSign[i] == -1)
                {
                    // A basic cell may hold 0, and then theta is 0.
                    iLowestTheta = Math.Min(Allocations[LoopPositions[i]], iLowestTheta);
                }

                iSign *= -1;
            }
        }
        /// <summary>
        /// Clears the loop list and the visited flags. Resizing to 0 and back leaves every flag
        /// false. It then starts the search along the entering cell's row.
        /// </summary>
        private void FindLooop(int MinPosition)
        {
            bIsLoopFound = false;
            LoopPositionCounts = 0;
            Array.Resize(ref LoopPositions, LoopPositionCounts);
            Array.Resize(ref iAllocationTravelled, 0);
            Array.Resize(ref iAllocationTravelled, Scost.Length);
            Find_Loops(ETraversing_.ECol_, MinPosition);

        }
        private void AddPositioninLoopCount(int Positions)
        {
            LoopPositionCounts++;
            Array.Resize(ref LoopPositions, LoopPositionCounts);
            LoopPositions[LoopPositionCounts - 1] = Positions;
        }
        /// <summary>
        /// Depth-first search over basic cells, switching between row and column legs. A cell
        /// is added on the way back once the loop has closed, so the list runs from the cell
        /// nearest the end back to the start.
        /// </summary>
        private void Find_Loops(ETraversing_ EValue, int MinPosition)
        {
            int row = 0, col = 0;
            GetCostRowCol(MinPosition, ref row, ref col);
            if (EValue == ETraversing_.ECol_)
            {
                for (int i = 0; i < iDemandsPoint; i++)
                {
                    if (bIsLoopFound)
                    {
                        break;
                    }
                    int rep = GetCostPos(row, i);
                    // Only basic cells not yet visited are entered. Visited flags are not cleared
                    // when a branch backs out, so each basic cell is entered at most once per
                    // search.
                    if (bCostAllocated[rep] && !iAllocationTravelled[rep])
                    {

                        iAllocationTravelled[rep] = true;
                        Find_Loops(ETraversing_.ERow_, rep);

                        if (bIsLoopFound)
                        {
                            AddPositioninLoopCount(rep);
                        }
                    }

                }
            }
            else
            {
                for (int i = 0; i < iSupplyPoint; i++)
                {
                    if (bIsLoopFound)
                    {
                        break;
                    }
                    int rep = GetCostPos(i, col);
                    if (bCostAllocated[rep] && !iAllocationTravelled[rep])
                    {

                        iAllocationTravelled[rep] = true;
                        Find_Loops(ETraversing_.ECol_, rep);

                        if (bIsLoopFound)
                        {
                            AddPositioninLoopCount(rep);
                        }
                    }

                    // This test runs for every cell in the column scan, basic or not, and after
                    // any recursion. The loop therefore closes as soon as a column leg passes the
                    // entering cell, and the cell that scanned it is added by its caller.
                    if (iMinCij_vj_ui == rep)
                    {
                        bIsLoopFound = true;

                    }
                }
            }
        }
        /// <summary>
        /// Each round computes, for every open row and column, a penalty from its two lowest open
        /// costs, picks the cell of the largest penalty, allocates as much as fits there and marks
        /// that cell basic. Rounds repeat until no supply or no demand is left. FullSolution draws
        /// the matrix after every round.
        /// </summary>
        public void VogelApproximation(
            bool FullSolution = false
            )

        {
            bIsVogueApproximation = true;
            bool bRetRun = true;
            bool bShowSolution;

            while (bRetRun)
            {
                // iNoOfDemand counts supply rows with supply left, and iNoOfSupply counts demand
                // columns with demand left. The penalty rules below read them crosswise.
                int iNoOfDemand = 0;
                int iNoOfSupply = 0;
                bRetRun = false;
                // Fresh per round: the two lowest costs ([,0] and [,1]) and their positions for
                // each row and column. iOpenCells counts the open cells seen, so a zero cost is a
                // cost like any other.
                iMinSupplyPosCost = new int[iSupplyPoint, 2];
                iMinDemandPosCost = new int[iDemandsPoint, 2];

                iMinSupplyPos = new int[iSupplyPoint, 2];
                iMinDemandPos = new int[iDemandsPoint, 2];

                Array.Resize(ref iSupplyMaxPenalty, SSupply.Length);
                Array.Resize(ref iDemandsMaxPenalty, SDemand.Length);

                int i;
                for (i = 0; i < iSupplyPoint; i++)
                {
                    if (dSupplyS[i] > 0)
                    {
                        iNoOfDemand++;
                        bRetRun = true;
                    }
                    else
                    {
                        continue;
                    }
                    int iOpenCells = 0;
                    // Only columns with demand left and cells not yet allocated count as open for
                    // this row.
                    for (int k = 0; k < iDemandsPoint; k++)
                    {
                        if (dDemandS[k] > 0)
                        {

                        }
                        else
                        {
                            continue;
                        }
                        int iPos = GetCostPos(i, k);
                        if (bCostAllocated[iPos])
                        {
                            continue;
                        }
                        int iCost = dCost[iPos];
                        if (++iOpenCells == 1)
                        {
                            iMinSupplyPos[i, 0] = iPos;
                            iMinSupplyPosCost[i, 0] = iCost;
                            continue;
                        }

                        if (iOpenCells == 2)
                        {
                            iMinSupplyPos[i, 1] = iPos;
                            iMinSupplyPosCost[i, 1] = iCost;
                            continue;
                        }
                        // The new cost replaces the larger slot if it is lower than that slot, so
                        // the two slots keep the two lowest costs.
                        if (iMinSupplyPosCost[i, 0] > iCost && iMinSupplyPosCost[i, 0] >= iMinSupplyPosCost[i, 1])
                        {
                            iMinSupplyPos[i, 0] = iPos;
                            iMinSupplyPosCost[i, 0] = iCost;
                            continue;
                        }
                        if (iMinSupplyPosCost[i, 1] > iCost)
                        {
                            iMinSupplyPos[i, 1] = iPos;
                            iMinSupplyPosCost[i, 1] = iCost;
                            continue;
                        }

                    }
                }

                for (int x = 0; x < iDemandsPoint; x++)
                {
                    if (dDemandS[x] > 0)
                    {
                        iNoOfSupply++;
                        bRetRun = true;
                    }
                    else
                    {
                        continue;
                    }
                    int iOpenCells = 0;
                    for (int y = 0; y < iSupplyPoint; y++)
                    {
                        if (dSupplyS[y] > 0)
                        {

                        }
                        else { continue; }
                        int iPos = GetCostPos(y, x);
                        if (bCostAllocated[iPos])
                        {
                            continue;
                        }
                        int iCost = dCost[iPos];

                        if (++iOpenCells == 1)
                        {
                            iMinDemandPos[x, 0] = iPos;
                            iMinDemandPosCost[x, 0] = iCost;
                            continue;
                        }

                        if (iOpenCells == 2)
                        {
                            iMinDemandPos[x, 1] = iPos;
                            iMinDemandPosCost[x, 1] = iCost;
                            continue;
                        }
                        if (iMinDemandPosCost[x, 0] > iCost && iMinDemandPosCost[x, 0] >= iMinDemandPosCost[x, 1])
                        {
                            iMinDemandPos[x, 0] = iPos;
                            iMinDemandPosCost[x, 0] = iCost;
                            continue;
                        }
                        if (iMinDemandPosCost[x, 1] > iCost)
                        {
                            iMinDemandPos[x, 1] = iPos;
                            iMinDemandPosCost[x, 1] = iCost;
                            continue;
                        }
                    }
                }

                // iHighestMaxPen starts at -1 so that even a zero penalty selects a cell.
                int iHighestMaxPen = -1;
                int iMaxCost = 0;
                int iFinalPenaltyPos = -1;
                for (i = 0; i < iSupplyPoint; i++)
                {
                    if (dSupplyS[i] <= 0)
                    {
                        continue;
                    }
                    // With one demand column left, each row has a single open cell and slot 1
                    // stays 0. The penalty is then that cell's cost, and slot 0 is picked; for a
                    // cost of 6 the slots are 6 and 0, so the penalty is 6.
                    if (iNoOfSupply == 1)
                    {
                        iSupplyMaxPenalty[i] = Math.Max(iMinSupplyPosCost[i, 0], iMinSupplyPosCost[i, 1]);
                        iMaxCost = Math.Max(iHighestMaxPen, iSupplyMaxPenalty[i]);
                        if (iMaxCost > iHighestMaxPen)
                        {
                            if (iMinSupplyPosCost[i, 0] >= iMinSupplyPosCost[i, 1])
                            {
                                iFinalPenaltyPos = iMinSupplyPos[i, 0];
                            }
                            else
                            {
                                iFinalPenaltyPos = iMinSupplyPos[i, 1];
                            }

                            iHighestMaxPen = iMaxCost;
                        }
                        continue;
                    }
                    else
                    {

                        // Penalty is the gap between the two lowest costs, and the chosen cell is
                        // the cheaper one. For slots 4 and 2 the penalty is 2 and slot 1 (cost 2)
                        // is chosen.
                        iSupplyMaxPenalty[i] = Math.Abs(iMinSupplyPosCost[i, 0] - iMinSupplyPosCost[i, 1]);

                        iMaxCost = Math.Max(iHighestMaxPen, iSupplyMaxPenalty[i]);
                        // Strict greater-than, so on equal penalties the first one reached wins,
                        // with rows scanned before columns.
                        if (iMaxCost > iHighestMaxPen)
                        {
                            if (iMinSupplyPosCost[i, 0] > iMinSupplyPosCost[i, 1])
                            {
                                iFinalPenaltyPos = iMinSupplyPos[i, 1];
                            }
                            else
                            {
                                iFinalPenaltyPos = iMinSupplyPos[i, 0];
                            }

                            iHighestMaxPen = iMaxCost;
                        }
                    }

                }
                for (i = 0; i < iDemandsPoint; i++)
                {
                    if (dDemandS[i] <= 0)
                    {
                        continue;
                    }
                    if (iNoOfDemand == 1)
                    {
                        iDemandsMaxPenalty[i] = Math.Max(iMinDemandPosCost[i, 0], iMinDemandPosCost[i, 1]);
                        iMaxCost = Math.Max(iHighestMaxPen, iDemandsMaxPenalty[i]);
                        if (iMaxCost > iHighestMaxPen)
                        {
                            if (iMinDemandPosCost[i, 0] >= iMinDemandPosCost[i, 1])
                            {
                                iFinalPenaltyPos = iMinDemandPos[i, 0];
                            }
                            else { iFinalPenaltyPos = iMinDemandPos[i, 1]; }

                            iHighestMaxPen = iMaxCost;
                        }
                        continue;
                    }

                    iDemandsMaxPenalty[i] = Math.Abs(iMinDemandPosCost[i, 0] - iMinDemandPosCost[i, 1]);

                    iMaxCost = Math.Max(iHighestMaxPen, iDemandsMaxPenalty[i]);

                    if (iMaxCost > iHighestMaxPen)
                    {
                        if (iMinDemandPosCost[i, 0] > iMinDemandPosCost[i, 1])
                        {
                            iFinalPenaltyPos = iMinDemandPos[i, 1];
                        }
                        else { iFinalPenaltyPos = iMinDemandPos[i, 0]; }

                        iHighestMaxPen = iMaxCost;
                    }




                }

                // Ends once all supply or all demand is used; with balanced totals both run out in
                // the same round.
                if (iNoOfSupply == 0 || iNoOfDemand == 0)
                {
                    break;
                }

                int iRow = 0;
                int iCol = 0;
                GetCostRowCol(iFinalPenaltyPos, ref iRow, ref iCol);
                // Allocates the smaller of the remaining demand and supply, which uses up at least
                // one of them.
                int iFinAllocation = Math.Min(dDemandS[iCol], dSupplyS[iRow]);
                CurrentDemand = iCol;
                CurrentSupply = iRow;
                // The chosen row and column get the struck old amount, the new amount and their
                // penalty.
                SDemand[iCol] = dDemandS[iCol].ToString();
                SSupply[iRow] = dSupplyS[iRow].ToString();
                SDemand[iCol] = "<h4 class=\"DemandSupplyStriked\">" + SDemand[iCol] + "</h4>";
                SSupply[iRow] = "<h4 class=\"DemandSupplyStriked\">" + SSupply[iRow] + "</h4>";

                dDemandS[iCol] -= iFinAllocation;
                dSupplyS[iRow] -= iFinAllocation;
                SDemand[iCol] += "<h3 class=\"NewDemandSupply\">" + dDemandS[iCol] + "</h3>";
                SSupply[iRow] += "<h3 class=\"NewDemandSupply\">" + dSupplyS[iRow] + "</h3>";

                SDemand[iCol] += "<h3 class=\"VogePenalty\">(" + iDemandsMaxPenalty[iCol] + ")</h3>";
                SSupply[iRow] += "<h3 class=\"VogePenalty\">(" + iSupplyMaxPenalty[iRow] + ")</h3>";

                bCostAllocated[iFinalPenaltyPos] = true;
                Allocations[iFinalPenaltyPos] = iFinAllocation;
                AllocationCellid = iFinalPenaltyPos;

                // Every other row and column gets its markup rebuilt from the current amounts. A
                // used-up row or column shows only its zero, with no penalty.
                for (i = 0; i < iSupplyPoint; i++)
                {
                    if (i != iRow)
                    {
                        SSupply[i] = "";
                        if (dSupplyS[i] > 0)
                        {
                            SSupply[i] = dSupplyS[i].ToString();
                        }
                        SSupply[i] += "<h1 class=\"NewDemandSupply\">" + dSupplyS[i] + "</h1>";
                        if (dSupplyS[i] > 0)
                        {
                            SSupply[i] += "<h1 class=\"VogePenalty\">(" + iSupplyMaxPenalty[i] + ")</h1>";
                        }
                    }
                }

                for (int y = 0; y < iDemandsPoint; y++)
                {
                    if (y != iCol)
                    {
                        SDemand[y] = "";
                        if (dDemandS[y] > 0)
                        {
                            SDemand[y] = dDemandS[y].ToString();
                        }
                        SDemand[y] += "<h1 class=\"NewDemandSupply\">" + dDemandS[y] + "</h1>";
                        if (dDemandS[y] > 0)
                        {
                            SDemand[y] += "<h1 class=\"VogePenalty\">(" + iDemandsMaxPenalty[y] + ")</h1>";
                        }
                    }
                }
                if (FullSolution)
                {
                    CreateMatrix();
                }

            }
            // The last matrix is drawn with IsModiSolver cleared so it shows no potentials; the
            // flag is restored afterwards for ModiMethod. When FullSolution is set, the rounds
            // were already drawn, so the last matrix is drawn only when called from MODI.
            bShowSolution = IsModiSolver;

            IsModiSolver = false;

            if (!FullSolution || bShowSolution)
            {
                CurrentDemand = -1;
                CurrentSupply = -1;
                AllocationCellid = -1;
                CreateMatrix();
            }
            GetTotalCost();
            IsModiSolver = bShowSolution;

        }

        /// <summary>
        /// Each round scans open cells, where supply and demand remain and the cell is not
        /// allocated, picks the cheapest as described below, and allocates as much as fits. Rounds
        /// stop when no open cell is left. FullSolution draws the matrix after each allocation.
        /// </summary>
        public void MinimumCostMethod(
            bool FullSolution = false

            )
        {
            int row = -1;
            int iSelDemand = -1;
            int iSelSupply = -1;

            AllocationCellid = -1;
            CurrentDemand = -1;
            CurrentSupply = -1;
            bool bRetRun = true;
            bool bShowSolution;
            while (bRetRun)
            {
                int i = 0;
                int iMin = 0;
                bRetRun = false;
                // kj is the supply row and iKJPos the demand column; i advances with iCell, so it
                // is the row-major cell index.
                int kj = 0, iKJPos = 0;
                for (int iCell = 0; iCell < Scost.Length; iCell++)
                {
                    // Wraps to column 0 of the next row after every iDemandsPoint cells.
                    if (iKJPos % iDemandsPoint == 0 && iKJPos > 0)
                    {
                        iKJPos = 0;
                        kj++;
                    }
                    if (dSupplyS[kj] > 0)
                    {
                        if (dDemandS[iKJPos] > 0)
                        {

                            if (!bCostAllocated[i])
                            {
                                // 0 means no cell chosen yet. The first open cell is taken and
                                // replaced only by a strictly lower, non-zero cost, so ties keep
                                // the first one in row-major order and zero-cost cells come last.
                                if (iMin == 0)
                                {
                                    iMin = dCost[i];
                                    iSelDemand = iKJPos;
                                    iSelSupply = kj;
                                    row = i;
                                }
                                else
                                {
                                    // True only when dCost[i] is lower than iMin. For open costs
                                    // 3, 0, 5, 1 in a row, 3 is taken first, 0 and 5 are passed
                                    // over, and 1 replaces it.
                                    if (iMin != Math.Min(iMin, dCost[i]) && dCost[i] > 0)
                                    {
                                        iMin = dCost[i];
                                        iSelDemand = iKJPos;
                                        iSelSupply = kj;
                                        row = i;
                                    }
                                }
                                bRetRun = true;
                            }
                        }
                    }
                    iKJPos++;
                    i++;
                }

                // Every round with an open cell allocates to the cell chosen above, a zero-cost
                // cell only once no other cell is open.
                if (bRetRun)
                {
                    int iFinAllocation = Math.Min(dDemandS[iSelDemand], dSupplyS[iSelSupply]);

                    // Both amounts are positive for any open cell, so this holds whenever a cell
                    // was chosen.
                    if (iFinAllocation > 0)
                    {
                        CurrentDemand = iSelDemand;
                        CurrentSupply = iSelSupply;
                        SDemand[iSelDemand] = dDemandS[iSelDemand].ToString();
                        SSupply[iSelSupply] = dSupplyS[iSelSupply].ToString();
                        SDemand[iSelDemand] = "<h2 class=\"DemandSupplyStriked\">" + SDemand[iSelDemand] + "</h2>";
                        SSupply[iSelSupply] = "<h2 class=\"DemandSupplyStriked\">" + SSupply[iSelSupply] + "</h2>";

                        dDemandS[iSelDemand] -= iFinAllocation;
                        dSupplyS[iSelSupply] -= iFinAllocation;
                        SDemand[iSelDemand] += "<h1 class=\"NewDemandSupply\">" + dDemandS[iSelDemand] + "</h1>";
                        SSupply[iSelSupply] += "<h1 class=\"NewDemandSupply\">" + dSupplyS[iSelSupply] + "</h1>";
                        bCostAllocated[row] = true;
                        Allocations[row] = iFinAllocation;
                        AllocationCellid = row;

                        if (FullSolution)
                        {
                            CreateMatrix();
                        }
                    }
                }
            }
            bShowSolution = IsModiSolver;
            IsModiSolver = false;

            if (!FullSolution || bShowSolution)
            {
                CurrentDemand = -1;
                CurrentSupply = -1;
                AllocationCellid = -1;
                CreateMatrix();
            }
            IsModiSolver = bShowSolution;
            GetTotalCost();

        }
        /// <summary>
        /// Walks the cells row by row, left to right, putting the smaller of the remaining demand
        /// and supply in each cell. For supplies 20, 30 and demands 10, 25, 15 it allocates 10 and
        /// 10 in row 0, then 15 and 15 in columns 1 and 2 of row 1.
        /// </summary>
        public void SolverNorthWest(
            bool FullSolution = false
            )



        {
            AllocationCellid = -1;
            CurrentDemand = -1;
            CurrentSupply = -1;
            int i, j, k = 0;
            bool bShowSolution;
            for (i = 0; i < iSupplyPoint; i++)
            {
                for (j = 0; j < iDemandsPoint; j++)
                {

                    int FinalAllocation = Math.Min(dDemandS[j], dSupplyS[i]);

                    // Cells where supply or demand is already used up are skipped, so they are not
                    // marked basic.
                    if (FinalAllocation > 0)
                    {
                        CurrentDemand = j;
                        CurrentSupply = i;
                        SDemand[j] = dDemandS[j].ToString();
                        SSupply[i] = dSupplyS[i].ToString();


                        SDemand[j] = "<h2 class=\"DemandSupplyStriked\">" + SDemand[j] + "</h2>";
                        SSupply[i] = "<h2 class=\"DemandSupplyStriked\">" + SSupply[i] + "</h2>";

                        dDemandS[j] -= FinalAllocation;
                        dSupplyS[i] -= FinalAllocation;
                        SDemand[j] += "<h1 class=\"NewDemandSupply\">" + dDemandS[j] + "</h1>";
                        SSupply[i] += "<h1 class=\"NewDemandSupply\">" + dSupplyS[i] + "</h1>";

                        bCostAllocated[k] = true;
                        Allocations[k] = FinalAllocation;
                        AllocationCellid = k;

                        if (FullSolution)
                        {
                            CreateMatrix();
                        }
                    }

                    // k follows i and j in row-major order, so it always equals GetCostPos(i, j).
                    k++;
                }
            }
            bShowSolution = IsModiSolver;
            IsModiSolver = false;
            if (!FullSolution || bShowSolution)
            {
                CurrentDemand = -1;
                CurrentSupply = -1;
                AllocationCellid = -1;
                CreateMatrix();
            }
            IsModiSolver = bShowSolution;
            GetTotalCost();
        }
        /// <summary>
        /// Appends one entry per tag and cell. The drawing reflects the shared state: the current
        /// row, column and cell are highlighted, Vogel uses the markup strings, the MODI flag adds
        /// potentials and reduced costs, and the loop flag marks ± theta.
        /// </summary>
        public void CreateMatrix()
        {
            int CurrentSupplyI = 0;
            int CurrentDemandJ = 0;
            int r = 0;
            // As in RegenerateUnBalanceMatrix, iRow counts table columns and iCol counts table
            // rows.
            int iRow = iDemandsPoint + 2;
            int iCol = iSupplyPoint + 2;
            UpdateStringArray();
            MyMatrix[myStringMatrix - 1] = "<table class=\"SolutionTable\">";
            for (int i = 0; i < iCol; i++)
            {
                UpdateStringArray();
                MyMatrix[myStringMatrix - 1] = "<tr>";



                for (int j = 0; j < iRow; j++)
                {
                    UpdateStringArray();
                    if (j == 0 && i == 0)
                    {
                        MyMatrix[myStringMatrix - 1] = "<td></td>";
                        continue;
                    }
                    if (j == iRow - 1 && i == 0)
                    {
                        MyMatrix[myStringMatrix - 1] = "<td></td>";
                        continue;
                    }
                    if (i == iCol - 1 && j == 0)
                    {
                        MyMatrix[myStringMatrix - 1] = "<td></td>";
                        continue;
                    }
                    if (i == iCol - 1 && j == iRow - 1)
                    {
                        MyMatrix[myStringMatrix - 1] = "<td></td>";
                        continue;
                    }
                    // CurrentSupplyI advances once per table row, so it holds the supply row whose
                    // total is drawn in the last column.
                    if (j == iRow - 1)
                    {
                        if (CurrentSupply == CurrentSupplyI)
                        {
                            MyMatrix[myStringMatrix - 1] = "<td class=\"DemandSupplyUpdated\">" + SSupply[CurrentSupplyI] + "</td>";
                        }
                        else
                        {

                            if (bIsVogueApproximation)
                            {
                                MyMatrix[myStringMatrix - 1] = "<td class=\"DemandSupply\">" + SSupply[CurrentSupplyI] + "</td>";
                            }
                            else
                            {
                                MyMatrix[myStringMatrix - 1] = "<td class=\"DemandSupply\">" + dSupplyS[CurrentSupplyI] + "</td>";
                            }

                        }
                        CurrentSupplyI++;
                        continue;
                    }


                    if (i == iCol - 1)
                    {
                        if (CurrentDemand == CurrentDemandJ)
                        {
                            MyMatrix[myStringMatrix - 1] = "<td class=\"DemandSupplyUpdated\"> " + SDemand[CurrentDemandJ] + "</td>";
                        }
                        else
                        {

                            if (bIsVogueApproximation)
                            {
                                MyMatrix[myStringMatrix - 1] = "<td class=\"DemandSupply\"> " + SDemand[CurrentDemandJ] + "</td>";
                            }
                            else
                            {
                                MyMatrix[myStringMatrix - 1] = "<td class=\"DemandSupply\"> " + dDemandS[CurrentDemandJ] + "</td>";
                            }
                        }

                        CurrentDemandJ++;
                        continue;
                    }
                    if (j == 0 && i > 0 && i < (iCol - 1))
                    {
                        if (IsModiSolver)
                        {
                            // i is 1-based for interior rows, so iui[i - 1] is that row's
                            // potential.
                            string soy = "<h5 class=\"UIVI\">(U<sub>" + i + "</sub>" + " =" + iui[i - 1] + ")</h5>";
                            MyMatrix[myStringMatrix - 1] = "<td class=\"TR_TD_Heading\">Supply" + i + soy + "</td>";
                        }
                        else
                        {
                            MyMatrix[myStringMatrix - 1] = "<td class=\"TR_TD_Heading\">Supply" + i + "</td>";
                        }
                        continue;
                    }
                    if (j > 0 && i == 0)
                    {
                        if (IsModiSolver)
                        {
                            string soy = "<h5 class=\"UIVI\">(V<sub>" + j + "</sub>" + " =" + ivj[j - 1] + ")</h5>";
                            MyMatrix[myStringMatrix - 1] = "<td class=\"TR_TD_Heading\">Demand" + j + soy + "</td>";
                        }
                        else
                        {
                            MyMatrix[myStringMatrix - 1] = "<td class=\"TR_TD_Heading\">Demand" + j + "</td>";
                        }

                        continue;
                    }
                    else
                    {


                        string ACost = "<td>";
                        ACost += "<table class=\"TableCost\">";
                        ACost += "<tr class=\"CostTR\" >";
                        if (bIsLoopFound)
                        {

                            // r is the row-major cell index of this interior cell.
                            int iPos = ispositionInLoop(r);
                            if (iPos >= 0)
                            {
                                ACost += "<td class=\"ThetaAllocation\">";
                                if (LoopPositions[iPos] != iMinCij_vj_ui)
                                {
                                    if (LoopPositionSign[iPos] == 1)
                                    {
                                        ACost += Allocations[r] + " + Θ";
                                    }
                                    else
                                    {
                                        ACost += Allocations[r] + " - Θ ";
                                    }
                                }
                                else
                                {
                                    ACost += "Θ";
                                }
                            }
                            else
                            {
                                ACost += "<td class=\"Empty\">";
                            }

                        }
                        else
                        {
                            ACost += "<td class=\"Empty\">";
                        }


                        ACost += "</td>";
                        ACost += "<td class=\"CostTD\">";
                        ACost += "Cost: " + dCost[r];
                        ACost += "</td>";
                        ACost += "</tr>";
                        ACost += "<tr class=\"CostTR\" >";
                        ACost += "<td class=\"CostTDA\">";
                        ACost += "</td>";
                        // The cell just allocated gets the current style; any other positive
                        // amount gets the done style. Under MODI an empty or zero cell shows its
                        // reduced cost, labelled with its 1-based row and column, for example C23.
                        if (AllocationCellid == r && Allocations[r] > 0)
                        {
                            ACost += "<td class=\"AllocationCurrent\">";
                            ACost += Allocations[r];
                        }
                        else if (Allocations[r] > 0)
                        {
                            ACost += "<td class=\"AllocationDone\">";
                            ACost += Allocations[r];
                        }
                        else if (IsModiSolver)
                        {
                            string oy = "C<sub>" + i + j + "</sub>";
                            ACost += "<td class=\"CIJ_VI_UI\">";
                            ACost += oy + "=" + iCij_vj_ui[r];
                        }
                        else
                        {
                            ACost += "<td class=\"CostTDA\">";
                        }
                        ACost += "</td>";
                        ACost += "</tr>";
                        ACost += "</table>";
                        ACost += "</td>";


                        MyMatrix[myStringMatrix - 1] = ACost;

                        r++;

                    }

                }
                UpdateStringArray();
                MyMatrix[myStringMatrix - 1] = "</tr>";
            }
            UpdateStringArray();
            MyMatrix[myStringMatrix - 1] = "</table>";
        }
        /// <summary>
        /// Returns the array itself; UpdateStringArray's resize makes a new array, so later steps
        /// are not visible in an array returned earlier.
        /// </summary>
        public string[] My_Matrix()
        {
            return MyMatrix;
        }
        /// <summary>
        /// Grows MyMatrix by one empty slot; the caller writes to index myStringMatrix - 1.
        /// </summary>
        private void UpdateStringArray()
        {
            myStringMatrix++;
            Array.Resize(ref MyMatrix, myStringMatrix);
        }
    }
}
