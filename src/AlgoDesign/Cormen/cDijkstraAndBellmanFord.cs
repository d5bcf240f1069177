/*
 * Keeps one static graph on top of cGraph, turns it into strings for a drawing front end, and runs
 * Dijkstra and Bellman-Ford shortest-path walkthroughs over it. The editing methods pass changes
 * to cGraph and return GetGraphInfo's serialization: node records, then "@@@", then line records,
 * all colon-separated. Each solver first calls FillDijkstraArray, which rebuilds dijkstraValues
 * from cGraph.MyGraphs using the source index stored by AddSourceSink, so the source should be set
 * before solving. The solvers then relax edge weights and append HTML tables of explained steps to
 * Matrixstring, with a solver-mode GetGraphInfo snapshot between "***" markers after each stage.
 * All state is static, so every call shares and overwrites it.
 */
using DesignAndAlgorithms;
using MathAlgoLibrary;
using System;
using System.Linq;

namespace AlgoDesign.Cormen
{
    public static class cDijkstraAndBellmanFord
    {
        const int cRadius = 15;
        /// <summary>
        /// Index of the source node, -1 until AddSourceSink runs. FillDijkstraArray gives this node
        /// value 0, FindMinValuePos never picks it, and GetGraphInfo labels it Source.
        /// </summary>
        static int iSourcePoint = -1;
        static int iSinkPoint = -1;
        static int iSolutionType;
        /// <summary>
        /// Number of directed edges found by FindAllEdgesofGraph; TraverseAllEdges stops after this
        /// many passes even if values are still changing.
        /// </summary>
        static int iMaxEdges = 0;
        #region Internal structures for solution
        /// <summary>
        /// One outgoing edge: ElementID and Pos both hold the target node index, Value holds its
        /// weight (taken from MaxFlowRate), and cPos holds the target's letter.
        /// </summary>
        struct ConnectingValue
        {
            public int ElementID;
            public int Value;
            public int Pos;
            public char cPos;
        }
        /// <summary>
        /// Per-node solver state, indexed like cGraph.MyGraphs. iValue is the best distance from
        /// the source so far and is positive infinity until the node is reached. IsTraversed marks
        /// nodes Dijkstra has already chosen, and ClassName is the style name sent with each
        /// snapshot.
        /// </summary>
        struct DijkstraValue
        {
            public int ElementID;
            public char cPos;
            public ConnectingValue[] connectingValues;
            public double iValue;
            public string ClassName;
            public bool IsTraversed;
        }
        static DijkstraValue[] dijkstraValues;
        /// <summary>
        /// Struct copy of the source node's entry, taken by FillDijkstraArray; it shares the
        /// connectingValues array with the entry in dijkstraValues.
        /// </summary>
        static DijkstraValue SourcePos;
        /// <summary>
        /// HTML output of the current solver run; each solver clears it, and every later step
        /// appends to it.
        /// </summary>
        static string Matrixstring;
        #region Private Functions
        /// <summary>
        /// Returns the index of the unvisited, non-source node with the smallest value and passes
        /// that value out through iValue, or returns -1 with infinity when no node qualifies. The
        /// comparison is strict and starts from infinity, so unreached nodes are never picked and a
        /// tie keeps the lower index. Example: with A=0 (source), B=4, C=2, D=∞ and none visited,
        /// it returns 2 with value 2.
        /// </summary>
        static int FindMinValuePos(out double iValue)
        {
            int iPos = -1;
            iValue = Double.PositiveInfinity;
            int i = 0;
            foreach (DijkstraValue dValue in dijkstraValues)
            {
                if (dValue.IsTraversed == false && dValue.ElementID != iSourcePoint && dValue.iValue < iValue)
                {
                    iPos = i;
                    iValue = dValue.iValue;
                }
                i += 1;
            }

            return iPos;
        }
        #endregion
        #region Graph Functions
        /// <summary>
        /// A soltype of 6 adds a controlling path instead of a graph node. Either way the result is
        /// cGraph.sLinePosition followed by the full graph string.
        /// </summary>
        public static String AddGraph(int GraphX, int GraphY, int soltype)
        {
            iSolutionType = soltype;
            cGraph.iSolutionType = soltype;
            if (soltype == 6)
            {
                cGraph.AddControlingPath(GraphX, GraphY);
            }
            else
            {
                cGraph.Add_Graph(GraphX, GraphY);
            }
            String sRetData = cGraph.sLinePosition + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
            // Reset after being read, so a later call returns "-1#-1#" unless cGraph sets a new
            // position.
            cGraph.sLinePosition = "-1#-1#";
            return sRetData;
        }
        /// <summary>
        /// The source and sink are stored here, in cGraph and in ClsDrawTreeGraph. This class uses
        /// its own copy when it fills solver state and labels the source.
        /// </summary>
        public static String AddSourceSink(
            int SourcePoint,
            int SinkPoint)
        {
            iSourcePoint = SourcePoint;
            iSinkPoint = SinkPoint;
            cGraph.iSourcePoint = SourcePoint;
            cGraph.iSinkPoint = SinkPoint;
            // For Solver
            ClsDrawTreeGraph.iSink = SinkPoint;
            ClsDrawTreeGraph.iSource = SourcePoint;
            // Get Graph Info
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
        }
        public static String AddFlowRate(
            Char Point1,
            Char Point2,
            int FlowRate)
        {
            // Letters map to node indices by subtracting 65: 'A' gives 0 and 'C' gives 2.
            int iPoint1 = Convert.ToInt32(Point1) - 65;
            int iPoint2 = Convert.ToInt32(Point2) - 65;
            cGraph.AddFlowRate(iPoint1, iPoint2, FlowRate);
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
        }
        public static String ResetGraph()
        {
            cGraph.ResetGraph();
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo);
        }
        /// <summary>
        /// Serializes the nodes, then "@@@", then the lines, skipping deleted entries. Each node
        /// record is x:y:class:labelX:labelY:label, and each line record is
        /// x1:y1:x2:y2:color:controlX:controlY:flow. With Solver true, class names and distance
        /// labels come from dijkstraValues, which must already be filled for the same node count.
        /// </summary>
        public static String GetGraphInfo(cGraph.Graphs_[] Graph, cGraph.LineInFo_[] MyLine_, bool Solver = false)
        {
            String sRetString = "";
            bool IsFilled = false;
            if (Graph != null)
            {
                for (int nn = 0; nn < Graph.Length; nn++)
                {

                    if (!Graph[nn].IsDeleted)
                    {
                        IsFilled = true;
                        sRetString += Graph[nn].XPos.ToString() + ":" + Graph[nn].Ypos.ToString() + ":" + (!Solver ?
                            Graph[nn].ClassName : dijkstraValues[nn].ClassName) + ":";
                        // The horizontal label offset depends on the index's digit count: 3 for
                        // 0-9, 7.5 for 10-99 and 10.5 beyond that; the source uses 15. Example:
                        // node 12 at x=200 gets its label at x=192.5 and y+3.
                        double mn1 = nn.ToString().Length == 1 ? 3 : nn.ToString().Length == 2 ? 7.5 : 10.5;
                        String SCircle = nn.ToString();
                        // The label is the index as a letter (0 gives A), replacing the digit
                        // string set just above.
                        SCircle = Convert.ToChar(nn + 65).ToString();
                        // In solver mode, labels gain a value field such as "C:7" or "D:∞". The
                        // source's ":Source" gives its record the same number of colon-separated
                        // fields.
                        if (nn == iSourcePoint)
                        {
                            if (Solver)
                            {
                                SCircle = ":Source";
                            }
                            else
                            {
                                SCircle = "Source";
                            }
                            mn1 = 15;
                        }
                        else
                        {
                            if (Solver)
                            {
                                if (dijkstraValues[nn].iValue == Double.PositiveInfinity)
                                {
                                    SCircle += ":∞";
                                }
                                else
                                {
                                    SCircle += ":" + dijkstraValues[nn].iValue.ToString();
                                }
                            }
                        }
                        sRetString += (Graph[nn].XPos - mn1).ToString() + ":" + (Graph[nn].Ypos + 3).ToString() + ":" + SCircle + ":";
                        // Side effect: each line's FlowInfo is rewritten from its edge weight, so
                        // the line section below shows current weights. An edge whose line was
                        // deleted or never drawn has no line, and GetlineID returns -1 for it.
                        for (int nLen = 0; nLen < Graph[nn].NCount; nLen++)
                        {
                            int iPos = Graph[nn].CNodes[nLen].NodeId;
                            int iLine = cGraph.GetlineID(nn, iPos);
                            if (iLine != -1)
                            {
                                MyLine_[iLine].FlowInfo
                                    = Graph[nn].CNodes[nLen].MaxFlowRate.ToString();
                            }
                        }
                    }
                }
                // Trimmed only when at least one node was written, so an empty node section stays
                // empty.
                if (IsFilled)
                {
                    cMaths.RemoveLastChar(ref sRetString);
                }
            }
            // The separator is always written, even when there is no graph, so the line section
            // always follows it.
            sRetString += "@@@";

            IsFilled = false;
            if (MyLine_ != null)
            {
                for (int nn = 0; nn < MyLine_.Length; nn++)
                {
                    if (!MyLine_[nn].IsDeleted)
                    {
                        sRetString += MyLine_[nn].Xpos1.ToString() + ":" + MyLine_[nn].Ypos1.ToString() + ":"
                             + MyLine_[nn].XPos2.ToString() + ":" + MyLine_[nn].Ypos2.ToString() + ":"
                             + MyLine_[nn].lineColor + ":" + MyLine_[nn].ControlPointX.ToString() +
                             ":" + MyLine_[nn].ControlPointY.ToString() + ":" + MyLine_[nn].FlowInfo + ":";
                        IsFilled = true;
                    }
                }
                if (IsFilled)
                {
                    cMaths.RemoveLastChar(ref sRetString);
                }
            }
            return sRetString;
        }
        /// <summary>
        /// Runs Bellman-Ford: fills the state, counts the edges, then relaxes every edge in
        /// repeated passes and returns the built-up HTML.
        /// </summary>
        public static String BellmanFordSolver()
        {
            Matrixstring = "";
            FillDijkstraArray();
            FindAllEdgesofGraph();
            TraverseAllEdges();
            return Matrixstring;
        }

        /// <summary>
        /// Each pass relaxes every edge in node-index order, and a value lowered earlier in a pass
        /// is used by later nodes in the same pass. The loop ends after a pass with no change or
        /// after iMaxEdges passes, whichever comes first. Example: from source A with A→B 4, A→C 1
        /// and C→B 2, pass one sets B=4 and C=1, then lowers B to 3 through C; pass two changes
        /// nothing and ends the loop.
        /// </summary>
        private static void TraverseAllEdges()
        {
            bool bRun = true;
            int iEdges = 0;
            while (bRun)
            {


                Matrixstring += "<table class=\"SolutionTable\">";
                bRun = false;
                for (int nn = 0; nn < dijkstraValues.Length; nn++)
                {
                    double NodeValue = dijkstraValues[nn].iValue;
                    double NewValue = 0;
                    foreach (ConnectingValue G_Value in dijkstraValues[nn].connectingValues)
                    {
                        int PositionIndex = G_Value.Pos;
                        // An unreached node has value infinity, and infinity plus any weight stays
                        // infinity, so it never lowers a neighbour.
                        NewValue = NodeValue + G_Value.Value;
                        cAddString.AddString("Calculate new value of element v[" + G_Value.cPos +
                        "] which is u[" + dijkstraValues[nn].cPos + "] + v[" +
                        dijkstraValues[nn].cPos + "," + G_Value.cPos + "]=",
                             EColorName.EChocolate_
                            );
                        cAddString.AddString(NodeValue.ToString() + " + " +
                            G_Value.Value.ToString() + "=" + NewValue.ToString(), EColorName.EChocolate_);
                        cAddString.AddString(", Update new value " + NewValue.ToString()
                                + ",if less than old value " + dijkstraValues[PositionIndex].iValue.ToString(), EColorName.EPink_);
                        Matrixstring += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                        if (NewValue < dijkstraValues[PositionIndex].iValue)
                        {
                            bRun = true;
                            dijkstraValues[PositionIndex].iValue = NewValue;
                            // Updated nodes keep this class in all later snapshots, because
                            // classes are not reset between passes.
                            dijkstraValues[PositionIndex].ClassName = "SVGCircleUpdated";
                        }

                    }
                }

                Matrixstring += cAddString.AddStringToFinalString(1, "OneLiner");
                Matrixstring += "</table>";
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += "***" + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, true) + "***";
                Matrixstring += "</table>";
                iEdges += 1;
                // With no edges, the first pass makes no change, so the loop still ends even
                // though this count is never reached.
                if (iEdges == iMaxEdges)
                {
                    bRun = false;
                }
            }
        }

        /// <summary>
        /// Counts every outgoing edge of every node into iMaxEdges and lists the edges as (from,to)
        /// pairs, such as "(A,B),(A,C),", in one output row.
        /// </summary>
        private static void FindAllEdgesofGraph()
        {

            iMaxEdges = 0;
            Matrixstring += "<table class=\"SolutionTable\">";
            cAddString.AddString("Find all the edges of the graph", EColorName.EOrange_);
            String Edges = "";
            foreach (DijkstraValue G_Value in dijkstraValues)
            {
                char cPos = G_Value.cPos;
                foreach (ConnectingValue G_Value1 in G_Value.connectingValues)
                {
                    Edges += "(" + cPos.ToString() + "," + G_Value1.cPos.ToString() + "),";
                    iMaxEdges += 1;
                }
            }
            cAddString.AddString(Edges, EColorName.EAqua_);
            Matrixstring += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
            Matrixstring += "</table>";

        }

        /// <summary>
        /// Rebuilds dijkstraValues from cGraph.MyGraphs. Each node gets its letter and infinity,
        /// except the source, which gets 0, plus a copy of its edges. Deleted nodes are included
        /// too, since the loop covers every index. Ends by appending the starting snapshot.
        /// </summary>
        static void FillDijkstraArray()
        {
            dijkstraValues = new DijkstraValue[cGraph.MyGraphs.Length];
            for (int nn = 0; nn < cGraph.MyGraphs.Length; nn++)
            {
                dijkstraValues[nn].ElementID = nn;
                dijkstraValues[nn].cPos = Convert.ToChar(nn + 65);
                dijkstraValues[nn].iValue = Double.PositiveInfinity;
                if (nn != iSourcePoint)
                {
                    dijkstraValues[nn].ClassName = "SVGInFinity";
                }
                else
                {
                    dijkstraValues[nn].ClassName = "SVGCircleColor";
                    dijkstraValues[nn].iValue = 0;
                }
                // connectingValues is null in a freshly created array, so Array.Resize allocates a
                // new one with NCount entries.
                Array.Resize(ref dijkstraValues[nn].connectingValues, cGraph.MyGraphs[nn].NCount);
                for (int nV = 0; nV < cGraph.MyGraphs[nn].NCount; nV++)
                {
                    dijkstraValues[nn].connectingValues[nV].ElementID = cGraph.MyGraphs[nn].CNodes[nV].NodeId;
                    dijkstraValues[nn].connectingValues[nV].Value = cGraph.MyGraphs[nn].CNodes[nV].MaxFlowRate;
                    dijkstraValues[nn].connectingValues[nV].Pos = cGraph.MyGraphs[nn].CNodes[nV].NodeId;
                    dijkstraValues[nn].connectingValues[nV].cPos = Convert.ToChar(cGraph.MyGraphs[nn].CNodes[nV].NodeId + 65);
                }
            }

            // If no node has the source index, SourcePos keeps whatever it held before.
            foreach (DijkstraValue dValues in dijkstraValues)
            {
                if (dValues.ElementID == iSourcePoint)
                {
                    SourcePos = dValues;
                    break;
                }
            }
            Matrixstring += "<table class=\"SolutionTable\">";
            cAddString.AddString("Assign  all node infinity value  ", EColorName.EOrange_);
            Matrixstring += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
            Matrixstring += "</table>";
            Matrixstring += "<table class=\"SolutionTable\">";
            Matrixstring += "***" + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, true) + "***";
            Matrixstring += "</table>";

        }

        /// <summary>
        /// Runs Dijkstra. The source's neighbours get their edge weights directly; then the closest
        /// unvisited node is chosen and its edges relaxed, until FindMinValuePos finds no node.
        /// Example from A with A→B 4, A→C 1 and C→B 2: B=4 and C=1; C is chosen and B becomes 3; B
        /// is chosen; then the search returns -1 and the loop ends.
        /// </summary>
        public static String DijkstraSolver()
        {
            Matrixstring = "";
            FillDijkstraArray();
            Matrixstring += "<table class=\"SolutionTable\">";
            cAddString.AddString("Assign value to nodes connected From Source  ", EColorName.EOrange_);
            UpdateSourceConnectingodes(SourcePos);
            cAddString.AddString(GetConnectingodes(SourcePos), EColorName.Echartreuse);
            Matrixstring += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
            Matrixstring += "</table>";
            Matrixstring += "<table class=\"SolutionTable\">";
            Matrixstring += "***" + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, true) + "***";
            Matrixstring += "</table>";
            bool bRun = true;
            while (bRun)
            {
                bRun = false;
                double iValue;
                int iSelectedValue = FindMinValuePos(out iValue);
                if (iSelectedValue > -1)
                {
                    Matrixstring += "<table class=\"SolutionTable\">";
                    cAddString.AddString("Find the minimum value node,select from the node only which are not selected before.", EColorName.ECornflowerblue);
                    string strPosition = dijkstraValues[iSelectedValue].cPos.ToString();
                    cAddString.AddString("Minimum node is " + strPosition + " with value " + iValue.ToString(), EColorName.Echartreuse);
                    Matrixstring += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                    Matrixstring += "</table>";
                    UpdateConnectingNode(iSelectedValue);
                    bRun = true;
                }
            }
            return Matrixstring;
        }


        /// <summary>
        /// Builds the neighbour list for a step message: "is [B]" for one neighbour, "are [B,C]"
        /// for more, or an empty string when there are none.
        /// </summary>
        static String GetConnectingodes(DijkstraValue dValues)
        {
            String sRetString = "";

            if (dValues.connectingValues.Length != 0)
            {
                if (dValues.connectingValues.Length == 1)
                {
                    sRetString = "is [";
                }
                else
                {
                    sRetString = "are [";
                }
                foreach (ConnectingValue d1 in dValues.connectingValues)
                {
                    sRetString += d1.cPos + ",";
                }
                cMaths.RemoveLastChar(ref sRetString);
                sRetString += "]";

            }
            return sRetString;


        }

        /// <summary>
        /// Gives each neighbour of the source its edge weight outright, without comparing, so if
        /// two edges lead to the same node the later one wins.
        /// </summary>
        static void UpdateSourceConnectingodes(DijkstraValue dValues)
        {

            foreach (ConnectingValue d1 in dValues.connectingValues)
            {
                dijkstraValues[d1.Pos].iValue = d1.Value;
                dijkstraValues[d1.Pos].ClassName = "SVGCircleLeaf";
            }
        }
        /// <summary>
        /// The test is true for every non-source node, and the source starts at 0 and is only ever
        /// lowered. So in practice every node, unreached ones included, goes back to SVGCircleColor
        /// before the selected and updated classes are applied.
        /// </summary>
        private static void ResetColorClass()
        {
            for (int nn = 0; nn < dijkstraValues.Length; nn++)
            {
                if (nn != iSourcePoint || dijkstraValues[nn].iValue != Double.PositiveInfinity)
                {
                    dijkstraValues[nn].ClassName = "SVGCircleColor";
                }
            }
        }
        /// <summary>
        /// Marks the chosen node visited so FindMinValuePos skips it from then on, then relaxes
        /// each of its edges, writing one output row per edge and a snapshot at the end.
        /// </summary>
        static void UpdateConnectingNode(int Pos)
        {

            ResetColorClass();
            dijkstraValues[Pos].IsTraversed = true;
            dijkstraValues[Pos].ClassName = "SVGCircleSelected";
            double SourceValue = dijkstraValues[Pos].iValue;
            double NewValue = 0;
            Matrixstring += "<table class=\"SolutionTable\">";
            cAddString.AddString("Connecting node from minimum  node " + GetConnectingodes(dijkstraValues[Pos]), EColorName.EYellow_);
            cAddString.AddString("Calculate connectimg node value from selected node " + dijkstraValues[Pos].cPos.ToString()
                , EColorName.Echartreuse);
            Matrixstring += cAddString.AddStringToFinalString(1, "OneLiner");
            foreach (ConnectingValue G_Value in dijkstraValues[Pos].connectingValues)
            {
                int PositionIndex = G_Value.Pos;
                NewValue = SourceValue + G_Value.Value;
                cAddString.AddString("Calculate new value of element v[" +
                G_Value.cPos + "] which is u[" + dijkstraValues[Pos].cPos + "] + v[" +
                G_Value.cPos + "," + dijkstraValues[Pos].cPos + "]=",
                     EColorName.EChocolate_
                    );
                cAddString.AddString(SourceValue.ToString() + " + " +
                    G_Value.Value.ToString() + "=" + NewValue.ToString(), EColorName.EChocolate_);
                cAddString.AddString(", Update new value " + NewValue.ToString()
                        + ",if less than old value " + dijkstraValues[PositionIndex].iValue.ToString(), EColorName.EPink_);
                Matrixstring += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                // Only a strictly smaller value replaces the old one; a path of equal length
                // leaves the node unchanged.
                if (NewValue < dijkstraValues[PositionIndex].iValue)
                {

                    dijkstraValues[PositionIndex].iValue = NewValue;
                    dijkstraValues[PositionIndex].ClassName = "SVGCircleUpdated";

                }

            }
            Matrixstring += cAddString.AddStringToFinalString(1, "OneLiner");
            Matrixstring += "</table>";
            Matrixstring += "<table class=\"SolutionTable\">";
            Matrixstring += "***" + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, true) + "***";
            Matrixstring += "</table>";

        }
        #endregion
        #endregion
    }
}
