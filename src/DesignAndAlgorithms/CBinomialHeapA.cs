/*
 * Builds a binomial heap from a comma-separated list of integers and renders each step as HTML
 * tables and tree drawings. The item count is written in binary, and each set bit i yields a tree
 * of order i that takes the next 2^i input values, built by linking pairs with MergeHeap.
 * FindLeftMostLeaf, DrawTree, AddGraphElement and GraphLines then give every node a position and
 * record node and edge drawings per tree, and the last part of BinomialHeap packs the trees into
 * rows for ClsDrawTreeGraph. All state is static and shared: ModifiyElement and DeleteElemet work
 * on the trees left by the last full BinomialHeap call, and redraw them by calling it again with
 * bIsUpdatingelement set.
 */
using System;
using System.Linq;

namespace DesignAndAlgorithms
{
  /// <summary>
  /// Every field is static, so all calls share one heap: a full BinomialHeap call builds it, and
  /// later ModifiyElement or DeleteElemet calls change and redraw that same heap. Two callers using
  /// the class at once would overwrite each other's state.
  /// </summary>
  public static  class CBinomialHeapA
    {
        /// <summary>
        /// Number of input values, set by Initalize. It is also passed to
        /// cMatrixDesign.GenerateText with every message.
        /// </summary>
        private static int iArraySize;
        /// <summary>
        /// Input values in input order. Trees take them from the front, lowest order first.
        /// </summary>
        private static int[] ArrBinomialHeap;
        /// <summary>
        /// Depth counter: FindLeftMostLeaf adds one per level it visits, so it must be zeroed
        /// before each call whose depth is read.
        /// </summary>
        private static int iHeight;
        /// <summary>
        /// Rectangles for the trees of the row being drawn, one per tree. The array is reallocated
        /// and iRect reset for each tree that is not done.
        /// </summary>
        private static Rect_[] sRect;
        private static int iRect;
        /// <summary>
        /// Labels for the current row. iTextInfo is zeroed after each tree in the rendering loop,
        /// so each row's labels replace those of the previous row.
        /// </summary>
        private static TextInfo_[] sTextInfo;
        private static int iTextInfo;
        /// <summary>
        /// One entry per tree, in order of creation. Removed trees stay in the array with bIsDone
        /// set, and trees split off by DeleteElemet are appended at the end.
        /// </summary>
        private static sHeapInfo_[] MyBinomialHeap;
        /// <summary>
        /// Bits of the item count, least significant first; entry i set means a tree of order i
        /// exists.
        /// </summary>
        private static int[] ArrTempHeap;
        /// <summary>
        /// Display indices, reused: first 1..n for the item row, then the exponents for the binary
        /// row.
        /// </summary>
        private static int[] ArrayPos;
        /// <summary>
        /// HTML output built up by every step. Public methods return it, and re-renders append to
        /// it.
        /// </summary>
        private static string Matrixstring;
        /// <summary>
        /// Index of the tree in MyBinomialHeap that AddGraphElement and GraphLines write to. It
        /// must be set before DrawTree runs.
        /// </summary>
        private static int iCurrentHeap;
        /// <summary>
        /// Shared flag for the recursive FindElement. Each search sets it to false before starting,
        /// and once set it stops the walk at every level.
        /// </summary>
        private static bool bIsElementFound;
        /// <summary>
        /// Node and edge drawings for one row, with each tree's x shifted by the widths of the
        /// trees before it.
        /// </summary>
        private static sLineInfo_[] MyTempLineInfo;
        private static GraphInfo_[] MYTempGraphInfo;
        /// <summary>
        /// When true, BinomialHeap skips parsing and building and only redraws the trees already in
        /// MyBinomialHeap.
        /// </summary>
        private static bool bIsUpdatingelement;
        /// <summary>
        /// Input list of the last full build, placed in the ModifiyElement full-solution link.
        /// </summary>
        private static string sHeapArray;
        /// <summary>
        /// Number of entries in MyBinomialHeap, done trees included.
        /// </summary>
        private static int iBinomialHeapCount = 0;
        /// <summary>
        /// Binary text of the item count: first a comma list from DecimalToBinary, then rebuilt by
        /// Initalize as digits, most significant first.
        /// </summary>
        private static string sBinomialDToB = "";

        /// <summary>
        /// Writes the bits of ElementSize least significant first, each followed by a comma; 6
        /// gives "0,1,1,". Zero or a negative value gives an empty string.
        /// </summary>
        private static string DecimalToBinary(int ElementSize)
        {
            string sBinary;

            sBinary = "";
            while (ElementSize>0)
            {
                int iRemainder;
                iRemainder = ElementSize % 2;

                sBinary = sBinary + iRemainder.ToString() + ",";

                // Subtracting the remainder first keeps the division exact, so the value halves
                // each pass: 6 to 3 to 1 to 0.
                ElementSize = (ElementSize - iRemainder) / 2;

            }
            return (sBinary);
        }

        /// <summary>
        /// Returns the shared array itself, so callers see the live trees, including those marked
        /// done.
        /// </summary>
        public static sHeapInfo_[] GetBinomialHeap()
        {
            return MyBinomialHeap;
        }
        /// <summary>
        /// Returns the input list stored by the last full BinomialHeap call.
        /// </summary>
        public static string GetBinomialArray()
        {
            return sHeapArray;
        }
        /// <summary>
        /// Links two trees of the same order into one tree of the next order. The root with the
        /// smaller value becomes the parent, and on equal values B's root wins. The other root is
        /// put first among the parent's children, so the children stay ordered from the highest
        /// order down to the order-0 child at the end.
        /// </summary>
        private static sBinomialHeapInfo_ MergeHeap(sBinomialHeapInfo_ A, sBinomialHeapInfo_ B,int Level)
        {
            if (A.ivalue<B.ivalue)
            {
                A.iChildCount++;
                Array.Resize(ref A.SChild, A.iChildCount);
                Array.Resize(ref B.SChild, B.iChildCount);

                // Shifts the existing children one place right to free slot 0; children [X,Y]
                // become [_,X,Y].
                for (int i = A.iChildCount - 1; i > 0;i--)
                {
                    A.SChild[i] = A.SChild[i - 1];
                }
                
                A.SChild[0] = B;
                B.SParent = A;
                
                // The new first child links to the former first child, so each child's
                // sRightSibling points to the next child and the last child has none.
                if (A.iChildCount>1)
                {
                    B.sRightSibling = A.SChild[1];
                }
               
                return (A);
            }
            else
            {
                // Mirror of the branch above with B as parent, taken when B's value is less than
                // or equal to A's.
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
                return (B);
            }
        }
        /// <summary>
        /// Resets the build state, parses the input and writes the two opening tables: the items
        /// with their positions, and the item count in binary with its powers of two. The input
        /// must be a comma-separated list of integers; an empty or non-numeric item makes int.Parse
        /// throw.
        /// </summary>
        private static void Initalize(string sBinomialHeap)
        {
            // A full build starts outside update mode, with no trees; the caller fills
            // MyBinomialHeap again.
            bIsUpdatingelement = false;
            MyBinomialHeap = null;
            iRect = 0;
            iBinomialHeapCount = 0;
            ArrBinomialHeap = Array.ConvertAll(sBinomialHeap.Split(new char[] { ',' }), int.Parse);
            iArraySize = ArrBinomialHeap.Length;
            sBinomialDToB = DecimalToBinary(iArraySize);
            // DecimalToBinary ends its list with a comma. The text goes through RemoveLastChar
            // before Split, because an empty last item would fail int.Parse.
            cMaths.RemoveLastChar(ref sBinomialDToB);
            ArrTempHeap = Array.ConvertAll(sBinomialDToB.Split(new char[] { ',' }), int.Parse);
            string[] Arr2ndString = new string[ArrTempHeap.Length];
            int[] ArrSolvedString = new int[ArrTempHeap.Length];
            ArrayPos = new int[iArraySize];

            // Shown positions are 1-based.
            for (int i = 0; i < iArraySize;i++)
            {
                ArrayPos[i] = i + 1;
            }

            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Given string has total size " + iArraySize.ToString() + " items as follow", iArraySize, "INFO4");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow(ArrBinomialHeap, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring = Matrixstring + "</table>";

           
            sBinomialDToB = "";
            ArrayPos = new int[ArrTempHeap.Length];

            // Reverses the bits so they read most significant first. For 6 items ArrTempHeap is
            // [0,1,1], so ArrSolvedString becomes [1,1,0] and sBinomialDToB becomes "110", and the
            // rows read 2^2*1=4, 2^1*1=2 and 2^0*0=0.
            for (int i = 0; i < ArrTempHeap.Length;i++)
            {
                ArrayPos[i] = ArrTempHeap.Length - i - 1;
                ArrSolvedString[i]= ArrTempHeap[ArrTempHeap.Length - i - 1];
                sBinomialDToB = sBinomialDToB + ArrSolvedString[i].ToString();
                double Temprt= (ArrSolvedString[i] == 0) ? 0 : Math.Pow(2, (ArrTempHeap.Length - i - 1));

                Arr2ndString[i] = "2<sup>"+ (ArrTempHeap.Length - i - 1).ToString() + "</sup> * "+ ArrSolvedString[i].ToString() + " = " + Temprt.ToString();
            }

            Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Convert total Element <b>" + iArraySize.ToString() + "</b>  to binary form which is " + sBinomialDToB, ArrTempHeap.Length, "INFO4");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow(ArrayPos, 0, -1, -1, "ArrayIndex", "ArrayIndex");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow(ArrSolvedString, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateNumRow(Arr2ndString, 0, -1, -1, "FinalAnswer", "FinalAnswer");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Sum all the value above values which is equal to total element count <b>" + iArraySize.ToString() + "</b>", ArrTempHeap.Length, "INFO3");
            Matrixstring = Matrixstring + "</table>";
        }
        /// <summary>
        /// Lays out again the trees from startPoint onward, as DeleteElemet does for trees split
        /// off a removed root. ResetTree clears the IsTraversed marks the nodes kept from their
        /// earlier layout, because DrawTree skips or stops at nodes that are already marked.
        /// </summary>
        private static void UpdateGraphLine(int startPoint=0)
        {
            for (int j = startPoint; j < iBinomialHeapCount; j++)
            {
                iHeight = 0;
                ResetTree(MyBinomialHeap[j].MyHeap);
                sBinomialHeapInfo_ X = FindLeftMostLeaf(MyBinomialHeap[j].MyHeap);
                X.SPosX = 50;
                X.SPosY = iHeight * 50;
                iCurrentHeap = j;
                DrawTree(X, X.SPosX, X.SPosY);
                // GraphLines reads the positions DrawTree has just set, so it must come second.
                GraphLines(MyBinomialHeap[j].MyHeap);

                // The first drawing added is the leftmost leaf, the deepest node, so its y plus 50
                // gives the tree's height. The width is the x of the last node drawn plus 50.
                MyBinomialHeap[j].iMaxHeight = MyBinomialHeap[j].GraphInfo[0].PosY + 50;
                MyBinomialHeap[j].iMaxWidth = MyBinomialHeap[j].GraphInfo[MyBinomialHeap[j].iGraphCount - 1].PosX + 50;
            }
        }
        /// <summary>
        /// Builds and renders the heap, or in update mode only renders it again.
        /// FullSolutionWithGraph false stops after building the trees and returns an empty string.
        /// FullSolution false swaps the step tables for a short summary with a link. The rendered
        /// HTML is returned, and Matrixstring keeps it for the next step.
        /// </summary>
        public static string BinomialHeap(string sBinomialHeap,bool FullSolution=true,bool FullSolutionWithGraph=true)
        {
            int j, k = 0;
            // Index of the next input value to hand out; each tree takes the next run of values.
            int Msizekey = 0;
            string SDetails = "";

            // The update path relies on MyBinomialHeap and its layouts from an earlier full call.
            // The sBinomialHeap argument is then ignored, and sHeapArray keeps that call's list.
            if (!bIsUpdatingelement)
            {
                // Stored so that later links can repeat this input.
                sHeapArray = sBinomialHeap;
                Initalize(sBinomialHeap);


                // Each set bit i makes one tree of order i holding the next 2^i values. For 6
                // items [a,b,c,d,e,f], B1 gets a,b and B2 gets c,d,e,f.
                for (int i = 0; i < ArrTempHeap.Length; i++)
                {
                    if (ArrTempHeap[i] != 0)
                    {
                        SDetails = SDetails + "B<sub>" + i.ToString() + "</sub>,";
                        iBinomialHeapCount++;
                        Array.Resize(ref MyBinomialHeap, iBinomialHeapCount);
                        MyBinomialHeap[iBinomialHeapCount - 1] = new sHeapInfo_();
                        MyBinomialHeap[iBinomialHeapCount - 1].iHeapType = i;

                        // This is 2^i as an int, for example 8 for i = 3.
                        int n = int.Parse(Math.Pow(2, i).ToString());
                        MyBinomialHeap[iBinomialHeapCount - 1].iTotalElement = new int[n];
                        for (int l = 0; l < n; l++)
                        {
                            MyBinomialHeap[iBinomialHeapCount - 1].iTotalElement[l] = ArrBinomialHeap[Msizekey];
                            MyBinomialHeap[iBinomialHeapCount - 1].sTotalElement += ArrBinomialHeap[Msizekey] + ",";
                            Msizekey++;
                        }
                        cMaths.RemoveLastChar(ref MyBinomialHeap[iBinomialHeapCount - 1].sTotalElement);
                        // k counts trees in step with iBinomialHeapCount; its value feeds the
                        // summary text.
                        k++;
                    }
                }
                sRect = new Rect_[iBinomialHeapCount];
            cMaths.RemoveLastChar(ref SDetails);

                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("There will be Total  <b>"+k.ToString() + "</b> binomial Tree."+ SDetails, iArraySize, "INFO2");
                Matrixstring = Matrixstring + "</table>";
                // Builds each tree of order j in j rounds of pairwise linking. For the values
                // [5,3,8,1], round 0 links 5 and 3 into 3 over 5, and 8 and 1 into 1 over 8. Round
                // 1 links those two into root 1 with children [3 over 5, 8].
                for (int i = 0; i < iBinomialHeapCount; i++)
                {
                    j = MyBinomialHeap[i].iHeapType;
                    int l = 0;
                    int k1 = 1;
                    sBinomialHeapInfo_[] MyHeapTemp;
                    // Sized for the last tree, the largest since the orders ascend; only the first
                    // 2^j slots are filled and read.
                    MyHeapTemp = new sBinomialHeapInfo_[MyBinomialHeap[iBinomialHeapCount - 1].iTotalElement.Length];
                    for (int k2 = 0; k2 < MyBinomialHeap[i].iTotalElement.Length; k2++)
                    {
                        MyHeapTemp[k2] = new sBinomialHeapInfo_();
                        MyHeapTemp[k2].ivalue = MyBinomialHeap[i].iTotalElement[k2];
                    }
                    for (; l < j; l++)
                    {
                        int l1 = 0;
                        // The bound is the number of trees left in this round. Result m goes into
                        // slot m, which is never ahead of the slots 2m and 2m+1 being read, so
                        // writing in place loses nothing.
                        for (int l2 = 0; l2 < MyBinomialHeap[i].iTotalElement.Length / k1; l2 += 2)
                        {

                            MyHeapTemp[l1] = MergeHeap(MyHeapTemp[l2], MyHeapTemp[l2 + 1],l);
                            l1++;

                        }
                        k1 = 2 * k1;
                        // Halving drops the slots of the trees just consumed.
                        Array.Resize(ref MyHeapTemp, MyBinomialHeap[i].iTotalElement.Length / k1);
                    }

                    MyBinomialHeap[i].MyHeap = MyHeapTemp[0];
                }
                // Returning here skips the layout, so the trees have no positions or drawings yet.
                if (FullSolutionWithGraph == false)
                {
                    return "";
                }
                // Lays out each tree. iHeight is zeroed, the deepest leftmost leaf is placed first
                // at x 50 and y 50 times its depth counted from 1, and DrawTree works out the
                // other nodes from there.
                for(int q=0; q < iBinomialHeapCount; q++)
                {

                    iHeight = 0;
                    sBinomialHeapInfo_ X = FindLeftMostLeaf(MyBinomialHeap[q].MyHeap);
                    X.SPosX = 50;
                    X.SPosY = iHeight * 50;
                    iCurrentHeap = q;
                    DrawTree(X, X.SPosX, X.SPosY);
                    GraphLines(MyBinomialHeap[q].MyHeap);

                    MyBinomialHeap[q].iMaxHeight = MyBinomialHeap[q].GraphInfo[0].PosY+50;
                    MyBinomialHeap[q].iMaxWidth = MyBinomialHeap[q].GraphInfo[MyBinomialHeap[q].iGraphCount-1].PosX + 50;

                }
                // The summary replaces the step tables written by Initalize. Its link passes the
                // same input list.
                if (FullSolution==false)
                {
                    Matrixstring = "<table class=\"SolutionTable\">";
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("There will be Total  <b>" + k.ToString() + "</b> binomial Tree." + SDetails, iArraySize, "INFO2");
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("<a  href = \"CBinomialHeap.aspx?HeapSolution="+ sBinomialHeap+ "\" target =\"_blank\" > FullSolution </a>", iArraySize, "INFO3");
                    Matrixstring = Matrixstring + "</table>";
                }
            } 
            // Packs the trees that are not done into rows. Widths add up until they pass 800 or
            // the last tree is reached, and the row is then drawn as one canvas.
            int MaxWidth = 0;
            int MaxHeight = 0;
            int startPos = 0;
            int EndPost = 0;
            for (j=0;j<iBinomialHeapCount;j++)
            {
                if (MyBinomialHeap[j].bIsDone==false)
                {
                    MaxWidth = MaxWidth + MyBinomialHeap[j].iMaxWidth;
                    MaxHeight = Math.Max(MyBinomialHeap[j].iMaxHeight, MaxHeight);
                    // sRect and iRect restart for every tree counted, so at a flush they hold only
                    // the rectangles of that row.
                    sRect = new Rect_[iBinomialHeapCount];
                    iRect = 0;
                  
                    // Example with widths 300, 400 and 200: at the third tree the sum is 900, so
                    // the first two form a row and j steps back, and the third tree alone forms
                    // the next row.
                    if (MaxWidth>800 || j==iBinomialHeapCount-1)
                    {
                        if (j != iBinomialHeapCount-1 || MaxWidth>800)
                        {
                            // Exceeding 800 leaves tree j out of this row, unless it alone passes
                            // 800 (below). Setting j = EndPost makes tree j start the next row.
                            EndPost = j - 1;
                        }
                        else
                        {
                            EndPost = j;
                        }
                        // The sum equals this tree's own width only when no earlier tree was
                        // counted since the last row, so this tree gets a row to itself.
                        if (MaxWidth>800 && MaxWidth==MyBinomialHeap[j].iMaxWidth)
                        {
                            startPos = j;
                            EndPost = j;
                        }
                        // The row's drawing arrays start as the first tree's arrays. Array.Resize
                        // copies into a new array as later trees are appended, so the first tree's
                        // own arrays stay as they are.
                        MYTempGraphInfo = null;
                            MyTempLineInfo = null;
                        int l1 = 800;
                        int l = 0;
                        // A done first tree adds no drawing and no width, and l stays 0.
                        if (MyBinomialHeap[startPos].bIsDone==false)
                        {
                            MYTempGraphInfo = MyBinomialHeap[startPos].GraphInfo;
                            MyTempLineInfo = MyBinomialHeap[startPos].MyLineInfo;
                            // Label under the tree, 15 above the bottom of the row and centred.
                            // Trees of order 1 to 4 also get a full-solution link, and their label
                            // moves near the left edge.
                            iTextInfo++;
                            Array.Resize(ref sTextInfo, iTextInfo);
                            sTextInfo[iTextInfo - 1].PosY = MaxHeight - 15;
                            sTextInfo[iTextInfo - 1].PosX = MyBinomialHeap[startPos].iMaxWidth / 2;
                            sTextInfo[iTextInfo - 1].Text = "B" + MyBinomialHeap[startPos].iHeapType.ToString();
                            if (MyBinomialHeap[startPos].iHeapType>=1 && MyBinomialHeap[startPos].iHeapType <= 4)
                            {
                                sTextInfo[iTextInfo - 1].Text +="<a  href =\"BinomialHeapFull.aspx?HeapFullSolution=" + MyBinomialHeap[startPos].sTotalElement+ "\" target =\"_blank\" > FullSolution </a>";
                                sTextInfo[iTextInfo - 1].PosX = 15;
                            }
                            // l is the running x offset: the total width of the trees placed so
                            // far in the row.
                            l= MyBinomialHeap[startPos].iMaxWidth;
                        }
                        if (EndPost == startPos)
                        {
                            // A tree alone in its row may be wider than 800. The canvas widens to fit it.
                            l1 = Math.Max(l, l1);
                        }
                        // Rectangle of the first tree. IsUpdated marks trees split off by
                        // DeleteElemet.
                        sRect[iRect].PosX = 0;
                        sRect[iRect].PosY = 0;
                        sRect[iRect].width = l;
                        sRect[iRect].Height = MaxHeight;
                        sRect[iRect].IsUpdated = MyBinomialHeap[startPos].UpdateRectagle;
                        iRect++;
                        int ObjCount = 0;
                        // Adds the remaining trees of the row, skipping done ones, each shifted
                        // right by l.
                        for (k = startPos+1; k <= EndPost; k++)
                        {
                            if (MyBinomialHeap[k].bIsDone==false)
                            {
                                sRect[iRect].PosX = l;
                                sRect[iRect].PosY = 0;
                                sRect[iRect].width = MyBinomialHeap[k].iMaxWidth;
                                sRect[iRect].Height = MaxHeight;
                                sRect[iRect].IsUpdated = MyBinomialHeap[k].UpdateRectagle;
                                iRect++;

                                iTextInfo++;
                                Array.Resize(ref sTextInfo, iTextInfo);
                                sTextInfo[iTextInfo - 1].Text = "B" + MyBinomialHeap[k].iHeapType.ToString();
                                sTextInfo[iTextInfo - 1].PosY = MaxHeight - 15;
                                sTextInfo[iTextInfo - 1].PosX = MyBinomialHeap[k].iMaxWidth / 2 + l;
                                if (MyBinomialHeap[k].iHeapType >= 1 && MyBinomialHeap[k].iHeapType <= 4)
                                {
                                    sTextInfo[iTextInfo - 1].Text += "<a  href =\"BinomialHeapFull.aspx?HeapFullSolution=" + MyBinomialHeap[k].sTotalElement + "\" target =\"_blank\" > FullSolution </a>";
                                    sTextInfo[iTextInfo - 1].PosX = l+10;
                                }

                                // Node and line entries are copied field by field with x shifted
                                // by l. y is unchanged because all trees in a row share the same
                                // top edge.
                                ObjCount = MyBinomialHeap[k].iGraphCount;
                                int M = 0;
                                if (MYTempGraphInfo != null)
                                    M = MYTempGraphInfo.Length;
                                Array.Resize(ref MYTempGraphInfo, M + ObjCount);
                                for (int h = 0; h < MyBinomialHeap[k].iGraphCount; h++)
                                {
                                    MYTempGraphInfo[M + h].PosX = MyBinomialHeap[k].GraphInfo[h].PosX+l;
                                    MYTempGraphInfo[M + h].PosY = MyBinomialHeap[k].GraphInfo[h].PosY;
                                    MYTempGraphInfo[M + h].Element = MyBinomialHeap[k].GraphInfo[h].Element;
                                    MYTempGraphInfo[M + h].ClassName = MyBinomialHeap[k].GraphInfo[h].ClassName;
                                }
                                ObjCount = MyBinomialHeap[k].iLineCount;
                                 M = 0;
                                if (MyTempLineInfo != null)
                                    M = MyTempLineInfo.Length;
                                Array.Resize(ref MyTempLineInfo, M + ObjCount);
                                for (int h = 0; h < MyBinomialHeap[k].iLineCount; h++)
                                {
                                    MyTempLineInfo[M + h].FirstX = MyBinomialHeap[k].MyLineInfo[h].FirstX+ l;
                                    MyTempLineInfo[M + h].FirstY = MyBinomialHeap[k].MyLineInfo[h].FirstY;

                                    MyTempLineInfo[M + h].SecondX = MyBinomialHeap[k].MyLineInfo[h].SecondX + l;
                                    MyTempLineInfo[M + h].SecondY = MyBinomialHeap[k].MyLineInfo[h].SecondY;
                                }

                                l = l + MyBinomialHeap[k].iMaxWidth;
                            }

                        }


                        Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";

                        // l1 is the canvas width: 800, or the width of a tree alone in its row if
                        // that is larger.
                        Matrixstring = Matrixstring + ClsDrawTreeGraph.DrawTreeGraphB(MYTempGraphInfo, MyTempLineInfo, sRect, sTextInfo, l1, MaxHeight);
                        Matrixstring = Matrixstring + "</table >";

                        // j is set to EndPost so that the loop's j++ resumes at the first tree not
                        // yet drawn.
                        startPos = EndPost + 1;
                        MaxWidth = 0;
                        MaxHeight = 0;
                        j = EndPost;
                    }
                }
                // Runs after every tree, so labels never carry over to the next row.
                iTextInfo = 0;
            }

            return (Matrixstring);
        }

        /// <summary>
        /// Follows the first child down to the deepest node on the left and adds one to iHeight per
        /// level, root included; a B2 tree gives 3.
        /// </summary>
        private static sBinomialHeapInfo_ FindLeftMostLeaf(sBinomialHeapInfo_ MyHeap)
        {
            iHeight++;
            if (MyHeap.iChildCount>0)
            MyHeap= FindLeftMostLeaf(MyHeap.SChild[0]);
            return (MyHeap);
        }
        /// <summary>
        /// Gives positions to nodes, starting from the leftmost leaf and using IsTraversed so that
        /// no node is added twice. A node with no right sibling climbs to its parent, placed 50
        /// higher at the same x. A node with a right sibling either moves 50 right to that sibling,
        /// or, if its own leftmost leaf is not yet placed, drops to that leaf and climbs back. The
        /// root ends the walk. In a B2 tree with root R and children [A over a, b], a goes to
        /// (50,150), A to (50,100), b to (100,100) and R to (100,50), above its last child.
        /// </summary>
        private static void DrawTree(sBinomialHeapInfo_ MyHeap, int Width, int Height)
        {
            if (MyHeap.SParent == null)
            {
                MyHeap.SPosX = Width;
                MyHeap.SPosY = Height;
                AddGraphElement(Width, Height, MyHeap);
                return;

            }
            else if (MyHeap.sRightSibling == null)
            {
               // The climb stops when the parent is already marked, so each parent is reached only
               // once.
               if (MyHeap.SParent.IsTraversed==false)
                {
                    if (MyHeap.IsTraversed==false)
                    {
                        AddGraphElement(Width, Height, MyHeap);
                    }
                       
                        MyHeap.SPosX = Width;
                    MyHeap.SPosY = Height;
                    MyHeap.IsTraversed = true;
                    DrawTree(MyHeap.SParent, MyHeap.SPosX, Height - 50);
                } 
              
                return;
            }
            else if (MyHeap.sRightSibling != null)
            {
                // iHeight is zeroed so the depth of the leaf below this node can be read
                // afterwards.
                iHeight = 0;
                sBinomialHeapInfo_ Y = FindLeftMostLeaf(MyHeap);

                if (Y != null)
                {
                    if (Y.IsTraversed == true)
                    {
                        if (MyHeap.IsTraversed == false)
                        {
                            AddGraphElement(Width, Height, MyHeap);
                        }
                        MyHeap.SPosX = Width;
                        MyHeap.SPosY = Height;
                        MyHeap.IsTraversed = true;
                        DrawTree(MyHeap.sRightSibling, MyHeap.SPosX + 50, MyHeap.SPosY);
                    }
                    else
                    {
                        // The leaf goes iHeight - 1 levels below this node at the same x; for a
                        // child of order 1 that is one level down.
                        Height = Height + (iHeight - 1) * 50;
                        Y.SPosX = Width;
                        Y.SPosY = Height;
                        Y.IsTraversed = true;
                        AddGraphElement(Width, Height, Y);
                        DrawTree(Y, Y.SPosX, Y.SPosY);
                    }
                }
                else
                {
                    if (MyHeap.IsTraversed == false)
                    {
                        AddGraphElement(Width, Height, MyHeap);
                    }
                    MyHeap.SPosX = Width;
                    MyHeap.SPosY = Height;
                    MyHeap.IsTraversed = true;
                    DrawTree(MyHeap.sRightSibling, MyHeap.SPosX + 50, MyHeap.SPosY);
                }
            }
            return;
        }
        /// <summary>
        /// Appends a drawing of the node to the tree at iCurrentHeap and stores its index in
        /// GraphId. Later value changes use that index to update the drawing.
        /// </summary>
        private static void AddGraphElement(int X,int Y,sBinomialHeapInfo_ MyHeap)
        {
            MyBinomialHeap[iCurrentHeap].iGraphCount++;
            int iGraph = MyBinomialHeap[iCurrentHeap].iGraphCount;
            Array.Resize(ref MyBinomialHeap[iCurrentHeap].GraphInfo, iGraph);
            MyBinomialHeap[iCurrentHeap].GraphInfo[iGraph - 1].PosX = X;
            MyBinomialHeap[iCurrentHeap].GraphInfo[iGraph - 1].PosY = Y;
            MyBinomialHeap[iCurrentHeap].GraphInfo[iGraph - 1].Element = MyHeap.ivalue;
            MyHeap.GraphId = iGraph - 1;
        }
        /// <summary>
        /// Adds one line per parent-child edge, in pre-order, from 15 below the parent's position
        /// to 15 above the child's. The positions must already be set by DrawTree.
        /// </summary>
        private static void GraphLines(sBinomialHeapInfo_ MyHeap)
        {
            for (int i = 0; i < MyHeap.iChildCount;i++)
            {
                MyBinomialHeap[iCurrentHeap].iLineCount++;
                int j = MyBinomialHeap[iCurrentHeap].iLineCount;
                Array.Resize(ref MyBinomialHeap[iCurrentHeap].MyLineInfo, j);
                MyBinomialHeap[iCurrentHeap].MyLineInfo[j - 1].FirstX = MyHeap.SPosX;
                MyBinomialHeap[iCurrentHeap].MyLineInfo[j - 1].FirstY = MyHeap.SPosY + 15;
                MyBinomialHeap[iCurrentHeap].MyLineInfo[j - 1].SecondX = MyHeap.SChild[i].SPosX;
                MyBinomialHeap[iCurrentHeap].MyLineInfo[j - 1].SecondY = MyHeap.SChild[i].SPosY - 15;
                GraphLines(MyHeap.SChild[i]);
            }
        }
        /// <summary>
        /// Searches the trees not marked done, in order, and stops at the first node whose ivalue
        /// matches. Position stays -1 if nothing matches. With duplicate values, only the first
        /// match is found.
        /// </summary>
        private static sBinomialHeapInfo_ FindElement(int value,out int Position)
        {
            sBinomialHeapInfo_ MyHeap = null;
            bIsElementFound = false;
            Position = -1;
            for(int i=0;i<MyBinomialHeap.Length;i++)
            {
                if (bIsElementFound==true)
                {
                    break;
                }
                MyHeap = MyBinomialHeap[i].bIsDone ? null : FindElement(MyBinomialHeap[i].MyHeap, value);
                if (bIsElementFound==true)
                {
                    Position = i;
                }
            }
            return (MyHeap);
        }
        /// <summary>
        /// Removes the root of whichever tree holds NewValue, whatever node the value matched. The
        /// tree is marked done. If its root has children, each child becomes a new tree appended at
        /// the end, the new trees are laid out, and the heap is drawn again. A root with no
        /// children is just marked done.
        /// </summary>
        public static string DeleteElemet(int NewValue)
        {
            Matrixstring = "";
            int Position;
            // Position is -1 for a value that is not present, which is answered as ModifiyElement does.
            FindElement(NewValue, out Position);
            if (Position == -1)
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Element " + NewValue.ToString() + " not found", iArraySize, "ErrorElement");
                Matrixstring = Matrixstring + "</table >";
                return (Matrixstring);
            }
            MyBinomialHeap[Position].bIsDone = true;
            if (MyBinomialHeap[Position].MyHeap.iChildCount!=0)
            {

                // Children run from the highest order down to order 0, so a root of order 3 yields
                // new trees of orders 2, 1 and 0 in that order.
                sBinomialHeapInfo_[] BinomialHeapA = MyBinomialHeap[Position].MyHeap.SChild;
                iBinomialHeapCount = iBinomialHeapCount + BinomialHeapA.Length;
                Array.Resize(ref MyBinomialHeap, iBinomialHeapCount);
                for (int i = 0; i < BinomialHeapA.Length;i++)
                {
                    MyBinomialHeap[iBinomialHeapCount-BinomialHeapA.Length+i] = new sHeapInfo_();
                    MyBinomialHeap[iBinomialHeapCount - BinomialHeapA.Length + i].MyHeap = BinomialHeapA[i];
                    // Clearing SParent makes DrawTree treat the child as a root.
                    MyBinomialHeap[iBinomialHeapCount - BinomialHeapA.Length + i].MyHeap.SParent = null;
                    // These trees are drawn with IsUpdated set, which sets them apart from the
                    // others.
                    MyBinomialHeap[iBinomialHeapCount - BinomialHeapA.Length + i].UpdateRectagle = true;
                    // A subtree's order equals its child count.
                    MyBinomialHeap[iBinomialHeapCount - BinomialHeapA.Length + i].iHeapType = BinomialHeapA[i].iChildCount;
                }

            Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Now remove the Root element <b>-∞</>", iArraySize, "INFO2");
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Whole heap below  root node will divide into binomial Trees. ", iArraySize, cMatrixDesign.sHeadingColor[2]);
            Matrixstring = Matrixstring + cMatrixDesign.GenerateText("There will be Total  <b>" + BinomialHeapA.Length.ToString() + "</b> binomial Tree. Marked Pink", iArraySize, cMatrixDesign.sHeadingColor[4]);
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("After this again we will perform Merge operation ", iArraySize, cMatrixDesign.sHeadingColor[4]);
            Matrixstring = Matrixstring + "</table>";
                // Only the new trees need a layout; the others keep the one they already have.
                UpdateGraphLine(iBinomialHeapCount - BinomialHeapA.Length);
                bIsUpdatingelement = true;
                // The re-render appends its drawings to Matrixstring, after the explanation tables
                // built just above.
                Matrixstring = BinomialHeap("", true, true);
                bIsUpdatingelement = false;
            }
            else
            {
                MyBinomialHeap[Position].bIsDone = true;

                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("This is B<sub>0</sub> Tree simply remove it.", iArraySize, "INFO2");
                Matrixstring = Matrixstring + "</table>";
            }
            return (Matrixstring);
        }
        /// <summary>
        /// Changes the first node holding OldValue to NewValue and draws the heap with that node
        /// highlighted. It then moves the value up if the value decreased, or down otherwise,
        /// drawing after each swap; equal values take the downward path. With bDeleteElement, the
        /// output keeps the first drawing and the final heap but drops the swap steps.
        /// </summary>
        public static string ModifiyElement(int OldValue, int NewValue, bool bDeleteElement = false)
        {
            string DeleteId = "";
            Matrixstring = "";
            sBinomialHeapInfo_ Helement = null;
            // The shared flag must be cleared before the recursive FindElement runs.
            bIsElementFound = false;
            int HeapPos = -1;
            // Same search as FindElement(int, out int): trees not done are searched in order, the
            // first match wins, and HeapPos stays -1 when nothing matches.
            for (int i = 0; i < MyBinomialHeap.Length; i++)
            {
                if (bIsElementFound == true)
                {
                    break;
                }
                Helement = MyBinomialHeap[i].bIsDone ? null : FindElement(MyBinomialHeap[i].MyHeap, OldValue);
                if (bIsElementFound == true)
                {
                    HeapPos = i;
                }

            }
            if (bIsElementFound == true)
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                if (bDeleteElement==false)
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Update the element value from " + OldValue.ToString() + " to " + NewValue.ToString(), iArraySize, cMatrixDesign.sHeadingColor[4]);
                }
                else
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("For deletion first set element to be deleted some minimum value like <b>-∞</b> ", iArraySize, cMatrixDesign.sHeadingColor[4]);
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Then Move <b>-∞</b> to the root", iArraySize, cMatrixDesign.sHeadingColor[2]);
                }
                Matrixstring = Matrixstring + "</table >";
                Helement.ivalue = NewValue;
                // GraphId indexes this node's drawing within tree HeapPos.
                MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].Element = NewValue;
                MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "SVGCircleLeaf";
                // The call in update mode appends a drawing of all trees to Matrixstring. The
                // highlight class is cleared right after, so only this drawing shows it.
                bIsUpdatingelement = true;
                BinomialHeap("");
                bIsUpdatingelement = false;
                MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "";
                if (bDeleteElement==true)
                {
                    // Saves the intro and the first drawing, to be put back in front after the
                    // step text is discarded below.
                    DeleteId = Matrixstring;  
                }
                if (OldValue > NewValue)
                {
                    Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("since new value is less than old value, we will traverse upward toward root.", iArraySize, "INFO5");
                    Matrixstring = Matrixstring + "</table >";
                }
                else
                {
                    Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("since new value is more than old value ,we will traverse downward toward child", iArraySize, "INFO5");
                    Matrixstring = Matrixstring + "</table >";
                }
                if (OldValue > NewValue)
                {
                    Move_TowardRoot(Helement, HeapPos, NewValue);
                }
                else
                {
                    Move_TowardChild(Helement, HeapPos, NewValue);
                }
            }
            else
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Element " + OldValue.ToString() + " not found", iArraySize, "ErrorElement");
                Matrixstring = Matrixstring + "</table >";
           }
            // In delete mode the swap steps are dropped; the message below carries a link built
            // from the input list, OldValue and NewValue.
            if (bDeleteElement==true)
            {
                Matrixstring = "";
            }
            Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
            if (bDeleteElement==false)
            {
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Final Binomial Heap  ", iArraySize, "FinalAnswerHeading");
            }
            else
            {
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Now Binomial Heap is ready for deletion <a  class = \"INFO5\" href = \"BinomialHeapModifyElement.aspx?HeapModifyElement="+sHeapArray+ "_"+OldValue.ToString() + "_" + NewValue.ToString() + "\" target =\"_blank\" > Full Solution</a>", iArraySize, cMatrixDesign.sHeadingColor[2]);

            }

            Matrixstring = Matrixstring + "</table>";
            // The last drawing shows the heap after all swaps; when nothing was found, it shows
            // the heap unchanged.
            bIsUpdatingelement = true;
            BinomialHeap("");
            bIsUpdatingelement = false;
            if (bDeleteElement==true)
            {
                Matrixstring = DeleteId + Matrixstring;
            }
            return (Matrixstring);
        }
        /// <summary>
        /// Moves NewValue down by swapping values with the smallest child. Each swap appends a
        /// fresh drawing with both nodes highlighted.
        /// </summary>
        private static void Move_TowardChild(sBinomialHeapInfo_ Helement, int HeapPos, int NewValue)
        {
            // A leaf ends the walk.
            if (Helement.iChildCount > 0)
            {
                // The smallest child is the one to compare with, so that heap order holds.
                sBinomialHeapInfo_ MinChild = Helement.SChild.OrderBy(c => c.ivalue).First();
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Check wheather left element value is less than new value ,if yes swap them.", iArraySize, "TextInfo");
                // Ties stay in place: a child equal to NewValue is not swapped.
                if (MinChild.ivalue < NewValue)
                {
                    // Swap parent with new element
                    sBinomialHeapInfo_ Td;
                    Td = MinChild;
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Since Left child element value is " + Td.ivalue.ToString() + "  is less than new value " + NewValue.ToString() + " so  swap them.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                    // Values move between nodes while the nodes stay put, so the tree links and
                    // GraphId indexes still hold.
                    Helement.ivalue = Td.ivalue;
                    Td.ivalue = NewValue;
                    MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].Element = Helement.ivalue;
                    MyBinomialHeap[HeapPos].GraphInfo[Td.GraphId].Element = Td.ivalue;
                    MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "SVGMODNEW";
                    MyBinomialHeap[HeapPos].GraphInfo[Td.GraphId].ClassName = "SVGMODNEW";

                    bIsUpdatingelement = true;
                    BinomialHeap("");
                    bIsUpdatingelement = false;
                    MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "";
                    MyBinomialHeap[HeapPos].GraphInfo[Td.GraphId].ClassName = "";
                    // The value now sits in MinChild, so the walk goes on from there.
                    Move_TowardChild(MinChild, HeapPos, NewValue);
                }
                else
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Left child element value is " + MinChild.ivalue.ToString() + " is more than new value" + NewValue.ToString() + " so  procedure stops.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                }
            }
            else
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";

                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("We have reached to the Bottom of Heap therefore procedure stops.", iArraySize, "TextInfo");
                Matrixstring = Matrixstring + "</table >";
            }
        }

        /// <summary>
        /// Moves NewValue up by swapping values with the parent while the parent is larger, drawing
        /// after each swap. On the path 2, 7, 9 from the root, changing 9 to 1 swaps 7 and 1, then
        /// 2 and 1, and reaching the root ends the walk with 1 on top.
        /// </summary>
        private static void Move_TowardRoot(sBinomialHeapInfo_ Helement, int HeapPos, int NewValue)
        {
            if (Helement.SParent != null)
            {
                Matrixstring = Matrixstring + "<table class=\"SolutionTable\">";
                Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Check wheather parent element value is more than new value ,if yes swap them.", iArraySize, "TextInfo");
                // A parent equal to NewValue also stops the walk.
                if (Helement.SParent.ivalue > NewValue)
                {
                    // Swap parent with new element
                    sBinomialHeapInfo_ Td;
                    Td = Helement.SParent;
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Parent element value is " + Td.ivalue.ToString() + " which is more than new value " + NewValue.ToString() + " so  swap them.", iArraySize, "TextInfo");
                    Matrixstring = Matrixstring + "</table >";
                    Helement.ivalue = Td.ivalue;
                    Td.ivalue = NewValue;

                    MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].Element = Helement.ivalue;
                    MyBinomialHeap[HeapPos].GraphInfo[Td.GraphId].Element = Td.ivalue;
                    MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "SVGMODNEW";
                    MyBinomialHeap[HeapPos].GraphInfo[Td.GraphId].ClassName = "SVGMODNEW";

                    bIsUpdatingelement = true;
                    BinomialHeap("");
                    bIsUpdatingelement = false;
                    MyBinomialHeap[HeapPos].GraphInfo[Helement.GraphId].ClassName = "";
                    MyBinomialHeap[HeapPos].GraphInfo[Td.GraphId].ClassName = "";

                    // After the swap the value sits in the parent, so the walk goes on from there.
                    Move_TowardRoot(Helement.SParent, HeapPos, NewValue);
                }
                else
                {
                    Matrixstring = Matrixstring + cMatrixDesign.GenerateText("Parent element value is " + Helement.SParent.ivalue.ToString() + " is less than new value " + NewValue.ToString()+" so procedure stops.", iArraySize, "TextInfo");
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
        /// Pre-order search below MyHeap for OldValue. Callers clear bIsElementFound first; once
        /// set, it stops the loop at every level, and the node found is passed back up through HYy.
        /// When nothing matches, null comes back.
        /// </summary>
        private static sBinomialHeapInfo_ FindElement(sBinomialHeapInfo_ MyHeap, int OldValue)
        {
            sBinomialHeapInfo_ HYy=null;
            if (MyHeap != null )
            {
                if (bIsElementFound == false)
                {
                    if (MyHeap.ivalue==OldValue)
                    {
                        HYy = MyHeap;
                        bIsElementFound = true;
                    }
                }
            }
            if (bIsElementFound==false)
            {
                for (int i = 0; i < MyHeap.iChildCount; i++)
                {
                    if (bIsElementFound==true)
                    {
                        break;
                    }
                    // Each child's value is checked before descending, so a match at a child is
                    // found without a further call.
                    if (MyHeap.SChild[i].ivalue != OldValue)
                    {
                        HYy = FindElement(MyHeap.SChild[i], OldValue);
                    }
                    else
                    {
                        bIsElementFound = true;
                        HYy = MyHeap.SChild[i];
                        break;
                    }
                }
            }
            return (HYy);
        }
        /// <summary>
        /// Clears IsTraversed on every node of the tree, children first.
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
