/*
 * Finds every Hamiltonian cycle of the drawn undirected graph by backtracking and renders the work
 * as an HTML table, while also passing graph edits on to cGraph and returning its serialized
 * layout. GenerateAdjacencyMatrix must run before a search: it builds the matrix, and then
 * AdjacencyMatrixTable lists the live vertices, fixes the first one at both ends of the path and
 * drives HamiltonianSolver and BackTrackingAlgo until the search ends. The two search methods
 * share the static path arrays, flags and counters, and every change to the path is logged so that
 * NextPrevSolve can step through it later. All state is static and is shared by every caller.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using DesignAndAlgorithms;
using MathAlgoLibrary;

namespace AlgoDesign.Cormen.NPCompleteness
{
    public static class CHamiltonianCycle
    {
        /// <summary>
        /// The working path of N+1 slots for N live vertices; slot 0 and the last slot hold the
        /// start vertex, and each ivertex here is an index into MyVerticesInfo rather than a graph
        /// index.
        /// </summary>
        private static sSolution_[] MyVertices;
        /// <summary>
        /// The live vertices in graph order, packed so that deleted ones leave no gap, plus one
        /// extra entry that repeats the first.
        /// </summary>
        private static sSolution_[] MyVerticesInfo;


        /// <summary>
        /// Stored here and passed on to cGraph and ClsDrawTreeGraph by AddSourceSink; the cycle
        /// search in this class does not read them.
        /// </summary>
        private static int iSourcePoint = -1;
        private static int iSinkPoint = -1;

        /// <summary>
        /// Set when backtracking reaches slot 0, which ends the search in both search methods;
        /// AdjacencyMatrixTable clears it before each run.
        /// </summary>
        private static bool bSolved = false;
        /// <summary>
        /// Each cycle found, written as letters joined by commas and closed by the start letter,
        /// such as A,B,C,A; iFinalSolution counts them.
        /// </summary>
        private static string[] sFinalSolution;

        /// <summary>
        /// Position in sSolutionNextPrev used by NextPrevSolve, -1 before the first step.
        /// </summary>
        private static int iCounter = -1;
        private static int iFinalSolution;
        /// <summary>
        /// Slot from which the search goes on after a backtrack has placed a new vertex; 0 when
        /// none is left.
        /// </summary>
        private static int iNextSolve = 0;
        private const int cRadius = 15;

        private struct sSolution_
        {
            public int ivertex;
            public string svertex;
            /// <summary>
            /// The vertex's index in the graph, which is its row and column in AdjacencyMatrix.
            /// </summary>
            public int iGraphIndex;
        }

        private static int iSolutionType = 0;

        private static int[,] AdjacencyMatrix;

        /// <summary>
        /// One entry per change to the path during the search, listing slots 1 to N separated by
        /// colons; iSolutionNextPrev holds its length.
        /// </summary>
        private static string[] sSolutionNextPrev;
        private static int iSolutionNextPrev = 0;
        /// <summary>
        /// Moves iCounter by iNextPrevSolve and returns the step at the new position. A result
        /// below 0 is reset to -1, and a result above iSolutionNextPrev - 2 is pulled back to that
        /// index; both cases return an empty string. For example, with 5 steps logged and iCounter
        /// at 3, a move of +1 gives 4, which is set back to 3 and returns empty.
        /// </summary>
        public static string NextPrevSolve(int iNextPrevSolve)
        {
            string sReturn = "";
            iCounter += iNextPrevSolve;
            if (iCounter < 0)
                iCounter = -1;
            else if (iCounter > iSolutionNextPrev - 2)
                iCounter = iSolutionNextPrev - 2;
            else
            {
                sReturn = sSolutionNextPrev[iCounter];
            }

            return sReturn;
        }

        /// <summary>
        /// Stores the solution type; soltype 6 adds a controlling path through cGraph and any other
        /// value adds an ordinary graph element. The result is cGraph.sLinePosition followed by the
        /// layout string, and sLinePosition is read before it is reset to -1#-1#, so the reset
        /// affects only later calls.
        /// </summary>
        public static string AddGraph(int GraphX, int GraphY, int soltype)
        {
            iSolutionType = soltype;
            cGraph.iSolutionType = soltype;

            if (soltype == 6)
                cGraph.AddControlingPath(GraphX, GraphY);
            else
                cGraph.Add_Graph(GraphX, GraphY);


            string value = cGraph.sLinePosition + GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, false);
            cGraph.sLinePosition = "-1#-1#";
            return value;
        }


        /// <summary>
        /// Copies the source and sink into this class, cGraph and ClsDrawTreeGraph, then returns
        /// the current layout string.
        /// </summary>
        public static string AddSourceSink(int SourcePoint, int SinkPoint)
        {
            iSourcePoint = SourcePoint;
            iSinkPoint = SinkPoint;

            cGraph.iSourcePoint = SourcePoint;
            cGraph.iSinkPoint = SinkPoint;

            ClsDrawTreeGraph.iSink = SinkPoint;
            ClsDrawTreeGraph.iSource = SourcePoint;

            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, false);
        }

        public static string AddFlowRate(char Point1, char Point2, int FlowRate)
        {
            // Letters map to vertex indexes by their character code minus 65, so 'A' is 0 and 'C'
            // is 2; this is the inverse of the Convert.ToChar(index + 65) labels used elsewhere
            // here.
            int iP1 = Convert.ToInt32(Point1) - 65;
            int iP2 = Convert.ToInt32(Point2) - 65;
            cGraph.AddFlowRate(iP1, iP2, FlowRate);
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, false);
        }

        public static string ResetGraph()
        {
            cGraph.ResetGraph();
            return GetGraphInfo(cGraph.MyGraphs, cGraph.MyLineInFo, false);
        }


        /// <summary>
        /// Builds the HTML for the matrix and the solution array, runs the cycle search and appends
        /// every cycle found. It reads AdjacencyMatrix as built by GenerateAdjacencyMatrix and
        /// returns an empty string when cGraph.MyGraphs is null.
        /// </summary>
        private static string AdjacencyMatrixTable()
        {
            // Resets the search state so that results and logged steps from an earlier run do not
            // carry into this one.
            bSolved = false;
            iFinalSolution = 0;

            int i = 0, j, k = 1;
            iSolutionNextPrev = 0;

            Array.Resize(ref sSolutionNextPrev, iSolutionNextPrev);


            iCounter = -1;
            string sAnsString = "";
            if (cGraph.MyGraphs != null)
            {
                string sClassName = "Heading1";

                sAnsString += @"<table class=""SolutionTable"">";
                k = 1;
                // Lists live vertices only, and k ends one past their count. With graph indexes 0,
                // 2 and 3 live, the entries are A, C and D, with ivertex 0, 1, 2 and iGraphIndex
                // 0, 2, 3, and k ends at 4.
                for (int iJ = 0; iJ < cGraph.MyGraphs.Length; iJ++)
                {
                    if (!cGraph.MyGraphs[iJ].IsDeleted)
                    {
                        Array.Resize(ref MyVerticesInfo, k);
                        MyVerticesInfo[k - 1].ivertex = k - 1;
                        MyVerticesInfo[k - 1].svertex = Convert.ToChar(iJ + 65).ToString();
                        MyVerticesInfo[k - 1].iGraphIndex = iJ;
                        k++;
                    }

                }


                // Adds the closing slot: with N live vertices both arrays get N+1 entries, and the
                // first vertex is copied to the last entry of MyVerticesInfo and to both ends of
                // MyVertices, so every cycle starts and ends there.
                MyVertices = new sSolution_[k];
                Array.Resize(ref MyVerticesInfo, k);

                MyVerticesInfo[k - 1] = MyVerticesInfo[0];
                MyVertices[0] = MyVertices[k - 1] = MyVerticesInfo[0];

                sAnsString += "<tr>";
                sAnsString += @"<td class = INFO4 " + @"colspan=" + k.ToString() + ">" + "First of all we will generate Adjacency Matrix table." + @"</td>";
                sAnsString += "</tr>";




                sAnsString += "<tr>";
                sAnsString += @"<td class = " + sClassName + " colspan=" + k.ToString() + ">" + "Adjacency Matrix Table" + @"</td>";
                sAnsString += "</tr>";


                // Row -1 writes the header of column letters after an empty corner cell. Each
                // later live row starts with its letter and then gives the matrix values for live
                // columns, read by graph index so that deleted vertices are skipped on both axes.
                for (i = -1; i < cGraph.MyGraphs.Length; i++)
                {
                    if (i >= 0)
                    {
                        if (!cGraph.MyGraphs[i].IsDeleted)
                        {

                            sAnsString += "<tr>";
                            for (j = -1; j < cGraph.MyGraphs.Length; j++)
                            {
                                if (j >= 0)
                                {
                                    sClassName = "INFO2";
                                    if (!cGraph.MyGraphs[j].IsDeleted)
                                    {
                                        sAnsString += @"<td class = " + sClassName + @"  >" + AdjacencyMatrix[i, j].ToString() + @"</td>";
                                    }
                                }
                                else
                                {
                                    sClassName = "ArrayIndex";
                                    char cIndex = Convert.ToChar(i + 65);
                                    string svalue = cIndex.ToString();
                                    sAnsString += @"<td class = " + sClassName + @"  >" + svalue + @"</td>";
                                }
                            }
                            sAnsString += "</tr>";
                        }
                    }
                    else
                    {
                        sAnsString += "<tr>";
                        for (j = -1; j < cGraph.MyGraphs.Length; j++)
                        {
                            if (j >= 0)
                            {
                                if (!cGraph.MyGraphs[j].IsDeleted)
                                {
                                    sClassName = "ArrayIndex";
                                    char cIndex = Convert.ToChar(j + 65);
                                    string svalue = cIndex.ToString();

                                    sAnsString += @"<td class = " + sClassName + @"  >" + svalue + @"</td>";
                                }
                            }
                            else
                            {
                                sAnsString += @"<td class = INFO5  ></td>";
                            }

                        }
                        sAnsString += "</tr>";
                    }
                }


                cAddString.AddString("Cycle is said hamiltonian if we start from one vertex and traverse all given vertex only ones and reach back to starting vertex.", EColorName.EOrange_, "", "");
                sAnsString += cAddString.AddStringToFinalString(k, "OneLiner");

                cAddString.AddString("Also in order to prevent duplicate cycle like ", EColorName.ECornflowerblue, "", "");
                cAddString.AddString("1- 2 - 3 - 4 - 1 ", EColorName.Echartreuse, "", "");
                cAddString.AddString(", ", EColorName.Echartreuse, "", "");
                cAddString.AddString("2 - 3 - 4 - 1 - 2", EColorName.EChocolate_, "", "");
                cAddString.AddString(",both cycle are same with just diffrent starting vertex", EColorName.ECornflowerblue, "", "");
                sAnsString += cAddString.AddStringToFinalStringOneLine(k, "OneLiner");

                cAddString.AddString("For solution we will create empty array of size N+1 element", EColorName.Echartreuse, "", "");
                cAddString.AddString("To prevent duplicate cycle we will fixed starting and final position to first vertex", EColorName.EOrange_, "", "");
                sAnsString += cAddString.AddStringToFinalString(k, "OneLiner");
                // Slot headers numbered 1 to k, one per slot of the solution array.
                int[] iTempArr = new int[k];
                for (i = 0; i < k; i++)
                {
                    iTempArr[i] = i + 1;

                }
                sAnsString += DesignAndAlgorithms.cMatrixDesign.GenerateNumRow<int>(iTempArr, 0, -1, -1, "ArrayIndex", "ArrayIndex");

                string sValue = "";
                // The letter of the first live vertex, which is shown in the first and last slots
                // because the start is fixed.
                for (j = 0; j < cGraph.MyGraphs.Length; j++)
                {
                    if (!cGraph.MyGraphs[j].IsDeleted)
                    {
                        sValue = Convert.ToChar(j + 65).ToString();
                        break;
                    }
                }

                sClassName = "INFO4";
                // Each cell gets the id ArrayVal followed by its slot number, and only the two end
                // slots are filled in.
                for (i = 0; i < k; i++)
                {
                    if (i == 0 || i == (k - 1))
                        sAnsString += @"<td class = " + sClassName + @" id = ArrayVal" + i.ToString() + @" >" + sValue + @"</td>";
                    else
                        sAnsString += @"<td class = " + sClassName + @" id = ArrayVal" + i.ToString() + @" ></td>";
                }
                sAnsString += "</tr>";

                // The search starts at slot 1 because slot 0 is fixed to the start vertex, and goes
                // on from each slot that a backtrack leaves in iNextSolve, so the calls do not nest
                // deeper with every step.
                iNextSolve = 1;
                // For a triangle A-B-C, the first pass stores A,B,C,A; backtracking then places C
                // in slot 1 and leaves 2 in iNextSolve. The next pass stores A,C,B,A, and
                // backtracking finds nothing after C for slot 1, reaches slot 0 and sets bSolved,
                // so iNextSolve stays 0 and the loop ends.
                while (iNextSolve > 0)
                {
                    int iSolveFrom = iNextSolve;
                    iNextSolve = 0;
                    HamiltonianSolver(iSolveFrom);
                }

                // Lists the cycles in the order they were found.
                for (i = 0; i < iFinalSolution; i++)
                {
                    cAddString.AddString(sFinalSolution[i], EColorName.EOrange_, "", "");
                }
                sAnsString += cAddString.AddStringToFinalString(k, "OneLiner");

                sAnsString += "</table>";

            }
            return sAnsString;
        }

        /// <summary>
        /// Returns whether sValue is the letter in any slot before Pos, comparing by letter rather
        /// than by index.
        /// </summary>
        private static bool IsPresent(int Pos, string sValue)
        {
            bool bIsPresent = false;

            for (int i = 0; i < Pos; i++)
            {
                if (MyVertices[i].svertex == sValue)
                {
                    bIsPresent = true;
                    break;
                }

            }
            return bIsPresent;
        }

        /// <summary>
        /// Logs the current path as a new step: slots 1 to N, between the two fixed ends, joined
        /// with colons and passed through cMaths.RemoveLastChar. Slots not yet filled add only
        /// their colon.
        /// </summary>
        private static void AddSolutionNextPrev()
        {
            iSolutionNextPrev++;
            Array.Resize(ref sSolutionNextPrev, iSolutionNextPrev);

            for (int i = 1; i < MyVertices.Length - 1; i++)
            {
                sSolutionNextPrev[iSolutionNextPrev - 1] += MyVertices[i].svertex + ":";
            }

            cMaths.RemoveLastChar(ref sSolutionNextPrev[iSolutionNextPrev - 1]);
        }
        /// <summary>
        /// Moves back to slot posA and tries the next neighbour with a higher index than the one
        /// tried there, and leaves the slot after it in iNextSolve for the search to go on from.
        /// When no neighbour is left, it clears the slot and goes back one more. Reaching slot 0
        /// marks the whole search as finished.
        /// </summary>
        public static void BackTrackingAlgo(int posA)
        {
            if (posA == 0)
                bSolved = true;

            if (posA > 0 && !bSolved)
            {
                // Tries only vertices after the current one, so each neighbour of the previous
                // slot's vertex is tried once per visit to this slot. A cleared slot has ivertex
                // 0, so it starts from index 1, just past the fixed start vertex.
                int iVertexPos = ((int)MyVertices[posA].ivertex) + 1;
                bool isModified = false;


                int iPosVertex = ((int)MyVertices[posA - 1].ivertex);
                for (int i = iVertexPos; i < MyVertices.Length - 1; i++)
                {
                    // The adjacency matrix is read with the graph index of each vertex, which
                    // differs from its index into MyVerticesInfo once a vertex has been deleted.
                    if (AdjacencyMatrix[MyVerticesInfo[iPosVertex].iGraphIndex, MyVerticesInfo[i].iGraphIndex] == 1 && !IsPresent(posA - 1, MyVerticesInfo[i].svertex))
                    {
                        MyVertices[posA].ivertex = MyVerticesInfo[i].ivertex;
                        MyVertices[posA].svertex = MyVerticesInfo[i].svertex;
                        AddSolutionNextPrev();
                        iNextSolve = posA + 1;
                        isModified = true;
                        break;
                    }

                }

                // No neighbour is left, so the slot is emptied and the choice one slot back is
                // advanced, recursing once for each slot given up.
                if (!isModified && !bSolved)
                {
                    MyVertices[posA].svertex = "";
                    MyVertices[posA].ivertex = 0;
                    BackTrackingAlgo(posA - 1);
                }
            }

        }
        /// <summary>
        /// Fills slots posA onward, each with the lowest-index neighbour not used yet. A full path
        /// that links back to the start is stored, and then the search backtracks to find the next
        /// cycle; it stops once the backtrack has left a slot in iNextSolve.
        /// </summary>
        public static void HamiltonianSolver(int posA)
        {
            int iVertexPos = posA;
            bool isModified = false;
            int iPosVertex = -1;

            // Fills each slot from posA up to the last free one (MyVertices.Length - 2) in turn;
            // the loop stops once a backtrack has ended the search or has left a slot to resume
            // from.
            for (int k = posA; k < MyVertices.Length - 1; k++)
            {
                if (bSolved || iNextSolve > 0)
                    break;


                iPosVertex = -1;
                bool isvertexpresent = false;
                // Picks the lowest-index live vertex that is not in slots 0 to k-1 and is adjacent
                // to the vertex in slot k-1. The flag doubles as the no-candidate marker: each
                // skipped vertex leaves it true, so it ends false only after a break on a match.
                for (int i = 0; i < MyVertices.Length - 1; i++)
                {
                    isvertexpresent = false;
                    for (int j = 0; j < k; j++)
                    {
                        if (MyVertices[j].svertex == MyVerticesInfo[i].svertex)
                        {
                            isvertexpresent = true;
                            break;
                        }
                    }

                    if (!isvertexpresent)
                    {
                        if (AdjacencyMatrix[MyVerticesInfo[MyVertices[k - 1].ivertex].iGraphIndex, MyVerticesInfo[i].iGraphIndex] == 1)
                        {
                            iPosVertex = i;
                            isvertexpresent = false;
                            break;
                        }

                        isvertexpresent = true;
                    }

                }

                if (!isvertexpresent)
                {




                    isModified = true;
                    iVertexPos = k;
                    MyVertices[k].svertex = MyVerticesInfo[iPosVertex].svertex;
                    MyVertices[k].ivertex = MyVerticesInfo[iPosVertex].ivertex;
                    AddSolutionNextPrev();


                    // At the last free slot the path is complete; whether or not it closes, the
                    // slot is emptied and backtracking from the slot before it looks for the next
                    // path.
                    if (k == MyVertices.Length - 2)
                    {
                        // The cycle counts only if the last vertex links back to the start vertex.
                        if (AdjacencyMatrix[MyVerticesInfo[MyVertices[k].ivertex].iGraphIndex, MyVerticesInfo[0].iGraphIndex] == 1)
                        {

                            iFinalSolution++;
                            Array.Resize(ref sFinalSolution, iFinalSolution);
                            sFinalSolution[iFinalSolution - 1] = "";
                            // Builds, for example, A,B,C,A: slots 0 to N-1, each followed by a
                            // comma, then the start letter again.
                            for (int i = 0; i < MyVertices.Length - 1; i++)
                                sFinalSolution[iFinalSolution - 1] += MyVertices[i].svertex + ",";
                            sFinalSolution[iFinalSolution - 1] += MyVertices[0].svertex;



                            MyVertices[k].svertex = "";
                            MyVertices[k].ivertex = 0;
                            BackTrackingAlgo(k - 1);
                        }
                        else
                        {
                            MyVertices[k].svertex = "";
                            MyVertices[k].ivertex = 0;
                            BackTrackingAlgo(k - 1);
                        }
                    }
                }
                else if (isModified)
                {
                    // No candidate fits this slot, but an earlier slot was filled in this call, so
                    // backtracking starts from that last filled slot.
                    BackTrackingAlgo(iVertexPos);
                }
                else
                {
                    // Nothing was placed in this call, so backtracking starts from the slot before
                    // posA.
                    BackTrackingAlgo(iVertexPos - 1);
                }

            }

        }
        /// <summary>
        /// Builds the symmetric 0/1 matrix, sized by every graph entry including deleted ones and
        /// indexed by graph index, then renders it and runs the search. Each live line sets both
        /// directions, so edges are undirected; if cGraph.MyGraphs is null, the previous matrix is
        /// kept.
        /// </summary>
        public static string GenerateAdjacencyMatrix()
        {

            cGraph.LineInFo_[] MyLine_ = cGraph.MyLineInFo;
            if (cGraph.MyGraphs != null)
            {
                AdjacencyMatrix = new int[((cGraph.MyGraphs.Length)), ((cGraph.MyGraphs.Length))];
                if (MyLine_ != null)
                {
                    for (int i = 0; i < MyLine_.Length; i++)
                    {
                        if (!MyLine_[i].IsDeleted)
                        {
                            AdjacencyMatrix[MyLine_[i].FirstElement, MyLine_[i].SecondElement] = 1;
                            AdjacencyMatrix[MyLine_[i].SecondElement, MyLine_[i].FirstElement] = 1;
                        }
                    }
                }
            }

            return AdjacencyMatrixTable();
        }

        /// <summary>
        /// Serializes the layout: six colon-separated fields per live vertex (position, class name,
        /// label position and letter), then @@@, then eight fields per live line. The label is
        /// shifted left by 3, 7.5 or 10.5 when the vertex index has one, two or more digits, and
        /// down by 3.
        /// </summary>
        public static string GetGraphInfo(cGraph.Graphs_[] Graph, cGraph.LineInFo_[] MyLine_, bool Solver = false)
        {
            string sInfo = "";

            bool isElementPresent = false;
            if (Graph != null)
            {
                for (int i = 0; i < Graph.Length; i++)
                {
                    if (!Graph[i].IsDeleted)
                    {
                        isElementPresent = true;
                        sInfo += Graph[i].XPos.ToString() + ":" + Graph[i].Ypos.ToString() + ":" + ((Solver == false) ? (Graph[i].ClassName) : (Graph[i].ClassName)) + ":";
                        double iMin;
                        iMin = i.ToString().Length == 1 ? 3 : i.ToString().Length == 2 ? 7.5 : 10.5;
                        string sSomething = i.ToString();

                        sSomething = Convert.ToChar(i + 65).ToString();

                        sInfo += (Graph[i].XPos - iMin).ToString() + ":" + (Graph[i].Ypos + 3).ToString() + ":" + sSomething + ":";


                        for (int j = 0; j < Graph[i].NCount; j++)
                        {
                            int a = Graph[i].CNodes[j].NodeId;
                            // Copies each node's flow rate onto its matching line, which is then
                            // written out below. GetlineID returns -1 when the line was deleted or
                            // never drawn.
                            int iLine = cGraph.GetlineID(i, a);
                            if (iLine != -1)
                                MyLine_[iLine].FlowInfo = Graph[i].CNodes[j].MaxFlowRate.ToString();
                        }
                    }

                }
                // RemoveLastChar is called only when at least one vertex was written, so an empty
                // vertex section leaves just @@@ before the line section.
                if (isElementPresent)
                    cMaths.RemoveLastChar(ref sInfo);
            }
            sInfo += "@@@";

            isElementPresent = false;
            if (MyLine_ != null)
            {
                for (int i = 0; i < MyLine_.Length; i++)
                {
                    if (!MyLine_[i].IsDeleted)
                    {
                        sInfo += MyLine_[i].Xpos1.ToString() + ":" + MyLine_[i].Ypos1.ToString() + ":" + MyLine_[i].XPos2.ToString() + ":" +
                                   MyLine_[i].Ypos2.ToString() + ":" + MyLine_[i].lineColor + ":" + MyLine_[i].ControlPointX.ToString() +
                                ":" + MyLine_[i].ControlPointY.ToString() + ":" + MyLine_[i].FlowInfo + ":";
                        isElementPresent = true;
                    }
                }


                if (isElementPresent)
                    cMaths.RemoveLastChar(ref sInfo);
            }

            return sInfo;
        }
    }
}
