/*
 * Reduces a numeric matrix in place by elementary row operations and builds an HTML walk-through
 * of each step in sMaxstring. ConvertUpper clears entries below each pivot, working from the top
 * row down. ConvertLower clears entries above, working from the bottom row up. Both call
 * UpdatePivot to swap in a row when a pivot entry is zero, and ConvertUpper can first call
 * DoPivoting to reorder rows by absolute value. Rows are cleared by scaling both rows with
 * multipliers built from the pivots' least common multiple or product, with no division of row
 * entries. The shared iPivot field carries the current pivot column between these methods, and
 * CounterZ numbers each displayed matrix; ConvertUpper resets that numbering and ConvertLower
 * continues it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MathWebsiteCommon.MatriX;
using MathAlgoLibrary;
using DesignAndAlgorithms;
using MathWebsiteDll;
using MathWebsiteDll.NewTableMatrix;
using MathWebsiteDll.MathGLibrary;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cConvertMatrixToLowerUpper
    {
        /// <summary>
        /// Accumulated HTML of the solution steps. The methods append to it, except that a call
        /// with fullsolution false replaces it.
        /// </summary>
        public string sMaxstring = "";
        /// <summary>
        /// Number for the next matrix rendered by GenerateMatrix. AddStringWithMouseMove uses
        /// CounterZ - 1, which is the matrix shown last.
        /// </summary>
        private int CounterZ = 1;
        public bool IsGaussJordanMethod;
        public bool IsGaussJordanInverse;
        /// <summary>
        /// Current pivot column, shared with UpdatePivot, which reads it to choose the column it
        /// searches. ConvertUpper starts it at 0 and moves it right; ConvertLower starts it near
        /// the last column and moves it left.
        /// </summary>
        private int iPivot;
        /// <summary>
        /// When set, ConvertUpper never pivots in the last column and skips its opening rank text.
        /// ConvertLower overwrites it from its IsAugmented argument.
        /// </summary>
        public bool AugmentedMatrix;
        /// <summary>
        /// Makes ConvertUpper visit the last row as well.
        /// </summary>
        public bool FindRankMethod;
        /// <summary>
        /// Column count used when UpdatePivot and DoPivoting render the matrix, in place of their
        /// own column parameters, so it must be set before they display anything.
        /// </summary>
        public int MaxColumn;

        public enum ELowerUpper_ { EUpperType = 0, ELowerType = 1 };

        /// <summary>
        /// Swaps the first col entries of two rows. The array is changed in place, so every holder
        /// of the same array sees the swap.
        /// </summary>
        private void PerformRowInterchange<T>(ref T[,] Matrix, int row1, int row2, int col)
        {
            for (int j = 0; j < col; j++)
            {
                T temp = Matrix[row1, j];
                Matrix[row1, j] = Matrix[row2, j];
                Matrix[row2, j] = temp;
            }
        }

        /// <summary>
        /// Queues a message whose mouse-over and mouse-out handlers name the cell at CellRow,
        /// CellCol of the most recently rendered matrix, as txtvalue_{CounterZ-1}_{row}_{col}, each
        /// with its own suffix from sColorType.
        /// </summary>
        private void AddStringWithMouseMove(string Info, EColorName InfoColor, int CellRow, int CellCol)
        {
            string sCellName = "txtvalue_" + (CounterZ - 1) + "_" + CellRow + "_" + CellCol + "#" + MathAlgoLibrary.cAddString.sColorType[1];
            string InfoMouseMove = "GetHighlightText(\"" + sCellName + "\");";
            sCellName = "txtvalue_" + (CounterZ - 1) + "_" + CellRow + "_" + CellCol + "#" + MathAlgoLibrary.cAddString.sColorType[6];
            string MouseOutChar = "GetHighlightTextOut(\"" + sCellName + "\");";
            MathAlgoLibrary.cAddString.AddString(Info, InfoColor, InfoMouseMove, MouseOutChar);
        }

        /// <summary>
        /// Searches column iPivot for a nonzero entry in the rows after Row (upper) or in the rows
        /// before Row, nearest first (lower), and swaps the first one found into Row. It returns
        /// false after a swap and true when no such row exists, including when the range is empty.
        /// The swap and the HTML it appends happen whatever the caller's fullsolution setting is.
        /// </summary>
        private bool UpdatePivot<T>(T[,] Matrix, int Row, int MaxRow, int Maxcolumns, cConvertMatrixToLowerUpper.ELowerUpper_ eType_)
        {
            // Display Pivot Change
            int iColCounting = 0, iEndCondition = 0, iIncCondition = 0;
            switch (eType_)
            {
                case ELowerUpper_.EUpperType:
                    // Example: in a 4-row matrix, Row 1 scans rows 2 and 3; in the lower case, Row
                    // 2 scans row 1 and then row 0.
                    iColCounting = Row + 1;
                    iEndCondition = MaxRow;
                    iIncCondition = 1;
                    break;
                case ELowerUpper_.ELowerType:
                    iColCounting = Row - 1;
                    iEndCondition = -1;
                    iIncCondition = -1;
                    break;
            }

            bool IsAllelementsZeroOftheColumn = true;
            while (iColCounting != iEndCondition)
            {
                if ((dynamic)Matrix[iColCounting, iPivot] != 0)
                {
                    string sDiplayNewLine = "Since Pivot Element is Zero so interchange Row " + (Row + 1) + " with row." + (iColCounting + 1);
                    AddStringWithMouseMove(sDiplayNewLine, EColorName.EYellow_, Row, iPivot);
                    PerformRowInterchange<T>(ref Matrix, Row, iColCounting, Maxcolumns);
                    sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    sMaxstring += "</table>";
                    sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, MaxRow, MaxColumn, CounterZ, "X", 2);
                    sMaxstring += "<table class=\"SolutionTable\">";

                    // The swapped matrix was rendered under the old CounterZ, so the increment
                    // keeps later highlights pointing at it.
                    CounterZ++;

                    IsAllelementsZeroOftheColumn = false;
                    break;
                }
                iColCounting += iIncCondition;
            }

            return IsAllelementsZeroOftheColumn;
        }

        /// <summary>
        /// Partial pivoting on column cCol. It reorders rows cRow to iMaxRow-1 so that, from row
        /// cRow down, they follow the order of the sorted absolute values returned by
        /// cInsertionSort. The values go to the sort as comma-joined text, and each sorted entry is
        /// converted back to T before comparing.
        /// </summary>
        public void DoPivoting<T>(ref T[,] Matrix, int cRow, int cCol, int iMaxRow, int iMaxCol)
        {
            string stringValues = "";
            bool DoPivoting = false;
            for (int i = cRow; i < iMaxRow; i++)
            {
                stringValues += Math.Abs((dynamic)Matrix[i, cCol]).ToString() + ",";
            }
            // The trailing comma is removed before the text is sorted.
            string[] sSplit = cInsertionSort.SortArray(stringValues.Remove((stringValues.Length - 1), 1), 1, true).Split(new[] { ',' });
            int SortedArrayCntr = 0;
            // Walks the sorted entries from the second-to-last toward the first. SortedArrayCntr
            // is the position, counted from cRow, where the row matching the next entry is moved.
            // Example: for column values 2, -5, 3 visited as 5, 3, 2, the -5 row moves to cRow
            // (-5, 2, 3), the 3 row moves to cRow+1 (-5, 3, 2), and the 2 row is already in place.
            for (int iSortedArray = sSplit.Length - 2; iSortedArray >= 0; iSortedArray--)
            {
                // Only rows not yet placed are searched, and the first row whose absolute value
                // matches is taken, so duplicate values fill successive positions.
                for (int cntr = (cRow + SortedArrayCntr); cntr < iMaxRow; cntr++)
                {
                    T SortedValue = (T)Convert.ChangeType(sSplit[iSortedArray], typeof(T));
                    T AbsValue = Math.Abs((dynamic)Matrix[cntr, cCol]);
                    if (SortedValue == (dynamic)AbsValue)
                    {
                        if ((SortedArrayCntr + cRow) != cntr)
                        {
                            PerformRowInterchange<T>(ref Matrix, (SortedArrayCntr + cRow), cntr, iMaxCol);
                            DoPivoting = true;
                        }
                        break;
                    }
                }
                SortedArrayCntr++;
            }
            // Output appears only when some row moved; a column already in order leaves no trace.
            if (DoPivoting)
            {
                sMaxstring += "<table class=\"SolutionTable\">";
                string sDiplayNewLine = "Pivoting is done on column ie column arranged in descending order ignoring -ive sign ,from the Diagonal Cell[" + (cRow + 1) + "," + (cRow + 1) + "]";
                AddStringWithMouseMove(sDiplayNewLine, EColorName.ECornflowerblue, cRow, cRow);
                sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                sMaxstring += "</table>";
                sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, iMaxRow, MaxColumn, CounterZ, "X", 2);

                CounterZ++;
            }
        }

        /// <summary>
        /// True when, in each of the first iOrder rows, the diagonal entry is at least the sum of
        /// the other entries of its first iOrder columns, all taken without sign.
        /// </summary>
        protected bool IsDiagonallyDominant<T>(T[,] Matrix, int iOrder)
        {
            // With iOrder 0 the loop never runs and the result is true. Equality passes: the row
            // 4, -1, 3 has an off-diagonal sum of 4 and is accepted.
            for (int i = 0; i < iOrder; i++)
            {
                dynamic dSum = 0;
                for (int j = 0; j < iOrder; j++)
                {
                    if (j != i)
                    {
                        dSum += Math.Abs((dynamic)Matrix[i, j]);
                    }
                }
                if (Math.Abs((dynamic)Matrix[i, i]) < dSum)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears every entry below each pivot and returns the same array, changed in place.
        /// CounterZ restarts at 0 for the starting matrix. WithPivoting reorders rows before each
        /// pivot. When fullsolution is false no steps are shown, only the final matrix.
        /// </summary>
        public T[,] ConvertUpper<T>(T[,] Matrix, int Row, int Col, bool fullsolution = true, bool WithPivoting = false)
        {
            // Display Final Matrix After Gauss Jordan Start
            CounterZ = 0;
            if (fullsolution)
            {
                sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, Row, Col, CounterZ, "X", 2);

                CounterZ++;
                if (!AugmentedMatrix)
                {
                    sMaxstring += "<table class=\"SolutionTable\">";
                    MathAlgoLibrary.cAddString.AddString("To find the Rank of matrix we need to convert the given matrix to upper triangular that is all column below Diagonal be zero.", MathAlgoLibrary.EColorName.ECornflowerblue, "", "");
                    sMaxstring += "</table>";
                }
            }
            // The pivot column starts at the left. It can move ahead of the row index when whole
            // columns are zero, so row i's pivot is not always column i.
            iPivot = 0;

            // Making the Lower Aug matrix Zero
            int iEndingRow = Row - 1;
            // The last row has nothing below it, so normally Row-1 rows are processed. The rank
            // method also visits the last row, so its pivot can still shift right past zero
            // columns and that step is displayed.
            if (FindRankMethod)
            {
                iEndingRow = Row;
            }
            bool IsAllelementsZeroOftheColumn = true;
            // Keeps the pivot off the last column of an augmented matrix, which holds the
            // constants; a plain matrix may pivot in every column.
            int iPivotEnd = AugmentedMatrix ? Col - 1 : Col;
            for (int i = 0; i < iEndingRow; i++)
            {
                // Pivoting
                if (WithPivoting && iPivot < iPivotEnd)
                {
                    DoPivoting<T>(ref Matrix, i, iPivot, Row, Col);
                }

                // Once the pivot has passed its last allowed column, the remaining rows are left
                // as they are.
                if (iPivot < iPivotEnd)
                {
                    // Check if all the element are zero of the column
                    // When the pivot entry is zero, a lower row with a nonzero entry is swapped
                    // in. Only when every such entry is zero does the pivot shift right, column
                    // by column, up to the last column it may take.
                    while ((dynamic)Matrix[i, iPivot] == 0 && UpdatePivot<T>(Matrix, i, Row, Col, cConvertMatrixToLowerUpper.ELowerUpper_.EUpperType) && iPivot < iPivotEnd - 1)
                    {
                        // The while conditions short-circuit. UpdatePivot runs only on a zero
                        // pivot, and if it finds a row, its swap ends the loop with a nonzero
                        // pivot. Example: with Col 4 augmented, iPivotEnd is 3, so the pivot can
                        // move from 0 up to 2 but no further.
                        if (fullsolution)
                        {
                            string sDiplayNewLine = "Since the diaganol element is zero also all element below diaganol,are zero so shift pivot to right.";
                            AddStringWithMouseMove(sDiplayNewLine, EColorName.ERed_, i, iPivot);
                        }
                        iPivot++;
                    }
                    // Reset for each pivot. It stays true if no row below needed clearing, which
                    // selects the no-transformation message further down.
                    IsAllelementsZeroOftheColumn = true;

                    // A pivot entry that is still zero here, after the shifts ran out, leaves the
                    // column untouched.
                    if ((dynamic)Matrix[i, iPivot] != 0)
                    {
                        for (int j = i + 1; j < Row; j++)
                        {
                            if ((dynamic)Matrix[j, iPivot] != 0)
                            {
                                // Display new Matrix
                                if ((fullsolution) && IsAllelementsZeroOftheColumn)
                                {
                                    string sDiplayNewLine = "Reduce the " + MathWebsiteDll.MathGLibrary.cCommonMaths.columnName(iPivot) + " column value to zero below Diagonal element.";
                                    AddStringWithMouseMove(sDiplayNewLine, EColorName.EYellow_, i, iPivot);

                                    MathAlgoLibrary.cAddString.AddString("Perform the given Elemnentary row operation.", MathAlgoLibrary.EColorName.EOrange_, "", "");
                                    IsAllelementsZeroOftheColumn = false;
                                }

                                // Rj is scaled by multiplierRow1 and Ri by multiplierRow2 so that
                                // both pivot entries reach the same magnitude, and the sign choice
                                // makes them cancel.
                                double dLCM, multiplierRow1, multiplierRow2;
                                int iPositiveValue;

                                // When either entry's text contains a decimal point, the product
                                // of the two magnitudes is used instead of an LCM. Example: 0.5
                                // under a pivot of 2 gives 1, so multiplierRow1 = 2,
                                // multiplierRow2 = 0.5, and 2·0.5 − 0.5·2 = 0.
                                if (Matrix[j, iPivot].ToString().Contains(".") || Matrix[i, iPivot].ToString().Contains("."))
                                {
                                    dLCM = Math.Abs((dynamic)Matrix[j, iPivot]) * Math.Abs((dynamic)Matrix[i, iPivot]);
                                }
                                else
                                {
                                    // Example: 6 under a pivot of 4 gives an LCM of 12, so
                                    // multiplierRow1 = 2 and multiplierRow2 = 3. The signs match,
                                    // so Rj → 2Rj − 3Ri, and 2·6 − 3·4 = 0.
                                    dLCM = MathAlgoLibrary.CMaths.GetLCMValue(Math.Abs((dynamic)Matrix[j, iPivot]).ToString() + "," + Math.Abs((dynamic)Matrix[i, iPivot]).ToString());
                                }
                                multiplierRow1 = Math.Abs(dLCM / (dynamic)Matrix[j, iPivot]);
                                multiplierRow2 = Math.Abs(dLCM / (dynamic)Matrix[i, iPivot]);

                                // Sign Check ie + or - 
                                if ((dynamic)Matrix[j, iPivot] * Matrix[i, iPivot] > 0)
                                {
                                    // Same signs subtract and opposite signs add: -6 under 4 gives
                                    // 2·(-6) + 3·4 = 0.
                                    iPositiveValue = -1;
                                }
                                else
                                {
                                    iPositiveValue = 1;
                                }
                                if (fullsolution)
                                {
                                    // A multiplier of 1 is left out of the displayed operation.
                                    string sMultipler1 = (multiplierRow1 == 1 ? "" : multiplierRow1.ToString());
                                    string sMultipler2 = (multiplierRow2 == 1 ? "" : multiplierRow2.ToString());
                                    string PositiveString = (iPositiveValue == 1 ? "+" : "-");
                                    MathAlgoLibrary.cAddString.AddString("R<sub>" + (j + 1) + "</sub>→" + sMultipler1 + "R<sub>" + (j + 1) + "</sub>" + PositiveString + sMultipler2 + "R<sub>" + (i + 1) + "</sub>", MathAlgoLibrary.EColorName.Echartreuse, "", "");
                                }
                                // Matrix Calculation
                                int iMatrixColCount = Col;
                                // GaussInverse is a static flag on cMatrix. When it is set, the
                                // row operation runs across Row·2 columns whatever Col says; for
                                // example, 3 rows give 6 columns.
                                if (MathWebsiteCommon.MatriX.cMatrix.GaussInverse)
                                {
                                    iMatrixColCount = Row * 2;
                                }
                                // Columns left of iPivot are skipped. In rows from i down, those
                                // columns were cleared by earlier pivots or were found all zero
                                // when the pivot shifted.
                                for (int icolcount = iPivot; icolcount < iMatrixColCount; icolcount++)
                                {
                                    if (iPositiveValue == 1)
                                    {
                                        Matrix[j, icolcount] = (dynamic)Matrix[j, icolcount] * multiplierRow1 + (dynamic)Matrix[i, icolcount] * multiplierRow2;
                                    }
                                    else
                                    {
                                        Matrix[j, icolcount] = (dynamic)Matrix[j, icolcount] * multiplierRow1 - (dynamic)Matrix[i, icolcount] * multiplierRow2;
                                    }
                                    if (icolcount == iPivot)
                                    {
                                        // Marks the cleared cell in the shared bZeroMatrix, so
                                        // that array must cover every row and pivot column of this
                                        // matrix.
                                        MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[j, icolcount] = true;
                                    }
                                }
                            }
                        }
                    }

                    if (IsAllelementsZeroOftheColumn && fullsolution)
                    {
                        MathAlgoLibrary.cAddString.AddString("All the element are Zero below diaganol value.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                        MathAlgoLibrary.cAddString.AddString("No Elementary tranformation required.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                    }
                    // The pivot advances one column for each processed row.
                    iPivot++;
                    // Display Final Matrix After Gauss Elimination
                    if (fullsolution)
                    {
                        sMaxstring += "<table class=\"SolutionTable\">";
                        sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                        sMaxstring += "</table>";
                        sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, Row, Col, CounterZ, "X", 2);

                        CounterZ++;
                    }
                }
            }

            if (!fullsolution)
            {
                // This is an assignment, not an append. It discards all earlier text, including
                // what UpdatePivot and DoPivoting added during the run, and leaves only the final
                // matrix.
                sMaxstring = "<table class=\"SolutionTable\">";
                MathAlgoLibrary.cAddString.AddString("Convert the matrix to echelon form.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                sMaxstring += "</table>";
                sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, Row, Col, CounterZ, "X", 2);

                CounterZ++;
            }

            return Matrix;
        }

        /// <summary>
        /// Clears entries above pivots, walking from the bottom row up and moving the pivot column
        /// leftward, and returns the same array changed in place. It does not reset CounterZ, so
        /// after ConvertUpper its matrices continue that numbering.
        /// </summary>
        public T[,] ConvertLower<T>(T[,] Matrix, int Row, int Col, bool fullsolution = true, bool IsAugmented = false)
        {
            AugmentedMatrix = IsAugmented;
            // Display Final Matrix After Gauss Jordan Start
           
            if (fullsolution && !AugmentedMatrix)
            {
                sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, Row, Col, CounterZ, "X", 2);
                CounterZ++;
                sMaxstring += "<table class=\"SolutionTable\">";
                MathAlgoLibrary.cAddString.AddString("To find the Rank of matrix we need to convert the given matrix to lower triangular that is all column above Diagonal be zero.", MathAlgoLibrary.EColorName.ECornflowerblue, "", "");
                sMaxstring += "</table>";
            }
            else if (IsGaussJordanMethod)
            {
                // Reached when fullsolution is false or the matrix is augmented, provided the
                // Gauss-Jordan flag is set.
                sMaxstring += "<table class=\"SolutionTable\">";
                MathAlgoLibrary.cAddString.AddString("All element Below diagonal are zero.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                MathAlgoLibrary.cAddString.AddString("Now convert the given  matrix value above diaganol to zero.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalString(1, "AnswerTable");
                sMaxstring += "</table>";
            }
            if (IsGaussJordanInverse)
            {
                // For an inverse, the starting pivot is the last column of the left half; for
                // example, Col 6 gives 2. For an augmented matrix it is the column before the
                // constants (Col 4 gives 2). Otherwise it is the last column.
                iPivot = (Col / 2) - 1;
            }
            else if (IsAugmented)
            {
                iPivot = Col - 2;
            }
            else
            {
                iPivot = Col - 1;
            }
            bool IsAllelementsZeroOftheColumn = true;
            // Row 0 has no rows above it, so the loop stops at row 1.
            for (int i = Row - 1; i > 0; i--)
            {
                // Once the pivot reaches column 0, no further work is done on the remaining rows.
                if (iPivot > 0)
                {
                    // Check if all the element are zero of the column
                    if ((dynamic)Matrix[i, iPivot] == 0)
                    {
                        // For a plain matrix the first pivot is Col-1, which fails this test, so
                        // the search runs only for later pivots.
                        if (iPivot < Col - 1)
                        {
                            // UpdatePivot is given iPivot as the row. It looks for a nonzero entry
                            // in column iPivot in rows iPivot-1 down to 0 and swaps the nearest
                            // one into row iPivot. Only when none exists does the pivot move one
                            // column left.
                            if (UpdatePivot<T>(Matrix, iPivot, Row, Col, cConvertMatrixToLowerUpper.ELowerUpper_.ELowerType))
                            {
                                if (fullsolution)
                                {
                                    string sDiplayNewLine = "Since the diaganol element is zero also all element below diaganol,are zero so shift pivot to right.";
                                    AddStringWithMouseMove(sDiplayNewLine, EColorName.ERed_, i, iPivot);
                                }
                                iPivot--;
                            }
                        }
                    }

                    IsAllelementsZeroOftheColumn = true;
                    // If the entry is still zero, this row's column is skipped.
                    if ((dynamic)Matrix[i, iPivot] != 0)
                    {
                        for (int j = i - 1; j >= 0; j--)
                        {
                            if ((dynamic)Matrix[j, iPivot] != 0)
                            {
                                // Display new Matrix
                                if ((fullsolution) && IsAllelementsZeroOftheColumn)
                                {
                                    string sDiplayNewLine = "Reduce the " + MathWebsiteDll.MathGLibrary.cCommonMaths.columnName(iPivot) + " column value to zero above Diagonal element.";
                                    AddStringWithMouseMove(sDiplayNewLine, EColorName.EYellow_, i, iPivot);
                                    MathAlgoLibrary.cAddString.AddString("Perform the given Elemnentary row operation.", MathAlgoLibrary.EColorName.EOrange_, "", "");
                                    IsAllelementsZeroOftheColumn = false;
                                }

                                double dLCM, multiplierRow1, multiplierRow2;
                                int iPositiveValue;

                                // Multipliers are found as in ConvertUpper: the LCM for whole
                                // numbers, and the product when either entry's text has a decimal
                                // point.
                                if (Matrix[j, iPivot].ToString().Contains(".") || Matrix[i, iPivot].ToString().Contains("."))
                                {
                                    dLCM = Math.Abs((dynamic)Matrix[j, iPivot]) * Math.Abs((dynamic)Matrix[i, iPivot]);
                                }
                                else
                                {
                                    dLCM = MathAlgoLibrary.CMaths.GetLCMValue(Math.Abs((dynamic)Matrix[j, iPivot]).ToString() + "," + Math.Abs((dynamic)Matrix[i, iPivot]).ToString());
                                }

                                multiplierRow1 = Math.Abs(dLCM / (dynamic)Matrix[j, iPivot]);
                                multiplierRow2 = Math.Abs(dLCM / (dynamic)Matrix[i, iPivot]);

                                // Sign Check ie + or - 
                                if ((dynamic)Matrix[j, iPivot] * Matrix[i, iPivot] > 0)
                                {
                                    iPositiveValue = -1;
                                }
                                else
                                {
                                    iPositiveValue = 1;
                                }
                                if (fullsolution)
                                {
                                    string sMultipler1 = (multiplierRow1 == 1 ? "" : multiplierRow1.ToString());
                                    string sMultipler2 = (multiplierRow2 == 1 ? "" : multiplierRow2.ToString());
                                    string PositiveString = (iPositiveValue == 1 ? "+" : "-");
                                    MathAlgoLibrary.cAddString.AddString("R<sub>" + (j + 1) + "</sub>→" + sMultipler1 + "R<sub>" + (j + 1) + "</sub>" + PositiveString + sMultipler2 + "R<sub>" + (i + 1) + "</sub>", MathAlgoLibrary.EColorName.Echartreuse, "", "");
                                }
                                // Matrix Calculation
                                for (int j_ = 0; j_ < Col; j_++)
                                {
                                    {

                                        // Unlike ConvertUpper, the operation spans every column
                                        // from 0 to Col-1, and it uses Col even for an inverse.
                                        if (iPositiveValue == 1)
                                        {
                                            Matrix[j, j_] = (dynamic)Matrix[j, j_] * multiplierRow1 + (dynamic)Matrix[i, j_] * multiplierRow2;
                                        }
                                        else
                                        {
                                            Matrix[j, j_] = (dynamic)Matrix[j, j_] * multiplierRow1 - (dynamic)Matrix[i, j_] * multiplierRow2;
                                        }
                                        if (j_ == iPivot)
                                        {
                                            // Marks the cleared cell in the shared bZeroMatrix.
                                            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[j, j_] = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Shown when no row above had a nonzero entry in the pivot column, or when the
                    // entry in row i stayed zero.
                    if (IsAllelementsZeroOftheColumn && fullsolution)
                    {
                        MathAlgoLibrary.cAddString.AddString("All the element are Zero below diaganol value.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                        MathAlgoLibrary.cAddString.AddString("No Elementary tranformation required.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                    }
                    // The pivot moves one column left for each processed row.
                    iPivot--;

                    // Display Final Matrix After Gauss Elimination
                    if (fullsolution)
                    {
                        sMaxstring += "<table class=\"SolutionTable\">";
                        sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                        sMaxstring += "</table>";
                        sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, Row, Col, CounterZ, "X", 2);

                        CounterZ++;
                    }
                }
            }

            if (!fullsolution)
            {
                // Replaces all earlier text, including what UpdatePivot added during the run, with
                // the final matrix only.
                sMaxstring = "<table class=\"SolutionTable\">";
                MathAlgoLibrary.cAddString.AddString("Convert the matrix to echelon form.", MathAlgoLibrary.EColorName.EYellow_, "", "");
                sMaxstring += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                sMaxstring += "</table>";
                sMaxstring += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix(Matrix, Row, Col, CounterZ, "X", 2);

                CounterZ++;
            }

            return Matrix;
        }
    }
}
