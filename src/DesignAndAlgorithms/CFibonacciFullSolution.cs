/*
 * Builds a step-by-step HTML walkthrough of forming a binomial heap. A comma-separated list of
 * integers becomes one single-node tree per value, and trees of equal order are then linked, one
 * pair at a time, until no two neighbouring live trees share an order. After every link,
 * DrawOneByOne recomputes node and edge coordinates for each live tree and packs the trees into
 * rows no wider than MaxWidth, handing each row to ClsDrawTreeGraph. All state lives in static
 * fields (MyFibonacci, Matrixstring, sRect, iCurrentHeap and others), so calls depend on each
 * other: InitalMergeHeap must fill MyFibonacci before BinomialHeap runs with bMergeHeap set to
 * true.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Web;

namespace DesignAndAlgorithms
{
    /// <summary>
    /// This class will draw binomial heap
    /// </summary>
    public static class CFibonacciFullSolution
    {

        #region PrivateVariable
        /// <summary>
        /// Number of slots in MyFibonacci that the merge scan and the layout loops walk through; it
        /// comes from the parsed input or from the array passed to InitalMergeHeap.
        /// </summary>
        private static int iArraySize;
        /// <summary>
        /// The parsed input values, in input order.
        /// </summary>
        private static int[] ArrFibonacciHeap;
        /// <summary>
        /// Depth counter that FindRightMostLeaf raises by one for every node on its path; callers
        /// zero it first, so afterwards it holds the path's node count, root included.
        /// </summary>
        private static int iHeight;
        /// <summary>
        /// Panel rectangles for the row being drawn, one per tree in the row; index 0 is the row's
        /// first tree.
        /// </summary>
        private static Rect_[] sRect;
        /// <summary>
        /// Next free slot in sRect; reset to zero for every tree the packing loop visits.
        /// </summary>
        private static int iRect;
        /// <summary>
        /// Labels ("B" followed by the order) for the trees in the row being drawn; iTextInfo
        /// counts them.
        /// </summary>
        private static TextInfo_[] sTextInfo;
        private static int iTextInfo;
        /// <summary>
        /// Per-slot state: the tree, its order (iHeapType), bIsDone once the slot has been absorbed
        /// by a merge, and the node and line coordinates computed for drawing.
        /// </summary>
        private static sHeapInfo_[] MyFibonacci;
        /// <summary>
        /// One-based positions shown above the input values.
        /// </summary>
        private static int[]ArrayPos;
        /// <summary>
        /// HTML accumulated across the whole run and returned by BinomialHeap.
        /// </summary>
        private static string Matrixstring;
        /// <summary>
        /// Slot that AddGraphElement and GraphLines write into; DrawOneByOne sets it before laying
        /// out each tree.
        /// </summary>
        private static int iCurrentHeap;
        /// <summary>
        /// Number of live trees. The packing loop visits exactly this many, so it drops by one with
        /// each merge.
        /// </summary>
        private static int iMaxCounter = 0;
        /// <summary>
        /// In merge mode, this flag and bDeleteElement only choose the heading text.
        /// </summary>
        public static bool bInsertElement = false;
        public static bool bDeleteElement = false;
        /// <summary>
        /// Slot holding the tree made by the latest merge, or -1; its panel gets IsUpdated so it
        /// can be shown differently.
        /// </summary>
        private static int iCurrentRect = -1;
        /// <summary>
        /// Row width limit, in the same units as the node coordinates.
        /// </summary>
        private const int MaxWidth = 800;

        // Used for storing temp info of graph
        private static sLineInfo_[] MyTempLineInfo;
        private static GraphInfo_[] MYTempGraphInfo;
        #endregion
        /// <summary>
        /// This method Will Join two heap
        /// </summary>
        private static sBinomialHeapInfo_ MergeHeap(sBinomialHeapInfo_ A, sBinomialHeapInfo_ B, out bool IsASmaller)
        {
            // The root with the smaller value adopts the other tree as its new last child. On a
            // tie, B becomes the parent. Example: A=3, B=7 gives 3 with 7 as its rightmost child
            // and IsASmaller true; A=5, B=5 puts A under B.
            if (A.ivalue < B.ivalue)
            {
                IsASmaller = true; // A is smaller so set A as parent
                A.iChildCount++;
                // SChild grows by one slot for each link made here, so its length stays equal to
                // iChildCount.
                Array.Resize(ref A.SChild, A.iChildCount);
                A.SChild[A.iChildCount - 1] = B;
                B.SParent = A;
                // Only a second or later child is chained to its left neighbour. The first child
                // keeps a null left sibling, which DrawTree uses to recognise the leftmost child.
                if (A.iChildCount > 1)
                {
                    B.sLeftSibling = A.SChild[A.iChildCount - 2];
                    A.SChild[A.iChildCount - 2].sRightSibling = B;
                }
                return A;
            }
            else
            {
                IsASmaller = false; // B is smaller so set B as parent
                B.iChildCount++;
                Array.Resize(ref B.SChild, B.iChildCount);
                B.SChild[B.iChildCount - 1] = A;
                A.SParent = B;
                if (B.iChildCount > 1)
                {
                    A.sLeftSibling = B.SChild[B.iChildCount - 2];
                    B.SChild[B.iChildCount - 2].sRightSibling = A;
                }
                return B;
            }
        }

        /// <summary>
        /// Parses the input, resets the per-run counters, writes the input table and creates one
        /// order-0 slot per value.
        /// </summary>
        private static void Initalize(string sBinomialHeap)
        {

            iRect = 0;
            iCurrentRect = -1;
            // int.Parse throws on any entry that is not an integer, including the empty entry left
            // by a trailing comma.
            ArrFibonacciHeap = Array.ConvertAll(sBinomialHeap.Split(','), int.Parse); // Convert From Array string To Array integer
            iArraySize = ArrFibonacciHeap.Length;
            iMaxCounter = iArraySize;
            ArrayPos = new int[iArraySize];
            for (int i = 0; i < iArraySize; i++)
            {
                // One-based positions, shown only as a header row.
                ArrayPos[i] = i + 1;
            }

            // Assignment rather than append, so every run from a fresh string starts with empty
            // output.
            Matrixstring = "<table class=\"SolutionTable\">";
     
            Matrixstring += cMatrixDesign.GenerateText("Given string has total size " + iArraySize.ToString() + " items as follow", iArraySize, "INFO4");
            Matrixstring += cMatrixDesign.GenerateNumRow(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring += cMatrixDesign.GenerateNumRow(ArrFibonacciHeap, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring += "</table>";
            MyFibonacci = new sHeapInfo_[iArraySize];

            for (int i = 0; i < iArraySize; i++)
            {
                MyFibonacci[i] = new sHeapInfo_();
                // Order 0 means a single node, shown as B0.
                MyFibonacci[i].iHeapType = 0;
                MyFibonacci[i].iTotalElement = new int[1];
                MyFibonacci[i].iTotalElement[0] = ArrFibonacciHeap[i];
                // BinomialHeap replaces this node with its own per-value node straight after this
                // call.
                MyFibonacci[i].MyHeap = new sBinomialHeapInfo_();
                MyFibonacci[i].MyHeap.ivalue = ArrFibonacciHeap[i];
            }
        }
        /// <summary>
        /// This method sets the heaps to be merged
        /// </summary>
        /// <param name="MergingHeap"></param>
        public static void InitalMergeHeap( sHeapInfo_[] MergingHeap)
        {
            // The caller's array is stored itself, not copied, so merging later changes the
            // caller's entries (MyHeap, iHeapType, bIsDone).
            MyFibonacci = MergingHeap;
        }
        /// <summary>
        /// This method returns binomial heap solution
        /// </summary>
        /// <param name="sBinomialHeap"></param>
        /// <param name="bMergeHeap"></param>
        /// <returns></returns>
        public static string BinomialHeap(string sBinomialHeap,bool bMergeHeap = false)
        {
            sBinomialHeapInfo_[] BinomialHeaps;
            bool bMark;
            int iLastMarked;

            // Two entry modes: parse sBinomialHeap afresh, or continue with MyFibonacci as set by
            // InitalMergeHeap. In the second mode sBinomialHeap is not read.
            if (!bMergeHeap)
            {
                Initalize(sBinomialHeap);
                BinomialHeaps = new sBinomialHeapInfo_[iArraySize];

                // Check first string is correct size or not
                if (iArraySize != 2 && iArraySize != 4 && iArraySize != 8 && iArraySize != 16)
                {
                    // Any other count returns early with only the input table and the error rows;
                    // six values, for example, stop here without merging.
                    Matrixstring += "<table class=\"SolutionTable\">";

                    Matrixstring += cMatrixDesign.GenerateText("Curret item size  is " + iArraySize.ToString(), iArraySize, "ErrorElement");
                    Matrixstring += cMatrixDesign.GenerateText(",total Elements size  must be 2,4,8 or 16 ", iArraySize, "ErrorElement");
                    Matrixstring += "</table >";
                    return Matrixstring;
                }

                for (int i = 0; i < iArraySize; i++)
                {
                    BinomialHeaps[i] = new sBinomialHeapInfo_();
                    BinomialHeaps[i].ivalue = ArrFibonacciHeap[i];
                    // BinomialHeaps[i] and the slot's MyHeap now refer to the same node, so a root
                    // found through either one is the same tree.
                    MyFibonacci[i].MyHeap = BinomialHeaps[i];
                }
                sRect = new Rect_[iArraySize];

                Matrixstring += "<table class=\"SolutionTable\">";

                Matrixstring += cMatrixDesign.GenerateText("Initally all element are marked B<sub>0</sub>", iArraySize, "TextInfo");
                Matrixstring += cMatrixDesign.GenerateText("Now Start merging from right to left  ", iArraySize, "TextInfo");
                Matrixstring += "</table >";
            }
            else
            {
                iCurrentRect = -1;
                // In merge mode the size comes from the supplied array rather than from parsed
                // input.
                iArraySize = MyFibonacci.Length;
                iMaxCounter = iArraySize;
                sRect = new Rect_[iArraySize];
                BinomialHeaps = new sBinomialHeapInfo_[MyFibonacci.Length];
                for (int i = 0; i < MyFibonacci.Length; i++)
                {
                    BinomialHeaps[i] = MyFibonacci[i].MyHeap;
                }


                // This branch replaces the output instead of appending to it, so text from any
                // earlier run is dropped.
                Matrixstring = "<table class=\"SolutionTable\">";
                if (bInsertElement)
                {
                  
                    Matrixstring += cMatrixDesign.GenerateText("Insert Given Element as B<sub>0</sub> in the given Heap.", iArraySize, cMatrixDesign.sHeadingColor[4]);
                }
                else if (bDeleteElement)
                {
                    Matrixstring += cMatrixDesign.GenerateText("Now arrange it in ascending order.", iArraySize, cMatrixDesign.sHeadingColor[4]);
                }
                else
                {
                    Matrixstring += cMatrixDesign.GenerateText("Combine both heap and arrange it in ascending order.", iArraySize, cMatrixDesign.sHeadingColor[4]);
                }
            
                Matrixstring += cMatrixDesign.GenerateText("Now Start merging from right to left  ", iArraySize, cMatrixDesign.sHeadingColor[3]);
                Matrixstring += "</table >";
            }
            // Draws the starting forest before any link is made.
            DrawOneByOne();

            // Merge Heap additions
            bMark = true;
            iLastMarked = 0;
            // Each pass scans live slots from right to left, counting a run of equal orders and
            // restarting the count when the order changes; it stops at the first two consecutive
            // live trees with the same order. Example with 9,4,7,2: slots 3 and 2 link into 2 over
            // 7 (order 1), then slots 1 and 0 into 4 over 9, then slots 3 and 1 into a B2 rooted
            // at 2, after which one live tree remains and the loop ends.
            while (bMark)
            {
                bMark = false;
                int iCount = 0;
                int iMarked = -1;
                int iMarked2 = -1;
                bool bFirst = true;
                for (int i = iArraySize - 1; i >= 0; i--)
                {
                    if (!MyFibonacci[i].bIsDone)
                    {
                        if (bFirst)
                        {
                            iLastMarked = MyFibonacci[i].iHeapType;
                            bFirst = false;
                            iMarked = i;
                            iCount++;
                        }
                        else if (iLastMarked == MyFibonacci[i].iHeapType)
                        {
                            iMarked2 = i;
                            iCount++;
                        }
                        else
                        {
                            iLastMarked = MyFibonacci[i].iHeapType;
                            bFirst = false;
                            iMarked = i;
                            iMarked2 = -1;
                            iCount = 1;
                        }
                        if (iCount == 2)
                        {
                            bMark = true;
                            break;
                        }
                    }
                }

                // No pair was found, so nothing is linked; bMark is still false and the loop ends.
                if (iMarked != -1 && iMarked2 != -1)
                {
                    // Fresh rectangles, so the highlight from the previous drawing does not carry
                    // over.
                    sRect = new Rect_[iArraySize];
                    bool bASmaller = false;
                    sBinomialHeapInfo_ MyTemp = MergeHeap(BinomialHeaps[iMarked], BinomialHeaps[iMarked2], out bASmaller);
                    // The slot whose root became the parent keeps the merged tree at the next
                    // order. The other slot is marked done, and every later scan and layout step
                    // skips it.
                    if (bASmaller)
                    {
                        MyFibonacci[iMarked].MyHeap = MyTemp;
                        MyFibonacci[iMarked].iHeapType = iLastMarked + 1;
                        MyFibonacci[iMarked2].bIsDone = true;
                        iCurrentRect = iMarked;
             
                    }
                    else
                    {
                        MyFibonacci[iMarked2].MyHeap = MyTemp;
                        MyFibonacci[iMarked2].iHeapType = iLastMarked + 1;
                        MyFibonacci[iMarked].bIsDone = true;
                        iCurrentRect = iMarked2;
                 
                    }
               
                    Matrixstring += "<table class=\"SolutionTable\">";

                    Matrixstring += cMatrixDesign.GenerateText("According rule 1 only tree  with same child can be merged ,so merge two B<sub>" + iLastMarked.ToString() + "</sub> to form B<sub>" + (iLastMarked + 1).ToString() + "</sub>", iArraySize, cMatrixDesign.sHeadingColor[2]);
                    Matrixstring += cMatrixDesign.GenerateText("Rule for merging is that, Tree with minimum root will become parent of other ,other tree will become Right most child", iArraySize, cMatrixDesign.sHeadingColor[1]);

                    Matrixstring += "</table >";
                    // One fewer live tree for the packing loop to visit.
                    iMaxCounter--;
                    DrawOneByOne();
                }

            }


            Matrixstring += "<table class=\"SolutionTable\">";

            Matrixstring += cMatrixDesign.GenerateText("Final Binomial Heap  ", iArraySize, "FinalAnswerHeading");
            Matrixstring += "</table>";
            if (iCurrentRect != -1)
            {
                sRect[iCurrentRect].IsUpdated = false;
            }
            // With -1, no panel in the final drawing matches the highlight checks.
            iCurrentRect = -1;
            DrawOneByOne();
            return Matrixstring;
        }

        /// <summary>
        /// This Method generate heap and set graphinfo and lineinfo to heap's data structure
        /// </summary>
        private static void DrawOneByOne()
        {
           
            // genrating all heap
            for (int i = 0; i < iArraySize; i++)
            {
                // Each live slot's layout is rebuilt from scratch, because a merge changes the
                // shape of its tree.
                if (!MyFibonacci[i].bIsDone) // check if it is merged or not
                {
                    // Set total graph and line cound to zero
                    MyFibonacci[i].iGraphCount = 0;
                    MyFibonacci[i].iLineCount = 0;
                    iHeight = 0;
                    // Layout starts at the deepest node on the last-child path, placed at x=50 and
                    // y=50 times the path length, and DrawTree then works left and upward from it.
                    // Example: 2 with child 7 puts 7 at (50,100) and 2 at (50,50).
                    sBinomialHeapInfo_ MyHeap = FindRightMostLeaf(MyFibonacci[i].MyHeap);

                    // Set Positions of last leaf in traversing
                    MyHeap.SPosX = 50;
                    MyHeap.SPosY = iHeight * 50;
                    iCurrentHeap = i;
                    // ResetTree must run before DrawTree, which relies on IsTraversed to avoid
                    // adding a node twice.
                    ResetTree(MyFibonacci[i].MyHeap); // mark as unTravered
                    DrawTree(MyHeap, 50, MyHeap.SPosY);

                    // Edges need every node's final SPosX and SPosY, so this runs only after
                    // DrawTree.
                    GraphLines(MyFibonacci[i].MyHeap); // Sets line graph
                    //for last element draw exception case
                    if (MyFibonacci[i].bInsertedElement)
                    {
                       
                            // GraphInfo[0] is the first node added, the starting leaf of the
                            // layout.
                            MyFibonacci[i].GraphInfo[0].ClassName = "SVGCircleIternal";
                       
                        MyFibonacci[i].bInsertedElement = false;
                    }
                    // This if case is required when one side is more heavy then other 
                    int MoreAShift = 0;
                    // DrawTree places nodes leftward from x=50, so x can go negative. When the
                    // last-added entry lies left of 50, every node and line end moves right by its
                    // absolute x plus 50. Example: x=-100 gives a shift of 150.
                    if (MyFibonacci[i].GraphInfo[MyFibonacci[i].iGraphCount - 1].PosX < 50)
                    {
                        MoreAShift = Math.Abs(MyFibonacci[i].GraphInfo[MyFibonacci[i].iGraphCount - 1].PosX) + 50;
                    }

                    for (int J = 0; J < MyFibonacci[i].iGraphCount; J++)
                    {
                        MyFibonacci[i].GraphInfo[J].PosX += MoreAShift;
                    }
                    for (int J = 0; J < MyFibonacci[i].iLineCount; J++)
                    {
                        MyFibonacci[i].MyLineInfo[J].FirstX += MoreAShift;
                        MyFibonacci[i].MyLineInfo[J].SecondX += MoreAShift;
                    }
                    // The tree's box is taken from the starting leaf, the first node placed, plus
                    // a 50 margin on each axis.
                    MyFibonacci[i].iMaxHeight = MyFibonacci[i].GraphInfo[0].PosY + 50; // Add extra height
                    MyFibonacci[i].iMaxWidth = MyFibonacci[i].GraphInfo[0].PosX + 50; // Add extra width
                }
            }
            // this for loop  group all heap in one line
            int iTotalWidth = 0;
            int iTotalHeight = 0;
            int iLastItem = 0;
            int iLastItem1 = 0;
            int I = 0;
            int iLoopCount = 0;
            bool bFirst = true;

            // Packing loop: walks slots left to right, counting only live ones until iMaxCounter
            // have been visited, and sums their widths. A row is emitted when the sum exceeds
            // MaxWidth or the last live tree is reached. Example with widths 300, 300 and 300: the
            // third pushes the sum to 900, so the row is slots 0–1, the count steps back and slot
            // 2 starts the next row.
            while (iLoopCount < iMaxCounter)
            {

                if (!MyFibonacci[I].bIsDone)
                {
                    if (bFirst)
                    {
                        iLastItem = I;
                    }
                    bFirst = false;
                    iTotalWidth += MyFibonacci[I].iMaxWidth;
                    iTotalHeight = Math.Max(MyFibonacci[I].iMaxHeight, iTotalHeight);

                    iRect = 0;
                    if (iTotalWidth > MaxWidth || iLoopCount == iMaxCounter - 1)
                    {
                        // The current heap stays in the row if it is the last one and still fits,
                        // or if it is the first heap of the row. Otherwise the row ends at the
                        // previous slot and the current heap is visited again for the next row.
                        if ((iLoopCount == iMaxCounter - 1 && iTotalWidth <= MaxWidth) || I == iLastItem)
                        {
                            iLastItem1 = I;
                        }
                        else
                        {
                            iLastItem1 = I - 1;
                            iLoopCount--;
                        }
                        // The row starts from the first tree's own arrays, unshifted since that
                        // tree sits at x=0. Array.Resize allocates a new array when it grows, so
                        // appending later trees leaves the first tree's arrays unchanged.
                        MYTempGraphInfo = null;
                        MyTempLineInfo = null;
                        MYTempGraphInfo = MyFibonacci[iLastItem].GraphInfo;
                        MyTempLineInfo = MyFibonacci[iLastItem].MyLineInfo;
                        iTextInfo++;
                        Array.Resize(ref sTextInfo, iTextInfo);
                        sTextInfo[iTextInfo - 1].Text = "B" + MyFibonacci[iLastItem].iHeapType.ToString();
                        // Each label sits 15 above the row's bottom edge, centred in its tree's
                        // panel.
                        sTextInfo[iTextInfo - 1].PosY = iTotalHeight - 15;
                        sTextInfo[iTextInfo - 1].PosX = MyFibonacci[iLastItem].iMaxWidth / 2;
                        int iShift = MyFibonacci[iLastItem].iMaxWidth;
                        sRect[iRect].PosX = 0;
                        sRect[iRect].PosY = 0;
                        sRect[iRect].width = iShift;
                        sRect[iRect].Height = iTotalHeight;
                        // Flags the panel of the tree made by the latest merge.
                        if (iCurrentRect == iLastItem)
                        {
                            sRect[iRect].IsUpdated = true;
                          
                        }
                        iRect++;
                  
                        int iTempArray = 0;
                        // The other trees in the row start at iShift, the running total of earlier
                        // widths. Done slots inside the range add nothing.
                        for (int J = iLastItem + 1; J <= iLastItem1; J++)
                        {
                            if (!MyFibonacci[J].bIsDone)
                            {
                                sRect[iRect].PosX = iShift;
                                sRect[iRect].PosY = 0;
                                sRect[iRect].width = MyFibonacci[J].iMaxWidth;
                                sRect[iRect].Height = iTotalHeight;
                                if (iCurrentRect == J)
                                {
                                    sRect[iRect].IsUpdated = true;
                                
                                }
                                iRect++;
                                iTextInfo++;
                                Array.Resize(ref sTextInfo, iTextInfo);
                                sTextInfo[iTextInfo - 1].Text = "B" + MyFibonacci[J].iHeapType.ToString();
                                sTextInfo[iTextInfo - 1].PosY = iTotalHeight - 15;
                                sTextInfo[iTextInfo - 1].PosX = MyFibonacci[J].iMaxWidth / 2 + iShift;

                                iTempArray = MyFibonacci[J].iGraphCount;
                                int iCount = 0;
                                if (MYTempGraphInfo != null)
                                {
                                    iCount = MYTempGraphInfo.Length;
                                }
                                Array.Resize(ref MYTempGraphInfo, iCount + iTempArray);
                                for (int K = 0; K < MyFibonacci[J].iGraphCount; K++)
                                {
                                    MYTempGraphInfo[iCount + K].PosX = MyFibonacci[J].GraphInfo[K].PosX + iShift;
                                    MYTempGraphInfo[iCount + K].PosY = MyFibonacci[J].GraphInfo[K].PosY;
                                    MYTempGraphInfo[iCount + K].Element = MyFibonacci[J].GraphInfo[K].Element;
                                    MYTempGraphInfo[iCount + K].ClassName = MyFibonacci[J].GraphInfo[K].ClassName;
                                }
                                iTempArray = MyFibonacci[J].iLineCount;
                                iCount = 0;
                                if (MyTempLineInfo != null)
                                {
                                    iCount = MyTempLineInfo.Length;
                                }
                                Array.Resize(ref MyTempLineInfo, iCount + iTempArray);
                                for (int K = 0; K < MyFibonacci[J].iLineCount; K++)
                                {
                                    MyTempLineInfo[iCount + K].FirstX = MyFibonacci[J].MyLineInfo[K].FirstX + iShift;
                                    MyTempLineInfo[iCount + K].FirstY = MyFibonacci[J].MyLineInfo[K].FirstY;

                                    MyTempLineInfo[iCount + K].SecondX = MyFibonacci[J].MyLineInfo[K].SecondX + iShift;
                                    MyTempLineInfo[iCount + K].SecondY = MyFibonacci[J].MyLineInfo[K].SecondY;
                                }
                                iShift += MyFibonacci[J].iMaxWidth;
                            }


                        }
                        string[] sClassName = new string[MYTempGraphInfo.Length];
                        for (int K = 0; K < sClassName.Length; K++)
                        {
                            sClassName[K] = "SVGCircleColor";
                        }
                        Matrixstring += "<table class=\"SolutionTable\">";

                        // The whole row is drawn at once, using MaxWidth as its width and the
                        // tallest tree's height.
                        Matrixstring += ClsDrawTreeGraph.DrawTreeGraphC(MYTempGraphInfo, MyTempLineInfo, sRect, sTextInfo, MaxWidth, iTotalHeight);
                        Matrixstring += "</table >";

                        bFirst = true;
                        iTotalWidth = 0;// Width of splitted window
                        iTotalHeight = 0;
                        // Continues from the row's last tree; the increment below then moves on to
                        // the slot after it.
                        I = iLastItem1;
                    }
                    // Zeroed after each visited tree, so the next row's labels start again at
                    // index 0.
                    iTextInfo = 0;
                    iLoopCount++;
                }
                I++;
            }


        }
        /// <summary>
        /// This Method finds free right most element in Heap
        /// </summary>
        private static sBinomialHeapInfo_ FindRightMostLeaf(sBinomialHeapInfo_ MyHeap)
        {
            // Follows the last child at each level and adds one to iHeight per node visited.
            // Example: in a B2, root, then last child, then that child's child gives 3.
            iHeight++;
            if (MyHeap.iChildCount > 0)
            {
                MyHeap = FindRightMostLeaf(MyHeap.SChild[MyHeap.iChildCount - 1]);
            }
            return MyHeap;
        }
        /// <summary>
        /// This Method finds free left most element in Heap
        /// </summary>
        private static sBinomialHeapInfo_ FindLeftMostLeaf(sBinomialHeapInfo_ MyHeap)
        {
            iHeight++;
            if (MyHeap.iChildCount > 0)
            {
                MyHeap = FindLeftMostLeaf(MyHeap.SChild[0]);
            } return MyHeap;
        }
        /// <summary>
        /// This method will reset all tree to untraversed
        /// </summary>
        private static void ResetTree(sBinomialHeapInfo_ MyHeap)
        {
            // Post-order, so every node in the subtree is cleared, children before their parent.
            for (int i = 0; i < MyHeap.iChildCount; i++)
            {
                ResetTree(MyHeap.SChild[i]);
            }
            MyHeap.IsTraversed = false;
        }
        /// <summary>
        /// This method will  add element with it's position value
        /// </summary>
        private static void DrawTree(sBinomialHeapInfo_ MyHeap, int Width, int Height)
        {
            // Places nodes while climbing from a leaf. A node with no left sibling is placed, and
            // its parent goes 50 higher at the same x. A node with left siblings is placed, then
            // its siblings go 50 further left each on the same level, and the climb continues to
            // the parent above the leftmost sibling.
            if (MyHeap.SParent != null) // if this is not root element
            {
                if (MyHeap.sLeftSibling == null) //if element don't have any sibling draw it and go to it's parent
                {
                    if (!MyHeap.SParent.IsTraversed) // If parent is traversed then we have traversed all chidren of it so avoid further calculalion as well
                    {
                        if (!MyHeap.IsTraversed)
                        {
                            AddGraphElement(Width, Height, MyHeap.ivalue);
                        }
                        MyHeap.SPosX = Width;
                        MyHeap.SPosY = Height;
                        MyHeap.IsTraversed = true;
                        DrawTree(MyHeap.SParent, MyHeap.SPosX, Height - 50);
                    }
                }
                else if (MyHeap.sLeftSibling != null)//if element have sibling  draw it and go to it's all sibling on left side till we found NULL
                {
                    AddGraphElement(Width, Height, MyHeap.ivalue);
                    MyHeap.IsTraversed = true;
                    MyHeap.SPosX = Width;
                    MyHeap.SPosY = Height;
                    // Only a single child is drawn inline directly below its sibling-chain node;
                    // a sibling with more children is laid out from its own rightmost leaf.
                    if (MyHeap.iChildCount == 1 && !MyHeap.SChild[0].IsTraversed) // last node in chain left side can have one child
                    {
                        // A lone child goes directly 50 below its parent, at the same x.
                        AddGraphElement(MyHeap.SPosX, MyHeap.SPosY + 50, MyHeap.SChild[0].ivalue);
                        MyHeap.SChild[0].IsTraversed = true;
                        MyHeap.SChild[0].SPosX = MyHeap.SPosX;
                        MyHeap.SChild[0].SPosY = MyHeap.SPosY + 50;
                    }
                    bool bMoreSibling = true;
                    sBinomialHeapInfo_  MyTemp = MyHeap.sLeftSibling; // Point to sibling on left side
                    // The left sibling starts 50 to the left on the same level.
                    MyTemp.SPosX = MyHeap.SPosX - 50;
                    MyTemp.SPosY = MyHeap.SPosY;

                    // to traverse all sibling in left side of a node
                    while (bMoreSibling) 
                    {
                        bMoreSibling = false;
                        // A sibling with two or more children is laid out from its rightmost
                        // leaf; the climb from there comes back through it and goes on along
                        // this row.
                        if (MyTemp.iChildCount > 1 && !MyTemp.SChild[0].IsTraversed)
                        {
                            // iHeight is zeroed so FindRightMostLeaf returns the node count of the
                            // path from MyTemp. The leaf then goes that many levels minus one
                            // below MyTemp. Example: MyTemp at y=100 with a 3-node path puts the
                            // leaf at y=200.
                            iHeight = 0;
                            sBinomialHeapInfo_ Y = FindRightMostLeaf(MyTemp);
                            DrawTree(Y, MyTemp.SPosX, MyTemp.SPosY + (iHeight - 1) * 50);
                            // The recursive climb finishes the rest of the tree, so this call has
                            // nothing left to do.
                            return;
                        }
                        AddGraphElement(MyTemp.SPosX, MyTemp.SPosY, MyTemp.ivalue);
                        MyTemp.IsTraversed = true;
                        if (MyTemp.iChildCount == 1 && !MyTemp.SChild[0].IsTraversed)
                        {
                            AddGraphElement(MyTemp.SPosX, MyTemp.SPosY + 50, MyTemp.SChild[0].ivalue);
                            MyTemp.SChild[0].IsTraversed = true;
                            MyTemp.SChild[0].SPosX = MyTemp.SPosX;
                            MyTemp.SChild[0].SPosY = MyTemp.SPosY + 50;
                        }
                        if (MyTemp.sLeftSibling != null)//if there is some sibling at left side point to those node
                        {
                            int X = MyTemp.SPosX - 50;
                            int Y = MyTemp.SPosY;
                            MyTemp = MyTemp.sLeftSibling;
                            MyTemp.SPosX = X;
                            // Every sibling in the chain keeps the starting node's y, so the whole
                            // row stays on one level.
                            MyTemp.SPosY = MyHeap.SPosY;
                            bMoreSibling = true;
                        }
                    }
                    // The parent lands at its leftmost child's x, one level above the row.
                    DrawTree(MyTemp.SParent, MyTemp.SPosX, MyHeap.SPosY - 50);
                }
            }
            else // root element
            {
                // Reaching the root ends the climb.
                MyHeap.SPosX = Width;
                MyHeap.SPosY = Height;
                AddGraphElement(Width, Height, MyHeap.ivalue);
            }
        }

        /// <summary>
        /// This method add Graph info to heap and  graph coordinate
        /// </summary>
        private static void AddGraphElement(int X, int Y, int Value)
        {
            // Appends one node entry to slot iCurrentHeap, growing its array by one each time.
            MyFibonacci[iCurrentHeap].iGraphCount++;
            int iHeapCounter = MyFibonacci[iCurrentHeap].iGraphCount;
            Array.Resize(ref MyFibonacci[iCurrentHeap].GraphInfo, iHeapCounter);
            MyFibonacci[iCurrentHeap].GraphInfo[iHeapCounter - 1].PosX = X;
            MyFibonacci[iCurrentHeap].GraphInfo[iHeapCounter - 1].PosY = Y;
            MyFibonacci[iCurrentHeap].GraphInfo[iHeapCounter - 1].Element = Value;
          
        }

        /// <summary>
        /// This method locates line graph 
        /// </summary>
        private static void GraphLines(sBinomialHeapInfo_ MyHeap)
        {
            // Pre-order walk adding one line per parent–child edge, inset 15 from each node's
            // centre. Example: parent at (50,50) and child at (50,100) give a line from (50,65) to
            // (50,85).
            for (int i = 0; i < MyHeap.iChildCount; i++)
            {
                // Draw Line
                MyFibonacci[iCurrentHeap].iLineCount++;
                int iLineCounter = MyFibonacci[iCurrentHeap].iLineCount;
                Array.Resize(ref MyFibonacci[iCurrentHeap].MyLineInfo, iLineCounter);
                MyFibonacci[iCurrentHeap].MyLineInfo[iLineCounter - 1].FirstX = MyHeap.SPosX;
                MyFibonacci[iCurrentHeap].MyLineInfo[iLineCounter - 1].FirstY = MyHeap.SPosY + 15;
                MyFibonacci[iCurrentHeap].MyLineInfo[iLineCounter - 1].SecondX = MyHeap.SChild[i].SPosX;
                MyFibonacci[iCurrentHeap].MyLineInfo[iLineCounter - 1].SecondY = MyHeap.SChild[i].SPosY - 15;
                GraphLines(MyHeap.SChild[i]);
            }
        }



    }
}
