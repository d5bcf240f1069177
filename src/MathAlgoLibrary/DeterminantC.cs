/*
 * Computes the determinant of a square matrix given as a colon-separated string, using recursive
 * cofactor expansion down the rows. Calculate fills the shared grid and the row and column locks.
 * CalculateDeterminant then goes down one row per recursion level and tries each free column in
 * turn. AddString appends every minor and its element to the returned text, and the final value
 * goes after them.
 */
using System;
using System.Linq;

namespace MathAlgoLibrary
{
    public class DeterminantC
    {

        string[] SDeterminantA;

        int IOrder;
        string[,] SDeterminant2A;
        /// <summary>
        /// Shared by all recursion levels. A column stays locked while a deeper level computes the
        /// minor that leaves it out, and is unlocked once that term is added.
        /// </summary>
        bool[] LockRow;
        bool[] LockCol;

        double FinalSolution;



        /// <summary>
        /// Calculate clears this at the start of each run.
        /// </summary>
        string sFinalSolution = "";


        double MatrixCounter;
        public string Calculate(int iOrder, string sDeterminant, int ExpandingAlong)
        {
            IOrder = iOrder;
            sFinalSolution = "";

            SDeterminant2A = new string[iOrder, iOrder];
            SDeterminantA = sDeterminant.Split(':');
            Array.Resize(ref SDeterminantA, SDeterminantA.Length - 1);//There will be always extra ":" at the ending of the string

            CommonClass.UpdateMatrixNumber(SDeterminantA);
            CommonClass.ConvertArrayTo2Dimension<string>(iOrder, iOrder, SDeterminantA, ref SDeterminant2A);

            LockRow = new bool[iOrder];
            LockCol = new bool[iOrder];
            MatrixCounter = 1;
            bool[] bTraverse = new bool[iOrder];//This is to make sure to traverse all position
            // Every column starts free. The same array is passed down the recursion, and each
            // level restores the entries it clears.
            bTraverse = Enumerable.Repeat(true, iOrder).ToArray(); ;

            // Expansion starts on row 0 with all columns free. Each cofactor term is also written
            // into sFinalSolution through AddString, so the returned string holds those steps,
            // followed by the determinant.
            FinalSolution = CalculateDeterminant(0, 0, iOrder, bTraverse);
            sFinalSolution = sFinalSolution + "<h3>" + FinalSolution.ToString() + "</h3>";

            return sFinalSolution;

        }

        void AddString(string A, string B)
        {
            string a, b;
            a = "<h3>" + A.ToString() + "</h3>";
            b = "<h3>" + B.ToString() + "</h3>";
            sFinalSolution = sFinalSolution + a + b;
        }


        /// <summary>
        /// Returns the determinant of the submatrix made of rows StartRow onward and the columns
        /// still true in bTraverse. For the grid [[1,2],[3,4]], column 0 gives 1 times minor 4 with
        /// sign +1, and column 1 gives 2 times minor 3 with sign -1, so the result is 4 - 6 = -2.
        /// </summary>
        double CalculateDeterminant(int StartRow, int CurrentCol, int CurrentOrder, bool[] bTraverse)
        {
            double FinalAnswer = 0, OutDeterminant;

            bool bNormake = true;
            // The break means the body runs at most once. When one row is left, the body is
            // skipped and bNormake stays true for the base case.
            while (CurrentOrder != 1)
            {
                LockRow[StartRow] = true;
                int InitLen = CurrentOrder - 1;// To convert 5 into 4

                // The sign alternates over the free columns only, not over the absolute column
                // index. This gives the checkerboard signs of the current submatrix.
                double iSignValue = 1;
                for (int i = 0; i < IOrder; i++)
                {
                    if (bTraverse[i])
                    {
                        bTraverse[i] = false;
                        LockCol[i] = true;
                        OutDeterminant = CalculateDeterminant(StartRow + 1, i, InitLen, bTraverse);
                        AddString(OutDeterminant.ToString(), SDeterminant2A[StartRow, i]);
                        FinalAnswer = FinalAnswer + double.Parse(SDeterminant2A[StartRow, i]) * (OutDeterminant) * (iSignValue);
                        iSignValue = iSignValue * -1;
                        LockCol[i] = false;
                        bTraverse[i] = true;
                    }
                }

                MatrixCounter++;
                LockRow[StartRow] = false;

                bNormake = false;
                break;
            }


            // With one row and one free column left, the minor is that single cell. It is found as
            // the first column that no level above has locked.
            if (bNormake)
            {
                for (int i = 0; i < IOrder; i++)
                {
                    if (!LockCol[i] && !LockRow[StartRow])
                    {
                        FinalAnswer = double.Parse(SDeterminant2A[StartRow, i]);
                        break;
                    }
                }
            }

            return FinalAnswer;

        }
    }





}
