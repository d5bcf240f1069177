/*
 * Holds three static, state-sharing tools for an interactive algorithm page: a max-flow solver, a
 * longest-common-subsequence table builder and the editable directed graph that the solver runs
 * on. Clicks reach cGraph through cMaxFlowFordFulkerson.AddGraph to add or delete nodes and lines,
 * AddFlowRate sets edge capacities and AddSourceSink picks the end points, all before Solver is
 * called. Solver repeatedly lists source-to-sink paths over cGraph.MyGraphs, applies the best
 * bottleneck and appends HTML plus a graph snapshot per round. GetGraphInfo turns the node and
 * line arrays into a ':'-separated string with "@@@" between nodes and lines. LCS_DP_Solver must
 * run TraverseStrings before FindLCS, because the backtrack reads the pointers the fill wrote.
 */
using DesignAndAlgorithms;
using MathAlgoLibrary;
using System;
using System.Linq;
using System.Web;

namespace AlgoDesign.Cormen
{
    /// <summary>
    /// Graph algorithms topic
    /// </summary>

    # region Max Flow Fortments Fulkenson

    public static class cMaxFlowFordFulkerson
    {
        private const int cRadius = 15;
        /// <summary>
        /// Paths found in the current Solver round. Only the first iPathCount entries belong to
        /// that round, because the array is resized but never cleared between rounds.
        /// </summary>
        private static PathElemenet_[] Mypaths;
        public static int iPathCount = 0;
        /// <summary>
        /// Largest bottleneck found in the current round, and MaxFlowFromAllPathNum is the index in
        /// Mypaths of the path that carries it.
        /// </summary>
        private static int MaxFlowFromAllPath = 0;
        /// <summary>
        /// Both stay -1 until AddSourceSink; GetGraphInfo also reads them to label the nodes
        /// "Source" and "Sink".
        /// </summary>
        private static int iSourcePoint = -1;
        private static int iSinkPoint = -1;
        private static int iSolutionType = 0;
        private static int MaxFlowFromAllPathNum = 0;
        /// <summary>
        /// Values holder for paths 
        /// </summary>
        public struct PathElemenet_
        {
            /// <summary>
            /// Node indices joined by '-', starting at the source and ending at the sink, e.g.
            /// "0-2-5".
            /// </summary>
            public string Paths;
            public int ICount;
            /// <summary>
            /// This is a max possible flow in this path
            /// </summary>
            public int iMaxFlowPossible;
        }

        /// <summary>
        /// Adds Main Path Element
        /// </summary>
        private static void AddMainPathElement(string sPath)
        {
            // The array grows by one slot for each path found, so its slots match the count.
            iPathCount++;
            Array.Resize(ref Mypaths, iPathCount);
            Mypaths[iPathCount - 1].Paths = sPath;
        }

        /// <summary>
        /// This is use to check whether path is already there or not
        /// </summary>
        private static bool IsElementPresent(string sPath, int Element)
        {
            bool isPresent = false;
            // Whole tokens are compared, so node 1 is not found in "0-12": the tokens are "0" and
            // "12".
            string[] elements = sPath.Split('-');
            foreach (string sele in elements)
            {
                if (sele == Element.ToString())
                {
                    isPresent = true;
                    break;
                }
            }
            return isPresent;
        }

        /// <summary>
        /// Sends Flow along each step of an "a-b-c" route. A step N-CN first sends back flow
        /// already sent on the edge CN-N, then subtracts the rest from the remaining FlowRate of
        /// N-CN. MaxFlowRate is kept, so GetGraphInfo can show how much of each edge is used.
        /// </summary>
        public static void ResidualGraph(string MyFlowRoute, int Flow)
        {
            // A route "0-3-5" gives the steps 0→3 and 3→5.
            string[] gg = MyFlowRoute.Split('-');
            for (int i = 1; i < gg.Length; i++)
            {
                int N = int.Parse(gg[i - 1]);
                int CN = int.Parse(gg[i]);
                int iLeft = Flow;
                for (int n = 0; n < cGraph.MyGraphs[CN].NCount; n++)
                {
                    if (cGraph.MyGraphs[CN].CNodes[n].NodeId == N)
                    {
                        // Example: edge CN→N has MaxFlowRate 4 and FlowRate 1, so 3 units are in
                        // use; sending Flow 5 gives iBack = min(5, 3) = 3, that edge's FlowRate
                        // becomes 4, and iLeft = 2 is left for N→CN.
                        int iBack = Math.Min(iLeft, cGraph.MyGraphs[CN].CNodes[n].MaxFlowRate - cGraph.MyGraphs[CN].CNodes[n].FlowRate);
                        cGraph.MyGraphs[CN].CNodes[n].FlowRate = cGraph.MyGraphs[CN].CNodes[n].FlowRate + iBack;
                        iLeft = iLeft - iBack;
                    }
                }
                for (int n = 0; n < cGraph.MyGraphs[N].NCount; n++)
                {
                    if (cGraph.MyGraphs[N].CNodes[n].NodeId == CN)
                    {
                        // Only the part the reverse edge did not take is subtracted; when iLeft is
                        // 0 this edge is left as it was.
                        cGraph.MyGraphs[N].CNodes[n].FlowRate = cGraph.MyGraphs[N].CNodes[n].FlowRate - iLeft;
                    }
                }
            }
        }

        /// <summary>
        /// Flow that can still go from N to CN: the remaining FlowRate of the edge N-CN plus the
        /// flow already sent on the edge CN-N, which can be sent back. The back part is kept in
        /// the given edges, so no edge is added to the drawn graph.
        /// </summary>
        private static int ResidualFlow(int N, int CN)
        {
            // Example: N→CN has FlowRate 2 and CN→N has MaxFlowRate 5 with FlowRate 3, so the
            // result is 2 + (5 - 3) = 4. The result is 0 when no edge joins the two nodes in
            // either direction, which SolverA reads as "not reachable".
            int iFlow = 0;
            for (int n = 0; n < cGraph.MyGraphs[N].NCount; n++)
            {
                if (cGraph.MyGraphs[N].CNodes[n].NodeId == CN)
                {
                    iFlow += cGraph.MyGraphs[N].CNodes[n].FlowRate;
                }
            }
            for (int n = 0; n < cGraph.MyGraphs[CN].NCount; n++)
            {
                if (cGraph.MyGraphs[CN].CNodes[n].NodeId == N)
                {
                    iFlow += cGraph.MyGraphs[CN].CNodes[n].MaxFlowRate - cGraph.MyGraphs[CN].CNodes[n].FlowRate;
                }
            }
            return iFlow;
        }

        /// <summary>
        /// Each round lists every simple source-to-sink path that still has positive remaining
        /// capacity, counting flow that can be sent back against an edge, takes the path with the largest bottleneck and subtracts that bottleneck along
        /// it. A round whose best bottleneck is 0 still writes its output, and then the loop ends.
        /// </summary>
        public static string Solver()
        {
            // HTML from every round is appended, so the result holds the whole run.
            string sReturn = "";
            bool bRun = true;
            // Loop to find max flow
            while (bRun)
            {
                // Cleared first so the loop continues only if this round finds a positive
                // bottleneck.
                bRun = false;
                // Resetting the count makes AddMainPathElement overwrite Mypaths from index 0.
                iPathCount = 0;
                // The search starts at the source with a path string holding just its index, so a
                // source must be set and cGraph.MyGraphs must exist.
                SolverA(iSourcePoint, iSourcePoint.ToString());
                CalculateMaxFlowPath();
                sReturn += "<table class=\"SolutionTable\">";
                sReturn += cMatrixDesign.GenerateText("There are Total " + iPathCount.ToString() + " possible path with max possible flow.", 1, cMatrixDesign.sHeadingColor[1]);
                for (int i = 0; i < iPathCount; i++)
                {
                    cAddString.AddString("Path " + (i + 1).ToString() + " :: " + Mypaths[i].Paths, EColorName.EOrange_);
                    cAddString.AddString("  Max Possible Flow  :: " + Mypaths[i].iMaxFlowPossible, EColorName.Echartreuse);
                    sReturn += cAddString.AddStringToFinalStringOneLine(1);
                }

                cAddString.AddString("Maximum Flow among above all path is : ", EColorName.ECornflowerblue);
                cAddString.AddString(MaxFlowFromAllPath.ToString(), EColorName.EOrange_);
                sReturn += cAddString.AddStringToFinalStringOneLine(1);

                cAddString.AddString("So,we choose path :" + Mypaths[MaxFlowFromAllPathNum].Paths, EColorName.EAqua_);
                sReturn += cAddString.AddStringToFinalStringOneLine(1);
                sReturn += cMatrixDesign.GenerateText("Now we will draw a residual graph", 1, "TextInfo");
                sReturn += @"</table>";
                // The chosen path is applied before the snapshot so GetGraphInfo shows the updated
                // edges; with a bottleneck of 0, iBack and iLeft both stay 0 and nothing changes.
                ResidualGraph(Mypaths[MaxFlowFromAllPathNum].Paths, MaxFlowFromAllPath);
                sReturn += @"<table class=""SolutionTable"">";
                // "***" marks the start and end of the graph snapshot inside the HTML.
                sReturn += "***" + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo) + "***";
                sReturn += @"</table>";
                if (MaxFlowFromAllPath > 0)
                {
                    bRun = true;
                }
            }
            return sReturn;
        }

        /// <summary>
        /// Sets each path's bottleneck to the smallest ResidualFlow over its steps, then picks the
        /// largest bottleneck. Example: path "0-1-3" with residual 5 on 0→1 and 2 on 1→3 gets 2.
        /// </summary>
        public static void CalculateMaxFlowPath()
        {

            MaxFlowFromAllPath = 0;
            for (int i = 0; i < iPathCount; i++)
            {
                string[] gg = Mypaths[i].Paths.Split('-');
                for (int j = 1; j < gg.Length; j++)
                {
                    int N = int.Parse(gg[j - 1]);
                    int CN = int.Parse(gg[j]);
                    // The first step seeds the minimum, so no sentinel value is needed.
                    if (j == 1)
                    {
                        Mypaths[i].iMaxFlowPossible = ResidualFlow(N, CN);
                    }
                    else
                    {
                        Mypaths[i].iMaxFlowPossible = Math.Min(Mypaths[i].iMaxFlowPossible, ResidualFlow(N, CN));
                    }
                }
            }
            for (int i = 0; i < iPathCount; i++)
            {
                MaxFlowFromAllPath = Math.Max(Mypaths[i].iMaxFlowPossible, MaxFlowFromAllPath);
                // Testing equality after Math.Max lets a later path with an equal bottleneck
                // replace the index, so among ties the last path wins: bottlenecks 3, 5, 5 select
                // index 2.
                if (MaxFlowFromAllPath == Mypaths[i].iMaxFlowPossible)
                {
                    MaxFlowFromAllPathNum = i;
                }
            }
        }
        /// <summary>
        /// Solver logic
        /// </summary>
        private static void SolverA(int G, string P)
        {
            // Depth-first listing of simple paths: G is the current node, P the path so far, and
            // each one that reaches the sink is stored.
            string sPath = "";
            // Every slot index is tried, deleted nodes included; a deleted node joins a path only
            // if ResidualFlow to it is positive.
            for (int N = 0; N < cGraph.MyGraphs.Length; N++)
            {
                // Skipping nodes already in P keeps each path simple, so the recursion cannot loop
                // and must end.
                bool IsElePresent = IsElementPresent(P, N);
                if (!IsElePresent && ResidualFlow(G, N) > 0)
                {
                    sPath = P + "-" + N.ToString();
                    // The sink ends a path and is never extended further.
                    if (N == iSinkPoint)
                    {
                        AddMainPathElement(sPath);
                    }
                    else
                    {
                        SolverA(N, sPath);
                    }
                }
            }
        }

        /// <summary>
        /// Add Graph
        /// </summary>
        public static string AddGraph(int GraphX, int GraphY, int soltype)
        {
            iSolutionType = soltype;
            cGraph.iSolutionType = soltype;
            // Value 6, outside EOperation_'s range of 1 to 5, moves the curve control point of the
            // selected line; the other values go to Add_Graph, which acts on the EOperation_
            // values.
            if (soltype == 6)
            {
                cGraph.AddControlingPath(GraphX, GraphY);
            }
            else
            {
                cGraph.Add_Graph(GraphX, GraphY);
            }

            // The "a#b#" line selection goes in front of the graph string, and it is then reset to
            // "-1#-1#" so the next call reports no selection unless one is made again.
            string sReturn = cGraph.sLinePosition + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
            cGraph.sLinePosition = @"-1#-1#";
            return sReturn;
        }

        /// <summary>
        /// Add source and Sink
        /// </summary>
        public static string AddSourceSink(int SourcePoint, int SinkPoint)
        {
            // The same source and sink are copied into this class, cGraph and ClsDrawTreeGraph,
            // which each keep their own fields.
            iSourcePoint = SourcePoint;
            iSinkPoint = SinkPoint;
            cGraph.iSourcePoint = SourcePoint;
            cGraph.iSinkPoint = SinkPoint;
            ClsDrawTreeGraph.iSink = SinkPoint;
            ClsDrawTreeGraph.iSource = SourcePoint;
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
        }

        /// <summary>
        /// Sets capacity and remaining flow to the same value, so any flow already sent on that
        /// edge is discarded.
        /// </summary>
        public static string AddFlowRate(int Point1, int Point2, int FlowRate)
        {
            cGraph.AddFlowRate(Point1, Point2, FlowRate);
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
        }

        /// <summary>
        /// ResetGraph
        /// </summary>
        public static string ResetGraph()
        {
            // Both arrays become null, so the string returned is just "@@@".
            cGraph.ResetGraph();
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);

        }

        /// <summary>
        /// Get Info
        /// </summary>
        public static string GetGraphInfo(cGraph.Graphs_[] Graph, cGraph.LineInFo_[] MyLine_)
        {
            // Nodes give "x:y:class:labelX:labelY:name:" each, then "@@@", then lines give
            // "x1:y1:x2:y2:color:cx:cy:flowinfo:" each.
            string sReturn = "";
            if (Graph != null)
            {
                bool isGraphPresent = false;
                for (int i = 0; i < Graph.Length; i++)
                {
                    if (!Graph[i].IsDeleted)
                    {
                        isGraphPresent = true;
                        sReturn += Graph[i].XPos.ToString() + ":" + Graph[i].Ypos.ToString() + ":" + Graph[i].ClassName + ":";
                        // The label is moved left by an amount that depends on its digit count: 3
                        // for one digit, 7.5 for two, 10.5 for more, and 15 for "Source" or
                        // "Sink". Example: node 12 at x 100 gets its label at 92.5.
                        double iLenOffSet = i.ToString().Length == 1 ? 3 : i.ToString().Length == 2 ? 7.5 : 10.5;
                        string sName = i.ToString();
                        if (i == iSourcePoint)
                        {
                            sName = "Source"; iLenOffSet = 15;
                        }
                        else if (i == iSinkPoint)
                        {
                            sName = "Sink"; iLenOffSet = 15;
                        }
                        sReturn += (Graph[i].XPos - iLenOffSet).ToString() + ":" + (Graph[i].Ypos + 3) + ":" + sName + ":";
                        for (int j = 0; j < Graph[i].NCount; j++)
                        {
                            int x = Graph[i].CNodes[j].NodeId;
                            // FlowRate holds the remaining capacity, so the text is
                            // "capacity-remaining-used": MaxFlowRate 10 with FlowRate 4 gives
                            // "10-4-6". It is written into the line array, so this method also
                            // updates MyLine_.
                            string sFlowInfo = Graph[i].CNodes[j].MaxFlowRate.ToString() + "-" + Graph[i].CNodes[j].FlowRate.ToString() + "-" + (Graph[i].CNodes[j].MaxFlowRate - Graph[i].CNodes[j].FlowRate).ToString();
                            // GetlineID returns -1 for an edge whose line was deleted or never
                            // drawn, and such an edge has no line to show its FlowInfo.
                            int iLine = cGraph.GetlineID(i, x);
                            if (iLine != -1)
                            {
                                MyLine_[iLine].FlowInfo = sFlowInfo;
                            }
                        }
                    }
                }
                // The trim runs only when a node was written, so an all-deleted node array leaves
                // sReturn empty before "@@@".
                if (isGraphPresent)
                {
                    cMaths.RemoveLastChar(ref sReturn);
                }

            }

            sReturn += "@@@";
            if (MyLine_ != null)
            {
                for (int i = 0; i < MyLine_.Length; i++)
                {
                    if (!MyLine_[i].IsDeleted)
                    {
                        sReturn += MyLine_[i].Xpos1.ToString() + ":" + MyLine_[i].Ypos1.ToString() + ":" + MyLine_[i].XPos2.ToString() + ":" + MyLine_[i].Ypos2.ToString() + ":" + MyLine_[i].lineColor + ":" + MyLine_[i].ControlPointX.ToString() + ":" + MyLine_[i].ControlPointY.ToString() + ":" + MyLine_[i].FlowInfo + ":";
                    }
                }
                cMaths.RemoveLastChar(ref sReturn);
            }

            return sReturn;
        }


    }
    #endregion

    #region LCS problem
#pragma warning disable RCS1015 // Use nameof operator.
    /// <summary>
    /// Fills the LCS table cell by cell, recording one animation frame per cell, then backtracks
    /// from the bottom-right cell, recording one frame per move.
    /// </summary>
    public static class cLCSDynamicProgram
    {
        #region Structure
        /// <summary>
        /// Marks which neighbour each cell's value came from, so FindLCS can walk back without
        /// comparing characters again.
        /// </summary>
        private enum eLCSPos
        {
            eDiagonal = 1,
            eHorizontal,
            eVertical
        }

        private struct sLCS_
        {
            public int Value;
            public eLCSPos pos;
        }
        #endregion
        /// <summary>
        /// Matrixstring holds the backtrack frames and MatrixstringA holds the fill frames, each
        /// frame ending in "@@@@".
        /// </summary>
        private static string Matrixstring = "";
        private static string MatrixstringA;
        /// <summary>
        /// Row 0 and column 0 are never written and keep the default Value 0, which is the base
        /// case of the recurrence.
        /// </summary>
        private static sLCS_[,] sLCSDPs;
        private static int iFirstLength, iSecondLength;
        /// <summary>
        /// Characters are collected from the end of the strings backwards, so the subsequence is
        /// stored in reverse.
        /// </summary>
        private static char[] cLcsChars;
        private static int iLcsLength;

        /// <summary>
        /// Traverse through string
        /// </summary>
        private static void TraverseStrings(string FirstString, string SecondString)
        {
            MatrixstringA = "";
            int inc = 0;
            for (int i = 1; i < iFirstLength; i++)
            {
                for (int j = 1; j < iSecondLength; j++)
                {
                    // Each frame starts with the table size and the cell being filled, then the
                    // two cells it depends on.
                    MatrixstringA += iFirstLength.ToString() + ":" + iSecondLength.ToString() + ":";
                    MatrixstringA += i.ToString() + ":" + j.ToString() + ":";
                    if (FirstString.Substring(i - 1, 1) == SecondString.Substring(j - 1, 1))
                    {
                        // Example: for "AB" and "CB", cell (2,2) compares 'B' with 'B' and gets 1
                        // + Value of (1,1), which is 0, so 1.
                        sLCSDPs[i, j].Value = 1 + sLCSDPs[i - 1, j - 1].Value;
                        sLCSDPs[i, j].pos = eLCSPos.eDiagonal;
                        // The diagonal cell is written twice so every frame has the same number of
                        // fields.
                        MatrixstringA += (i - 1).ToString() + ":" + (j - 1).ToString() + ":" + (i - 1).ToString() + ":" + (j - 1).ToString() + ":";
                    }
                    else if (sLCSDPs[i - 1, j].Value > sLCSDPs[i, j - 1].Value)
                    {
                        sLCSDPs[i, j].pos = eLCSPos.eVertical;
                        sLCSDPs[i, j].Value = sLCSDPs[i - 1, j].Value;
                        // Both non-matching branches record the same up and left neighbours; only
                        // pos differs.
                        MatrixstringA += (i - 1).ToString() + ":" + j.ToString() + ":" + i.ToString() + ":" + (j - 1).ToString() + ":";
                    }
                    else
                    {
                        sLCSDPs[i, j].pos = eLCSPos.eHorizontal;
                        sLCSDPs[i, j].Value = sLCSDPs[i, j - 1].Value;
                        MatrixstringA += (i - 1).ToString() + ":" + j.ToString() + ":" + i.ToString() + ":" + (j - 1).ToString() + ":";
                    }
                    // inc counts the cells filled so far; the loops below print that many values
                    // in row-major order, matching the fill order, so exactly the filled cells
                    // appear. With a second string of length 2, after 3 cells they are (1,1),
                    // (1,2) and (2,1).
                    inc++;
                    int inc1 = 0;
                    for (int x = 1; x < iFirstLength; x++)
                    {
                        for (int y = 1; y < iSecondLength; y++)
                        {
                            if (inc1 >= inc)
                                break;
                            MatrixstringA += sLCSDPs[x, y].Value.ToString() + ":";
                            inc1++;
                        }
                        if (inc1 == inc)
                            break;

                    }
                    MatrixstringA += "@@@@";
                }
            }

        }

        /// <summary>
        /// To Get LCS String
        /// </summary>
        public static void FindLCS(string FirstString, string SecondString)
        {
            // Starts at the bottom-right cell and needs the pos values TraverseStrings wrote for
            // the same strings.
            int i = iFirstLength - 1, j = iSecondLength - 1;
            bool run = true;
            iLcsLength = 0;
            // The first frame shows only the starting cell.
            Matrixstring = i.ToString() + ":" + j.ToString() + "@@@@";
            // moves grows with each step, and every frame repeats the whole path walked so far.
            string moves = i.ToString() + ":" + j.ToString();
            while (run)
            {
                bool isDiagonal = false;
                if (sLCSDPs[i, j].pos == eLCSPos.eDiagonal)
                {
                    iLcsLength++;
                    Array.Resize(ref cLcsChars, iLcsLength);
                    // Diagonal is set only on a character match, so the char from the second
                    // string equals the one from the first.
                    cLcsChars[iLcsLength - 1] = Convert.ToChar(SecondString.Substring(j - 1, 1));
                    i--; j--;
                    isDiagonal = true;
                    // A diagonal step adds an extra ":j" field that marks the matched column for
                    // that frame.
                    moves += ":" + i.ToString() + ":" + j.ToString() + ":" + j.ToString();
                }
                else if (sLCSDPs[i, j].pos == eLCSPos.eHorizontal)
                {
                    j--;
                    moves += ":" + i.ToString() + ":" + j.ToString();
                }
                else if (sLCSDPs[i, j].pos == eLCSPos.eVertical)
                {
                    i--;
                    moves += ":" + i.ToString() + ":" + j.ToString();
                }
                // The walk stops on row or column 0. An empty first string starts at i = 0,
                // matches no pos, and so writes one frame with no characters.
                if (i == 0 || j == 0)
                    run = false;
                Matrixstring = Matrixstring + moves + "@@@@";
                // Drops the ":j" match marker from moves after the frame is written, so later
                // frames keep only the i:j coordinates.
                if (isDiagonal)
                {
                    moves = moves.Remove(moves.Length - (":" + j.ToString()).Length);
                }
            }
        }

        /// <summary>
        /// Solver
        /// </summary>
        public static string LCS_DP_Solver(string FirstString, string SecondString)
        {
            // One is added for the zero row and column of the table.
            iFirstLength = FirstString.Length + 1;
            iSecondLength = SecondString.Length + 1;
            // A new table each call keeps values from an earlier pair of strings out of the
            // result.
            sLCSDPs = new sLCS_[iFirstLength, iSecondLength];
            TraverseStrings(FirstString, SecondString);
            FindLCS(FirstString, SecondString);
            // "&&&&" separates the fill frames from the backtrack frames.
            return MatrixstringA + "&&&&" + Matrixstring;
        }

    }
#pragma warning restore RCS1015 // Use nameof operator.
    #endregion

    #region Globle Graph

    public static class cGraph
    {
        public static int SelectedLine = 0;
        /// <summary>
        /// A node's slot index is its id everywhere; a deleted node keeps its slot with IsDeleted
        /// set, so the other ids stay the same.
        /// </summary>
        public static Graphs_[] MyGraphs;
        /// <summary>
        /// Counts slots, deleted ones included, and matches the array length; iLineInFoCount does
        /// the same for lines.
        /// </summary>
        private static int iGraphCount = 0;
        public static LineInFo_[] MyLineInFo;
        private static int iLineInFoCount = 0;
        /// <summary>
        /// Stacks of freed slot indices; new nodes and lines reuse the most recently freed slot
        /// first.
        /// </summary>
        private static int[] iDeletedElement;
        private static int[] iDeletedLine;
        private static int iDeletedElementC = 0;
        private static int iDeletedLineC = 0;

        /// <summary>
        /// Compared with iSolutionType: 2 adds a node, 3 deletes one, 4 adds a line, 5 deletes one.
        /// </summary>
        public enum EOperation_
        {
            eNoNe_ = 1,
            eAddElement_,
            eDeleteElement_,
            eAddLine_,
            eDeleteLine_
        }

        /// <summary>
        /// Connected Node
        /// </summary>
        public struct ConnectedNode
        {
            /// <summary>
            /// The edge runs one way, from the node that holds this entry to NodeId. FlowRate is
            /// the remaining capacity and MaxFlowRate the capacity.
            /// </summary>
            public int NodeId;
            public int FlowRate;
            public int MaxFlowRate;
        }

        /// <summary>
        /// Graph Node
        /// </summary>
        public struct Graphs_
        {
            public int XPos;
            public int Ypos;
            public string Name;
            public string ClassName;
            public ConnectedNode[] CNodes;
            public int NCount;
            public bool IsDeleted;
        }

        /// <summary>
        /// Line Node
        /// </summary>
        public struct LineInFo_
        {
            public int Xpos1;
            public int Ypos1;
            public int XPos2;
            public int Ypos2;
            public string lineColor;
            /// <summary>
            /// Slot indices of the two end nodes, in the order the line was drawn.
            /// </summary>
            public int FirstElement;
            public int SecondElement;
            public bool IsDeleted;
            public int ControlPointX;
            public int ControlPointY;
            public string FlowInfo;
        }

        public static int iSourcePoint;
        public static int iSinkPoint;
        public static int iSolutionType = 0;

        /// <summary>
        /// GetlineID 
        /// </summary>
        public static int GetlineID(int E1, int E2)
        {
            // The match is directional, so a line drawn from E2 to E1 is not found.
            int line = -1;
            for (int i = 0; i < iLineInFoCount; i++)
            {
                if (!MyLineInFo[i].IsDeleted && MyLineInFo[i].FirstElement == E1 && MyLineInFo[i].SecondElement == E2)
                {
                    line = i;
                    break;
                }
            }
            return line;
        }
        /// <summary>
        /// This is check whether line already present are you trying
        /// to connect already present element
        /// </summary>
        private static bool IslinePresent(int E1, int E2)
        {
            // Besides answering, a match selects the line by setting sLinePosition and
            // ControlLineA/B; in delete-line mode it deletes the line instead and clears the
            // selection.
            bool linePresent = false;
            for (int i = 0; i < iLineInFoCount; i++)
            {
                if (!MyLineInFo[i].IsDeleted && MyLineInFo[i].FirstElement == E1 && MyLineInFo[i].SecondElement == E2)
                {
                    linePresent = true;
                    sLinePosition = E1.ToString() + "#" + E2.ToString() + "#";
                    ControlLineA = E1;
                    ControlLineB = E2;
                    if (iSolutionType == (int)EOperation_.eDeleteLine_)
                    {
                        iDeletedLineC++;
                        Array.Resize(ref iDeletedLine, iDeletedLineC);
                        iDeletedLine[iDeletedLineC - 1] = i;
                        MyLineInFo[i].IsDeleted = true;
                        // "##" reports to the caller that the line was removed.
                        sLinePosition = @"##";
                        ControlLineA = -1;
                        ControlLineB = -1;
                    }
                    break;
                }
            }
            return linePresent;
        }

        /// <summary>
        /// "a#b#" names the selected line by its end nodes; "-1#-1#" means none.
        /// </summary>
        public static string sLinePosition = "-1#-1#";
        /// <summary>
        /// End nodes picked by clicks in AlreadyPresent, waiting for a line to be drawn between
        /// them.
        /// </summary>
        private static int iLineOneElement = -1;
        private static int iLineTwoElement = -1;
        public static int ControlLineA = -1;
        public static int ControlLineB = -1;
        /// <summary>
        /// Add Line
        /// </summary>
        private static void Add_Line()
        {
            // Acts only once two distinct nodes are picked; IslinePresent runs in every mode, so
            // it can still select or delete a line.
            if (iLineOneElement != -1 && iLineTwoElement != -1)
            {
                if (!IslinePresent(iLineOneElement, iLineTwoElement) && iSolutionType == (int)EOperation_.eAddLine_)
                {
                    int NewLinePosition = -1;
                    System.Random rand = new Random();
                    // Next has an exclusive upper bound, so each colour part is from 55 to 199.
                    string LineColorNew = "rgb(" + rand.Next(55, 200) + "," + rand.Next(55, 200) + "," + rand.Next(55, 200) + ")";
                    if (iDeletedLineC > 0)
                    {
                        MyLineInFo[iDeletedLine[iDeletedLineC - 1]].IsDeleted = false;
                        NewLinePosition = iDeletedLine[iDeletedLineC - 1];
                        iDeletedLineC--;
                    }
                    else
                    {
                        iLineInFoCount++;
                        Array.Resize(ref MyLineInFo, iLineInFoCount);
                        NewLinePosition = iLineInFoCount - 1;
                    }
                    MyLineInFo[NewLinePosition].FirstElement = iLineOneElement;
                    MyLineInFo[NewLinePosition].SecondElement = iLineTwoElement;
                    // Each end is moved 15 units toward the other node so the line starts at the
                    // circle's edge: nodes at x 200 and 100 give 185 and 115.
                    if (MyGraphs[iLineOneElement].XPos > MyGraphs[iLineTwoElement].XPos)
                    {
                        MyLineInFo[NewLinePosition].Xpos1 = MyGraphs[iLineOneElement].XPos - 15;
                        MyLineInFo[NewLinePosition].XPos2 = MyGraphs[iLineTwoElement].XPos + 15;
                    }
                    else
                    {
                        MyLineInFo[NewLinePosition].Xpos1 = MyGraphs[iLineOneElement].XPos + 15;
                        MyLineInFo[NewLinePosition].XPos2 = MyGraphs[iLineTwoElement].XPos - 15;
                    }

                    MyLineInFo[NewLinePosition].Ypos1 = MyGraphs[iLineOneElement].Ypos;
                    MyLineInFo[NewLinePosition].Ypos2 = MyGraphs[iLineTwoElement].Ypos;
                    MyLineInFo[NewLinePosition].lineColor = LineColorNew;
                    sLinePosition = iLineOneElement.ToString() + "#" + iLineTwoElement.ToString() + "#";
                    ControlLineA = iLineOneElement;
                    ControlLineB = iLineTwoElement;

                }
                // Pending ends are cleared whether or not a line was added, so the next pair
                // starts fresh.
                iLineOneElement = -1;
                iLineTwoElement = -1;
            }
        }

        /// <summary>
        /// Add Controling Path
        /// </summary>
        public static void AddControlingPath(int pointX, int pointY)
        {

            // Does nothing until a line has been selected through IslinePresent or Add_Line.
            if (ControlLineA != -1 && ControlLineB != -1)
            {
                if (MyLineInFo != null)
                {
                    for (int i = 0; i < MyLineInFo.Length; i++)
                    {
                        if (MyLineInFo[i].FirstElement == ControlLineA && MyLineInFo[i].SecondElement == ControlLineB)
                        {
                            MyLineInFo[i].ControlPointX = pointX;
                            MyLineInFo[i].ControlPointY = pointY;
                            break;
                        }
                    }
                }
            }
        }



        /// <summary>
        ///  AddGraph
        /// </summary>
        public static void Add_Graph(int GraphX, int GraphY)
        {
            // A click in free space adds a node in add-element mode; a click on a node goes to
            // Add_Line. AlreadyPresent has already recorded the line end or deleted the node by
            // then.
            if (!AlreadyPresent(GraphX, GraphY))
            {
                if (iSolutionType == (int)EOperation_.eAddElement_)
                {
                    if (iDeletedElementC > 0)
                    {
                        MyGraphs[iDeletedElement[iDeletedElementC - 1]].IsDeleted = false;
                        MyGraphs[iDeletedElement[iDeletedElementC - 1]].XPos = GraphX;
                        MyGraphs[iDeletedElement[iDeletedElementC - 1]].Ypos = GraphY;
                        iDeletedElementC--;
                    }
                    else
                    {
                        iGraphCount++;
                        Array.Resize(ref MyGraphs, iGraphCount);
                        MyGraphs[iGraphCount - 1].XPos = GraphX;
                        MyGraphs[iGraphCount - 1].Ypos = GraphY;
                        // Only new slots get the class name; a reused slot keeps the values it had
                        // before.
                        MyGraphs[iGraphCount - 1].ClassName = "SVGCircleColor";
                    }
                }
            }
            else
            {
                Add_Line();
            }
        }

        private static bool AlreadyPresent(int GraphX, int GraphY)
        {
            int iGraphElement = 0;
            bool isPresent = false;
            // With no nodes the array may be null, so the loop below would fail without this
            // check.
            if (iGraphCount == 0)
                return isPresent;
            foreach (Graphs_ G in MyGraphs)
            {
                if (!G.IsDeleted)
                {
                    int Radius = 15;
                    int X1, Y1, X2, Y2;
                    X1 = G.XPos - Radius;
                    Y1 = G.Ypos - Radius;
                    X2 = G.XPos + Radius;
                    Y2 = G.Ypos + Radius;
                    // Strict bounds around a 15-unit box: for a node at (100,100), a click at
                    // (114,86) hits and one at (115,100) misses.
                    if (GraphX > X1 && GraphY > Y1 && GraphX < X2 && GraphY < Y2)
                    {
                        isPresent = true;
                        // The first node hit becomes the first end and a later, different node the
                        // second, so clicking one node twice picks no pair.
                        if (iLineOneElement == -1)
                        {
                            iLineOneElement = iGraphElement;
                        }
                        if (iLineTwoElement == -1 && iGraphElement != iLineOneElement)
                        {
                            iLineTwoElement = iGraphElement;
                        }
                        if (iSolutionType == (int)EOperation_.eDeleteElement_)
                        {
                            iDeletedElementC++;
                            Array.Resize(ref iDeletedElement, iDeletedElementC);
                            iDeletedElement[iDeletedElementC - 1] = iGraphElement;
                            MyGraphs[iGraphElement].IsDeleted = true;
                            iLineOneElement = -1;
                            iLineTwoElement = -1;
                        }
                        break;
                    }

                }
                // Counts every slot, deleted ones included, so it stays equal to the array index.
                iGraphElement++;
            }
            return isPresent;
        }

        /// <summary>
        /// Add Flow Here
        /// </summary>
        public static void AddFlowRate(int Point1, int Point2, int FlowRate)
        {
            bool bPresent = false;
            int iPosition = -1;
            // Looks for an existing edge Point1→Point2 so a second call changes its capacity
            // instead of adding a duplicate.
            for (int i = 0; i < MyGraphs[Point1].NCount; i++)
            {
                if (MyGraphs[Point1].CNodes[i].NodeId == Point2)
                {
                    bPresent = true;
                    iPosition = i;
                    break;
                }
            }
            if (!bPresent)
            {
                MyGraphs[Point1].NCount++;
                // Array.Resize creates the array when CNodes is still null, so a node's first edge
                // needs no separate allocation.
                Array.Resize(ref MyGraphs[Point1].CNodes, MyGraphs[Point1].NCount);
                MyGraphs[Point1].CNodes[MyGraphs[Point1].NCount - 1].NodeId = Point2;
                MyGraphs[Point1].CNodes[MyGraphs[Point1].NCount - 1].FlowRate = FlowRate;
                MyGraphs[Point1].CNodes[MyGraphs[Point1].NCount - 1].MaxFlowRate = FlowRate;
            }
            else
            {
                MyGraphs[Point1].CNodes[iPosition].FlowRate = FlowRate;
                MyGraphs[Point1].CNodes[iPosition].MaxFlowRate = FlowRate;
            }
        }
        /// <summary>
        /// Reset Graph
        /// </summary>
        public static void ResetGraph()
        {
            // Setting the counts to 0 makes the freed-slot stacks ignored, so their arrays need no
            // clearing.
            iGraphCount = 0;
            iLineInFoCount = 0;
            MyGraphs = null;
            MyLineInFo = null;
            iSourcePoint = -1;
            iSinkPoint = -1;
            ClsDrawTreeGraph.iSink = -1;
            ClsDrawTreeGraph.iSource = -1;
            iDeletedElementC = 0;
            iDeletedLineC = 0;
            iLineOneElement = -1;
            iLineTwoElement = -1;
        }
    }
    #endregion
}
