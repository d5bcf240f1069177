/*
 * Builds a step-by-step HTML walkthrough of binomial heap construction. Each input number starts
 * as a one-node B0 tree, and neighbouring live trees of equal order are merged pairwise until no
 * such pair is left. BinomialHeap drives the process, either from a comma-separated string parsed
 * by Initalize or, in merge mode, from a tree list handed over beforehand through InitalMergeHeap.
 * After every merge it calls DrawOneByOne, which lays out each live tree with FindLeftMostLeaf,
 * ResetTree, DrawTree and GraphLines, then packs the trees into rows up to 800 wide and appends
 * one rendered graph per row. All state, including the HTML gathered in Matrixstring, lives in
 * static fields, so one run must finish before another starts.
 */
using System;
using System.Linq;

namespace DesignAndAlgorithms
{
    public static class CBinomialHeapFullSolution
    {
        /// <summary>
        /// Pick the heading shown in merge mode and are set by the caller before BinomialHeap(...,
        /// true) runs; bInsertElement is checked first, so it wins when both are set.
        /// </summary>
        public static bool bInsertElement = false;
       public static bool bDeleteElement = false;


        /// <summary>
        /// Number of tree slots in MyBinomialHeap; slots are never removed, and merged-away ones
        /// are only flagged bIsDone.
        /// </summary>
        static int iArraySize;

        static int[] ArrBinomialHeap;

        /// <summary>
        /// Count of nodes on the path FindLeftMostLeaf last walked; FindLeftMostLeaf only
        /// increments it, so callers zero it before each walk.
        /// </summary>
        static int iHeight;

        /// <summary>
        /// Number of live (not bIsDone) trees; it starts at the slot count, drops by one per merge,
        /// and tells DrawOneByOne when the last live tree is reached.
        /// </summary>
        static int iMaxCounter = 0;

        /// <summary>
        /// Per-row tree frames passed to the renderer; iRect is the next free index within the row
        /// being built.
        /// </summary>
        static Rect_[] sRect;
        static int iRect;

        /// <summary>
        /// Per-row "B&lt;order&gt;" labels, one per tree in the row; iTextInfo is their count.
        /// </summary>
        static TextInfo_[] sTextInfo;
        static int iTextInfo;

        /// <summary>
        /// Slot index of the tree produced by the latest merge, whose frame DrawOneByOne marks
        /// IsUpdated; -1 means no frame is marked.
        /// </summary>
        static int iCurrentRect = -1;

        /// <summary>
        /// One entry per input value: a tree root, its order in iHeapType, the bIsDone flag, and
        /// that tree's laid-out nodes, lines and size.
        /// </summary>
        static sHeapInfo_[] MyBinomialHeap;


        /// <summary>
        /// 1-based positions shown above the input values in the first table.
        /// </summary>
        static int[] ArrayPos;

        /// <summary>
        /// HTML gathered by every step and returned by BinomialHeap.
        /// </summary>
        static string Matrixstring;

        /// <summary>
        /// Slot that AddGraphElement and GraphLines write into; it must be set before DrawTree
        /// runs.
        /// </summary>
        static int iCurrentHeap;

        /// <summary>
        /// Row width limit for packing trees side by side.
        /// </summary>
        static readonly int MaxWidth = 800;

        /// <summary>
        /// Nodes and lines of the row being assembled, with each tree shifted right by the widths
        /// of the trees before it.
        /// </summary>
        static sLineInfo_[] MyTempLineInfo;

        static GraphInfo_[] MYTempGraphInfo;

      
        /// <summary>
        /// Links two trees of the same order. The root with the smaller value becomes the parent,
        /// and the other tree is inserted as its child 0, with existing children shifted right and
        /// the new child's sRightSibling pointed at the old first child. On equal values B becomes
        /// the parent. IsASmaller tells the caller which input survives, and the returned root is
        /// that same object. Example: roots 3 and 7 give 3 with 7 as child 0.
        /// </summary>
        private static sBinomialHeapInfo_ MergeHeap(sBinomialHeapInfo_ A, sBinomialHeapInfo_ B, out bool IsASmaller)
        {
            
           
          
                if (A.ivalue < B.ivalue)
                {
                    IsASmaller = true;

                    A.iChildCount++;
                    Array.Resize(ref A.SChild, A.iChildCount);
                    Array.Resize(ref B.SChild, B.iChildCount);


                    // Shift from the end so no child is overwritten before it is copied; children
                    // [x, y] become [_, x, y].
                    for (int i = A.iChildCount - 1; i > 0; i--)
                    {
                        A.SChild[i] = A.SChild[i - 1];
                    }


                    A.SChild[0] = B;
                    B.SParent = A;

                    // With no earlier child there is no sibling to link, so the new child is also
                    // the last child.
                    if (A.iChildCount > 1)
                    {
                        B.sRightSibling = A.SChild[1];
                    }





                    return A;
                }
                else
                {
                    IsASmaller = false;
                    B.iChildCount++;
                    Array.Resize(ref B.SChild, B.iChildCount);
                

                    for (int i = B.iChildCount - 1; i > 0; i--)
                    {
                        B.SChild[i] = B.SChild[i - 1];
                    }


                    B.SChild[0] = A;
                    A.SParent = B;

                    if (B.iChildCount > 1)
                    {
                        A.sRightSibling = B.SChild[1];
                    }




                    return B;
                }

              
        }

        /// <summary>
        /// Parses the input with int.Parse, so any non-integer item throws. It then resets the row
        /// counters, writes the input table, and creates one slot per value.
        /// </summary>
        private static void Initalize(string sBinomialHeap)
        {
            iRect = 0;

            iCurrentRect = -1;

            ArrBinomialHeap = Array.ConvertAll(sBinomialHeap.Split(','), int.Parse);
            iArraySize = ArrBinomialHeap.Length;

            iMaxCounter = iArraySize;

            ArrayPos = new int[iArraySize];

            for (int i = 0; i < iArraySize; i++)
            {
                ArrayPos[i] = i + 1;
            }

            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += cMatrixDesign.GenerateText("Given string has total size " + iArraySize.ToString() + " items as follow", iArraySize, "INFO4");
            Matrixstring += cMatrixDesign.GenerateNumRow(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring += cMatrixDesign.GenerateNumRow(ArrBinomialHeap, 0, -1, -1, "FinalAnswer", "FinalAnswer");

            Matrixstring += "</table>";


            // Every value starts as its own order-0 tree.
            MyBinomialHeap = new sHeapInfo_[iArraySize];



           for (int i = 0; i < iArraySize; i++)
            {
                MyBinomialHeap[i] = new sHeapInfo_();
                MyBinomialHeap[i].iHeapType = 0;

                MyBinomialHeap[i].iTotalElement = new int[1];
                MyBinomialHeap[i].iTotalElement[0] = ArrBinomialHeap[i];

                MyBinomialHeap[i].MyHeap = new sBinomialHeapInfo_();

                MyBinomialHeap[i].MyHeap.ivalue = ArrBinomialHeap[i];

            }
        }


        /// <summary>
        /// Hands over the tree list for merge mode; BinomialHeap(..., true) uses this same array
        /// instead of parsing a string, so merges write into the caller's array.
        /// </summary>
        public static void InitalMergeHeap(sHeapInfo_[] MergingHeap)
        {
            MyBinomialHeap = MergingHeap;
        }

        /// <summary>
        /// Runs the whole construction and returns the HTML. Without bMergeHeap it parses the
        /// string and requires 2, 4, 8 or 16 values. With bMergeHeap the string is ignored and the
        /// list from InitalMergeHeap is merged. The main loop repeats until a scan finds no pair,
        /// drawing the trees after each merge and once more at the end.
        /// </summary>
        public static string BinomialHeap(string sBinomialHeap, bool bMergeHeap = false)
        {
            sBinomialHeapInfo_[] ArrBinomialHeapInfo;


            if (!bMergeHeap)
            {
                Initalize(sBinomialHeap);

                ArrBinomialHeapInfo = new sBinomialHeapInfo_[iArraySize];

                // Any other count returns the input table plus an error, and nothing is merged.
                if ((iArraySize != 2 && iArraySize != 4 && iArraySize != 8 && iArraySize != 16))
               {
                   Matrixstring += "<table class=\"SolutionTable\">";

                    Matrixstring += cMatrixDesign.GenerateText("Curret item size  is " + iArraySize.ToString(),iArraySize, "ErrorElement");
                    Matrixstring += cMatrixDesign.GenerateText(",total Elements size  must be 2,4,8 or 16 ", iArraySize, "ErrorElement");
               
                
                  
             
                
                
                    Matrixstring += "</table >";
                    return Matrixstring;
                }

                // Fresh roots replace the ones Initalize made, so ArrBinomialHeapInfo[i] and
                // MyBinomialHeap[i].MyHeap start as the same object.
                for (int i = 0; i < iArraySize; i++)
                {
                    ArrBinomialHeapInfo[i] = new sBinomialHeapInfo_();

                    ArrBinomialHeapInfo[i].ivalue = MyBinomialHeap[i].iTotalElement[0];

                    MyBinomialHeap[i].MyHeap = ArrBinomialHeapInfo[i];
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
                iArraySize = MyBinomialHeap.Length;
                iMaxCounter = iArraySize;
                sRect = new Rect_[iArraySize];


                // Indexed like MyBinomialHeap, so a slot's position finds its root during the
                // pairing scan.
                ArrBinomialHeapInfo = new sBinomialHeapInfo_[MyBinomialHeap.Length];

                for (int i = 0; i < MyBinomialHeap.Length; i++)
                {
                    ArrBinomialHeapInfo[i] = MyBinomialHeap[i].MyHeap;
                }


                Matrixstring = "<table class=\"SolutionTable\">";

                if (bInsertElement)
                {
                    Matrixstring += cMatrixDesign.GenerateText("Insert Given Element as B<sub>0</sub> in the given Heap.", iArraySize, cMatrixDesign.sHeadingColor[4]); ;

                }
                else if (bDeleteElement)
                {
                    Matrixstring += cMatrixDesign.GenerateText("Now arrange it in ascending order.", iArraySize, cMatrixDesign.sHeadingColor[4]); ;
                }
                else
                {
                    Matrixstring += cMatrixDesign.GenerateText("Combine both heap and arrange it in ascending order.", iArraySize, cMatrixDesign.sHeadingColor[4]); ;

                }

                Matrixstring += cMatrixDesign.GenerateText("Now Start merging from right to left  ", iArraySize, cMatrixDesign.sHeadingColor[3]);
            


                Matrixstring += "</table >";
            }


            // Draw the starting trees before any merge.
            DrawOneByOne();
            bool bloop = true;
            int iStarter = 0;
            // Each pass scans live slots from the highest index down and stops at the first two
            // consecutive live trees of equal order; a tree of another order restarts the pair
            // with itself. Trace for 5,3,8,1: pass 1 merges slots 3 and 2 (root 1, B1 at slot 3);
            // pass 2 merges slots 1 and 0 (root 3, B1 at slot 1); pass 3 merges slots 3 and 1
            // (root 1, B2 at slot 3); pass 4 finds no pair and ends.
            while (bloop)
            {

                bloop = false;
                int iCounter = 0;

                int iFirstPosition = -1;
                int iSecondPosition = -1;


                bool bStarterFirst = true;

                for (int i = iArraySize - 1; i >= 0; i--)
                {

                    // Slots merged away stay in the array and are skipped.
                    if (!MyBinomialHeap[i].bIsDone)
                    {

                        if (bStarterFirst)
                        {
                            iStarter = MyBinomialHeap[i].iHeapType;
                            bStarterFirst = false;

                            iFirstPosition = i;
                            iCounter++;

                        }


                        else if (iStarter == MyBinomialHeap[i].iHeapType)
                        {
                            iSecondPosition = i;
                            iCounter++;
                        }

                        else
                        {
                            iStarter = MyBinomialHeap[i].iHeapType;
                            bStarterFirst = false;

                            iFirstPosition = i;

                            iSecondPosition = -1;
                            iCounter = 1;
                        }



                        if (iCounter == 2)
                        {
                            bloop = true;

                            break;
                        }

                    }
                }

                // A pair was found only when both positions are set; otherwise bloop stays false
                // and the loop ends.
                if (iFirstPosition != -1 && iSecondPosition != -1)
                {




                    // Fresh frames, so no IsUpdated mark from the previous step carries over.
                    sRect = new Rect_[iArraySize];


                   bool IsASmaller = false;
                    // iFirstPosition is the higher index, so A is the right-hand tree of the pair.
                    sBinomialHeapInfo_ NewtreeType = MergeHeap(ArrBinomialHeapInfo[iFirstPosition], ArrBinomialHeapInfo[iSecondPosition],out IsASmaller);




                    // The surviving slot keeps the merged root, which is the same object already
                    // at that index of ArrBinomialHeapInfo, so later passes still find it there.
                    // The other slot is retired with bIsDone.
                    if(IsASmaller)
                    {
                        MyBinomialHeap[iFirstPosition].MyHeap = NewtreeType;
                        MyBinomialHeap[iFirstPosition].iHeapType = iStarter + 1;

                        MyBinomialHeap[iSecondPosition].bIsDone = true;
                        iCurrentRect = iFirstPosition;
                    }

                    else
                    {
                        MyBinomialHeap[iSecondPosition].MyHeap = NewtreeType;
                        MyBinomialHeap[iSecondPosition].iHeapType = iStarter + 1;

                        MyBinomialHeap[iFirstPosition].bIsDone = true;
                        iCurrentRect = iSecondPosition;
                    }

                    Matrixstring += "<table class=\"SolutionTable\">";

                    Matrixstring += cMatrixDesign.GenerateText("According rule 1 only tree  with same child can be merged ,so merge two B<sub>" + iStarter.ToString() + "</sub> to form B<sub>" + (iStarter + 1).ToString() + "</sub>",
                        iArraySize, cMatrixDesign.sHeadingColor[2]);

                    Matrixstring += cMatrixDesign.GenerateText("Rule for merging is that, Tree with minimum root will become parent of other ,other tree will become left most child",
                       iArraySize, cMatrixDesign.sHeadingColor[1]);
                 


                    Matrixstring += "</table >";



                    // One fewer live tree; the row packing in DrawOneByOne relies on this count.
                    iMaxCounter--;


                    DrawOneByOne();
                }
            }


            Matrixstring += "<table class=\"SolutionTable\">";

            Matrixstring += (cMatrixDesign.GenerateText("Final Binomial Heap  ", iArraySize, "FinalAnswerHeading"));


            Matrixstring += "</table>";


            if (iCurrentRect != -1)
            {
                sRect[iCurrentRect].IsUpdated = false;
            }
            // -1 stops DrawOneByOne from marking any frame in the final drawing.
            iCurrentRect = -1;
            DrawOneByOne();


            return Matrixstring;
        }

        /// <summary>
        /// Renders every live tree in two phases. First, each tree is laid out on its own starting
        /// at x = 25, and its size is stored in iMaxHeight and iMaxWidth. Then the trees are packed
        /// left to right into rows no wider than MaxWidth; their nodes, lines, frames and labels
        /// are shifted by the running width, and each row is appended to Matrixstring as one graph.
        /// </summary>
        static void DrawOneByOne()
        {


            int iCurrentWidth;
            int iMaxHeight;
            int iStarterFrom;
            int iEndFrom;

            int iCounter;
            int iLoc;
            bool bStarter;


            for (int i = 0; i < iArraySize; i++)
            {

                if (!MyBinomialHeap[i].bIsDone)
                {

                    // The counts are cleared so AddGraphElement and GraphLines rebuild this tree's
                    // drawing from scratch.
                    MyBinomialHeap[i].iGraphCount = 0;
                    MyBinomialHeap[i].iLineCount = 0;

                    iHeight = 0;
                    // The walk starts at the leftmost leaf; iHeight then holds the number of nodes
                    // on that path, so the leaf starts at y = 50 times that count.
                    sBinomialHeapInfo_ MyPara = FindLeftMostLeaf(MyBinomialHeap[i].MyHeap);

                    MyPara.SPosX = 50;
                    MyPara.SPosY = iHeight * 50;
                    iCurrentHeap = i;

                    // IsTraversed must be cleared first, because DrawTree uses it to skip nodes it
                    // has already placed.
                    ResetTree(MyBinomialHeap[i].MyHeap);
                    DrawTree(MyPara, 25, MyPara.SPosY);

                    GraphLines(MyBinomialHeap[i].MyHeap);



                    // A tree flagged as holding an inserted value gets a different class on its
                    // first drawn node, and the flag is cleared so the mark appears in one drawing
                    // only.
                    if (MyBinomialHeap[i].bInsertedElement)
                    {
                        MyBinomialHeap[i].GraphInfo[0].ClassName = "SVGCircleIternal";
                        MyBinomialHeap[i].bInsertedElement = false;
                    }


                    // Height comes from the first node added, the leftmost leaf, plus 50; width
                    // comes from the x of the last node added plus 25.
                    MyBinomialHeap[i].iMaxHeight = MyBinomialHeap[i].GraphInfo[0].PosY + 50;
                    MyBinomialHeap[i].iMaxWidth = MyBinomialHeap[i].GraphInfo[MyBinomialHeap[i].iGraphCount - 1].PosX + 25;
                }



            }

            iCurrentWidth = 0;
            iMaxHeight = 0;
            iStarterFrom = 0;
            iEndFrom = 0;

            iCounter = 0;
            iLoc = 0;
            bStarter = true;

            // iCounter counts live trees visited so far, while iLoc walks every slot and skips
            // retired ones.
            while (iCounter < iMaxCounter)
            {

                if (!MyBinomialHeap[iLoc].bIsDone)
                {
                    if (bStarter)
                    {
                        iStarterFrom = iLoc;
                    }



                    bStarter = false;
                    iCurrentWidth += MyBinomialHeap[iLoc].iMaxWidth;

                    iMaxHeight = Math.Max(MyBinomialHeap[iLoc].iMaxHeight, iMaxHeight);

                    iRect = 0;







                    // A row is closed when the running width passes 800 or the last live tree is
                    // reached. When it overflows, the current tree is left for the next row and
                    // counted when it is visited again, unless it starts the row and takes it alone.
                    if (iCurrentWidth > MaxWidth || iCounter == (iMaxCounter - 1))
                    {
                        if ((iCounter != (iMaxCounter - 1) || iCurrentWidth > MaxWidth) && iLoc != iStarterFrom)
                        {
                            iEndFrom = iLoc - 1;
                            iCounter--;
                        }
                        else
                        {
                            iEndFrom = iLoc;
                        }





                        MYTempGraphInfo = null;
                        MyTempLineInfo = null;

                        // Later trees are appended through Array.Resize, which copies into a new
                        // array when the length grows, so the first tree's own arrays keep their
                        // size.
                        MYTempGraphInfo = MyBinomialHeap[iStarterFrom].GraphInfo;
                        MyTempLineInfo = MyBinomialHeap[iStarterFrom].MyLineInfo;

                        // Each label sits 15 above the row's bottom, centred under its tree.
                        iTextInfo++;
                        Array.Resize(ref sTextInfo, iTextInfo);

                        sTextInfo[iTextInfo - 1].Text = "B" + MyBinomialHeap[iStarterFrom].iHeapType.ToString();

                        sTextInfo[iTextInfo - 1].PosY = iMaxHeight - 15;
                        sTextInfo[iTextInfo - 1].PosX = MyBinomialHeap[iStarterFrom].iMaxWidth / 2;

                        // XWidth is the running x offset, so each later tree is shifted right by
                        // the total width of the live trees before it; widths 75 and 175 put the
                        // third tree 250 further right.
                        int XWidth = MyBinomialHeap[iStarterFrom].iMaxWidth;

                        sRect[iRect].PosX = 0;
                        sRect[iRect].PosY = 0;
                        sRect[iRect].width = XWidth;
                        sRect[iRect].Height = iMaxHeight;

                        // Mark the frame of the tree just produced by a merge.
                        if (iCurrentRect == iStarterFrom)
                        {
                            sRect[iRect].IsUpdated = true;
                        }

                        iRect++;

                        int iCreateIndex = 0;

                        // Retired slots inside the range are skipped, so iEndFrom may point at
                        // one.
                        for (int j = iStarterFrom + 1; j <= iEndFrom; j++)
                        {

                            if (!MyBinomialHeap[j].bIsDone)
                            {
                                sRect[iRect].PosX = XWidth;
                                sRect[iRect].PosY = 0;
                                sRect[iRect].width = MyBinomialHeap[j].iMaxWidth;
                                sRect[iRect].Height = iMaxHeight;

                                if (iCurrentRect == j)
                                {
                                    sRect[iRect].IsUpdated = true;
                                }

                                iRect++;


                                iTextInfo++;
                                Array.Resize(ref sTextInfo, iTextInfo);
                                sTextInfo[iTextInfo - 1].Text = "B" + MyBinomialHeap[j].iHeapType.ToString();

                                sTextInfo[iTextInfo - 1].PosY = iMaxHeight - 15;
                                sTextInfo[iTextInfo - 1].PosX = (MyBinomialHeap[j].iMaxWidth / 2) + XWidth;




                                iCreateIndex = MyBinomialHeap[j].iGraphCount;

                                int iLengGraph = 0;

                                if (MYTempGraphInfo != null)
                                {
                                    iLengGraph = MYTempGraphInfo.Length;
                                }

                                // Grow the row's node array by this tree's node count, then copy
                                // its nodes in with x shifted by XWidth.
                                Array.Resize(ref MYTempGraphInfo, iLengGraph + iCreateIndex);






                                for (int k = 0; k < MyBinomialHeap[j].iGraphCount; k++)
                                {
                                    MYTempGraphInfo[iLengGraph + k].PosX = MyBinomialHeap[j].GraphInfo[k].PosX + XWidth;
                                    MYTempGraphInfo[iLengGraph + k].PosY = MyBinomialHeap[j].GraphInfo[k].PosY;
                                    MYTempGraphInfo[iLengGraph + k].Element = MyBinomialHeap[j].GraphInfo[k].Element;
                                    MYTempGraphInfo[iLengGraph + k].ClassName = MyBinomialHeap[j].GraphInfo[k].ClassName;
                                }



                                iCreateIndex = MyBinomialHeap[j].iLineCount;

                                iLengGraph = 0;

                                if (MyTempLineInfo != null)
                                {
                                    iLengGraph = MyTempLineInfo.Length;
                                }

                                // Lines get the same x shift on both ends; y values stay as they
                                // are because all trees share the row's top.
                                Array.Resize(ref MyTempLineInfo, iLengGraph + iCreateIndex);

                                for (int k = 0; k < MyBinomialHeap[j].iLineCount; k++)
                                {
                                    MyTempLineInfo[iLengGraph + k].FirstX = MyBinomialHeap[j].MyLineInfo[k].FirstX + XWidth;
                                    MyTempLineInfo[iLengGraph + k].FirstY = MyBinomialHeap[j].MyLineInfo[k].FirstY;
                                    MyTempLineInfo[iLengGraph + k].SecondX = MyBinomialHeap[j].MyLineInfo[k].SecondX + XWidth;
                                    MyTempLineInfo[iLengGraph + k].SecondY = MyBinomialHeap[j].MyLineInfo[k].SecondY;
                                }






                                XWidth += MyBinomialHeap[j].iMaxWidth;

                            }


                        }

                        string[] ClassType = new string[MYTempGraphInfo.Length];

                        for (int CType = 0; CType < ClassType.Length; CType++)
                        {
                            ClassType[CType] = "SVGCircleColor";
                        }

                        Matrixstring += "<table class=\"SolutionTable\">";

                        // One rendered graph per row, drawn MaxWidth wide and as tall as the
                        // tallest tree measured for it.
                        Matrixstring += ClsDrawTreeGraph.DrawTreeGraphC(MYTempGraphInfo, MyTempLineInfo, sRect, sTextInfo, MaxWidth, iMaxHeight);
                        Matrixstring += "</table >";

                        bStarter = true;

                        iCurrentWidth = 0;
                        iMaxHeight = 0;

                        // Resume after the row's last slot, since iLoc++ follows; a tree left out
                        // on overflow is visited again.
                        iLoc = iEndFrom;

                    }
                    // Labels are only used while a row is closed, so the count restarts after
                    // every tree visit.
                    iTextInfo = 0;

                    iCounter++;

                }

                iLoc++;
            }
        }

        /// <summary>
        /// Follows child 0 down to a node with no children and returns it, adding one to iHeight
        /// for every node visited, the start included; a B2 adds 3.
        /// </summary>
        static sBinomialHeapInfo_ FindLeftMostLeaf(sBinomialHeapInfo_ MyHeap)
        {
            iHeight++;
            if (MyHeap.iChildCount > 0)
            {
                MyHeap = FindLeftMostLeaf(MyHeap.SChild[0]);
            }

            return MyHeap;
        }

        /// <summary>
        /// Clears IsTraversed on every node of the subtree, children before their parent.
        /// </summary>
        static void ResetTree(sBinomialHeapInfo_ MyHeap)
        {
            for (int i = 0; i < MyHeap.iChildCount; i++)
            {
                ResetTree(MyHeap.SChild[i]);
            }

            MyHeap.IsTraversed = false;
        }

        /// <summary>
        /// Places nodes by walking from a leaf. A root takes the given point and stops. A node with
        /// a right sibling first drops to its own unplaced leftmost leaf, (depth - 1) * 50 lower;
        /// otherwise it takes the point and moves on to its sibling 50 to the right on the same
        /// row. A last child takes the point and climbs to its parent at the same x, 50 higher,
        /// unless the parent is already placed.
        /// </summary>
        static void DrawTree(sBinomialHeapInfo_ MyHeap, int Width, int Height)
        {



            if (MyHeap.SParent == null)
            {
                MyHeap.SPosX = Width;
                MyHeap.SPosY = Height;
                AddGraphElement(Width, Height, MyHeap.ivalue);
                return;

            }
            else if (MyHeap.sRightSibling == null)
            {

                if (!MyHeap.SParent.IsTraversed)
                {
                    {
                        if (!MyHeap.IsTraversed)
                        {
                            AddGraphElement(Width, Height, MyHeap.ivalue);
                        }
                        MyHeap.SPosX = Width;
                        MyHeap.SPosY = Height;
                        MyHeap.IsTraversed = true;
                        DrawTree(MyHeap.SParent, MyHeap.SPosX, Height - 50);
                        return;

                    }
                }

            }
            else if (MyHeap.sRightSibling != null)
            {

                iHeight = 0;
                sBinomialHeapInfo_ temp = FindLeftMostLeaf(MyHeap);
                if (temp != null)
                {

                    if (!temp.IsTraversed)
                    {

                        // iHeight counts the path from this node, so a node heading a B1 puts its
                        // leaf 50 lower: (2 - 1) * 50.
                        Height += (iHeight - 1) * 50;

                        temp.SPosX = Width;
                        temp.SPosY = Height;

                        temp.IsTraversed = true;

                        AddGraphElement(Width, Height, temp.ivalue);

                        DrawTree(temp, temp.SPosX, Height);
                        return;
                    }
                }

                if (!MyHeap.IsTraversed)
                {
                    AddGraphElement(Width, Height, MyHeap.ivalue);
                }

                MyHeap.SPosX = Width;
                MyHeap.SPosY = Height;
                MyHeap.IsTraversed = true;
                // Siblings sit 50 apart on the same row.
                DrawTree(MyHeap.sRightSibling, MyHeap.SPosX + 50, MyHeap.SPosY);
            }




        }


        /// <summary>
        /// Appends one node to the current slot's drawing, growing GraphInfo by one per call, so
        /// the element order is the placement order.
        /// </summary>
        static void AddGraphElement(int X, int Y, int Value)
        {

            MyBinomialHeap[iCurrentHeap].iGraphCount++;

            int iCurrentIndex = MyBinomialHeap[iCurrentHeap].iGraphCount;

            Array.Resize(ref MyBinomialHeap[iCurrentHeap].GraphInfo, iCurrentIndex);

            MyBinomialHeap[iCurrentHeap].GraphInfo[iCurrentIndex - 1].PosX = X;
            MyBinomialHeap[iCurrentHeap].GraphInfo[iCurrentIndex - 1].PosY = Y;
            MyBinomialHeap[iCurrentHeap].GraphInfo[iCurrentIndex - 1].Element = Value;

        }

        /// <summary>
        /// Adds a line from each node to each of its children, depth-first, using the positions
        /// DrawTree stored. Line ends are moved 15 below the parent's y and 15 above the child's y.
        /// </summary>
        static void GraphLines(sBinomialHeapInfo_ MyHeap)
        {
            for (int i = 0; i < MyHeap.iChildCount; i++)
            {

                MyBinomialHeap[iCurrentHeap].iLineCount++;

                int iCurrentIndex = MyBinomialHeap[iCurrentHeap].iLineCount;

                Array.Resize(ref MyBinomialHeap[iCurrentHeap].MyLineInfo, iCurrentIndex);

                MyBinomialHeap[iCurrentHeap].MyLineInfo[iCurrentIndex - 1].FirstX = MyHeap.SPosX;
                MyBinomialHeap[iCurrentHeap].MyLineInfo[iCurrentIndex - 1].FirstY = MyHeap.SPosY + 15;
                MyBinomialHeap[iCurrentHeap].MyLineInfo[iCurrentIndex - 1].SecondX = MyHeap.SChild[i].SPosX;
                MyBinomialHeap[iCurrentHeap].MyLineInfo[iCurrentIndex - 1].SecondY = MyHeap.SChild[i].SPosY - 15;

                GraphLines(MyHeap.SChild[i]);
            }
        }
    }
}
