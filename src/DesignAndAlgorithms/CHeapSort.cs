/*
 * Builds a max-heap or min-heap from a comma-separated list of integers and records each step as
 * HTML tables and tree drawings. Later public calls insert, delete, extract the top or modify a
 * value in that same heap. The heap is held twice: as iHeapArray, and as a linked tree of
 * sHeapInfo_ nodes whose position is the array index, with children at 2i+1 and 2i+2. Every swap
 * writes both copies. All state is static and persists between public calls, so each edit works on
 * whatever heap the previous call left. Heapify sifts a value down and Move_TowardRoot sifts it
 * up; deletions move the last leaf, found and unlinked by DeleteLastElement, into the gap, then
 * use both.
 */
using System;
using System.Linq;
using System.Web;
namespace DesignAndAlgorithms
{
    public static class CHeapSort
    {
        /// <summary>
        /// Node of the linked tree that mirrors iHeapArray: value is the element and position is
        /// its array index. The child links let Heapify walk down and the parent link lets
        /// Move_TowardRoot walk up. The tree and the array must agree after every change, because
        /// searches read the tree and the tables read the array.
        /// </summary>
        private class sHeapInfo_
        {
            public int value = 0;
            public int position = 0;
            public sHeapInfo_ SleftChild = null;
            public sHeapInfo_ SRightChild = null;
            public sHeapInfo_ SParent = null;
        }
        /// <summary>
        /// Drawing coordinates of one slot of a complete tree, indexed like the heap array. While
        /// GraphValue runs, y first holds a spacing value for the slot's row, then the row's final
        /// top.
        /// </summary>
        public struct sElementPos_
        {
            public double x;
            public double y;
        }
        /// <summary>
        /// One edge of the drawing. The first point sits just below the parent and the second just
        /// above the child. POSONE and POSTWO are the array indices of those two nodes.
        /// </summary>
        public struct sLineInfo_
        {
            public double FirstX;
            public double FirstY;
            public double SecondX;
            public double SecondY;
            public int POSONE;
            public int POSTWO;
        }
        /// <summary>
        /// Which child Heapify chose to swap with; ENone_ means neither child beat the parent, so
        /// the sift stops there.
        /// </summary>
        enum EChildType
        {
            ENone_ = 0,
            ELeftChild_,
            ERightChild_
        }
        /// <summary>
        /// Root of the linked tree. It becomes null only when DeleteLastElement unlinks the last
        /// remaining node, which makes the public InsertElement start over through Initalize.
        /// </summary>
        static private sHeapInfo_ MyHeapInfo;
        /// <summary>
        /// Current element count, changed by InsertElement and DeleteElement. It can be smaller
        /// than sElementsPos, which GraphValue sizes for a full tree.
        /// </summary>
        static private int iArraySize;
        static private int[] iHeapArray = null;
        /// <summary>
        /// Untouched copy of the parsed input, shown by GenerateHeap after HeapSort has reordered
        /// iHeapArray.
        /// </summary>
        static private int[] iHeapArrayOriginal = null;
        /// <summary>
        /// CSS class name per element index, handed to the tree drawing to highlight nodes; callers
        /// rewrite it before each drawing.
        /// </summary>
        static private String[] iElementClass = null;
        /// <summary>
        /// HTML built up by the current public call and returned by it. Several public methods
        /// assign it afresh first, discarding earlier output.
        /// </summary>
        static private String Matrixstring;
        static private sElementPos_[] sElementsPos = null;

        const double SquareRoot3bY4 = 0.8660254037844386;/* Square root of 3/4*/
        const double DegreeToRadian = 0.01745329251;
        /// <summary>
        /// 15 degrees in radians. GraphValue takes its tangent to turn a horizontal half-gap into a
        /// vertical spacing.
        /// </summary>
        const double cAngle = 0.26179938765; /* 15 degree*/
        /// <summary>
        /// Horizontal gap between neighbouring slots on the bottom row. Parents are centred over
        /// their children, so all other x positions follow from it.
        /// </summary>
        const int CWidth = 50;
        /// <summary>
        /// x of the leftmost bottom-row slot.
        /// </summary>
        const int CLEFT = 50;
        /// <summary>
        /// Top margin, and also the smallest vertical distance GraphValue allows between rows.
        /// </summary>
        const int CTOP = 50;

        /// <summary>
        /// Edges for the drawing, grown one entry at a time by AddLine. iLineCount is its used
        /// length and is reset to zero before GraphLines rebuilds it.
        /// </summary>
        static private sLineInfo_[] MyLineInfo = null;
        static private int iLineCount;
        /// <summary>
        /// Stop flag for GetHeap, set on the first match.
        /// </summary>
        static bool ValueFound = false;

        /// <summary>
        /// Canvas size computed by GraphValue from the full-tree layout.
        /// </summary>
        static double MaxWidth = 0;
        static double MaxHeight = 0;

        /// <summary>
        /// False until Heapify makes the first swap of a sift. Deeper levels then see it true,
        /// which adds the sub-tree wording and suppresses the "maintains heap property" note for
        /// nodes reached by recursion.
        /// </summary>
        static private bool IsHeapifing = false;
        /// <summary>
        /// Heap kind set by HeapSort. Heapify, ModifyHeapElement, InsertElement and DeleteElement
        /// read it on later calls.
        /// </summary>
        static private bool IsHeapMaximizing = true;
        /// <summary>
        /// Outputs of DeleteLastElement: whether the last leaf has been reached, and whether its
        /// value equals the element being deleted.
        /// </summary>
        static bool bLastElementFound = false;
        static bool ElementDeletedisLast = false;
        static bool bElementFound = false;
        /// <summary>
        /// Index of the first leaf, computed from the element count in MAXorMINHeapify and
        /// InsertElement.
        /// </summary>
        static int HeapifyPos = 0;

        /// <summary>
        /// Picks the message wording in DeleteElement: true when the top is extracted, false when a
        /// given value is deleted.
        /// </summary>
        static bool RemoveTopElemet = true;
        /// <summary>
        /// When false, the step tables, layout, edge list and highlighting are skipped, and only
        /// the array and tree are updated; ErrorMessage still builds its table.
        /// </summary>
        static public bool bFullSolution = true;

        /// <summary>
        /// Value and index of the last leaf, recorded by DeleteLastElement for DeleteElement to
        /// move into the emptied slot.
        /// </summary>
        static int LastValue = 0;
        static int LastPosition = 0;
        // For Our purpose its index
        static int[] ArrayPos = null;
        /// <summary>
        /// Gives every element one class, by default the plain circle, so the next drawing starts
        /// with no highlight.
        /// </summary>
        static void ResetElementClass(string sClassName = "SVGCircle")
        {
            if (bFullSolution == false)
                return;
            for (int i = 0; i < iArraySize; i++)
            {
                iElementClass[i] = sClassName;
            }
        }
        /// <summary>
        /// Marks one or two indices with the highlight class, as for the two nodes of a swap; -1
        /// means there is no second index.
        /// </summary>
        static void UpdateElement(int First, int second = -1)
        {
            if (bFullSolution == false)
                return;
            iElementClass[First] = "SVGCircleColor";
            if (second != -1)
            {
                iElementClass[second] = "SVGCircleColor";
            }
        }
        static private void Initalize(string sHeapArray)
        {
            // The edge list restarts at zero; AddLine resizes MyLineInfo to this count, so old
            // entries are dropped.
            iLineCount = 0;
            Matrixstring = "";
            MyHeapInfo = new sHeapInfo_();

            // Int32.Parse throws on any entry that is not an integer, including the empty entry
            // produced by an empty string or a trailing comma. So a heap built here always has at
            // least one element.
            iHeapArray = Array.ConvertAll(sHeapArray.Split(','), new Converter<string, int>(Int32.Parse));
            // Parsed a second time so the input order survives the swaps later made to iHeapArray.
            iHeapArrayOriginal = Array.ConvertAll(sHeapArray.Split(','), new Converter<string, int>(Int32.Parse));
            iArraySize = iHeapArray.Length;

            iElementClass = new String[iArraySize];

            ArrayPos = new int[iArraySize];
            // 1-based labels for the index row of each table: element 0 shows as 1.
            for (int i = 0; i < iArraySize; i++) ArrayPos[i] = i + 1;

            if (bFullSolution)
            {
                Matrixstring = "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iArraySize.ToString() + " items as follow", iArraySize, "INFO4");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(iHeapArray, 0, -1, -1, "SortingValueSwap", "SortingValue");

                Matrixstring += "</table>";
            }

            BuilHeapFromArray(MyHeapInfo, 0);
        }

        /// <summary>
        /// Appends one drawing of the current tree using the latest coordinates, edges and classes;
        /// it appends nothing when bFullSolution is false.
        /// </summary>
        private static void DrawTree()
        {
            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += ClsDrawTreeGraph.DrawTreeGraph(iHeapArray,
                                                   sElementsPos, MyLineInfo,
                                                   iElementClass, MaxWidth, MaxHeight);
                Matrixstring += "</table>";
            }
        }
        /// <summary>
        /// Builds the heap; the final row prints iHeapArray in heap order, not fully sorted.
        /// Initalize parses and links the tree. GraphValue must run before GraphLines, because the
        /// edges read sElementsPos. The first drawing shows the input before MAXorMINHeapify
        /// reorders it.
        /// </summary>
        static public String HeapSort(string sHeapArray, bool bMaximizeHeap = true, bool onlyFinalSolution = false)
        {
            IsHeapMaximizing = bMaximizeHeap;
            Initalize(sHeapArray);

            GraphValue();
            GraphLines(MyHeapInfo);

            ResetElementClass();
            DrawTree();

            MAXorMINHeapify(bMaximizeHeap);

            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Final Sorted Answer ", iArraySize, "FinalAnswerHeading");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(iHeapArray, 0, -1, -1, "FinalAnswer", "FinalAnswer");
                Matrixstring += "</table>";
            }
            ResetElementClass();
            DrawTree();

            return Matrixstring;
        }
        /// <summary>
        /// Mirrors iHeapArray into linked nodes recursively: the node at pos gets children at
        /// 2pos+1 and 2pos+2 when those are below iArraySize. In a six-element array, pos 1 gets 3
        /// and 4, while pos 2 gets only 5.
        /// </summary>
        static void BuilHeapFromArray(sHeapInfo_ sHeapArray, int pos)
        {
            sHeapArray.value = iHeapArray[pos];
            sHeapArray.position = pos;
            int iLeftChild = (2 * pos) + 1;
            int iRightChild = (2 * pos) + 2;

            if (iLeftChild < iArraySize)
            {
                sHeapArray.SleftChild = new sHeapInfo_();
                sHeapArray.SleftChild.SParent = sHeapArray;

                BuilHeapFromArray(sHeapArray.SleftChild, iLeftChild);
            }

            if (iRightChild < iArraySize)
            {
                sHeapArray.SRightChild = new sHeapInfo_();
                sHeapArray.SRightChild.SParent = sHeapArray;

                BuilHeapFromArray(sHeapArray.SRightChild, iRightChild);
            }
        }
        /// <summary>
        /// Resets every class to DefaultValue, then gives the half-open range from FirstPos up to
        /// LastPos the class sClassName.
        /// </summary>
        static void InteralLeafNode(int FirstPos, int LastPos, String sClassName, String DefaultValue = "SortingComparision")
        {
            ResetElementClass(DefaultValue);

            for (int i = FirstPos; i < LastPos; i++)
            {
                iElementClass[i] = sClassName;
            }
        }

        /// <summary>
        /// Shows which indices are internal (below LeafNodeStart) and which are leaves. Each group
        /// appears first in a table with comparison classes, then in a drawing with node-type
        /// classes.
        /// </summary>
        static void LeafNodeAndInternalNode(int LeafNodeStart)
        {
            InteralLeafNode(0, LeafNodeStart, "LargerValue", "SortingComparision");/// for internal nodes

            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Following are the Interal Nodes items as follow", iArraySize, "INFO4");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(iHeapArray, iElementClass);

                Matrixstring += "</table>";
            }
            InteralLeafNode(0, LeafNodeStart, "SVGCircleIternal", "SVGCircle");// to set color back to original. 
            DrawTree();
            InteralLeafNode(LeafNodeStart, iArraySize, "SmallerValue", "SortingComparision");/// for leaf's  nodes
            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Following are the Leaf Nodes items as follow", iArraySize, "INFO4");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(iHeapArray, iElementClass);

                Matrixstring += "</table>";
            }

            InteralLeafNode(LeafNodeStart, iArraySize, "SVGCircleLeaf", "SVGCircle");// to set color back to original. 
            DrawTree();
        }
        /// <summary>
        /// Bottom-up construction: sifts down each internal node from the last one back to the
        /// root. Every subtree below a node is therefore already a heap when that node is
        /// processed.
        /// </summary>
        static void MAXorMINHeapify(bool Maximize = true)
        {
            int iCounter = 0;


            // Both branches give the count divided by two: 6 gives (5/2)+1 = 3 and 7 gives (5/2)+1
            // = 3, so with six elements indices 0..2 are internal and 3..5 are leaves. With one
            // element, C# truncates -1/2 to 0, so the result is 1 and the root alone goes through
            // Heapify, which finds no children.
            if (iArraySize % 2 == 0)
            {
                HeapifyPos = ((iArraySize - 1) / 2) + 1;
            }
            else
            {
                HeapifyPos = ((iArraySize - 2) / 2) + 1;
            }

            LeafNodeAndInternalNode(HeapifyPos);

            for (int i = HeapifyPos - 1; i >= 0; i--)
            {
                // Each internal node starts a fresh sift, so its first swap gets the plain
                // wording.
                IsHeapifing = false;
                int iValue = iHeapArray[i];

                ValueFound = false;

                /// for Internal nodes as leaf node are not considered first
                InteralLeafNode(0, i + 1, "LargerValue", "SortingComparision");
                if (bFullSolution)
                {
                    Matrixstring += "<table class=\"SolutionTable\">";
                    Matrixstring += cMatrixDesign.GenerateText("Start Traversing the Interal Nodes items from right to left as follow", iArraySize, "INFO4");
                    Matrixstring += cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                    Matrixstring += cMatrixDesign.GenerateNumRow<int>(iHeapArray, iElementClass);
                    Matrixstring += cMatrixDesign.GenerateText(cMatrixDesign.Position(iCounter) + " Item Traversed is " + iValue.ToString(), iArraySize, "INFO3");
                    
                    Matrixstring += "</table>";
                }
                // The tree node is looked up by value and index, so duplicate values still
                // give the node at index i.
                sHeapInfo_ myHeapInfo = GetHeap(ref MyHeapInfo, iValue, i);
                // Feeds the ordinal label ("first", "second", and so on) of the next traversal
                // message.
                iCounter++;

                // Swap the element and continue till you reach leaf node.
                Heapify(myHeapInfo, iValue, i);
            }
        }
        /// <summary>
        /// Sift-down. Value must equal Heap.value on entry; it is the value being pushed down and
        /// is passed unchanged as it sinks toward the leaves. The left child is tested first, and
        /// the right child wins only if it beats the best so far. Equal values never swap. Example,
        /// max heap: parent 3 with children 7 and 9 gives temp 3, then 7, then 9, so 9 moves up and
        /// the sift continues from the right child holding 3.
        /// </summary>
        static void Heapify(sHeapInfo_ Heap, int Value, int position)
        {
            String sHeapProperty = "larger";
            int LeftValue = 0;
            int RightValue = 0;
            int LeftPos = -1;
            int RightPos = -1;
            int LeftRight_ = 0;
            bool FoundLeftRight = false;
            if (Heap.SleftChild != null)
            {
                LeftValue = Heap.SleftChild.value;
                LeftPos = Heap.SleftChild.position;
                FoundLeftRight = true;
                LeftRight_++;
            }

            if (Heap.SRightChild != null)
            {
                RightValue = Heap.SRightChild.value;
                RightPos = Heap.SRightChild.position;
                FoundLeftRight = true;
                LeftRight_++;
            }

            if (FoundLeftRight)
            {

                // temp holds the best value so far. Starting from the parent means a child must be
                // strictly better to be chosen.
                int temp = Value;
                int tempPos = Value;

                EChildType eChildNode = EChildType.ENone_;

                if (IsHeapMaximizing)
                {
                    if (LeftPos != -1 && LeftValue > temp)
                    {
                        temp = LeftValue;
                        tempPos = LeftPos;
                        eChildNode = EChildType.ELeftChild_;
                    }

                    if (RightPos != -1 && RightValue > temp)
                    {
                        temp = RightValue;
                        tempPos = RightPos;
                        eChildNode = EChildType.ERightChild_;
                    }
                }
                else
                {
                    sHeapProperty = "smaller";

                    if (LeftPos != -1 && LeftValue < temp)
                    {
                        temp = LeftValue;
                        tempPos = LeftPos;
                        eChildNode = EChildType.ELeftChild_;
                    }

                    if (RightPos != -1 && RightValue < temp)
                    {
                        temp = RightValue;
                        tempPos = RightPos;
                        eChildNode = EChildType.ERightChild_;
                    }
                }

                switch (eChildNode)
                {
                    case EChildType.ENone_:
                    default:

                        #region "GenerateFinalTree"
                        // The note is shown only when the node the caller started from needed no
                        // swap at all.
                        if (IsHeapifing == false)
                        {
                            if (LeftRight_ == 2)
                            {
                                if (bFullSolution)
                                {
                                    Matrixstring += "<table class=\"SolutionTable\">";
                                    Matrixstring += cMatrixDesign.GenerateText("Both left and right Node maintain Heap Property", iArraySize, "TextInfo");
                                    Matrixstring += "</table >";
                                }
                                ResetElementClass();
                                UpdateElement(position);
                                DrawTree();

                            }
                            else if (LeftRight_ == 1)
                            {
                                if (bFullSolution)
                                {
                                    Matrixstring += "<table class=\"SolutionTable\">";
                                    Matrixstring += cMatrixDesign.GenerateText(" Node maintains Heap Property ", iArraySize, "TextInfo");
                                    Matrixstring += "</table>";
                                }
                                ResetElementClass();
                                UpdateElement(position);
                                DrawTree();
                            }
                        }
                        #endregion
                        break;
                    case EChildType.ELeftChild_:

                        // Swaps in both the array and the tree, then recurses from the child,
                        // since that slot now holds Value.
                        iHeapArray[position] = temp;
                        iHeapArray[tempPos] = Value;

                        Heap.value = temp;
                        Heap.SleftChild.value = Value;

                        ResetElementClass();
                        UpdateElement(position, tempPos);
                        if (bFullSolution)
                        {
                            Matrixstring += "<table class=\"SolutionTable\">";
                            if (IsHeapifing)
                                Matrixstring += cMatrixDesign.GenerateText(" Sub Tree Not mantaning Heap Property ", iArraySize, "TextInfo");
                            Matrixstring += cMatrixDesign.GenerateText(" Left Node is " + sHeapProperty + " than Parent So Swap It ", iArraySize, "TextInfo");
                            Matrixstring += "</table>";
                        }
                        DrawTree();
                        // Set before recursing so deeper levels use the sub-tree wording.
                        IsHeapifing = true;
                        Heapify(Heap.SleftChild, Value, Heap.SleftChild.position);
                        break;

                    case EChildType.ERightChild_:
                        iHeapArray[position] = temp;
                        iHeapArray[tempPos] = Value;

                        Heap.value = temp;
                        Heap.SRightChild.value = Value;

                        ResetElementClass();
                        UpdateElement(position, tempPos);
                        if (bFullSolution)
                        {
                            Matrixstring += "<table class=\"SolutionTable\">";
                            if (IsHeapifing)
                                Matrixstring += cMatrixDesign.GenerateText(" Sub Tree Not mantaning Heap Property ", iArraySize, "TextInfo");
                            Matrixstring += cMatrixDesign.GenerateText(" Right Node is " + sHeapProperty + " than Parent So Swap It ", iArraySize, "TextInfo");
                            Matrixstring += "</table >";
                        }
                        DrawTree();
                        IsHeapifing = true;
                        Heapify(Heap.SRightChild, Value, Heap.SRightChild.position);

                        break;
                }

            }

        }

        /// <summary>
        /// Pre-order search by value, and by index when position is given; returns the first
        /// match or null. Callers must clear ValueFound first, because once it is set the
        /// remaining branches are skipped.
        /// </summary>
        static sHeapInfo_ GetHeap(ref sHeapInfo_ Root, int value, int position = -1)
        {

            if (Root == null)
                return null;
            sHeapInfo_ HpReturn = null;

            // A position of -1 matches a node at any index.
            if (Root.value == value && (position == -1 || Root.position == position))
            {
                HpReturn = Root;
                ValueFound = true;
            }
            // Testing ValueFound before each branch keeps a match found in the left subtree: the
            // right subtree is not searched and cannot overwrite HpReturn.
            if (Root.SleftChild != null && ValueFound == false)
            {
                HpReturn = GetHeap(ref Root.SleftChild, value, position);
            }
            if (Root.SRightChild != null && ValueFound == false)
            {
                HpReturn = GetHeap(ref Root.SRightChild, value, position);
            }

            return HpReturn;
        }

        /// <summary>
        /// Array.Resize creates the array when MyLineInfo is null; otherwise it copies the entries
        /// into an array one slot longer, so each edge copies the whole list.
        /// </summary>
        static void AddLine(sLineInfo_ MyLine)
        {
            if (bFullSolution == false)
                return;
            iLineCount++;
            Array.Resize<sLineInfo_>(ref MyLineInfo, iLineCount);
            MyLineInfo[iLineCount - 1] = MyLine;
        }

        /// <summary>
        /// Pre-order walk that adds one edge per parent-child link, so a tree of n nodes yields n-1
        /// edges.
        /// </summary>
        static void GraphLines(sHeapInfo_ MyHeap)
        {
            if (bFullSolution == false)
                return;
            int iCurrentPos = MyHeap.position;
            sLineInfo_ myLineInfo = new sLineInfo_();

            myLineInfo.FirstX = sElementsPos[iCurrentPos].x;
            // The 15-unit offsets make the edge start below the parent's point and end above the
            // child's point.
            myLineInfo.FirstY = sElementsPos[iCurrentPos].y + 15;
            myLineInfo.POSONE = iCurrentPos;

            if (MyHeap.SleftChild != null)
            {
                iCurrentPos = MyHeap.SleftChild.position;
                myLineInfo.SecondX = sElementsPos[iCurrentPos].x;
                myLineInfo.SecondY = sElementsPos[iCurrentPos].y - 15;
                myLineInfo.POSTWO = iCurrentPos;
                // myLineInfo is a struct, so AddLine stores a copy. Reusing it for the right child
                // keeps the parent end and replaces only the child end.
                AddLine(myLineInfo);
                GraphLines(MyHeap.SleftChild);
            }

            if (MyHeap.SRightChild != null)
            {
                iCurrentPos = MyHeap.SRightChild.position;
                myLineInfo.SecondX = sElementsPos[iCurrentPos].x;
                myLineInfo.SecondY = sElementsPos[iCurrentPos].y - 15;
                myLineInfo.POSTWO = iCurrentPos;
                AddLine(myLineInfo);
                GraphLines(MyHeap.SRightChild);
            }


        }

        /// <summary>
        /// Lays out a complete tree of the current height. Bottom-row slots are spaced evenly,
        /// parents are centred over their children, and rows are stacked downward.
        /// </summary>
        static void GraphValue()
        {
            if (bFullSolution == false)
                return;

            // Tree height, the ceiling of log2(n+1): six elements give log2 7 of about 2.81, so 3
            // rows.
            double Level = (Math.Log10(double.Parse((iArraySize + 1).ToString()))) / (Math.Log10(2));
            Level = double.Parse(Math.Ceiling(decimal.Parse(Level.ToString())).ToString());

            // A full tree of that height has 7 slots, and its bottom row starts at index 3.
            int iTotalElements = int.Parse(Math.Pow(2, Level).ToString()) - 1;
            int iLeaddingBlank_ = int.Parse(Math.Pow(2, Level - 1).ToString()) - 1;
            sElementsPos = new sElementPos_[iTotalElements];
            ///// for the leaf node
            int iLeft_ = CLEFT;
            // Bottom-row x values become 50, 100, 150 and 200, leaving iLeft_ at 250, so MaxWidth
            // is 300.
            for (int i = iLeaddingBlank_; i < iTotalElements; i++)
            {
                sElementsPos[i].x = iLeft_;
                iLeft_ += CWidth;
            }
            /// to set the width of the tree
            MaxWidth = iLeft_ + CWidth;

            // Each parent is centred between its two children, and its y temporarily holds tan 15
            // degrees times half their gap. Children at 50 and 100 give x 75 and y about 6.7; the
            // root over 75 and 175 gets x 125 and y about 13.4.
            for (int i = iLeaddingBlank_ - 1; i >= 0; i--)
            {
                double lastchildPosX = sElementsPos[(2 * i) + 1].x;
                double lastRightChildPosX = sElementsPos[(2 * i) + 2].x;

                sElementsPos[i].x = (lastchildPosX + lastRightChildPosX) / 2;
                sElementsPos[i].y = Math.Tan(cAngle) * ((lastRightChildPosX - lastchildPosX) / 2);
            }

            iLeaddingBlank_ = 0;
            iTotalElements = 0;

            double iHeight_ = CTOP;
            // Each row's y becomes its top. The gap below a row is the larger of CTOP and the
            // spacing read from the row's first slot before that slot is overwritten. In the
            // example all spacings are under 50, so rows sit at 50, 100 and 150 and MaxHeight is
            // 250. The bottom row never received a spacing, so it reads 0, which is raised to
            // CTOP.
            for (int i = 0; i < Level; i++)
            {
                iTotalElements = iTotalElements + int.Parse(Math.Pow(2, i).ToString());

                double iMaxHeight = sElementsPos[iLeaddingBlank_].y;

                for (int k = iLeaddingBlank_; k < iTotalElements; k++)
                {
                    /// all the element should be placed at same level 
                    sElementsPos[k].y = iHeight_;
                }

                if (iMaxHeight < CTOP)
                    iMaxHeight = CTOP;

                iHeight_ += iMaxHeight;

                iLeaddingBlank_ = iTotalElements;

            }

            /// to set the height of the tree
            MaxHeight = iHeight_ + CTOP;

        }

        /// <summary>
        /// Finds the node whose position is the last index (iArraySize - 1), records its value and
        /// index, and unlinks it by assigning null through the ref. That ref is the parent's child
        /// field, or MyHeapInfo for a one-node heap. Right subtrees are searched before left ones,
        /// and the search stops once bLastElementFound is set, so callers clear it first. pos must
        /// be the index of sHeapArray. The result is null on every path.
        /// </summary>
        static sHeapInfo_ DeleteLastElement(ref sHeapInfo_ sHeapArray, int ElementID, int pos)
        {
            if (sHeapArray == null)
                return null;

            sHeapInfo_ sH = null;

            if (sHeapArray.position == iArraySize - 1)
            {
                // Matched by value, not by node. If a different node with an equal value is the
                // one deleted, overwriting it with the last leaf's equal value changes nothing, so
                // skipping the re-heapify still leaves a valid heap.
                if (sHeapArray.value == ElementID)
                {
                    ElementDeletedisLast = true;
                }

                LastValue = sHeapArray.value;
                LastPosition = sHeapArray.position;

                // Disconnect the link for last element
                sHeapArray = null;
                sH = sHeapArray;

                bLastElementFound = true;
            }
            else
            {
                int iLeftChild = (2 * pos) + 1;
                int iRightChild = (2 * pos) + 2;

                // Right before left, because the last index sits in the rightmost occupied part of
                // the bottom row.
                if (iRightChild < iArraySize && bLastElementFound == false)
                {
                    sH = DeleteLastElement(ref sHeapArray.SRightChild, ElementID, iRightChild);
                }

                if (iLeftChild < iArraySize && bLastElementFound == false)
                {
                    sH = DeleteLastElement(ref sHeapArray.SleftChild, ElementID, iLeftChild);
                }
            }
            return sH;


        }
        /// <summary>
        /// Recursive value search. It stops once the shared bElementFound is set, so
        /// IsElementPresentInHeap clears that flag first and reads it as the answer.
        /// </summary>
        static bool IsElementPresent(sHeapInfo_ sHeapArray, int FindValue)
        {
            bool Finder = false;
            if (sHeapArray.value == FindValue && bElementFound == false)
            {
                bElementFound = true;
                Finder = true;
                return true;
            }

            if (sHeapArray.SleftChild != null && bElementFound == false)
            {
                if (FindValue == sHeapArray.SleftChild.value)
                {
                    bElementFound = true;
                    return true;
                }
                else
                    Finder = IsElementPresent(sHeapArray.SleftChild, FindValue);
            }

            if (sHeapArray.SRightChild != null && bElementFound == false)
            {

                if (FindValue == sHeapArray.SRightChild.value)
                {
                    bElementFound = true;
                    return true;
                }
                else
                    Finder = IsElementPresent(sHeapArray.SRightChild, FindValue);
            }

            return Finder;
        }

        /// <summary>
        /// Sift-up. While the parent is worse (smaller for a max heap, larger for a min heap), the
        /// values are swapped in the array and the tree, a drawing is added, and the walk continues
        /// from the parent; equal values stop it. Example, max heap: child 9 under parent 4 leaves
        /// 9 in the parent and 4 in the child, then 9 is compared with the grandparent.
        /// </summary>
        static void Move_TowardRoot(sHeapInfo_ MyCurrentHeap, bool HeapTypeMax)
        {
            if (MyCurrentHeap.SParent != null)
            {
                if (HeapTypeMax)
                {
                    if (MyCurrentHeap.SParent.value < MyCurrentHeap.value)
                    {
                        int iTempchild = MyCurrentHeap.value;
                        int iTempParent = MyCurrentHeap.SParent.value;

                        iHeapArray[MyCurrentHeap.SParent.position] = iTempchild;
                        iHeapArray[MyCurrentHeap.position] = iTempParent;

                        MyCurrentHeap.SParent.value = iTempchild;
                        MyCurrentHeap.value = iTempParent;

                        ResetElementClass();
                        UpdateElement(MyCurrentHeap.SParent.position, MyCurrentHeap.position);
                        if (bFullSolution)
                        {
                            Matrixstring += "<table class=\"SolutionTable\">";
                            Matrixstring += cMatrixDesign.GenerateText(" Parent Node is smaller <b>" + iTempParent.ToString() + "</b> than child <b>" + iTempchild.ToString() + "</b> So Swap them ", iArraySize, "TextInfo");
                            Matrixstring += "</table>";

                        }
                        DrawTree();
                        Move_TowardRoot(MyCurrentHeap.SParent, HeapTypeMax);
                    }
                }
                else
                {
                    if (MyCurrentHeap.SParent.value > MyCurrentHeap.value)
                    {
                        int iTempchild = MyCurrentHeap.value;
                        int iTempParent = MyCurrentHeap.SParent.value;

                        iHeapArray[MyCurrentHeap.SParent.position] = iTempchild;
                        iHeapArray[MyCurrentHeap.position] = iTempParent;

                        MyCurrentHeap.SParent.value = iTempchild;
                        MyCurrentHeap.value = iTempParent;

                        ResetElementClass();
                        UpdateElement(MyCurrentHeap.SParent.position, MyCurrentHeap.position);
                        if (bFullSolution)
                        {
                            Matrixstring += "<table class=\"SolutionTable\">";
                            Matrixstring += cMatrixDesign.GenerateText(" Parent Node is larger <b>" + iTempParent.ToString() + "</b> than child <b>" + iTempchild.ToString() + "</b>  So Swap them ", iArraySize, "TextInfo");
                            Matrixstring += "</table>";
                        }
                        DrawTree();
                        Move_TowardRoot(MyCurrentHeap.SParent, HeapTypeMax);
                    }
                }
            }
        }
        /// <summary>
        /// Removes the root of either heap kind; sSolutionType only picks the "Max" or "Min" label.
        /// A heap must exist, since MyHeapInfo.value is read. The flags are cleared, the last leaf
        /// is unlinked, and then DeleteElement writes that leaf's value into the kept root and
        /// sifts it.
        /// </summary>
        static public String ExtractMaxElement(string sHeapArray, bool sSolutionType)
        {
            RemoveTopElemet = true;
            bLastElementFound = false;
            ElementDeletedisLast = false;
            ValueFound = false;
            // The last leaf is unlinked first; its value then overwrites the root in
            // DeleteElement. The top is kept, because a one-node heap is unlinked entirely.
            sHeapInfo_ TopHeap = MyHeapInfo;
            DeleteLastElement(ref MyHeapInfo, MyHeapInfo.value, 0);

            if (bFullSolution)
            {
                // The table opened here is closed by DeleteElement after it adds the last-leaf
                // row.
                Matrixstring = "<table class=\"SolutionTable\">";
                String trySolutionType = sSolutionType ? "Max" : "Min";
                Matrixstring += cMatrixDesign.GenerateText(trySolutionType + " element of Heap is : " + TopHeap.value.ToString(), iArraySize, "INFO3");
            }

            return DeleteElement(TopHeap);
        }
        /// <summary>
        /// True when any node holds ElementID; false when there is no heap.
        /// </summary>
        static public bool IsElementPresentInHeap(int ElementID)
        {
            bElementFound = false;

            if (MyHeapInfo != null)
            {
                IsElementPresent(MyHeapInfo, ElementID);
            }
            return bElementFound;
        }
        /// <summary>
        /// Runs HeapSort to build the heap, then replaces its step output with a summary: the
        /// original input, the heap kind, and a link whose query holds the input plus 1 for max or
        /// 2 for min. The final drawing uses the plain classes HeapSort left.
        /// </summary>
        static public String GenerateHeap(string sHeapArray, bool sSolutionType)
        {
            HeapSort(sHeapArray, sSolutionType, true);
            if (bFullSolution)
            {
                String SolType1 = sSolutionType ? "Max" : "Min";
                String SolTypePara1 = sSolutionType ? "1" : "2";
                Matrixstring = "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Given string has total " + iArraySize.ToString() + " items as follow", iArraySize, "INFO4");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
                Matrixstring += cMatrixDesign.GenerateNumRow<int>(iHeapArrayOriginal, 0, -1, -1, "SortingValueSwap", "SortingValue");
                Matrixstring += cMatrixDesign.GenerateText("Given Tree is " + SolType1 + " heap tree. <a  class = \"INFO5\" href = \"HeapSort.aspx?HeapSort=" + sHeapArray + "_" + SolTypePara1 + "\" target =\"_blank\" > Full Solution</a>", iArraySize, "INFO3");
                Matrixstring += "</table>";
            }
            DrawTree();

            return Matrixstring;
        }
        /// <summary>
        /// Changes the first node in pre-order that holds CElement to MElement, draws it before and
        /// after, and then restores heap order in one direction.
        /// </summary>
        static public String ModifyHeapElement(int CElement, int MElement)
        {
            ValueFound = false;
            //Element to be changed is found.
            sHeapInfo_ GetHeapElement = GetHeap(ref MyHeapInfo, CElement);

            if (GetHeapElement == null)
                return ErrorMessage(CElement);

            if (bFullSolution)
            {
                Matrixstring = "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Below Tree show element to modify :" + CElement.ToString(), iArraySize, "INFO3");
                Matrixstring += "</table>";
            }

            ResetElementClass();
            iElementClass[GetHeapElement.position] = "SVGMODNEW";

            DrawTree();

            // to modify the original array. 
            iHeapArray[GetHeapElement.position] = MElement;
            GetHeapElement.value = MElement;

            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Below Tree show element New Element:" + MElement.ToString(), iArraySize, "INFO3");
                Matrixstring += "</table>";
            }
            iElementClass[GetHeapElement.position] = "SVGMODNEW1";
            DrawTree();

            // A max heap sifts down when the value fell and sifts up otherwise; an equal value
            // makes no swap. A min heap does the mirror. Example: in max heap [9,5,8], changing 5
            // to 10 sifts up, and 10 swaps with 9 to give [10,9,8].
            if (IsHeapMaximizing)
            {
                if (CElement > MElement)
                {
                    ///if element is reduced. then we need to call heapify
                    Heapify(GetHeapElement, GetHeapElement.value, GetHeapElement.position);
                }
                else
                    Move_TowardRoot(GetHeapElement, true);
            }
            else
            {
                if (CElement > MElement)
                    Move_TowardRoot(GetHeapElement, false);
                else
                    Heapify(GetHeapElement, GetHeapElement.value, GetHeapElement.position);
            }
            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Final Tree", iArraySize, "FinalAnswerHeading");

                Matrixstring += "</table>";
            }

            ResetElementClass();
            DrawTree();
            return Matrixstring;
        }
        /// <summary>
        /// InsertElement
        /// We need to make sure where to insert the element. 
        /// </summary>
        /// <param name="MyParent"></param>
        /// <param name="MyChild"></param>
        /// <param name="Value"></param>
        static void InsertElement(sHeapInfo_ MyParent, sHeapInfo_ MyChild, int Value)
        {
            iArraySize++;
            Array.Resize<int>(ref iHeapArray, iArraySize);
            Array.Resize<string>(ref iElementClass, iArraySize);
            iElementClass[iArraySize - 1] = "SVGMODNEW1";
            iHeapArray[iArraySize - 1] = Value;

            MyChild.position = iArraySize - 1;
            MyChild.value = Value;
            MyChild.SParent = MyParent;

            // Resetting the count makes GraphLines rebuild the edge list from the first entry.
            iLineCount = 0;
            GraphValue();
            GraphLines(MyHeapInfo);
            DrawTree();
            Move_TowardRoot(MyChild, IsHeapMaximizing);
        }
        /// <summary>
        /// With no heap, Initalize builds a one-element heap. Otherwise the new element takes index
        /// iArraySize, whose parent is index (iArraySize-1)/2.
        /// </summary>
        static public String InsertElement(int CElement)
        {
            Matrixstring = "";

            if (MyHeapInfo == null)
            {
                ////If heap was not previously exist.
                Initalize(CElement.ToString());
            }
            else
            {
                ValueFound = false;
                // Same first-leaf index as in MAXorMINHeapify. For an even count, node
                // HeapifyPos-1 is the new index's parent and has only a left child: six elements
                // give node 2, and index 6 becomes its right child. A single element gives node 0,
                // which gets a left child.
                if (iArraySize % 2 == 0)
                {
                    HeapifyPos = ((iArraySize - 1) / 2) + 1;
                }
                else
                {
                    HeapifyPos = ((iArraySize - 2) / 2) + 1;
                }

                //check if HeapifyPos-1's left child are present
                sHeapInfo_ GetHeapElement = GetHeap(ref MyHeapInfo, iHeapArray[HeapifyPos - 1], HeapifyPos - 1);
                if (GetHeapElement.SleftChild == null)
                {
                    GetHeapElement.SleftChild = new sHeapInfo_();
                    InsertElement(GetHeapElement, GetHeapElement.SleftChild, CElement);
                }
                else if (GetHeapElement.SRightChild == null)
                {
                    GetHeapElement.SRightChild = new sHeapInfo_();
                    InsertElement(GetHeapElement, GetHeapElement.SRightChild, CElement);
                }
                else
                {
                    // the code should not come here.
                    ValueFound = false;
                    // For odd counts of three or more, node HeapifyPos-1 already has both
                    // children, so this branch runs. With seven elements node 2 is full, and index
                    // 7 becomes the left child of node 3.
                    GetHeapElement = GetHeap(ref MyHeapInfo, iHeapArray[HeapifyPos], HeapifyPos);
                    GetHeapElement.SleftChild = new sHeapInfo_();
                    InsertElement(GetHeapElement, GetHeapElement.SleftChild, CElement);
                }

                if (bFullSolution)
                {
                    Matrixstring += "<table class=\"SolutionTable\">";
                    Matrixstring += cMatrixDesign.GenerateText("Final Tree", iArraySize, "FinalAnswerHeading");

                    Matrixstring += "</table>";
                }

                ResetElementClass();
                DrawTree();
            }
            return Matrixstring;
        }
        /// <summary>
        /// Replaces Matrixstring with a one-row error table, whatever bFullSolution is.
        /// </summary>
        static public String ErrorMessage(int CElement)
        {
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText("Element <b>" + CElement.ToString() + " </b> not present in the Heap .", iArraySize, "ErrorElement");

            Matrixstring += "</table>";

            return Matrixstring;
        }
        /// <summary>
        /// Deletes the first node in pre-order holding CElement, so with duplicates that one is
        /// removed. The search runs before the last leaf is unlinked, so a missing value leaves the
        /// heap untouched.
        /// </summary>
        static public String DeleteElement(int CElement)
        {
            bLastElementFound = false;
            RemoveTopElemet = false;
            ElementDeletedisLast = false;

            //Element to be delete is found.
            sHeapInfo_ GetHeapElement = GetHeapForElemet(CElement);

            if (GetHeapElement == null)
                return ErrorMessage(CElement);

            //Last element is truncated. 
            DeleteLastElement(ref MyHeapInfo, CElement, 0);


            if (bFullSolution)
            {
                Matrixstring = "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Element to be delete from  Heap is : " + CElement.ToString(), iArraySize, "INFO3");
            }

            return DeleteElement(GetHeapElement);
        }

        /// <summary>
        /// Shared second half of deletion: moves the recorded last leaf into the emptied node,
        /// shrinks the arrays and re-heapifies.
        /// </summary>
        static private String DeleteElement(sHeapInfo_ ElemetToDelete)
        { 

            // Adds the last-leaf row and closes the table the caller opened.
            if (bFullSolution)
            {
                Matrixstring += cMatrixDesign.GenerateText("Last leaf of the Heap is : " + LastValue.ToString(), iArraySize, "INFO2");
                Matrixstring += "</table>";

            }

            ResetElementClass();
            if (bFullSolution)
            {
                iElementClass[ElemetToDelete.position] = "SVGMODNEW1";
                iElementClass[LastPosition] = "SVGMODNEW1";
                DrawTree();
            }
            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                if (RemoveTopElemet)
                {
                    Matrixstring += cMatrixDesign.GenerateText("Move last leaf to the top of the heap", iArraySize, "INFO4");
                }
                else
                {
                    Matrixstring += cMatrixDesign.GenerateText("Move last leaf to the position of deleted element. ", iArraySize, "INFO4");
                }
                Matrixstring += "</table>";

            }


            // Example, max heap [9,5,8,1,2,7], delete 1: index 5 holding 7 was unlinked, 7
            // overwrites index 3, and the count drops to 5, giving [9,5,8,7,2]. Heapify finds no
            // children at index 3, then Move_TowardRoot swaps 7 with the 5 at index 1, ending at
            // [9,7,8,5,2].
            ElemetToDelete.value = LastValue;
            iHeapArray[ElemetToDelete.position] = LastValue;
            iArraySize--;

            // The only node was already unlinked, leaving MyHeapInfo null, so the method returns
            // without resizing anything.
            if (iArraySize == 0)
            {
                if (bFullSolution)
                {
                    Matrixstring += "<table class=\"SolutionTable\">";
                    Matrixstring += cMatrixDesign.GenerateText("all elements are deleted from heap.", iArraySize, "INFO4");
                    Matrixstring += "</table>";
                }
                return Matrixstring;
            }

            // sElementsPos was sized for a full tree, so trimming it here keeps one slot per
            // element.
            Array.Resize<int>(ref iHeapArray, iArraySize);
            Array.Resize<sElementPos_>(ref sElementsPos, iArraySize);
            Array.Resize<string>(ref iElementClass, iArraySize);

            // If the deleted node was the last leaf, it was already unlinked and nothing needs to
            // move: only the final tree is drawn.
            if (!ElementDeletedisLast)
            {
                ResetElementClass();
                iElementClass[ElemetToDelete.position] = "SVGMODNEW";
                DrawTree();
                if (bFullSolution)
                {
                    Matrixstring += "<table class=\"SolutionTable\">";

                    if (RemoveTopElemet)
                    {
                        Matrixstring += cMatrixDesign.GenerateText("Heapify  top most element", iArraySize, "FinalAnswerHeading");
                    }

                    else
                    {
                        Matrixstring += cMatrixDesign.GenerateText("Heapify at Deleted element position", iArraySize, "FinalAnswerHeading");
                    }
                    Matrixstring += "</table>";

                }
                // To maintain heap property; the moved leaf may also have to rise, as in
                // ModifyHeapElement.
                Heapify(ElemetToDelete, ElemetToDelete.value, ElemetToDelete.position);
                Move_TowardRoot(ElemetToDelete, IsHeapMaximizing);
            }

            if (bFullSolution)
            {
                Matrixstring += "<table class=\"SolutionTable\">";
                Matrixstring += cMatrixDesign.GenerateText("Final Tree", iArraySize, "FinalAnswerHeading");

                Matrixstring += "</table>";
            }
            ResetElementClass();

            DrawTree();

            return Matrixstring;
        }
        /// <summary>
        /// Looks up a node by value alone, since GetHeap's position defaults to -1, and returns the
        /// first pre-order match or null.
        /// </summary>
        static sHeapInfo_ GetHeapForElemet(int Element)
        {
            ValueFound = false;
            return GetHeap(ref MyHeapInfo, Element);
        }

    }
}
