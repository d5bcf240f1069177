/*
 * Builds a heap of binomial-shaped trees from a comma-separated list of integers and renders each
 * step as HTML tables and tree drawings. The list length is written in binary, and each set bit k
 * takes the next 2^k values, which MergeHeap pairs level by level into one tree with the smaller
 * value on top. UpdateGraphLine, DrawTree, AddGraphElement and GraphLines turn each tree into node
 * positions and edge lines. FibonacciHeap then packs the trees into rows about 800 wide and passes
 * them to ClsDrawTreeGraph. ModifiyElement and DeleteElemet change the stored trees in place and
 * redraw by calling FibonacciHeap again with bIsUpdatingelement set. All state lives in static
 * fields, so those calls act on whatever heap the last full FibonacciHeap call built.
 */
using System;
using System.Linq;
using System.Web;

namespace DesignAndAlgorithms
{
/// <summary>
/// Every field is static and shared by all callers. A full FibonacciHeap call, with
/// bIsUpdatingelement false, has to run before DeleteElemet or ModifiyElement, because those index
/// MyFibonacciheap directly.
/// </summary>
public static class cFibonacciheap
    {
        /// <summary>
        /// Number of parsed input values. It is also passed as the size argument of every
        /// cMatrixDesign.GenerateText call.
        /// </summary>
        private static int iArraySize;
        /// <summary>
        /// Number of entries in MyFibonacciheap, counting trees later marked bIsDone. DeleteElemet
        /// raises it when a root's children become trees of their own.
        /// </summary>
        private static int iFibonacciheapCount = 0;
        private static int[] ArrFibonacciheap;
        /// <summary>
        /// Level counter that FindRightMostLeaf and FindLeftMostLeaf bump once per node. Callers
        /// zero it first, so after a walk it holds the node count on the path, e.g. 3 for a B2
        /// tree.
        /// </summary>
        private static int iHeight;
        /// <summary>
        /// Rectangles for the trees of the row being drawn; iRect is the next free slot.
        /// </summary>
        private static Rect_[] sRect;
        private static int iRect;
        /// <summary>
        /// Labels for the current row. iTextInfo counts the live entries and is reset to 0 after
        /// each pass of the row loop, so Array.Resize trims or regrows the array as labels are
        /// added.
        /// </summary>
        private static TextInfo_[] sTextInfo;
        private static int iTextInfo;
        /// <summary>
        /// One entry per tree, in build order, with split-off trees appended after. Trees removed
        /// by DeleteElemet stay in place with bIsDone set.
        /// </summary>
        private static sHeapInfo_[] MyFibonacciheap;
        /// <summary>
        /// Binary digits of the element count, least significant first, so index k is 1 when a tree
        /// of 2^k elements exists.
        /// </summary>
        private static int[] ArrTempHeap;
        /// <summary>
        /// Reused for two rows: first it holds 1..n as headings for the input row, then the bit
        /// exponents in descending order for the binary row.
        /// </summary>
        private static int[] ArrayPos;
        /// <summary>
        /// HTML accumulator returned by the public methods. In update mode FibonacciHeap appends to
        /// it rather than starting over.
        /// </summary>
        private static string Matrixstring;
        /// <summary>
        /// Index of the tree whose GraphInfo and MyLineInfo arrays AddGraphElement and GraphLines
        /// append to. UpdateGraphLine sets it before drawing each tree.
        /// </summary>
        private static int iCurrentHeap;
        /// <summary>
        /// Shared stop flag for both FindElement overloads and the search in ModifiyElement. Once a
        /// match sets it, every level of the recursion and the outer loops stop.
        /// </summary>
        private static bool bIsElementFound;
        private static sLineInfo_[] MyTempLineInfo;
        /// <summary>
        /// Row buffers. They start as the first tree's own arrays and grow with copies of the other
        /// trees' nodes and lines, shifted right by the width already used.
        /// </summary>
        private static GraphInfo_[] MYTempGraphInfo;
        /// <summary>
        /// When true, FibonacciHeap skips parsing and building and only redraws the stored trees
        /// into Matrixstring.
        /// </summary>
        private static bool bIsUpdatingelement;
        /// <summary>
        /// Input string of the last full build, reused in the link that ModifiyElement writes.
        /// </summary>
        private static string sHeapArray;
        /// <summary>
        /// Binary form of the element count. It first holds the comma list from DecimalToBinary,
        /// then the most-significant-first digit string shown to the user.
        /// </summary>
        private static string sFibonacciDToB = "";
        /// <summary>
        /// Produces the binary digits least significant first, each followed by a comma: 6 gives
        /// "0,1,1," (6%2=0, then 3%2=1, then 1%2=1). A size of zero or less gives an empty string.
        /// </summary>
        private static string DecimalToBinary (int ElementSize)
        {
            string sbinarycount = "";

            while (ElementSize > 0)
            {
                int remainder = ElementSize % 2;
                sbinarycount = sbinarycount+remainder.ToString() + ",";
                // Subtracting the remainder before halving keeps the division exact; for 7 this
                // gives 3, then 1, then 0.
                ElementSize = (ElementSize - remainder)/2;
            }
            return sbinarycount;
        }
        /// <summary>
        /// Returns the live array itself, not a copy, so later ModifiyElement or DeleteElemet calls
        /// show through it.
        /// </summary>
        public static sHeapInfo_[] GetFibonacciHeap()
        {
            return MyFibonacciheap;
        }
        /// <summary>
        /// Returns the input string saved by the last full FibonacciHeap build; update passes never
        /// change it.
        /// </summary>
        public static string GetFibonacciArray()
        {
            return sHeapArray;
        }
        /// <summary>
        /// Links two trees so the root with the smaller value becomes the parent and the other tree
        /// becomes its new last child. On a tie B wins, because the test is strict. Example: A=5,
        /// B=3 gives 3 with child 5; A=3, B=3 makes B the parent. The new child is linked to the
        /// previous last child through the sibling fields, which DrawTree uses to walk along a row.
        /// </summary>
        private static sBinomialHeapInfo_ MergeHeap (sBinomialHeapInfo_ A, sBinomialHeapInfo_ B,int Level)
        {
            if (A.ivalue < B.ivalue)
            {
                A.iChildCount = A.iChildCount + 1;
                // SChild grows by one slot per merge, so its Length always equals iChildCount;
                // DeleteElemet uses SChild.Length as the number of new trees.
                Array.Resize(ref A.SChild, A.iChildCount);
                
                A.SChild[A.iChildCount - 1] = B;
                B.SParent = A;
                // The first child keeps a null sLeftSibling, which DrawTree treats as the leftmost
                // child.
                if (A.iChildCount>1)
                {
                    B.sLeftSibling = A.SChild[A.iChildCount - 2];
                    A.SChild[A.iChildCount - 2].sRightSibling = B;
                }
                return A;
            }
            else
            {
                B.iChildCount = B.iChildCount + 1;
                Array.Resize(ref B.SChild, B.iChildCount);
                B.SChild[B.iChildCount - 1] = A;
                A.SParent = B;
                if (B.iChildCount>1)
                {
                    A.sLeftSibling = B.SChild[B.iChildCount - 2];
                    B.SChild[B.iChildCount - 2].sRightSibling = A;
                }
                return B;
            }
        }
        /// <summary>
        /// Resets the build state, parses the input and writes two tables: the numbered input
        /// values, and the element count broken into powers of two. Any item that is not an integer
        /// makes int.Parse throw; an empty input splits into one empty item, so it throws too.
        /// </summary>
        private static void Initalize(string sFibonacciHeap)
        {
            bIsUpdatingelement = false;
            MyFibonacciheap = null;
            iRect = 0;
            iFibonacciheapCount = 0;
            // Splitting "7,3,9" yields [7,3,9], and iArraySize is then 3.
            ArrFibonacciheap = Array.ConvertAll(sFibonacciHeap.Split(','), int.Parse);
            iArraySize = ArrFibonacciheap.Length;
            
            sFibonacciDToB = DecimalToBinary(iArraySize);
            // DecimalToBinary leaves a trailing comma, and an empty last item would make the
            // int.Parse below throw, so the string goes through cMaths.RemoveLastChar first.
            cMaths.RemoveLastChar(ref sFibonacciDToB);
            ArrTempHeap = Array.ConvertAll(sFibonacciDToB.Split(','), int.Parse);
            
            String[] ArrsCalculation;
            int[] ArrTemp;
            ArrsCalculation = new String[ArrTempHeap.Length];
            ArrTemp = new int[ArrTempHeap.Length];
            ArrayPos = new int[iArraySize];
            for (int i = 0; i < iArraySize; i++)
            {
                // Positions shown as 1-based headings above the input values.
                ArrayPos[i] = i+1;
            }
            
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText ("Given string has total size " + iArraySize.ToString() + " items as follow", iArraySize, "INFO4");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow<int>(ArrFibonacciheap, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring = Matrixstring + "</table>";

            sFibonacciDToB = "";
            
            // Walks the digits from the most significant end. For 6 (ArrTempHeap [0,1,1]) this
            // gives ArrayPos [2,1,0], ArrTemp [1,1,0] and sFibonacciDToB "110". The calculation
            // rows read 2^2*1=4, 2^1*1=2 and 2^0*0=0, which sum to 6.
            ArrayPos = new int[ArrTempHeap.Length];
            for (int i = 0; i < ArrTempHeap.Length; i++)
            {
                ArrayPos[i] = ArrTempHeap.Length - i - 1;
                ArrTemp[i] = ArrTempHeap[ArrTempHeap.Length - i - 1];
                sFibonacciDToB = sFibonacciDToB + ArrTemp[i].ToString();
                // A zero digit shows 0 rather than its power, so the row sums to the element
                // count.
                double dtemp = ArrTemp[i] == 0? 0: Math.Pow(2, ArrTempHeap.Length - i - 1);
                ArrsCalculation[i] = "2<sup>" + (ArrTempHeap.Length - i - 1).ToString() + "</sup> * " + ArrTemp[i].ToString() + " = " + dtemp.ToString();
            }            

            
            Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText ("Convert total Element <b>" + iArraySize.ToString() + "</b>  to binary form which is " + sFibonacciDToB, ArrTempHeap.Length, "INFO4");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow<int>(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow<int>(ArrTemp, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow<string>(ArrsCalculation, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Sum all the value above values which is equal to total element count <b>" + iArraySize.ToString() + "</b>", ArrTempHeap.Length, "INFO3");
            Matrixstring = Matrixstring + "</table>";
        }
        /// <summary>
        /// Lays out the trees from startPoint onward: all of them on the first build, and only the
        /// split-off trees after a delete.
        /// </summary>
        private static void UpdateGraphLine(int startPoint = 0)
        {
            for (int x = startPoint; x < iFibonacciheapCount; x++)
            {
                // iHeight must be zero before FindRightMostLeaf counts the levels down to the
                // leaf. ResetTree clears IsTraversed so DrawTree records every node again.
                iHeight = 0;
                ResetTree(MyFibonacciheap[x].MyHeap);
                sBinomialHeapInfo_ HNode = FindRightMostLeaf(MyFibonacciheap[x].MyHeap);
                // The rightmost leaf is fixed at x=50 on the bottom row (iHeight*50). DrawTree
                // places every other node to its left or above it, so x can drop below 50.
                HNode.SPosX = 50;
                HNode.SPosY = iHeight * 50;
                
                // Must be set before DrawTree and GraphLines so their output lands in tree x.
                iCurrentHeap = x;
                DrawTree(HNode, 50, HNode.SPosY);
                GraphLines(MyFibonacciheap[x].MyHeap);
                // If the last element recorded has x below 50, every node and line shifts right by
                // |x|+50. Example: for a B2 tree built from 5,3,8,1, root 1 has children 8 and 3,
                // and 3 has child 5. DrawTree records 5 at (50,150), 3 at (50,100), 8 at (0,100)
                // and root 1 at (0,50). The root comes last with x=0, so everything shifts by 50.
                int iTempPos = 0;
                if (MyFibonacciheap[x].GraphInfo[MyFibonacciheap[x].iGraphCount - 1].PosX < 50)
                {
                    iTempPos = Math.Abs(MyFibonacciheap[x].GraphInfo[MyFibonacciheap[x].iGraphCount - 1].PosX) + 50;
                }
                for (int j = 0; j < MyFibonacciheap[x].iGraphCount; j++)
                {
                    MyFibonacciheap[x].GraphInfo[j].PosX += iTempPos;
                }
                for (int j = 0; j < MyFibonacciheap[x].iLineCount; j++)
                {
                    MyFibonacciheap[x].MyLineInfo[j].FirstX += iTempPos;
                    MyFibonacciheap[x].MyLineInfo[j].SecondX += iTempPos;
                }
                // GraphInfo[0] is the starting leaf: it is on the lowest row, and no node is
                // placed to its right. Its position plus a 50 margin gives the tree's box, 200
                // high and 150 wide in the B2 example.
                MyFibonacciheap[x].iMaxHeight = MyFibonacciheap[x].GraphInfo[0].PosY + 50;
                MyFibonacciheap[x].iMaxWidth = MyFibonacciheap[x].GraphInfo[0].PosX + 50;
            }
        }
        /// <summary>
        /// With bIsUpdatingelement false, parses sFibonacciHeap, builds one tree per set bit of the
        /// element count, lays the trees out and renders them. With it true, it skips straight to
        /// rendering the stored trees and appends to Matrixstring. FullSolutionWithGraph false
        /// returns "" after the trees are built but before any layout. FullSolution false replaces
        /// the step tables with a one-line summary and link before the drawings are added.
        /// </summary>
        public static string FibonacciHeap(string sFibonacciHeap,bool FullSolution = true,bool FullSolutionWithGraph =true)
        {
            int iTemp = 0;
            int iTemp2 = 0;
            string sDesc = "";
            if (!bIsUpdatingelement)
            {
                sHeapArray = sFibonacciHeap;
                Initalize(sFibonacciHeap);
                // Bits are visited low to high, so trees appear smallest first and take
                // consecutive input values: with 6 values, B1 gets items 0-1 and B2 gets items
                // 2-5.
                for (int i = 0; i < ArrTempHeap.Length; i++)
                {
                    if (ArrTempHeap[i] != 0)
                    {
                        sDesc = sDesc + "B<sub>" + i.ToString() + "</sub>,";
                        iFibonacciheapCount++;
                        Array.Resize(ref MyFibonacciheap, iFibonacciheapCount);
                        MyFibonacciheap[iFibonacciheapCount - 1] = new sHeapInfo_();
                        MyFibonacciheap[iFibonacciheapCount - 1].iHeapType = i;
                        // 2^i as an int, e.g. 8 for i=3.
                        int iTotalelement = int.Parse(Math.Pow(2, i).ToString());
                        MyFibonacciheap[iFibonacciheapCount - 1].iTotalElement = new int[iTotalelement];
                        for (int j = 0; j < iTotalelement; j++)
                        {
                            MyFibonacciheap[iFibonacciheapCount - 1].iTotalElement[j] = ArrFibonacciheap[iTemp];
                            MyFibonacciheap[iFibonacciheapCount - 1].sTotalElement = MyFibonacciheap[iFibonacciheapCount - 1].sTotalElement + ArrFibonacciheap[iTemp].ToString() + ",";
                            iTemp++;
                        }
                        cMaths.RemoveLastChar(ref MyFibonacciheap[iFibonacciheapCount - 1].sTotalElement);
                        // Counts the trees made here, so it ends equal to iFibonacciheapCount.
                        iTemp2++;
                    }
                }

                sRect = new Rect_[iFibonacciheapCount];
                cMaths.RemoveLastChar(ref sDesc);
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("There will be Total  <b>" + iTemp2.ToString() + "</b> Fibonacci Tree." + sDesc, iArraySize, "INFO2");
               
                Matrixstring = Matrixstring + "</table>";
                for (int z = 0; z < iFibonacciheapCount; z++)
                {
                    // iTemp now holds the tree's order k, which is the number of pairing rounds
                    // needed to merge its 2^k nodes into one.
                    iTemp = MyFibonacciheap[z].iHeapType;
                    int iLevel = 0;
                    int itemp3 = 1;
                    // Sized for the last tree, which is the largest because bits were visited low
                    // to high. Extra slots stay null until the first Resize drops them. A B0 tree
                    // needs no rounds and keeps its single node in slot 0.
                    sBinomialHeapInfo_[] HTemp = new sBinomialHeapInfo_[MyFibonacciheap[iFibonacciheapCount - 1].iTotalElement.Length];
                    for (int i = 0; i < MyFibonacciheap[z].iTotalElement.Length; i++)
                    {
                        HTemp[i] = new sBinomialHeapInfo_();
                        HTemp[i].ivalue = MyFibonacciheap[z].iTotalElement[i];
                    }
                    // Each round pairs neighbours 0-1, 2-3, ... and packs the winners to the
                    // front, halving the live count. For 5,3,8,1, round 0 gives 3 (child 5) and 1
                    // (child 8); round 1 merges them into 1 with children 8 and 3.
                    for (; iLevel < iTemp; iLevel++)
                    {
                        int k = 0;
                        // The bound is the live count before this round (4, then 2 for a B2 tree),
                        // so i+1 never passes the live entries.
                        for (int i = 0; i < MyFibonacciheap[z].iTotalElement.Length / itemp3; i = i + 2)
                        {
                            HTemp[k] = MergeHeap(HTemp[i], HTemp[i + 1], iLevel);
                            k++;
                        }
                        itemp3 = 2 * itemp3;
                        Array.Resize(ref HTemp, MyFibonacciheap[z].iTotalElement.Length / itemp3);
                    }
                    // After k rounds, slot 0 holds the only root.
                    MyFibonacciheap[z].MyHeap = HTemp[0];
                    
                }

                // Returning here leaves the built trees and the step tables in the static fields,
                // but no drawing data exists yet.
                if (FullSolutionWithGraph == false)
                {
                    return "";
                }
                // Lays out every tree from index 0; later redraws reuse these positions.
                UpdateGraphLine();

                if (FullSolution == false)
                {
                    // Assigning rather than appending drops the tables that Initalize wrote.
                    Matrixstring = "<table class=\"SolutionTable\">";
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("There will be Total  <b>" + iTemp2.ToString() + "</b> Fibonacci Tree." + sDesc, iArraySize, "INFO2");
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("<a  href = \"CFibonacciHeap.aspx?HeapSolution=" + sFibonacciHeap + "\" target =\"_blank\" > FullSolution </a>", iArraySize, "INFO3");
                    Matrixstring = Matrixstring + "</table>";
                }
            }
            // Row packing, run for both full builds and updates. Trees not marked done are added
            // left to right until their widths pass 800 or the last tree is reached, and then that
            // row is drawn.
            int iWidthTotal = 0;
            int iHeigth = 0;
            int iTempMaxWidth =0;
            int StartAt = 0;
            int EndAt = 0;
            
            
            for (iTemp = 0; iTemp < iFibonacciheapCount; iTemp = iTemp + 1)
            {
                if (MyFibonacciheap[iTemp].bIsDone == false)
                {
                    iWidthTotal = iWidthTotal + MyFibonacciheap[iTemp].iMaxWidth;
                    iHeigth = Math.Max(MyFibonacciheap[iTemp].iMaxHeight, iHeigth);
                    // The rectangle list is reallocated and iRect cleared each time a tree is
                    // counted, so only the current row's rectangles reach DrawTreeGraphB.
                    sRect = new Rect_[iFibonacciheapCount];
                    iRect = 0;
                    
                    // Example with widths 300, 400 and 200: at the third tree the total is 900, so
                    // EndAt=1 and trees 0-1 form a row. iTemp returns to 1, the loop moves to tree
                    // 2 with the total reset, and as the last tree it forms a row of its own.
                    if (iWidthTotal > 800 || iTemp== (iFibonacciheapCount - 1))
                    {
                        if (iTemp != (iFibonacciheapCount - 1) || iWidthTotal > 800)
                        {
                            EndAt = iTemp - 1;
                        }
                        else
                        {
                            EndAt = iTemp;
                        }
                        // A tree that passes 800 with no drawn tree before it in the row starts
                        // the row and takes it alone.
                        if(iWidthTotal > 800 && iWidthTotal == MyFibonacciheap[iTemp].iMaxWidth)
                        {
                            StartAt = iTemp;
                            EndAt = iTemp;
                        }
                        // The row buffers are rebuilt for each row, starting from the StartAt
                        // tree.
                        MYTempGraphInfo = null;
                        MyTempLineInfo = null;
                        // Default drawing width for the row.
                        int iH = 800;
                        iTempMaxWidth = 0;
                        // If StartAt names a tree marked done, it adds no label and no nodes, and
                        // the row starts at x=0 with the trees after it.
                        if (MyFibonacciheap[StartAt].bIsDone == false)
                        {
                            // These are the tree's own arrays. The first Array.Resize below
                            // allocates a new array, so the appended copies never land in the
                            // tree's stored GraphInfo or MyLineInfo.
                            MYTempGraphInfo = MyFibonacciheap[StartAt].GraphInfo;
                            MyTempLineInfo = MyFibonacciheap[StartAt].MyLineInfo;
                            iTextInfo = iTextInfo + 1;
                            Array.Resize(ref sTextInfo, iTextInfo);
                            // Labels sit 15 above the row's bottom edge, centred on the tree. For
                            // orders 1 to 4 a FullSolution link is added and the label moves to
                            // the tree's left edge.
                            sTextInfo[iTextInfo - 1].PosY = iHeigth - 15;
                            sTextInfo[iTextInfo - 1].PosX = MyFibonacciheap[StartAt].iMaxWidth / 2;
                            sTextInfo[iTextInfo - 1].Text = "B" + MyFibonacciheap[StartAt].iHeapType.ToString();
                            if (MyFibonacciheap[StartAt].iHeapType >=1 && MyFibonacciheap[StartAt].iHeapType <= 4)
                            {
                                sTextInfo[iTextInfo - 1].Text = sTextInfo[iTextInfo - 1].Text + "<a  href =\"FibonacciHeapFull.aspx?HeapFullSolution=" + MyFibonacciheap[StartAt].sTotalElement + "\" target =\"_blank\" > FullSolution </a>";
                                sTextInfo[iTextInfo - 1].PosX = 15;
                            }
                            
                            iTempMaxWidth = MyFibonacciheap[StartAt].iMaxWidth;
                        }
                        if (EndAt == StartAt)
                        {
                            // A tree alone in its row wider than 800 widens the drawing area to fit.
                            iH = Math.Max(iTempMaxWidth, iH);
                        }

                        // The first tree's rectangle starts at x=0. IsUpdated carries
                        // UpdateRectagle, which DeleteElemet sets on split-off trees.
                        sRect[iRect].PosX = 0;
                        sRect[iRect].PosY = 0;
                        sRect[iRect].width = iTempMaxWidth;
                        sRect[iRect].Height = iHeigth;
                        sRect[iRect].IsUpdated = MyFibonacciheap[StartAt].UpdateRectagle;
                        iRect++;
                        
                        int itempcount = 0;

                        // The rest of the row follows at x offset iTempMaxWidth, the width used so
                        // far; trees marked done add nothing.
                        for (int i = StartAt + 1; i <= EndAt; i++)
                        {
                            if (MyFibonacciheap[i].bIsDone == false)
                            {
                                sRect[iRect].PosX = iTempMaxWidth;
                                sRect[iRect].PosY = 0;
                                sRect[iRect].width = MyFibonacciheap[i].iMaxWidth ;
                                sRect[iRect].Height = iHeigth;
                                sRect[iRect].IsUpdated = MyFibonacciheap[i].UpdateRectagle;
                                iRect++;

                                iTextInfo = iTextInfo + 1;
                                Array.Resize(ref sTextInfo, iTextInfo);
                                sTextInfo[iTextInfo - 1].Text = "B" + MyFibonacciheap[i].iHeapType.ToString();
                                sTextInfo[iTextInfo - 1].PosY = iHeigth - 15;
                                sTextInfo[iTextInfo - 1].PosX = MyFibonacciheap[i].iMaxWidth / 2 + iTempMaxWidth;
                                if (MyFibonacciheap[i].iHeapType >= 1 && MyFibonacciheap[i].iHeapType <= 4)
                                {
                                    sTextInfo[iTextInfo - 1].Text = sTextInfo[iTextInfo - 1].Text + "<a  href =\"FibonacciHeapFull.aspx?HeapFullSolution=" + MyFibonacciheap[i].sTotalElement + "\" target =\"_blank\" > FullSolution </a>";
                                    sTextInfo[iTextInfo - 1].PosX = iTempMaxWidth + 10;
                                }

                                itempcount = MyFibonacciheap[i].iGraphCount;
                                int iPos = 0;
                                if(MYTempGraphInfo != null)
                                {
                                    iPos = MYTempGraphInfo.Length;
                                }
                                
                                // Array.Resize on a null array creates a new one, so this also
                                // works when StartAt added nothing.
                                Array.Resize(ref MYTempGraphInfo,iPos + itempcount);
                                for (int j = 0; j < MyFibonacciheap[i].iGraphCount; j++)
                                {
                                    MYTempGraphInfo[iPos + j].PosX = MyFibonacciheap[i].GraphInfo[j].PosX + iTempMaxWidth;
                                    MYTempGraphInfo[iPos + j].PosY = MyFibonacciheap[i].GraphInfo[j].PosY;
                                    MYTempGraphInfo[iPos + j].Element = MyFibonacciheap[i].GraphInfo[j].Element;
                                    MYTempGraphInfo[iPos + j].ClassName = MyFibonacciheap[i].GraphInfo[j].ClassName;
                                }

                                itempcount = MyFibonacciheap[i].iLineCount;
                                iPos = 0;
                                if (MyTempLineInfo != null)
                                {
                                    iPos = MyTempLineInfo.Length;
                                }
                                Array.Resize(ref MyTempLineInfo, iPos + itempcount);
                                for (int j = 0; j < MyFibonacciheap[i].iLineCount; j++)
                                {
                                    MyTempLineInfo[iPos +j].FirstX = MyFibonacciheap[i].MyLineInfo[j].FirstX + iTempMaxWidth;
                                    MyTempLineInfo[iPos +j].FirstY = MyFibonacciheap[i].MyLineInfo[j].FirstY;
                                    MyTempLineInfo[iPos +j].SecondX = MyFibonacciheap[i].MyLineInfo[j].SecondX + iTempMaxWidth;
                                    MyTempLineInfo[iPos +j].SecondY = MyFibonacciheap[i].MyLineInfo[j].SecondY;
                                }

                                // Moves the offset so the next tree sits to the right of this one.
                                iTempMaxWidth = iTempMaxWidth + MyFibonacciheap[i].iMaxWidth ;

                            }
                        }

                        Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                        Matrixstring = Matrixstring + ClsDrawTreeGraph.DrawTreeGraphB(MYTempGraphInfo, MyTempLineInfo, sRect,sTextInfo, iH, iHeigth);
                       
                        Matrixstring = Matrixstring + "</table >";
                        // The next row starts after the last tree drawn. Setting iTemp to EndAt
                        // makes the loop's increment resume at EndAt+1, so a tree that overflowed
                        // is counted again as the start of the next row.
                        StartAt = EndAt+1;

                        iWidthTotal = 0;
                        iHeigth = 0;
                        iTemp = EndAt;
                    }
                   
                }
                // Labels are added only while a row is emitted within this same pass, so resetting
                // here starts each row's label list from zero.
                iTextInfo = 0;
            }
            // Holds everything added since Matrixstring was last reset, whether by this call or by
            // earlier calls in update mode.
            return Matrixstring;
        }
        /// <summary>
        /// Follows the last child down to a leaf, adding one to iHeight for each node on the way,
        /// root included.
        /// </summary>
        private static sBinomialHeapInfo_ FindRightMostLeaf(sBinomialHeapInfo_ MyHeap)
        {
            iHeight++;
            if (MyHeap.iChildCount > 0)
            {
                MyHeap = FindRightMostLeaf(MyHeap.SChild[MyHeap.iChildCount - 1]);
            }

            return MyHeap;
        }
        /// <summary>
        /// Same walk, but through the first child each time.
        /// </summary>
        private static sBinomialHeapInfo_ FindLeftMostLeaf(sBinomialHeapInfo_ MyHeap)
        {
            iHeight++;
            if (MyHeap.iChildCount > 0)
            {
                MyHeap = FindLeftMostLeaf(MyHeap.SChild[0]);
            }

            return MyHeap;
        }
        /// <summary>
        /// Places nodes by climbing from a leaf. The leaf is recorded at (Width, Height), a parent
        /// goes 50 higher at the x of the child it is reached from, and siblings go to the left, 50
        /// apart on the same row. Each node keeps SPosX, SPosY and IsTraversed: GraphLines later
        /// reads the positions, and the flag stops a node being recorded twice. A root reached
        /// through a parent call is recorded at the position passed in.
        /// </summary>
        private static void DrawTree(sBinomialHeapInfo_ MyHeap, int Width,int Height)
        {
            if (MyHeap.SParent == null)
            {
                MyHeap.SPosX = Width;
                MyHeap.SPosY = Height;
                AddGraphElement(Width, Height, MyHeap);
                return;
            }

            // Only a first child reaches here, and its parent is placed directly above it. If the
            // parent is already traversed, nothing is done.
            if (MyHeap.sLeftSibling == null)
            {
                if (MyHeap.SParent.IsTraversed == false )
                {
                    if(MyHeap.IsTraversed ==false)
                    {
                        AddGraphElement(Width, Height, MyHeap);
                    }
                    MyHeap.SPosX = Width;
                    MyHeap.SPosY = Height;
                    MyHeap.IsTraversed = true;
                    DrawTree(MyHeap.SParent, MyHeap.SPosX, Height - 50);
                }
                 
            }
            else if (MyHeap.sLeftSibling != null)
            {
                // A node with left siblings: record it, draw a single child straight below it,
                // then walk left through the siblings.
                AddGraphElement(Width, Height, MyHeap);
                MyHeap.IsTraversed = true;
                MyHeap.SPosX = Width;
                MyHeap.SPosY = Height;
                if(MyHeap.iChildCount == 1 && MyHeap.SChild[0].IsTraversed == false)
                {
                    AddGraphElement(MyHeap.SPosX, MyHeap.SPosY + 50, MyHeap.SChild[0]);
                    MyHeap.SChild[0].IsTraversed = true;
                    MyHeap.SChild[0].SPosX = MyHeap.SPosX;
                    MyHeap.SChild[0].SPosY = MyHeap.SPosY + 50;
                }
                // The walk moves left one sibling at a time, each 50 further left on this node's
                // row.
                bool bCheck = true;
                sBinomialHeapInfo_ MyTempHeap = MyHeap.sLeftSibling;
                MyTempHeap.SPosX = MyHeap.SPosX - 50;
                MyTempHeap.SPosY = MyHeap.SPosY ;
                while (bCheck)
                {
                    bCheck = false;
                    // A sibling with two or more children is laid out from its rightmost leaf;
                    // the climb from there comes back through it and goes on along this row.
                    if (MyTempHeap.iChildCount > 1 && MyTempHeap.SChild[0].IsTraversed == false)
                    {
                        iHeight = 0;
                        sBinomialHeapInfo_ Y = FindRightMostLeaf(MyTempHeap);
                        // The sibling's rightmost leaf belongs iHeight-1 levels below the sibling.
                        DrawTree(Y, MyTempHeap.SPosX, MyTempHeap.SPosY + (iHeight - 1) * 50);
                        return;
                    }
                    AddGraphElement(MyTempHeap.SPosX, MyTempHeap.SPosY, MyTempHeap);
                    MyTempHeap.IsTraversed = true;
                    // A single child goes directly below; nodes with more children take the branch
                    // above instead.
                    if (MyTempHeap.iChildCount == 1 && MyTempHeap.SChild[0].IsTraversed == false)
                    {
                        AddGraphElement(MyTempHeap.SPosX, MyTempHeap.SPosY + 50, MyTempHeap.SChild[0]);
                        MyTempHeap.SChild[0].IsTraversed = true;
                        MyTempHeap.SChild[0].SPosX = MyTempHeap.SPosX;
                        MyTempHeap.SChild[0].SPosY = MyTempHeap.SPosY + 50;
                    }
                    if (MyTempHeap.sLeftSibling != null)
                    {
                        int iX = MyTempHeap.SPosX - 50;
                        MyTempHeap = MyTempHeap.sLeftSibling;
                        MyTempHeap.SPosX = iX;
                        MyTempHeap.SPosY = MyHeap.SPosY;
                        bCheck = true;
                    }

                }
                // After the leftmost sibling, the climb moves to the parent, placed 50 above at
                // that sibling's x.
                DrawTree(MyTempHeap.SParent, MyTempHeap.SPosX, MyHeap.SPosY-50);
                
            }
        }
        /// <summary>
        /// Appends one drawn node to the tree at iCurrentHeap and stores its index on the node as
        /// GraphId. ModifiyElement and the Move methods use GraphId to change the drawn value and
        /// style without a new layout.
        /// </summary>
        private static void AddGraphElement(int X,int Y, sBinomialHeapInfo_ MyHeap)
        {
            MyFibonacciheap[iCurrentHeap].iGraphCount++;
            int iCount = MyFibonacciheap[iCurrentHeap].iGraphCount;
            Array.Resize(ref MyFibonacciheap[iCurrentHeap].GraphInfo, iCount);
            MyFibonacciheap[iCurrentHeap].GraphInfo[iCount-1].PosX = X;
            MyFibonacciheap[iCurrentHeap].GraphInfo[iCount - 1].PosY = Y;
            MyFibonacciheap[iCurrentHeap].GraphInfo[iCount - 1].Element = MyHeap.ivalue;
            MyHeap.GraphId = iCount - 1;
        }
        /// <summary>
        /// Depth-first, adds one line per parent-child edge, from the parent's point moved 15 down
        /// to the child's point moved 15 up. It needs the positions DrawTree left on the nodes; a
        /// tree of n nodes gets n-1 lines.
        /// </summary>
        private static void GraphLines (sBinomialHeapInfo_ MyHeap)
        {
            for (int i=0; i < MyHeap.iChildCount;i++)
            {
                MyFibonacciheap[iCurrentHeap].iLineCount++;
                int iCount = MyFibonacciheap[iCurrentHeap].iLineCount;
                Array.Resize(ref MyFibonacciheap[iCurrentHeap].MyLineInfo, iCount);
                MyFibonacciheap[iCurrentHeap].MyLineInfo[iCount - 1].FirstX = MyHeap.SPosX;
                MyFibonacciheap[iCurrentHeap].MyLineInfo[iCount - 1].FirstY = MyHeap.SPosY+15;
                MyFibonacciheap[iCurrentHeap].MyLineInfo[iCount - 1].SecondX = MyHeap.SChild[i].SPosX;
                MyFibonacciheap[iCurrentHeap].MyLineInfo[iCount - 1].SecondY = MyHeap.SChild[i].SPosY - 15;
                GraphLines(MyHeap.SChild[i]);

            }
        }
        /// <summary>
        /// Searches the trees not marked done, in array order, and stops at the first match.
        /// Position stays -1 when nothing is found. With duplicate values, only the first match is
        /// returned.
        /// </summary>
        private static sBinomialHeapInfo_ FindElement(int value,out int Position)
        {
            sBinomialHeapInfo_ MyHeap = null;
            
            // The flag must be cleared first, because the recursive overload does nothing while it
            // is set.
            bIsElementFound = false;
            Position = -1;
            for (int i = 0; i < MyFibonacciheap.Length; i++)
            {
                if (bIsElementFound == true)
                {
                    break;
                }
                MyHeap = MyFibonacciheap[i].bIsDone ? null : FindElement(MyFibonacciheap[i].MyHeap, value);
                if(bIsElementFound == true)
                {
                    Position = i;
                }
            }
            return MyHeap;
        }
        /// <summary>
        /// Looks up NewValue, then removes the root of the tree that holds it, not the matched
        /// node. Each child of that root becomes a tree of its own, appended with UpdateRectagle
        /// set, and the old tree is marked done. The "-∞" text matches the flow ModifiyElement
        /// describes with bDeleteElement, where the value is first moved toward the root.
        /// </summary>
        public static string DeleteElemet(int NewValue)
        {
            Matrixstring = "";
            int iPosition = -1;
            FindElement(NewValue, out iPosition);
            if (iPosition == -1)
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Element " + NewValue.ToString() + " not found",iArraySize,"ErrorElement");
                Matrixstring = Matrixstring + "</table >";
                return Matrixstring;
            }
            // Marking the tree done hides it from later searches and from the row loop.
            MyFibonacciheap[iPosition].bIsDone = true;
            if (MyFibonacciheap[iPosition].MyHeap.iChildCount != 0)
            {
                sBinomialHeapInfo_[] SBinomialHeapInfo = MyFibonacciheap[iPosition].MyHeap.SChild;
                // SChild.Length equals iChildCount, so a root with 3 children adds 3 trees.
                iFibonacciheapCount = iFibonacciheapCount + SBinomialHeapInfo.Length;
                Array.Resize(ref MyFibonacciheap, iFibonacciheapCount);
                for (int i = 0; i < SBinomialHeapInfo.Length; i++)
                {
                    MyFibonacciheap[iFibonacciheapCount - SBinomialHeapInfo.Length + i] = new sHeapInfo_();
                    MyFibonacciheap[iFibonacciheapCount - SBinomialHeapInfo.Length + i].MyHeap = SBinomialHeapInfo[i];
                    // Clearing SParent makes each child a root for DrawTree and Move_TowardRoot;
                    // its sibling links stay as they were.
                    MyFibonacciheap[iFibonacciheapCount - SBinomialHeapInfo.Length + i].MyHeap.SParent = null;
                    MyFibonacciheap[iFibonacciheapCount - SBinomialHeapInfo.Length + i].UpdateRectagle = true;
                    // A child with c children becomes a tree of order c and is labelled Bc.
                    MyFibonacciheap[iFibonacciheapCount - SBinomialHeapInfo.Length + i].iHeapType = SBinomialHeapInfo[i].iChildCount;
                }
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Now remove the Root element <b>-\u221e</>",iArraySize,"INFO2");
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Whole heap below  root node will divide into Fibonacci Trees. ", iArraySize,cMatrixDesign.sHeadingColor[2]);
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("There will be Total  <b>" + SBinomialHeapInfo.Length.ToString() + "</b> Fibonacci Tree. Marked Pink",iArraySize,cMatrixDesign.sHeadingColor[4]);
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("After this again we will perform Merge operation ",iArraySize,cMatrixDesign.sHeadingColor[4]);
                Matrixstring = Matrixstring + "</table>";
                // Lays out only the new trees; the others keep their positions.
                UpdateGraphLine(iFibonacciheapCount - SBinomialHeapInfo.Length);
                bIsUpdatingelement = true;
                // In update mode FibonacciHeap appends the rows to Matrixstring and returns it, so
                // the explanation above is kept.
                Matrixstring = FibonacciHeap("");
                bIsUpdatingelement = false;
            }
            else
            {
                // A root with no children is a lone B0 tree, and marking it done is all the
                // removal needs.
                MyFibonacciheap[iPosition].bIsDone = true;
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("This is B<sub>0</sub> Tree simply remove it.", iArraySize,"INFO2");
                Matrixstring = Matrixstring + "</table>";
            }

            return Matrixstring;
        }
        /// <summary>
        /// Finds OldValue with the same search as FindElement and sets it to NewValue. It then
        /// swaps the value up if it got smaller, or down otherwise, and redraws after the change
        /// and after each swap. With bDeleteElement the step-by-step part is dropped, so the output
        /// keeps only the first drawing, a link to the full steps and the final heap.
        /// </summary>
        public static string ModifiyElement(int OldValue,int NewValue, bool bDeleteElement =false)
        {
            string sDeleteString = "";
            Matrixstring = "";
            sBinomialHeapInfo_ Helement = null;
            // Reset so the recursive search runs.
            bIsElementFound = false;
            int iPosition = -1;
            for (int i = 0; i < MyFibonacciheap.Length; i++)
            {
                if (bIsElementFound == true)
                {
                    break;
                }
                Helement = MyFibonacciheap[i].bIsDone ? null : FindElement(MyFibonacciheap[i].MyHeap, OldValue);
                if (bIsElementFound == true)
                {
                    iPosition = i;
                }
            }
            if (bIsElementFound == true)
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";

                if (bDeleteElement)
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("For deletion first set element to be deleted some minimum value like <b>-\u221e</b> ", iArraySize, cMatrixDesign.sHeadingColor[4]);
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Then Move <b>-\u221e</b> to the root", iArraySize, cMatrixDesign.sHeadingColor[2]);
                }
                else
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Update the element value from " + OldValue.ToString() + " to " + NewValue.ToString(), iArraySize, cMatrixDesign.sHeadingColor[4]);
                }
                    Matrixstring = Matrixstring + "</table >";
                   
                // Only the value changes; node links and stored positions stay, and GraphId points
                // at this node's drawn entry.
                Helement.ivalue = NewValue;
                MyFibonacciheap[iPosition].GraphInfo[Helement.GraphId].Element = NewValue;
                // The class name marks the changed node for this one redraw and is cleared right
                // after it.
                MyFibonacciheap[iPosition].GraphInfo[Helement.GraphId].ClassName = "SVGCircleLeaf";

                bIsUpdatingelement = true;
                FibonacciHeap("");
                bIsUpdatingelement = false;
                MyFibonacciheap[iPosition].GraphInfo[Helement.GraphId].ClassName = "";
                if (bDeleteElement)
                {
                    // Snapshot of the text up to and including the first redraw; it is put back in
                    // front at the end.
                    sDeleteString = Matrixstring;
                }
                // Equal values take the downward branch, where a swap happens only if a child is
                // smaller.
                if (OldValue > NewValue)
                {
                    Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("since new value is less than old value, we will traverse upward toward root.",iArraySize,"INFO5");
                    Matrixstring = Matrixstring + "</table >";
                }
                else
                {
                    Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("since new value is more than old value ,we will traverse downward toward child",iArraySize, "INFO5");
                    Matrixstring = Matrixstring + "</table >";
                }
                if (OldValue > NewValue)
                { 
                    Move_TowardRoot(Helement, iPosition, NewValue);
                }
                else
                {
                    Move_TowardChild(Helement, iPosition, NewValue);
                }
            }
            else
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Element " + OldValue.ToString() + " not found",iArraySize,"ErrorElement");
                Matrixstring = Matrixstring + "</table >";
            }
            if (bDeleteElement)
            {
                // Drops everything added since the snapshot, including the swap steps or the
                // not-found text.
                Matrixstring = "";
            }
            Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
            if (bDeleteElement)
            {
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Now Fibonacci Heap is ready for deletion <a  class = \"INFO5\" href = \"FibonacciHeapModifyElement.aspx?HeapModifyElement=" + sHeapArray + "_" + OldValue.ToString() + "_" + NewValue.ToString() + "\" target =\"_blank\" > Full Solution</a>", iArraySize,cMatrixDesign.sHeadingColor[4]);
            }
            else
            {
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Final Fibonacci Heap  ", iArraySize,"FinalAnswerHeading");
            }
            Matrixstring = Matrixstring + "</table>";

            // Final drawing of the heap as it now stands.
            bIsUpdatingelement = true;
            FibonacciHeap("");
            bIsUpdatingelement = false;

            if (bDeleteElement)
            {
                Matrixstring = sDeleteString + Matrixstring;
            }
            return Matrixstring;
        }
        /// <summary>
        /// Compares against the smallest child. The new value moves down while that child is
        /// smaller, and each swap is redrawn.
        /// </summary>
        private static void Move_TowardChild (sBinomialHeapInfo_ Helement, int HeapPos, int NewValue)
        {
            if (Helement.iChildCount > 0)
            {
                // The smallest child is the one to compare with, so that heap order holds.
                sBinomialHeapInfo_ MinChild = Helement.SChild.OrderBy(c => c.ivalue).First();
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Check wheather left element value is less than new value ,if yes swap them.",iArraySize,"TextInfo");
                // Strict test: a child equal to the new value stays put.
                if (MinChild.ivalue < NewValue)
                {
                    sBinomialHeapInfo_ HTemp = MinChild;
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Since Left child element value is " + HTemp.ivalue.ToString() + "  is less than new value " + NewValue.ToString() + " so  swap them.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                    // Values are swapped, not nodes, so each GraphId still names the same drawn
                    // position. Example: a node raised to 9 with children 4 and 6 takes 4, that
                    // child takes 9, and the walk goes on from there.
                    Helement.ivalue = HTemp.ivalue;
                    HTemp.ivalue = NewValue;
                    MyFibonacciheap[HeapPos].GraphInfo[Helement.GraphId].Element = Helement.ivalue;
                    MyFibonacciheap[HeapPos].GraphInfo[HTemp.GraphId].Element = HTemp.ivalue;
                    MyFibonacciheap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "SVGMODNEW";
                    MyFibonacciheap[HeapPos].GraphInfo[HTemp.GraphId].ClassName = "SVGMODNEW";

                   
                    bIsUpdatingelement = true;
                    FibonacciHeap("");
                    bIsUpdatingelement = false;
                    MyFibonacciheap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "";
                    MyFibonacciheap[HeapPos].GraphInfo[HTemp.GraphId].ClassName = "";
                    // Recurses from the child that now holds NewValue.
                    Move_TowardChild(MinChild, HeapPos, NewValue);
                }
                else
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Left child element value is " + MinChild.ivalue.ToString() +" is more than new value"+ NewValue.ToString() + " so  procedure stops.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                }

            }
            else
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("We have reached to the Bottom of Heap therefore procedure stops.", iArraySize,"TextInfo");
                Matrixstring = Matrixstring + "</table >";
            }
        }
        /// <summary>
        /// Moves NewValue up while the parent's value is larger, swapping values and redrawing
        /// after each swap with both nodes highlighted. Example: a leaf lowered from 9 to 2 under
        /// parent 4, which sits under root 1. Since 4&gt;2, the leaf takes 4 and the parent takes
        /// 2; 1&gt;2 is false, so the walk stops.
        /// </summary>
        private static void Move_TowardRoot(sBinomialHeapInfo_ Helement, int HeapPos, int NewValue)
        {
            if (Helement.SParent != null)
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Check wheather parent element value is more than new value ,if yes swap them.",iArraySize,"TextInfo");
                // Strict test: an equal parent stops the walk.
                if (Helement.SParent.ivalue > NewValue)
                {
                    sBinomialHeapInfo_ HTemp = Helement.SParent;
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Parent element value is " + HTemp.ivalue.ToString() + " which is more than new value " + NewValue.ToString() + " so  swap them.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                    Helement.ivalue = HTemp.ivalue;
                    HTemp.ivalue = NewValue;
                    MyFibonacciheap[HeapPos].GraphInfo[Helement.GraphId].Element = Helement.ivalue;
                    MyFibonacciheap[HeapPos].GraphInfo[HTemp.GraphId].Element = HTemp.ivalue;
                    MyFibonacciheap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "SVGMODNEW";
                    MyFibonacciheap[HeapPos].GraphInfo[HTemp.GraphId].ClassName = "SVGMODNEW";

                    
                    bIsUpdatingelement = true;
                    FibonacciHeap("");
                    bIsUpdatingelement = false;
                    MyFibonacciheap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "";
                    MyFibonacciheap[HeapPos].GraphInfo[HTemp.GraphId].ClassName = "";
                    // Continues from the parent, which now holds NewValue.
                    Move_TowardRoot(Helement.SParent, HeapPos, NewValue);
                }
                else
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Parent element value is " + Helement.SParent.ivalue.ToString() +" is less than new value "+ NewValue.ToString() + " so procedure stops.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                }

            }
            else
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("We have reached to the root therefore procedure stops.", iArraySize, "TextInfo");
                Matrixstring = Matrixstring + "</table >";
            }
        }
        /// <summary>
        /// Pre-order depth-first search: the node itself first, then each child in order, stopping
        /// as soon as bIsElementFound is set. A child whose value matches is returned directly,
        /// without recursing into it. Callers pass roots of trees not marked done.
        /// </summary>
        private static sBinomialHeapInfo_ FindElement(sBinomialHeapInfo_ MyHeap, int OldValue)
        {
            sBinomialHeapInfo_ HTempheap = null;
            
            if (MyHeap != null && bIsElementFound == false)
            {
                if (MyHeap.ivalue == OldValue)
                {
                    HTempheap = MyHeap;
                    bIsElementFound = true;
                }
            }
            // If the node itself matched, the child loop is skipped and the node is returned.
            if (bIsElementFound == false)
            {
                for (int i = 0; i < MyHeap.iChildCount; i++)
                {
                    if (bIsElementFound == true)
                    {
                        break;
                    }
                    if (MyHeap.SChild[i].ivalue != OldValue)
                    {
                        HTempheap = FindElement(MyHeap.SChild[i], OldValue);
                    }
                    else
                    {
                        bIsElementFound = true;
                        HTempheap = MyHeap.SChild[i];
                        break;
                    }
                }
            }
            return HTempheap;
        }
        /// <summary>
        /// Post-order walk that clears IsTraversed on every node, so DrawTree will record each node
        /// again.
        /// </summary>
        private static void ResetTree(sBinomialHeapInfo_ MyHeap)
        {
            for (int i = 0; i < MyHeap.iChildCount; i++)
            {
                ResetTree(MyHeap.SChild[i]);
            }
            MyHeap.IsTraversed = false;
        }
    }
}
