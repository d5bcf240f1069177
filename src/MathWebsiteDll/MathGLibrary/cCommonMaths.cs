/*
 * Works with polynomials held as lists of coefficient-and-power terms, and with matrices held as
 * generic two-dimensional arrays. Matrix arithmetic runs through dynamic, so element types must
 * support the operators at run time. A polynomial string goes through Tokenize into terms, which
 * the derivative, product, evaluation and formatting methods then use; formatting produces HTML
 * sub and sup markup. Matrix reduction runs ConvertUpper, optionally reordering rows through
 * DoPivoting, and then either reads rank from the resulting zero rows, leaving per-row flags in
 * NullRow and NullAugmentedRow, or solves by PerformBackSubstitution. Determinants come from a
 * recursive cofactor expansion that keeps its partial sums in static fields, so FindDeterminant
 * must reset them before SolveDeterminant runs, and CheckillConditionedSystem builds on that
 * determinant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathAlgoLibrary;
using MathWebsiteDll.Common;

namespace MathWebsiteDll.MathGLibrary
{
    public static class cCommonMaths
    {
        /// <summary>
        /// One polynomial term: Coefficient times the variable raised to Power. A constant has
        /// Power 0.
        /// </summary>
        [Serializable]
        public struct cExpression_
        {
            public double Coefficient;
            public int Power;
            /// <summary>
            /// Sets both fields; AddExpression uses it to build a term from a power and a
            /// coefficient.
            /// </summary>
            public void AddValue(int Power_, double Coefficient_)
            {
                Coefficient = Coefficient_;
                Power = Power_;
            }
        }
        /// <summary>
        /// A term whose coefficient is kept as a separate numerator and denominator, filled through
        /// AddExpressionND.
        /// </summary>
        public struct cExpressionND_
        {
            public double NCoefficient;
            public double DCoefficient;
            public int Power;
            public void AddValue(int Power_, double NCoefficient_, double DCoefficient_)
            {
                NCoefficient = NCoefficient_;
                DCoefficient = DCoefficient_;
                Power = Power_;
            }
        }
        /// <summary>
        /// Wraps one term list; ListCallExression_ groups several of these.
        /// </summary>
        public class cAllExpression_
        {
            public List<cExpression_> MyExpress;
        }
        public class ListCallExression_
        {
            public List<cAllExpression_> MyAllExpress;
        }
        /// <summary>
        /// Picks the direction UpdatePivot scans: rows below the given index for EUpperType, rows
        /// above it for ELowerType.
        /// </summary>
        public enum ELowerUpper_
        {
            EUpperType,
            ELowerType
        }
        /// <summary>
        /// Selects the element-wise operation in both AddSubtractMatrix overloads.
        /// </summary>
        public enum eAddSubtractMatrix
        {
            eAdd,
            eSubtract,
        }
        /// <summary>
        /// Filled only by CheckillConditionedSystem, which replaces it on each call; entries are
        /// added only when Fullsolution is set.
        /// </summary>
        public static List<string> IllConditionSystem;
        public static bool IsLU = false;
        private static int iMatrixOrder;
        /// <summary>
        /// One flag per row, set to 1 by RankAndNullityOfMatrix when every coefficient of that row
        /// is zero; replaced on each rank computation.
        /// </summary>
        public static int[] NullRow;
        /// <summary>
        /// Like NullRow, but a row is flagged only when its MatrixB entry is zero as well.
        /// </summary>
        public static int[] NullAugmentedRow;
        private static bool IsFullSolution = false;
        /// <summary>
        /// Working store for SolveDeterminant, one entry per matrix row: the column chosen at that
        /// row and the running cofactor sum for the minor starting there. FindDeterminant
        /// reallocates it.
        /// </summary>
        private static MySolution_[] MySolution;
        /// <summary>
        /// Reset to an empty list by FindDeterminant.
        /// </summary>
        private static List<MyFullSolution> MySolutionStep;
        /// <summary>
        /// Order of the minor most recently entered by SolveDeterminant; a parent call reads it to
        /// find its child's result slot.
        /// </summary>
        private static int iLastOrder;
        /// <summary>
        /// Builds an HTML subscripted X label, e.g. Id 2 gives X&lt;sub&gt;2&lt;/sub&gt;. Id is
        /// used as given, with no shift to 1-based.
        /// </summary>
        public static string Variable(int Id)
        {
            return "X" + "<sub>" + Id.ToString() + "</sub>";
        }
        /// <summary>
        /// Plain concatenation with no markup: VariableNew(3, "Y") gives Y3.
        /// </summary>
        public static string VariableNew(int Id, string Variable)
        {
            return Variable + Id.ToString();
        }
        public static string VariablesN(int Id, string Variable)
        {
            return Variable + "<sub>" + Id.ToString() + "</sub>";
        }
        /// <summary>
        /// Turns a 0-based index into a 1-based ordinal with a superscript suffix: 0 gives
        /// 1&lt;sup&gt;st&lt;/sup&gt; and 2 gives 3&lt;sup&gt;rd&lt;/sup&gt;. Every Id from 3 up
        /// takes th, so 3 gives 4&lt;sup&gt;th&lt;/sup&gt;.
        /// </summary>
        public static string columnName(int Id)
        {
            switch (Id)
            {
                case 0:
                    return (Id + 1).ToString() + "<sup>st</sup>";
                case 1:
                    return (Id + 1).ToString() + "<sup>nd</sup>";
                case 2:
                    return (Id + 1).ToString() + "<sup>rd</sup>";
                default:
                    return (Id + 1).ToString() + "<sup>th</sup>";
            }
        }
        /// <summary>
        /// Reduces Matrix to upper form, pivoting unless told not to, and stores the reduced array
        /// back into the caller's variable. It then counts ranks from the zero rows. Rank below
        /// AugmentedRank means a row whose coefficients are all zero has a non-zero right-hand
        /// side.
        /// </summary>
        public static void GenerateRankMatrix<T>(ref T[,] Matrix, ref T[] MatrixB, int Row, int Col, out int Rank, out int AugmentedRank, bool DoPivoting = true)
        {
            Matrix = ConvertUpper<T>(Matrix, MatrixB, Row, Col, DoPivoting);
            Rank = 0;
            AugmentedRank = 0;
            RankAndNullityOfMatrix(Matrix, MatrixB, Row, Col, out Rank, out AugmentedRank);
        }
        /// <summary>
        /// Each string is parsed as a double with the current culture and then converted to T
        /// through dynamic, so T must accept an implicit conversion from double. A null or
        /// non-numeric entry throws.
        /// </summary>
        public static T[] ConvertStringsToT<T>(string[] sValue)
        {
            T[] Matrix = new T[sValue.Length];
            for (int iRow = 0; iRow < sValue.Length; iRow++)
            {
                Matrix[iRow] = (dynamic)double.Parse(sValue[iRow]);
            }
            return Matrix;
        }
        /// <summary>
        /// Same parsing as ConvertStringsToT without the generic conversion; an empty array gives
        /// an empty result.
        /// </summary>
        public static double[] ConvertStringsToDouble(string[] sValue)
        {
            double[] MatrixValue = new double[sValue.Length];
            for (int iRow = 0; iRow < sValue.Length; iRow++)
            {
                MatrixValue[iRow] = double.Parse(sValue[iRow]);
            }
            return MatrixValue;
        }
        /// <summary>
        /// Applies the power rule term by term: 3 at power 2 becomes 6 at power 1. A constant maps
        /// to power -1 and is dropped, as is any negative power. Terms with equal powers are not
        /// merged.
        /// </summary>
        public static List<cExpression_> FindPloyinomialDerivative(List<cExpression_> Expression)
        {
            List<cExpression_> Derivative = new List<cExpression_>();
            foreach (cExpression_ Term in Expression)
            {
                double Cofficient = Term.Coefficient * Term.Power;
                int Power = Term.Power - 1;
                if (Power >= 0)
                {
                    Derivative.Add(AddExpression(Power, Cofficient));
                }
            }
            return Derivative;
        }
        /// <summary>
        /// Replaces FirstFunction with the product of both polynomials. Each pair of terms
        /// multiplies coefficients and adds powers, and results with equal powers are summed in the
        /// dictionary. For (x+1)(x-1) the pairs give x², -x, +x and -1; the two power-1 products
        /// cancel to 0, that power is omitted, and x² and -1 remain.
        /// </summary>
        public static void MultiplyTwoFunction(ref List<cExpression_> FirstFunction, List<cExpression_> SecondFunction)
        {
            Dictionary<int, double> TwoFunctionBag = new Dictionary<int, double>();
            // The terms are read from this clone while the caller's variable is rebound to a fresh
            // list below.
            List<cExpression_> FirstFunctionCopy = DeepCopy_.DeepClone(FirstFunction);
            FirstFunction = new List<cExpression_>();
            foreach (cExpression_ term in FirstFunctionCopy)
            {
                foreach (cExpression_ term2 in SecondFunction)
                {
                    double Cofficient = term.Coefficient * term2.Coefficient;
                    int Power = term.Power + term2.Power;
                    // Both branches only add or accumulate the coefficient under its power; the
                    // empty-dictionary case adds directly.
                    if (TwoFunctionBag.Count > 0)
                    {
                        if (TwoFunctionBag.ContainsKey(Power))
                        {
                            TwoFunctionBag[Power] = TwoFunctionBag[Power] + Cofficient;
                        }
                        else
                        {
                            TwoFunctionBag.Add(Power, Cofficient);
                        }
                    }
                    else
                    {
                        TwoFunctionBag.Add(Power, Cofficient);
                    }

                }
            }
            // Keys are copied once into an array so the loop can index them. Any power whose
            // summed coefficient is exactly zero is left out, and an empty SecondFunction leaves
            // FirstFunction empty.
            int[] PowerKeys = TwoFunctionBag.Keys.ToArray();
            for (int i = 0; i < TwoFunctionBag.Count; i++)
            {
                if (TwoFunctionBag[PowerKeys[i]] != 0)
                {
                    FirstFunction.Add(AddExpression(PowerKeys[i], TwoFunctionBag[PowerKeys[i]]));
                }
            }
        }
        /// <summary>
        /// Creates a term from a power (key) and a coefficient, in that argument order.
        /// </summary>
        public static cExpression_ AddExpression(int key, double cofficient)
        {
            cExpression_ sExpress;
            sExpress = new cExpression_();
            sExpress.AddValue(key, cofficient);
            return sExpress;
        }
        public static cExpressionND_ AddExpressionND(int key, double Ncofficient, double Dcofficient)
        {
            cExpressionND_ sExpress;
            sExpress = new cExpressionND_();
            sExpress.AddValue(key, Ncofficient, Dcofficient);
            return sExpress;
        }
        /// <summary>
        /// Parses a polynomial string into terms in one left-to-right pass. Digits gather in
        /// strCLla; a letter turns pending digits into the signed coefficient and starts the
        /// variable name. A '^' moves that name to VariableName and makes the next digits the
        /// exponent, and each '+' or '-' closes the pending term and sets the sign for the next.
        /// For "3x^2-4x+5" the result is (2,3), (1,-4), (0,5), with iMaxPowwr 2 and VariableName
        /// "X".
        /// </summary>
        public static List<cExpression_> Tokenize(string SExpression, out int iMaxPowwr, out string VariableName)
        {
            iMaxPowwr = 0;
            VariableName = "";
            List<cExpression_> Expression = new List<cExpression_>();
            // Upper-casing sends ASCII letters to the 'A' branch; spaces and other characters
            // match no branch and are skipped.
            SExpression = SExpression.Trim().ToUpper();
            double dCoffecient = 0;
            // Sign of the term being read. It is applied to a coefficient when a letter or the
            // closing sign is met, and reset by each '+' or '-'.
            int iSign = 1;
            string strCLla = ""; //Cofficient
            string ExpType = "";
            // IsACo marks digits pending in strCLla; IsANum marks a variable read with no exponent
            // yet, so that term has power 1.
            bool IsACo = false;
            bool IsANum = false;
            foreach (char item in SExpression)
            {
                bool parsed = int.TryParse((item).ToString(), out int value);
                string Symbol = (item).ToString().Trim();
                if (parsed)
                {
                    strCLla += Symbol;
                    IsACo = true;
                    IsANum = false;
                }
                else if (Symbol == ".")
                {
                    strCLla += Symbol;
                }
                else if ((item) >= 'A' && (item) <= '[')
                {
                    // A bare variable takes the last sign as its coefficient, so "-X" is -1.
                    dCoffecient = iSign;
                    if (IsACo)
                    {
                        // Digits before the variable are the coefficient, signed here.
                        dCoffecient = iSign * double.Parse(strCLla);
                        IsACo = false;
                        strCLla = "";
                    }
                    strCLla += Symbol;
                    IsANum = true;
                }
                else if ((item) >= 'a' && (item) <= '{')
                {
                    dCoffecient = iSign;
                    if (IsACo)
                    {
                        dCoffecient = iSign * double.Parse(strCLla);
                        IsACo = false;
                        strCLla = "";
                    }
                    strCLla += Symbol;
                    IsANum = true;
                }
                else if (Symbol == "+")
                {
                    // With digits pending, ExpType tells whether they are a constant or an
                    // exponent; the exponent case also raises iMaxPowwr.
                    if (IsACo)
                    {
                        // Digits with no '^' before them are a constant term.
                        if (ExpType == "")
                            Expression.Add(AddExpression(0, iSign * double.Parse(strCLla)));
                        else
                        {
                            iMaxPowwr = Math.Max(iMaxPowwr, int.Parse(strCLla));
                            Expression.Add(AddExpression(int.Parse(strCLla), dCoffecient));
                        }
                        strCLla = "";
                        ExpType = "";
                        IsACo = false;
                    }
                    else
                    {
                        // No digits pending: a '^' with no exponent digits, or a bare variable,
                        // closes as a power-1 term. Otherwise the sign only sets iSign.
                        if (ExpType == "^")
                        {
                            iMaxPowwr = Math.Max(iMaxPowwr, 1);
                            Expression.Add(AddExpression(1, dCoffecient));
                        }
                        else
                        {
                            if (IsANum)
                            {
                                Expression.Add(AddExpression(1, dCoffecient));
                                IsANum = false;
                                strCLla = "";
                                ExpType = "";
                                IsACo = false;
                            }
                        }

                    }
                    Symbol = "";
                    iSign = 1;
                }
                else if (Symbol == "-")
                {
                    // Closes the pending term exactly as the '+' branch does; only the sign left
                    // for the next term differs.
                    if (IsACo)
                    {
                        if (ExpType == "")
                            Expression.Add(AddExpression(0, iSign * double.Parse(strCLla)));
                        else
                        {
                            iMaxPowwr = Math.Max(iMaxPowwr, int.Parse(strCLla));
                            Expression.Add(AddExpression(int.Parse(strCLla), dCoffecient));
                        }
                        strCLla = "";
                        ExpType = "";
                        IsACo = false;
                    }
                    else
                    {
                        if (ExpType == "^")
                        {
                            iMaxPowwr = Math.Max(iMaxPowwr, 1);
                            Expression.Add(AddExpression(1, dCoffecient));
                        }
                        else
                        {
                            if (IsANum)
                            {
                                Expression.Add(AddExpression(1, dCoffecient));
                                IsANum = false;
                                strCLla = "";
                                ExpType = "";
                                IsACo = false;
                            }
                        }

                    }
                    Symbol = "";
                    iSign = -1;
                }
                else if (Symbol == "^")
                {
                    // The letters gathered so far become VariableName, and strCLla is cleared so
                    // the following digits are read as the exponent.
                    IsACo = false;
                    VariableName = strCLla;
                    ExpType = Symbol;
                    Symbol = "";
                    strCLla = "";
                }

            }
            // Closes the last term with the same cases as a sign. If nothing is pending, as with
            // an empty string, a trailing sign or a trailing '^', strCLla is empty and the parse
            // here throws a FormatException.
            if (ExpType == "^")
            {
                iMaxPowwr = Math.Max(iMaxPowwr, int.Parse(strCLla));
                Expression.Add(AddExpression(int.Parse(strCLla), dCoffecient));
            }
            else
            {
                if (IsANum)
                {
                    Expression.Add(AddExpression(1, dCoffecient));
                    iMaxPowwr = Math.Max(iMaxPowwr, 1);
                }
                else
                {
                    Expression.Add(AddExpression(0, iSign * double.Parse(strCLla)));
                    iMaxPowwr = Math.Max(iMaxPowwr, 0);
                }
            }
            return Expression;
        }
        /// <summary>
        /// Meaningful on a matrix already in upper form, where rank equals the number of non-zero
        /// rows. Example: rows (1 2 | 3), (0 1 | 1), (0 0 | 5) give Rank 2 and AugmentedRank 3.
        /// </summary>
        private static void RankAndNullityOfMatrix<T>(T[,] Matrix, T[] MatrixB, int Row, int Col, out int Rank, out int AugmentedRank)
        {
            NullAugmentedRow = new int[Row];
            NullRow = new int[Row];
            int iAugmentNull = 0;
            int iNull = 0;
            for (int iRow = 0; iRow < Row; iRow++)
            {
                // Despite its name, IsZero becomes true as soon as the row holds a non-zero entry.
                bool IsZero = false;
                for (int iCol = 0; iCol < Col; iCol++)
                {
                    if ((dynamic)Matrix[iRow, iCol] != 0)
                    {
                        IsZero = true;
                        break;
                    }
                }
                if (IsZero == false && (dynamic)MatrixB[iRow] == 0) //Which mean it is a zero row
                {
                    NullAugmentedRow[iRow] = 1;//Indicated that this is has zero row elements
                    iAugmentNull += 1;
                }
                if (IsZero == false)
                {
                    NullRow[iRow] = 1;//Indicated that this is has zero row elements
                    iNull += 1;
                }
            }
            Rank = Row - iNull;
            AugmentedRank = Row - iAugmentNull;
        }
        /// <summary>
        /// Swaps the first col entries of two rows in place; equal row indices leave the matrix as
        /// it was.
        /// </summary>
        public static void RowInterchange<T>(ref T[,] Matrix, int row1, int row2, int col)
        {
            for (int i = 0; i < col; i++)
            {
                T temp = Matrix[row1, i];
                Matrix[row1, i] = Matrix[row2, i];
                Matrix[row2, i] = temp;
            }
        }
        /// <summary>
        /// Reorders rows cRow to iMaxRow-1 by the absolute value in column cCol. Those values are
        /// written as comma-separated text, sorted by cQuickSort2.SortArray, and walked from index
        /// Length-2 down to 0. For each value, the first row at or below the current target whose
        /// absolute value matches is swapped into the target, which then moves down one row. cRow
        /// must be below iMaxRow, since an empty list makes the trailing-comma Remove throw.
        /// </summary>
        private static void DoPivoting<T>(ref T[,] Matrix, int cRow, int cCol, int iMaxRow, int iMaxCol)
        {
            string SortB = "";
            for (int i = cRow; i < iMaxRow; i++)
            {
                SortB += Math.Abs((dynamic)Matrix[i, cCol]).ToString() + ",";
            }
            string[] ArrangedSortB = DesignAndAlgorithms.cQuickSort2.SortArray(SortB.Remove(SortB.Length - 1, 1)).Split(',');
            int cSortIndex = 0;
            for (int j = ArrangedSortB.Length - 2; j >= 0; j--)
            {// Starting from the Highest value to Lowest value
                // Searching only from the target row down leaves rows already placed above
                // untouched.
                for (int i = cRow + cSortIndex; i < iMaxRow; i++)
                {
                    // The sorted text is converted back to T for the comparison, so a match
                    // depends on the value surviving the round trip through ToString.
                    T SortBIndexId = (T)Convert.ChangeType(ArrangedSortB[j], typeof(T));
                    T AbsValue = Math.Abs((dynamic)Matrix[i, cCol]);
                    if (SortBIndexId == (dynamic)AbsValue && cSortIndex + cRow != i)
                    {// move the highest absolute value to top row
                        RowInterchange<T>(ref Matrix, cSortIndex + cRow, i, iMaxCol);
                        break;
                    }
                }
                cSortIndex++;
            }
        }
        /// <summary>
        /// Returns true when column Row is zero in every row after Row (EUpperType) or before it
        /// (ELowerType); the same index serves as both row and column. With no rows to scan, for
        /// example Row at the last row in upper mode, the result is true.
        /// </summary>
        private static bool UpdatePivot<T>(T[,] Matrix, int Row, int MaxRow, int Maxcolumns, ELowerUpper_ eType_)
        {
            int StartRow = 0;
            int MaxNoRow = 0;
            int Increment = 0;
            switch (eType_)
            {
                case ELowerUpper_.EUpperType:
                    StartRow = Row + 1;
                    MaxNoRow = MaxRow;
                    Increment = 1;
                    break;
                case ELowerUpper_.ELowerType:
                    StartRow = Row - 1;
                    MaxNoRow = -1;
                    Increment = -1;
                    break;
            }
            bool rSuccess = true;
            while (StartRow != MaxNoRow)
            {
                if ((dynamic)Matrix[StartRow, Row] != 0)
                {
                    rSuccess = false;
                    break;
                }
                StartRow += Increment;
            }
            return rSuccess;
        }
        /// <summary>
        /// Forward elimination to upper form, done in place; the same array is returned. Row iRow
        /// takes its pivot in column cCol, which advances by one per row, and by one more when the
        /// pivot is zero and UpdatePivot finds the column empty below. Each lower row is cleared by
        /// scaling both rows to a common multiple and then adding or subtracting, not by dividing.
        /// This keeps the rank, since the scale factors are non-zero, but not the determinant.
        /// </summary>
        public static T[,] ConvertUpper<T>(T[,] Matrix, T[] MatrixB, int Row, int Col, bool WithPivoting = false)
        {
            int cCol = 0;//Keeps track of the column of the current row we are evaluating
            int iRowMax = Row;
            for (int iRow = 0; iRow < iRowMax; iRow++)
            {
                // Stops taking pivots once cCol passes the last column or reaches the row count.
                // MatrixB is kept apart, so the last column is a column of the matrix and may hold
                // a pivot; only a pivot before it moves right.
                if (cCol < Col && cCol < iRowMax)
                {// To avoid having a bigger pivot index more than the number of required columns
                    if (WithPivoting)
                    {
                        // Row swaps happen before the zero test, so pivoting can bring a non-zero
                        // value into the pivot place.
                        DoPivoting(ref Matrix, iRow, cCol, Row, Col);
                    }
                    // Only one shift per row: if the next column is also zero at iRow, no
                    // elimination is done and the row is passed over.
                    if ((dynamic)Matrix[iRow, cCol] == 0 && cCol < Col - 1 && UpdatePivot(Matrix, cCol, Row, Col, ELowerUpper_.EUpperType))
                    {// if we have a zero index Matrix[iRow, cCol] check the next column
                        cCol++;
                        if (WithPivoting)
                        {
                            DoPivoting(ref Matrix, iRow, cCol, Row, Col);
                        }
                    }
                    if ((dynamic)Matrix[iRow, cCol] != 0)
                    {// we can start performing row operation when we have a column index with non-zero
                        for (int iRowInSearch = iRow + 1; iRowInSearch < Row; iRowInSearch++)
                        {// we do row operation to make sure all values below the cCol are zero before we move to the next column
                            if ((dynamic)Matrix[iRowInSearch, cCol] != 0)
                            {
                                double LCM;
                                // If either value's text has a decimal point, the common multiple
                                // is the product of the absolute values; integer text goes to
                                // CMaths.GetLCMValue as a comma-separated pair.
                                if (Matrix[iRowInSearch, cCol].ToString().Contains(".") || Matrix[iRow, cCol].ToString().Contains("."))
                                {
                                    LCM = Math.Abs((dynamic)Matrix[iRowInSearch, cCol]) * Math.Abs((dynamic)Matrix[iRow, cCol]);
                                }
                                else
                                {
                                    LCM = CMaths.GetLCMValue(Math.Abs((dynamic)Matrix[iRowInSearch, cCol]).ToString() + "," + Math.Abs((dynamic)Matrix[iRow, cCol]).ToString());
                                }
                                // Each multiplier scales its row so its cCol entry reaches LCM in
                                // magnitude. Example: pivot 0.5 and entry 1.5 give LCM 0.75,
                                // PivotMultiplyer 1.5 and RowMultiplyer 0.5, and 0.5×1.5 − 1.5×0.5
                                // = 0.
                                double PivotMultiplyer = Math.Abs(LCM / (dynamic)Matrix[iRow, cCol]);
                                double RowMultiplyer = Math.Abs(LCM / (dynamic)Matrix[iRowInSearch, cCol]);
                                // Same signs need subtraction to cancel and opposite signs need
                                // addition; iSign -1 selects the subtracting branch.
                                int iSign = (dynamic)Matrix[iRowInSearch, cCol] * (dynamic)Matrix[iRow, cCol] > 0 ? -1 : 1;

                                for (int iColIndex = 0; iColIndex < Col; iColIndex++)
                                {
                                    if (iSign == 1)
                                    {
                                        Matrix[iRowInSearch, iColIndex] = RowMultiplyer * (dynamic)Matrix[iRowInSearch, iColIndex] + PivotMultiplyer * (dynamic)Matrix[iRow, iColIndex];
                                    }
                                    else
                                    {
                                        Matrix[iRowInSearch, iColIndex] = RowMultiplyer * (dynamic)Matrix[iRowInSearch, iColIndex] - PivotMultiplyer * (dynamic)Matrix[iRow, iColIndex];
                                    }
                                }
                            }
                        }
                    }
                    // cCol moves on even when no pivot was found, so a row whose pivot stays zero
                    // leaves that column behind.
                    cCol++;
                }
            }
            return Matrix;
        }
        /// <summary>
        /// Solves an upper-triangular system from the last row upward. Row iRow uses column cCol,
        /// which starts at Col-1 and drops by one per row, so for a square matrix it is the
        /// diagonal. Example: rows (2 1), (0 4) with B (5, 8) give x1 = 8/4 = 2, then x0 = (5 −
        /// 1×2)/2 = 1.5. MatrixC is sized Row but indexed by column, so Col must not exceed Row.
        /// </summary>
        public static T[] PerformBackSubstitution<T>(T[,] MatrixA, T[] MatrixB, int Row, int Col)
        {
            T[] MatrixC = new T[Row];
            int cCol = Col - 1;
            for (int iRow = Row - 1; iRow >= 0; iRow--)
            {// fill it in backward x= 0
                T XValue = (dynamic)0;
                // Sums the already solved unknowns times their coefficients to the right of the
                // pivot.
                for (int iCol = Col - 1; iCol > cCol; iCol--)
                {
                    XValue += MatrixC[iCol] * (dynamic)MatrixA[iRow, iCol];
                }
                if ((dynamic)MatrixA[iRow, cCol] == 0)
                {// Infinity so we replace with 0
                    MatrixC[iRow] = (dynamic)0;
                }
                else
                {
                    MatrixC[iRow] = ((dynamic)MatrixB[iRow] - XValue) / MatrixA[iRow, cCol];
                }
                cCol -= 1;
            }
            return MatrixC;
        }
        /// <summary>
        /// Gives only the sign and the absolute coefficient rounded to 4 places. A leading positive
        /// value has no sign, and a magnitude of exactly 1 prints nothing: (1, first) gives an
        /// empty string and -2.5 gives -2.5.
        /// </summary>
        public static string GenerateCoffecient(double Coeff, int Power, string variable = "", bool FirstTime = false, bool RaisePower = false)
        {
            string Cofficient2 = FirstTime && Coeff > 0 ? "" : Coeff > 0 ? "+" : "-";
            string Cofficient = Math.Abs(Coeff) == 1 ? "" : Math.Round(Math.Abs(Coeff), 4).ToString();
            return Cofficient2 + Cofficient;
        }
        public static string Generatesingle(double Coeff, int Power, string variable = "", bool FirstTime = false, bool RaisePower = false)
        {
            string Cofficient2 = FirstTime && Coeff > 0 ? "" : Coeff > 0 ? "+" : "-";
            string Cofficient = Math.Abs(Coeff) == 1 ? "" : Math.Round(Math.Abs(Coeff), 4).ToString();
            string POwer = "";
            if (RaisePower)
            {
                POwer = Power == 0 || Power == 1 ? "" : "<sup>" + Power.ToString() + "</sup>";
            }
            return Cofficient2 + Cofficient + (Power == 0 ? "I" : variable) + POwer;
        }
        /// <summary>
        /// True when exactly one column is still untraversed; this is the base case of
        /// SolveDeterminant.
        /// </summary>
        private static bool LastColumnRemaining(bool[] ColTraversed)
        {
            int LastColumn = 0;
            foreach (bool item in ColTraversed)
            {
                if (item == false)
                {
                    LastColumn++;
                }
            }
            return LastColumn == 1;
        }

        /// <summary>
        /// Element-wise sum or difference over the given bounds into a new array; both inputs must
        /// be at least iRow_ by iCol_.
        /// </summary>
        public static double[,] AddSubtractMatrix(double[,] SMatrix2A, double[,] SMatrix2B, int iRow_, int iCol_, eAddSubtractMatrix SolTYpe)
        {
            double[,] EndMatrix = new double[iRow_, iCol_];
            for (int row = 0; row < iRow_; row++)
            {
                for (int col = 0; col < iCol_; col++)
                {
                    switch (SolTYpe)
                    {
                        case eAddSubtractMatrix.eAdd:
                            EndMatrix[row, col] = SMatrix2A[row, col] + SMatrix2B[row, col];
                            break;
                        case eAddSubtractMatrix.eSubtract:
                            EndMatrix[row, col] = SMatrix2A[row, col] - SMatrix2B[row, col];
                            break;
                    }
                }
            }
            return EndMatrix;
        }
        public static double[] AddSubtractMatrix(double[] SMatrix2A, double[] SMatrix2B, int iRow_, eAddSubtractMatrix SolTYpe)
        {
            double[] EndMatrix = new double[iRow_];
            for (int row = 0; row < iRow_; row++)
            {
                switch (SolTYpe)
                {
                    case eAddSubtractMatrix.eAdd:
                        EndMatrix[row] = SMatrix2A[row] + SMatrix2B[row];
                        break;
                    case eAddSubtractMatrix.eSubtract:
                        EndMatrix[row] = SMatrix2A[row] - SMatrix2B[row];
                        break;
                }
            }
            return EndMatrix;
        }
        /// <summary>
        /// Row-by-column product into an iRowA by iColB array. Each sum runs over iColA in a double
        /// and is then converted to T, so iColA must not exceed MatrixB's row count.
        /// </summary>
        public static T[,] MultiplyMatrix<T>(int iRowA, int iColA, int iRowB, int iColB, T[,] MatrixA, T[,] MatrixB)
        {
            T[,] Product = new T[iRowA, iColB];
            for (int i = 0; i < iRowA; i++)
            {
                for (int j = 0; j < iColB; j++)
                {
                    double Result = 0;
                    for (int ii = 0; ii < iColA; ii++)
                    {// perform row operation between two matrix
                        Result += MatrixA[i, ii] * (dynamic)MatrixB[ii, j];
                    }
                    Product[i, j] = (dynamic)Result;
                }
            }
            return Product;
        }
        /// <summary>
        /// Matrix-vector form of the product, giving one entry per row of MatrixA.
        /// </summary>
        public static T[] MultiplyMatrix<T>(int iRowA, int iColA, int iRowB, T[,] MatrixA, T[] MatrixB)
        {
            T[] Product = new T[iRowA];
            for (int i = 0; i < iRowA; i++)
            {
                double Result = 0;
                for (int ii = 0; ii < iColA; ii++)
                {// perform row operation between two matrix
                    Result += MatrixA[i, ii] * (dynamic)MatrixB[ii];
                }
                Product[i] = (dynamic)Result;
            }
            return Product;
        }
        /// <summary>
        /// Gives the cofactor sign, +1 or -1, for the column that MySolution[MinorRow] chose. At
        /// the top level (MainRow -1) it is -1 raised to that column. Deeper down, it counts the
        /// columns still open, plus that row's own column, up to the chosen one, so the sign
        /// follows the column's place within the minor rather than in the full matrix. If the loops
        /// end without a match, the last sign computed is returned.
        /// </summary>
        private static int Sign(int MainRow, int MinorRow, bool[] ColTraversed)
        {
            int Sign = 1;
            int cCount = 0;
            if (MainRow == -1)
            {
                int mCol = MySolution[MinorRow].iCol;
                for (int i = 0; i < MySolution.Length; i++)
                {
                    Sign = (int)Math.Pow(-1, cCount);
                    cCount++;
                    if (i == mCol)
                    {
                        return Sign;
                    }
                }
            }
            else
            {
                int MrCol = MySolution[MainRow].iCol;
                int MnCol = MySolution[MinorRow].iCol;
                for (int i = MainRow + 1; i < MySolution.Length; i++)
                {
                    for (int j = 0; j < MySolution.Length; j++)
                    {
                        if (!ColTraversed[j] || j == MnCol)
                        {
                            Sign = (int)Math.Pow(-1, cCount);
                            cCount += 1;
                            if (i == MinorRow && j == MnCol)
                            {
                                return Sign;
                            }
                        }
                    }
                }
            }
            return Sign;
        }
        public static string GenerateFunction(List<cExpression_> Expression, string StartingEquation, string VariableName, bool CloseBracket = false, bool AddIdentity = false)
        {
            int iCount = 0;
            string EquationGenerated = StartingEquation;
            foreach (cExpression_ item in Expression)
            {
                string CVariableName = "";
                if (item.Power == 1)
                {
                    CVariableName = VariableName;
                }
                else if (item.Power > 1)
                {
                    CVariableName = VariableName + "<sup>" + item.Power.ToString() + "</sup>";
                }
                else if (AddIdentity)
                {
                    CVariableName = "I";
                }
                string Sign = item.Coefficient > 0 ? "+" : "";
                if (iCount == 0)
                {
                    Sign = "";
                }
                EquationGenerated = EquationGenerated + Sign + (item.Coefficient == 1 && CVariableName != "" ? "" : item.Coefficient.ToString()) + CVariableName;
                iCount++;
            }
            return EquationGenerated + (CloseBracket ? ")=0" : "=0");
        }
        /// <summary>
        /// Evaluates the polynomial at GivenValue by summing Coefficient times GivenValue to the
        /// power Power through Math.Pow, so each term is computed in double.
        /// </summary>
        public static T SolveExpression<T>(List<cExpression_> Expression, T GivenValue)
        {
            T Result = (dynamic)0;
            foreach (cExpression_ item in Expression)
            {
                Result += item.Coefficient * Math.Pow((dynamic)GivenValue, item.Power);
            }
            return Result;
        }
        /// <summary>
        /// Same text as GenerateFunction, with coefficients rounded to 4 places and no =0;
        /// CloseBracket adds only ).
        /// </summary>
        public static string GenerateFunction2(List<cExpression_> Expression, string StartingEquation, string VariableName, bool CloseBracket = false, bool AddIdentity = false)
        {
            int iCount = 0;
            string EquationGenerated = StartingEquation;
            foreach (cExpression_ item in Expression)
            {
                string CVariableName = "";
                if (item.Power == 1)
                {
                    CVariableName = VariableName;
                }
                else if (item.Power > 1)
                {
                    CVariableName = VariableName + "<sup>" + item.Power.ToString() + "</sup>";
                }
                else if (AddIdentity)
                {
                    CVariableName = "I";
                }
                string Sign = item.Coefficient > 0 ? "+" : "";
                if (iCount == 0)
                {
                    Sign = "";
                }
                EquationGenerated = EquationGenerated + Sign + (item.Coefficient == 1 && CVariableName != "" ? "" : Math.Round(item.Coefficient, 4).ToString()) + CVariableName;
                iCount++;
            }
            return EquationGenerated + (CloseBracket ? ")" : "");
        }
        /// <summary>
        /// Evaluates the terms at VariableValue; a power of 0 or below adds the bare coefficient.
        /// Example: (2,3), (0,5) at 2 gives 3×4 + 5 = 17.
        /// </summary>
        public static double GenerateFunction2(List<cExpression_> Expression, double VariableValue, int DecimalPlace = 3)
        {
            double Sum = 0;
            foreach (cExpression_ item in Expression)
            {
                if (item.Power > 0)
                {
                    Sum += item.Coefficient * Math.Pow(VariableValue, item.Power);
                }
                else
                {
                    Sum += item.Coefficient;
                }
            }
            return Sum;
        }

        /// <summary>
        /// Same as the string GenerateFunction2, but writes * between a printed coefficient and the
        /// variable, as in 3*x&lt;sup&gt;2&lt;/sup&gt;.
        /// </summary>
        public static string GenerateFunction3(List<cExpression_> Expression, string StartingEquation, string VariableName, bool CloseBracket = false, bool AddIdentity = false)
        {
            int iCount = 0;
            string EquationGenerated = StartingEquation;
            foreach (cExpression_ item in Expression)
            {
                string CVariableName = "";
                if (item.Power == 1)
                {
                    CVariableName = VariableName;
                }
                else if (item.Power > 1)
                {
                    CVariableName = VariableName + "<sup>" + item.Power.ToString() + "</sup>";
                }
                else if (AddIdentity)
                {
                    CVariableName = "I";
                }
                string Sign = item.Coefficient > 0 ? "+" : "";
                if (iCount == 0)
                {
                    Sign = "";
                }
                EquationGenerated = EquationGenerated + Sign + (item.Coefficient == 1 && CVariableName != "" ? "" : Math.Round(item.Coefficient, 4).ToString() + "*") + CVariableName;
                iCount++;
            }
            return EquationGenerated + (CloseBracket ? ")" : "");
        }
        /// <summary>
        /// One string per index: 2 gives X&lt;sub&gt;0&lt;/sub&gt;-Y&lt;sub&gt;0&lt;/sub&gt; and
        /// X&lt;sub&gt;1&lt;/sub&gt;-Y&lt;sub&gt;1&lt;/sub&gt;; 0 gives an empty array.
        /// </summary>
        public static string[] UpdateVariable(int equation)
        {
            string[] FinalEquation = new string[equation];
            for (int i = 0; i < equation; i++)
            {
                FinalEquation[i] = Variable(i) + "-" + VariablesN(i, "Y");
            }
            return FinalEquation;
        }
        /// <summary>
        /// Laplace expansion along rows, top down. Row n−Order, with n the column count, tries each
        /// column left free by the rows above and recurses on the remaining Order−1 columns; one
        /// free column is the base case, which stores that entry in the row's slot. For
        /// [[a,b],[c,d]], column 0 gives d×a×(+1) and column 1 gives c×b×(−1), so the result is
        /// ad−bc. Work grows as n!, and only the top call's return value is used; deeper levels
        /// pass results through MySolution.
        /// </summary>
        private static T SolveDeterminant<T>(T[,] MatrixA, bool[] ColTraversed, int Order)
        {
            T[,] Matrix = MatrixA;
            iLastOrder = Order;
            if (LastColumnRemaining(ColTraversed))
            {
                dynamic MyFinalSolution = 0;
                for (int i = 0; i < ColTraversed.Length; i++)
                {
                    if (ColTraversed[i] == false)
                    {
                        MyFinalSolution = Matrix[ColTraversed.Length - Order, i];
                        MySolution[ColTraversed.Length - Order].OrderSolution = MyFinalSolution;
                        MySolution[ColTraversed.Length - Order].iCol = i;
                    }
                }
                return MyFinalSolution;
            }
            else
            {
                bool[] ColTraversedCopy = DeepCopy_.DeepClone(ColTraversed);
                for (int i = 0; i < ColTraversedCopy.Length; i++)
                {
                    if (ColTraversedCopy[i] == false)
                    {
                        ColTraversedCopy[i] = true;
                        MySolution[ColTraversedCopy.Length - Order].iCol = i;
                        SolveDeterminant<T>(Matrix, ColTraversedCopy, Order - 1);
                        // After the child returns, iLastOrder holds the child's order. The child's
                        // slot value times this row's entry and the sign is added to this row's
                        // sum, then the child slot is zeroed for the next column and iLastOrder
                        // restored.
                        if (iLastOrder != Order)
                        {
                            MySolution[ColTraversedCopy.Length - Order].OrderSolution += MySolution[ColTraversedCopy.Length - iLastOrder].OrderSolution * (dynamic)MatrixA[ColTraversedCopy.Length - Order, i] * Sign(ColTraversedCopy.Length - Order - 1, ColTraversedCopy.Length - Order, ColTraversedCopy);
                            MySolution[ColTraversedCopy.Length - iLastOrder].OrderSolution = 0;
                            iLastOrder = Order;
                        }
                        // Restores the columns the caller marked, so the next column choice starts
                        // from the same set.
                        ColTraversedCopy = DeepCopy_.DeepClone(ColTraversed);
                    }
                }
                return MySolution[0].OrderSolution;
            }
        }
        /// <summary>
        /// Normalized determinant: the determinant divided by the product of the row norms, each
        /// the square root of that row's sum of squares. By Hadamard's inequality its magnitude is
        /// at most 1, and values near 0 mark an ill-conditioned system. Example: [[1,0],[0,2]]
        /// gives 2/(1×2) = 1.
        /// </summary>
        public static T CheckillConditionedSystem<T>(T[,] MatrixA, int Length, bool Fullsolution = false)
        {
            IllConditionSystem = new List<string>();
            T MagnitudeConditioning = (dynamic)1;
            T KConditwar = FindDeterminant(MatrixA, Length);
            // With Fullsolution the list gets the determinant, then one line per row of squares
            // and its norm, then the product of norms and the ratio.
            if (Fullsolution)
            {
                IllConditionSystem.Add(KConditwar.ToString());
            }
            for (int j = 0; j < Length; j++)
            {
                string column = "";
                T sum = (dynamic)0;
                for (int i = 0; i < Length; i++)
                {
                    // Although the text is named column, j selects the row, so norms are taken per
                    // row.
                    T value = Math.Pow((dynamic)MatrixA[j, i], 2);
                    sum += (dynamic)value;
                    if (Fullsolution)
                    {
                        column += value + "+";
                    }
                }
                if (Fullsolution)
                {
                    column = column.Remove(column.Length - 1, 1);
                    column += "=" + Math.Round(Math.Sqrt((dynamic)sum), 4);
                    IllConditionSystem.Add(column);
                }
                MagnitudeConditioning *= Math.Sqrt((dynamic)sum);
            }
            if (Fullsolution)
            {
                IllConditionSystem.Add(Math.Round((dynamic)MagnitudeConditioning, 4).ToString());
                IllConditionSystem.Add(Math.Round(KConditwar / (dynamic)MagnitudeConditioning, 7).ToString());
            }
            // For double, a row of zeros makes both the determinant and the product zero, and 0/0
            // yields NaN.
            return KConditwar / (dynamic)MagnitudeConditioning;
        }

        #region Matrix Operation

        /// <summary>
        /// Returns a new ColLen by RowLen array with entry (i,j) moved to (j,i).
        /// </summary>
        public static T[,] Transpose<T>(T[,] MatrixA, int RowLen, int ColLen)
        {

            T[,] Product = new T[ColLen, RowLen];
            for (int i = 0; i < RowLen; i++)
            {
                for (int j = 0; j < ColLen; j++)
                {
                    Product[j, i] = MatrixA[i, j];
                }
            }
            return Product;
        }
        /// <summary>
        /// Multiplies each entry by scaler into a new array, leaving MatrixA unchanged.
        /// </summary>
        public static T[,] MultiplyMatrixScaler<T>(T[,] MatrixA, T scaler, int RowLen, int ColLen)
        {

            T[,] ScaledMatrix = new T[RowLen, ColLen];
            for (int i = 0; i < RowLen; i++)
            {
                for (int j = 0; j < ColLen; j++)
                {
                    ScaledMatrix[i, j] = (dynamic)scaler * MatrixA[i, j];
                }
            }
            return ScaledMatrix;
        }
        public static T[] MultiplyMatrixScaler<T>(T[] MatrixA, T scaler, int Length)
        {
            T[] ScaledMatrix = new T[Length];
            for (int i = 0; i < Length; i++)
            {
                ScaledMatrix[i] = (dynamic)scaler * MatrixA[i];
            }
            return ScaledMatrix;
        }
        /// <summary>
        /// Square array with Multiplyier on the diagonal and zeros elsewhere: (3, 2) gives 2 times
        /// the 3 by 3 identity.
        /// </summary>
        public static double[,] GenerateIdentityMatrix(int length, double Multiplyier = 1)
        {
            double[,] IdentityM = new double[length, length];
            for (int i = 0; i < length; i++)
            {
                IdentityM[i, i] = Multiplyier;
            }
            return IdentityM;
        }
        /// <summary>
        /// Serializes a square matrix as its order, a comma, then the entries row by row, each
        /// followed by a colon: [[1,2],[3,4]] gives 2,1:2:3:4:.
        /// </summary>
        public static string DeterminnantMatrixV<T>(T[,] Matrix, int Equations)
        {
            string MatrixValue = Equations.ToString() + ",";
            for (int i = 0; i < Equations; i++)
            {
                for (int j = 0; j < Equations; j++)
                {
                    MatrixValue += Matrix[i, j].ToString() + ":";
                }
            }
            return MatrixValue;
        }
        /// <summary>
        /// Like DeterminnantMatrixV, but starts with rows:columns and rounds each entry to DecimalP
        /// places with Math.Round, which rounds midpoints to even by default. T must be a type
        /// Math.Round accepts. A 2 by 1 matrix of 1.23456 and 2 gives 2:1,1.235:2:.
        /// </summary>
        public static string MatrixToString<T>(T[,] Matrix, int Row_, int Col_, int DecimalP = 3)
        {
            string MatrixValue = Row_.ToString() + ":" + Col_.ToString() + ",";
            for (int i = 0; i < Row_; i++)
            {
                for (int j = 0; j < Col_; j++)
                {
                    MatrixValue += Math.Round((dynamic)Matrix[i, j], DecimalP).ToString() + ":";
                }
            }
            return MatrixValue;
        }
        #endregion
        /// <summary>
        /// Resets the static determinant state and starts the expansion with every column free.
        /// Length must be at least 1, since an empty expansion ends by reading MySolution[0].
        /// </summary>
        public static T FindDeterminant<T>(T[,] MatrixA, int Length, bool FullSolution = false)
        {
            IsFullSolution = FullSolution;
            bool[] ColTraversed = new bool[Length];
            MySolution = new MySolution_[Length];
            for (int i = 0; i < Length; i++)
            {
                MySolution[i] = new MySolution_();
                MySolution[i].OrderSolution = 0;
            }
            iMatrixOrder = Length;
            MySolutionStep = new List<MyFullSolution>();
            return SolveDeterminant(MatrixA, ColTraversed, Length);
        }
        /// <summary>
        /// Product of the integers from start down to End+1: Factorial(5) = 120 and Factorial(5, 3)
        /// = 5×4 = 20. A start at or below End gives 1, and results past 12! do not fit in int.
        /// </summary>
        public static int Factorial(int start, int End = 1)
        {
            int Result = 1;
            for (int i = start; i > End; i--)
            {
                Result *= i;
            }
            return Result;
        }
        /// <summary>
        /// One slot per matrix row in the determinant expansion: the column chosen at that row and
        /// the running sum for the minor that begins there.
        /// </summary>
        private class MySolution_
        {
            public dynamic OrderSolution;
            public int iCol;
        }
        /// <summary>
        /// A row, column and text value recorded as one step; MySolutionStep holds these.
        /// </summary>
        private class MyFullSolution
        {
            public int Row;
            public int Col;
            public string Value;
            public MyFullSolution(int row_, int col_, string Value_)
            {
                Row = row_;
                Col = col_;
                Value = Value_;
            }
        }
    }
}
