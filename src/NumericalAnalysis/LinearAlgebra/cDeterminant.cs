/*
 * Computes the determinant of a square matrix by cofactor expansion along the first row, recursing
 * until every minor is 2 by 2, and returns the worked steps as one string of HTML tables and
 * "##"/"$$$"-separated sections. FindDeterminant drives the work: GenerateMinorMarix builds a tree
 * of TraversedCell_ nodes and also files each node in MyMatrixStrings by depth, UpdateSign gives
 * each depth its alternating cofactor signs, a prefix pass chains each node's coefficients onto
 * its parent's, and GenerateJavaTable and FinalAnswer write the text. All results live in instance
 * fields, so each call overwrites the previous one's.
 */
using DesignAndAlgorithms;
using MathAlgoLibrary;
using MathWebsiteDll.MathGLibrary;
using System;
using System.Collections.Generic;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cDeterminant
    {

        /// <summary>
        /// One expansion step: an element kept outside its parent matrix, plus the minor left when
        /// that element's row and column are struck out; the root made by FindDeterminant uses (-1,
        /// -1) and only holds children.
        /// </summary>
        public class TraversedCell_
        {
            /// <summary>
            /// Position of the expansion element in its parent matrix; Row is 0 for every node
            /// built by GenerateMinorMarix.
            /// </summary>
            public int Row;
            public int Col;
            /// <summary>
            /// Minor entries in row-major order, each followed by ':'; a 2 by 2 minor gives four
            /// values that FinalAnswer reads as a, b, c, d.
            /// </summary>
            public string sMinorMatrix;
            /// <summary>
            /// Starts as the single expansion element plus ':', is signed by UpdateSign, then gets
            /// every ancestor's value prefixed, so it ends as the coefficient chain whose product
            /// multiplies this node's minor.
            /// </summary>
            public string sOutSide;
            /// <summary>
            /// Depth and original column label of the expansion element; FindDeterminant later
            /// prefixes the ancestors' values, joined by ':'.
            /// </summary>
            public string OutsideR;
            public string OutsideC;
            public int MinorR;
            /// <summary>
            /// Original column labels still present in this node's minor.
            /// </summary>
            public List<string> MinorC;
            /// <summary>
            /// Original "r:c" label of the expansion element plus ':', taken from the RemoveMatrix
            /// carried down through the minors; ancestors' labels are prefixed later.
            /// </summary>
            public string sCalculateMinor;
            /// <summary>
            /// Cells whose row and column are struck out to form this node's minor; AddChild puts
            /// exactly one cell here.
            /// </summary>
            public List<TraversedCell_> TraversedNode;
            public int ChildCount;
            /// <summary>
            /// Grows by one slot per AddChild, so its length always equals ChildCount.
            /// </summary>
            public TraversedCell_[] child;
            public TraversedCell_(int row_, int col_)
            {
                Row = row_;
                Col = col_;
            }
            /// <summary>
            /// Array.Resize allocates a fresh array while child is still null, so the first call
            /// needs no setup; each new node lists itself as its only traversed cell.
            /// </summary>
            public void AddChild(int row_, int col_)
            {
                ChildCount++;
                Array.Resize(ref child, ChildCount);
                child[ChildCount - 1] = new TraversedCell_(row_, col_);
                child[ChildCount - 1].TraversedNode = new List<TraversedCell_>();
                child[ChildCount - 1].TraversedNode.Add(new TraversedCell_(row_, col_));
                child[ChildCount - 1].MinorC = new List<string>();
            }
        }
        /// <summary>
        /// Flat list of every node at one expansion depth, across all parents; nodes of the same
        /// parent sit together in parent order, which the prefix pass in FindDeterminant relies on.
        /// </summary>
        public class TraversedCellMinor_
        {
            public List<TraversedCell_> child;
        }
        /// <summary>
        /// Order of the matrix given to FindDeterminant; iMatrixOrder - Length turns a minor's
        /// order into its depth index.
        /// </summary>
        int iMatrixOrder;
        /// <summary>
        /// Index 0 holds the top matrix's expansion nodes, index iMatrixOrder - 3 the nodes whose
        /// minors are 2 by 2.
        /// </summary>
        public TraversedCellMinor_[] MyMatrixStrings;
        string Matrixstring;
        /// <summary>
        /// Collects the "##"/"$$$"-separated step text that FindDeterminant returns.
        /// </summary>
        private string JavaTable;
        TraversedCell_ MyMinorMatrix;
        public List<string> MyOutside = new List<string>();
        /// <summary>
        /// Multiplies each node's element by (-1)^x, x being its position within its parent's group
        /// of Length nodes, so every group reads +, -, +, and so on; for Length 3 the elements 1,
        /// 2, 3 become 1, -2, 3. It runs before the prefix pass, while sOutSide holds one value.
        /// </summary>
        void UpdateSign(ref TraversedCellMinor_ MyMinorMatrix, int Length)
        {
            int temp_ = Length - 1; int x = 0;
            foreach (TraversedCell_ t_ in MyMinorMatrix.child)
            {
                // The trailing ':' is stripped first so no empty piece reaches double.Parse.
                string[] aus = t_.sOutSide.Remove(t_.sOutSide.Length - 1, 1).Split(':');
                string ss = "";
                foreach (string s in aus)
                {
                    double sign = Math.Pow(-1, x);
                    double dus = double.Parse(s) * sign;
                    ss += dus.ToString() + ":";
                }
                t_.sOutSide = ss;
                x += 1;
                // Resets after Length nodes, so the next parent's group starts again at +.
                if (x % (temp_ + 1) == 0)
                {
                    x = 0;
                }
            }
        }
        /// <summary>
        /// Writes a heading and an HTML table of the input: a sign row of alternating + and - (row
        /// -1), then the matrix rows; every cell id encodes order, row and column and calls
        /// HighlightMinorMatrix on mouse-over.
        /// </summary>
        private void InitialMatrix<T>(T[,] MatrixV, int TCol)
        {

            Matrixstring = "<table class=\"SolutionTable\">";

            cAddString.AddString("Given Matrix is order" + TCol.ToString() + " by " + TCol.ToString() + ".", EColorName.EYellow_);
            Matrixstring += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            Matrixstring += "</table>";

            Matrixstring += "<table class=\"SolutionTableT\">";
            for (int row = -1; row < TCol; row++)
            {
                int isign = 0;
                Matrixstring += "<tr>";
                for (int col = 0; col < TCol; col++)
                {
                    string idu = "MinorSelected_0_" + TCol.ToString() + "_" + row.ToString() + "_" + col.ToString();
                    Matrixstring += "<td id = " + idu + " class=\"MatrixMinorB\" onmouseover = HighlightMinorMatrix(this.id);>";
                    if (row == -1)
                    {
                        Matrixstring += (isign % 2 == 0) ? "+" : "-";
                        isign++;
                    }
                    else
                    {
                        Matrixstring += MatrixV[row, col].ToString();
                    }
                    Matrixstring += "</td>";
                }
                Matrixstring += "</tr>";
            }
            Matrixstring += "</table>";
        }
        /// <summary>
        /// Appends one section per depth: the minors' order (Length - 1), a heading, then each
        /// node's coefficient chain and minor entries with their trailing ':' removed, all
        /// separated by "##" and closed by "$$$".
        /// </summary>
        private void GenerateJavaTable(TraversedCellMinor_ MyMinorMatrix, int Length)
        {
            int Length_ = Length - 1;
            JavaTable += Length_.ToString() + "##";

            cAddString.AddString("Now we will calculate minor of matrix " + Length.ToString() + " by " + Length.ToString() + ".",
                EColorName.EYellow_);
            JavaTable += cAddString.AddStringToFinalString(1, "AnswerTable") + "##";
            foreach (TraversedCell_ t_ in MyMinorMatrix.child)
            {
                JavaTable += t_.sOutSide.Remove(t_.sOutSide.Length - 1, 1) + "##";
                JavaTable += t_.sMinorMatrix.Remove(t_.sMinorMatrix.Length - 1, 1) + "##";
            }
            JavaTable += "$$$";

        }
        /// <summary>
        /// Expands along row Row by adding one child per column, building each child's minor,
        /// recursing on it, then filling each child's sOutSide and sCalculateMinor and filing it
        /// under depth iMatrixOrder - Length. RemoveMatrix travels alongside so each entry keeps
        /// its original "r:c" label, and ColX lists the remaining original column labels, each
        /// ending in ':'.
        /// </summary>
        private void GenerateMinorMarix<T>(ref TraversedCell_ MyMinorMatrix, int Row, T[,] Matrix, string[,] RemoveMatrix, int Length, int CurrentRow, string ColX)
        {
            // ColX ends with ':', so ors has a trailing empty element that the indexes below, all
            // under Length, never reach.
            string[] ors = ColX.Split(':');
            // A 2 by 2 matrix is not expanded; its entries already sit in its parent's
            // sMinorMatrix for FinalAnswer.
            if (Length == 2)
            {
                return;
            }
            for (int i = 0; i < Length; i++)
            {
                MyMinorMatrix.AddChild(Row, i);
            }
            for (int n = 0; n < MyMinorMatrix.ChildCount; n++)
            {
                // ColX is rebuilt as this child's remaining labels; from "0:1:2:" with n = 1 it
                // becomes "0:2:".
                ColX = "";
                TraversedCell_ tr = MyMinorMatrix.child[n];
                tr.OutsideR = CurrentRow.ToString();
                tr.MinorR = CurrentRow + 1;
                tr.OutsideC = ors[n];
                for (int m = 0; m < Length; m++)
                {
                    if (n != m)
                    {
                        tr.MinorC.Add(ors[m]);
                        ColX += ors[m] + ":";
                    }
                }

                // With Row = 0 this is Length - 1, the minor's order.
                int newrow = Length - Row - 1;
                T[,] newMatrix = new T[newrow, newrow];
                string[,] newRMatrix = new string[newrow, newrow];
                int kss = 0;
                for (int i = 0; i < Length; i++)
                {
                    for (int j = 0; j < Length; j++)
                    {
                        bool flag = false;
                        // Skips every entry sharing a row or column with a struck-out cell;
                        // TraversedNode holds just (0, n), so row 0 and column n go.
                        foreach (TraversedCell_ t in tr.TraversedNode)
                        {
                            if (t.Row == i || t.Col == j)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (flag == false)
                        {
                            tr.sMinorMatrix += Matrix[i, j] + ":";

                            // kss counts kept entries and places them row-major: removing column 1
                            // of a 3 by 3 keeps (1,0), (1,2), (2,0), (2,2) as kss 0 to 3, landing
                            // at (0,0), (0,1), (1,0), (1,1).
                            int cols = kss % newrow;
                            int rows = (kss - cols) / newrow;
                            newMatrix[rows, cols] = Matrix[i, j];
                            newRMatrix[rows, cols] = RemoveMatrix[i, j];
                            kss++;
                        }
                    }
                }
                GenerateMinorMarix(ref tr, 0, newMatrix, newRMatrix, Length - 1, CurrentRow + 1, ColX);

            }
            // Runs after every child's recursion; each child's single traversed cell gives its
            // element and label, and a parent's children are appended together, keeping each depth
            // list grouped by parent.
            foreach (TraversedCell_ t in MyMinorMatrix.child)
            {
                foreach (TraversedCell_ tc in t.TraversedNode)
                {
                    t.sOutSide += Matrix[tc.Row, tc.Col] + ":";
                    t.sCalculateMinor += RemoveMatrix[tc.Row, tc.Col] + ":";
                }
                MyMatrixStrings[iMatrixOrder - Length].child.Add(t);
            }
        }
        private void GenerateOutsideMatrix<T>(T[,] Matrix, int MaxColumn, int CurrentRow, string ColX)
        {
            if (CurrentRow == (MaxColumn - 2))
            {
                MyOutside.Add(ColX);
                return;
            }
            for (int i = 0; i < MaxColumn; i++)
            {
                bool valpresent = CHeapSort.IsElementPresentInHeap(i);
                if (valpresent != true)
                {
                    ColX += i.ToString() + ":";
                    CHeapSort.InsertElement(i);
                    GenerateOutsideMatrix<T>(Matrix, MaxColumn, CurrentRow + 1, ColX);
                    CHeapSort.DeleteElement(i);
                    int len_ = i.ToString().Length + 1;
                    ColX = ColX.Remove(ColX.Length - len_, len_);
                }
            }
        }
        /// <summary>
        /// Length must be at least 2 and Matrix at least Length by Length; for Length 1 the depth
        /// array size is negative and the allocation throws. The result is the input table and
        /// "$$$", one GenerateJavaTable section per depth, then FinalAnswer's HTML; for Length 2
        /// there are no depths and FinalAnswer computes ad - bc directly.
        /// </summary>
        public string FindDeterminant<T>(T[,] Matrix, int Length)
        {
            iMatrixOrder = Length;
            Matrixstring = "";
            MyMinorMatrix = new TraversedCell_(-1, -1);
            MyMatrixStrings = new TraversedCellMinor_[(iMatrixOrder - 2)];
            for (int i = 0; i < iMatrixOrder - 2; i++)
            {
                MyMatrixStrings[i] = new TraversedCellMinor_();
                MyMatrixStrings[i].child = new List<TraversedCell_>();
            }
            // Every cell is labelled with its own "r:c", and Cols becomes "0:1:...:" with one
            // label per column.
            string[,] RemoveMatrix = new string[Length, Length];
            string Cols = "";
            for (int r = 0; r < Length; r++)
            {
                for (int c = 0; c < Length; c++)
                {
                    RemoveMatrix[r, c] = r.ToString() + ":" + c.ToString();
                }
                Cols += r.ToString() + ":";
            }
            // bFullSolution is false while the tree is built and set to true afterwards, whatever
            // it held before.
            CHeapSort.bFullSolution = false;
            GenerateMinorMarix(ref MyMinorMatrix, 0, Matrix, RemoveMatrix, iMatrixOrder, 0, Cols);
            CHeapSort.bFullSolution = true;
            for (int f = iMatrixOrder; f > 2; f--)
            {
                UpdateSign(ref MyMatrixStrings[iMatrixOrder - f], f);
            }
            // Prefixes parent values: depth sub = iMatrixOrder - f has f nodes per parent in depth
            // main = sub - 1, so node n belongs to parent n / f; for order 4, f = 3 joins depth 1
            // to depth 0 and node 7 gets parent 2. Going top-down, each parent already carries its
            // ancestors' chain; for order 3 nothing runs.
            for (int f = iMatrixOrder - 1; f > 2; f--)
            {
                int main = (iMatrixOrder - 1) - f;
                int sub = iMatrixOrder - (f);
                int idn = 0;
                for (int n = 0; n < MyMatrixStrings[sub].child.Count; n++)
                {
                    int q2 = idn - (idn % (f));
                    int q1 = q2 / (f);
                    MyMatrixStrings[sub].child[n].sOutSide = MyMatrixStrings[main].child[q1].sOutSide + MyMatrixStrings[sub].child[n].sOutSide;
                    MyMatrixStrings[sub].child[n].OutsideR = MyMatrixStrings[main].child[q1].OutsideR + ":" + MyMatrixStrings[sub].child[n].OutsideR;
                    MyMatrixStrings[sub].child[n].OutsideC = MyMatrixStrings[main].child[q1].OutsideC + ":" + MyMatrixStrings[sub].child[n].OutsideC;
                    MyMatrixStrings[sub].child[n].sCalculateMinor = MyMatrixStrings[main].child[q1].sCalculateMinor + MyMatrixStrings[sub].child[n].sCalculateMinor;
                    idn += 1;
                }
            }
            // JavaTable restarts from the input table, and Matrixstring is cleared so it ends up
            // holding only FinalAnswer's output.
            InitialMatrix(Matrix, Length);
            JavaTable = Matrixstring + "$$$";
            Matrixstring = "";
            for (int i = iMatrixOrder; i > 2; i--)
            {
                GenerateJavaTable(MyMatrixStrings[(iMatrixOrder - i)], i);
            }
            FinalAnswer(Matrix, Length);
            return JavaTable + Matrixstring;
        }
        /// <summary>
        /// For order 3 or more, each last-depth node adds the product of its signed coefficient
        /// chain times its minor's ad - bc into Svalue; for [[1,2,3],[4,5,6],[7,8,10]] the terms
        /// are 1(50-48), -2(40-42) and 3(32-35), giving 2 + 4 - 9 = -3.
        /// </summary>
        private void FinalAnswer<T>(T[,] MatrixA, int Length)
        {
            List<string> FinalValueString = new List<string>();
            List<string> FinalValueString_ = new List<string>();
            string myVal = "";
            string myVal_ = "";
            double Svalue = 0;
            if (MyMatrixStrings.Length != 0)
            {
                for (int n = 0; n < MyMatrixStrings[MyMatrixStrings.Length - 1].child.Count; n++)
                {
                    TraversedCell_ q = MyMatrixStrings[MyMatrixStrings.Length - 1].child[n];
                    string[] sVal = q.sOutSide.Split(':');
                    string[] mVal = q.sMinorMatrix.Split(':');
                    double val = 1;
                    // The trailing ':' leaves an empty last element in sVal, so that index is
                    // skipped.
                    for (int i = 0; i < sVal.Length - 1; i++)
                    {
                        val = val * double.Parse(sVal[i]);
                    }
                    // Non-negative terms after the first get a '+'; negative ones carry their own
                    // '-'.
                    if (val >= 0 && n != 0)
                    {
                        myVal += "+";
                        myVal_ += "+";
                    }
                    myVal += val.ToString();
                    double Val = double.Parse(mVal[0]) * double.Parse(mVal[3]) - double.Parse(mVal[1]) * double.Parse(mVal[2]);
                    myVal += "(" + mVal[0] + "*" + mVal[3] + "-" + mVal[1] + "*" + mVal[2] + ")";
                    myVal_ += val.ToString() + "(" + Val.ToString() + ")";
                    Svalue += val * Val;
                    // Expression text is broken into lines once it passes 100 characters; the
                    // remainder is added after the loop.
                    if (myVal.Length > 100)
                    {
                        FinalValueString.Add(myVal);
                        myVal = "";
                    }
                    if (myVal_.Length > 100)
                    {
                        FinalValueString_.Add(myVal_);
                        myVal_ = "";
                    }
                }
                FinalValueString.Add(myVal);
                FinalValueString_.Add(myVal_);
                Matrixstring += "<table class=\"SolutionTable\">";
                cAddString.AddString("Solve the Minor Matrix", EColorName.EYellow_);
                int ii = 0;
                foreach (string m in FinalValueString)
                {
                    // Only the first line of each expression starts with '='.
                    cAddString.AddString((ii == 0 ? "=" : "") + m, EColorName.ECornflowerblue);
                    ii++;
                }
                ii = 0;
                foreach (string m in FinalValueString_)
                {
                    cAddString.AddString((ii == 0 ? "=" : "") + m, EColorName.EPink_);
                    ii++;
                }
                cAddString.AddString("Determinant of the matrix is", EColorName.EYellow_);
                cAddString.AddString("=" + Svalue.ToString(), EColorName.EChocolate_);
                Matrixstring += cAddString.AddStringToFinalString(1, "AnswerTable");
                Matrixstring += "</table >";
            }
            else
            {

                // Order 2: the product is computed in T through dynamic, so T must support * and
                // -; a negative top-right entry is shown in parentheses.
                Matrixstring += "<table class=\"SolutionTable\">";
                cAddString.AddString("Solve the Minor Matrix", EColorName.EYellow_);
                T value = (MatrixA[1, 1] * (dynamic)MatrixA[0, 0] - MatrixA[0, 1] * (dynamic)MatrixA[1, 0]);
                string value_ = MatrixA[0, 0].ToString() + "*" + MatrixA[1, 1] + "-" + (((dynamic)MatrixA[0, 1] < 0) ? "(" + MatrixA[0, 1].ToString() + ")" : MatrixA[0, 1].ToString()) + "*" + MatrixA[1, 0].ToString() + "=" + value.ToString();
                cAddString.AddString(value_, EColorName.ECornflowerblue);
                cAddString.AddString("Determinant of the matrix is", EColorName.EYellow_);
                cAddString.AddString("=" + value.ToString(), EColorName.EChocolate_);
                Matrixstring += cAddString.AddStringToFinalString(1, "AnswerTable");
                Matrixstring += "</table >";
            }
        }
    }
}
