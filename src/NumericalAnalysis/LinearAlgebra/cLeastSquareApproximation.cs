/*
 * Solves A x = B for a generic numeric matrix and builds an HTML string that shows each step,
 * storing the numeric answer in FinalSolution. The branch depends on the shape of A: a square A
 * uses its inverse, a tall A (more rows than columns) uses (A^T A)^-1 A^T, and a wide A uses A^T
 * (A A^T)^-1. Every inversion goes through FindInverseofMatrix, which hands an augmented matrix to
 * the inherited FindInverse. The code then reads the inherited MatrixInverse field, so each
 * inversion must finish before that field is read.
 */
using MathAlgoLibrary;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.NewTableMatrix;
using System;
using System.Collections.Generic;
using static MathWebsiteDll.MathGLibrary.cCommonMaths;
using static MathWebsiteDll.NewTableMatrix.CMatrixNewDesign;

namespace NumericalAnalysis.LinearAlgebra
{
    /// <summary>
    /// Inherits FindInverse and the MatrixInverse field that this class writes to and then reads in
    /// each branch.
    /// </summary>
    public class cLeastSquareApproximation:cGaussJordanInverse
    {
        /// <summary>
        /// T can be double, int the order of the matrix
        /// </summary>
        public double[] FinalSolution;
        /// <summary>
        /// MatrixRow and MatrixCol give the size of MatrixA, and MatrixB must hold MatrixRow
        /// entries. The method returns the HTML step trace, and the solution vector is left in
        /// FinalSolution.
        /// </summary>
        public string SolveLeastSqaureApproximation<T>(T[,] MatrixA,T[] MatrixB,int MatrixRow,int MatrixCol)
        {
            /// for [Ax=B]
            /// A = (A<sup>T</sup>) A x = A<sup>T</sup>B so can be solved as normal method, if A is invertible
            string finalstring = CMatrixNewDesign.GenerateMatrix2(MatrixA, MatrixRow, MatrixCol,"A=", "MatrixNameQR", eDataType_.eDouble_, 2);
            // For a square A, x = A^-1 B directly. This works only if A can be inverted.
            if (MatrixRow == MatrixCol) // inversetable matrix
            {
                // This call fills the inherited MatrixInverse, which the next lines display and
                // multiply.
                FindInverseofMatrix(MatrixA, MatrixRow);
                finalstring += CMatrixNewDesign.GenerateMatrix2(MatrixInverse, MatrixRow, MatrixRow, "A<sup>-1</sup>=", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);
                // Casting MatrixB to dynamic picks the MultiplyMatrix overload at run time,
                // because T is not fixed when this compiles. For a 3x3 A, the result is a 3-entry
                // column.
                dynamic solutionbyinversetable = cCommonMaths.MultiplyMatrix(MatrixRow, MatrixRow, MatrixRow, MatrixInverse, (dynamic)MatrixB);
                List<CombineMatrix> matrixlistToPrint = new List<CombineMatrix>();
                matrixlistToPrint.Add(new CombineMatrix(MatrixInverse, MatrixRow, MatrixRow, ""));
                matrixlistToPrint.Add(new CombineMatrix(MatrixB, MatrixRow, 1, ""));
                matrixlistToPrint.Add(new CombineMatrix(solutionbyinversetable, MatrixRow, 1, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrixlistToPrint, "X=A<sup>-1</sup>B=", "MatrixNameQR", 2);
                FinalSolution = solutionbyinversetable;
            }
            else if (MatrixRow>MatrixCol) 
            {
                // Tall case: A is MatrixRow x MatrixCol, so A^T is MatrixCol x MatrixRow. That is
                // why the display below swaps the two sizes.
                T[,] transposeofmatrix = cCommonMaths.Transpose(MatrixA, MatrixRow, MatrixCol);
                finalstring += CMatrixNewDesign.GenerateMatrix2(transposeofmatrix, MatrixCol, MatrixRow, "A<sup>T</sup>=", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);
                finalstring += cAddString.AddStartingTable("");
                cAddString.AddString("Given system of equation in overdetermined we will use below process to get the solution", EColorName.EAqua_, "", "");
                finalstring += cAddString.AddEndingTable();
                finalstring += cAddString.AddStringToFinalStringNoheading(1, "");
                List<CombineMatrix> matrix = new List<CombineMatrix>();
                matrix.Add(new CombineMatrix(transposeofmatrix, MatrixCol, MatrixRow, ""));
                matrix.Add(new CombineMatrix(MatrixA, MatrixRow, MatrixCol, ""));
                // A^T A is square with order MatrixCol. For a 3x2 A it is 2x2, and that small
                // matrix is the one inverted.
                T[,] multplymatrix = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixRow, MatrixRow, MatrixCol, transposeofmatrix, MatrixA);
                matrix.Add(new CombineMatrix(multplymatrix, MatrixCol, MatrixCol, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrix, "A*=A<sup>T</sup>A=", "MatrixNameQR", 2);
                // This call replaces MatrixInverse with (A^T A)^-1, so the printed matrices above
                // no longer depend on the earlier field value.
                FindInverseofMatrix(multplymatrix, MatrixCol);
                finalstring += CMatrixNewDesign.GenerateMatrix2(MatrixInverse, MatrixCol, MatrixCol, "A*<sup>-1</sup>=", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);
                matrix = new List<CombineMatrix>();
                matrix.Add(new CombineMatrix(MatrixInverse, MatrixCol, MatrixCol, ""));
                matrix.Add(new CombineMatrix(transposeofmatrix, MatrixCol, MatrixRow, ""));
                // (A^T A)^-1 A^T has size MatrixCol x MatrixRow. For a 3x2 A this gives 2x3, so
                // multiplying it by the 3-entry B gives 2 unknowns.
                T[,] getmoorepeninverse = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixCol, MatrixCol, MatrixRow, MatrixInverse, (dynamic)transposeofmatrix);
                matrix.Add(new CombineMatrix(getmoorepeninverse, MatrixCol, MatrixRow, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrix, "A*<sup>-1</sup>A<sup>T</sup>=", "MatrixNameQR", 2);

                matrix = new List<CombineMatrix>();
                matrix.Add(new CombineMatrix(getmoorepeninverse, MatrixCol, MatrixRow, ""));
                matrix.Add(new CombineMatrix(MatrixB, MatrixRow, 1, ""));
                var solutionforleastsquare = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixRow, MatrixRow, getmoorepeninverse, MatrixB);
                matrix.Add(new CombineMatrix(solutionforleastsquare, MatrixCol, 1, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrix, "X=A*<sup>-1</sup>A<sup>T</sup>B=", "MatrixNameQR", 2);
                // The cast through dynamic lets the generic product be assigned to the double[]
                // field at run time.
                FinalSolution = (dynamic)solutionforleastsquare;
            }
            else 
            {
                // Wide case: there are fewer equations than unknowns. The code uses the right-hand
                // form x = A^T (A A^T)^-1 B.
                T[,] transposeofmatrix = cCommonMaths.Transpose(MatrixA, MatrixRow, MatrixCol);
                finalstring += CMatrixNewDesign.GenerateMatrix2(transposeofmatrix, MatrixCol, MatrixRow, "A<sup>T</sup>=", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);

                finalstring += cAddString.AddStartingTable("");
                cAddString.AddString("Given system of equation in underdetermined we will use below process to get the solution", EColorName.EAqua_, "", "");
                finalstring += cAddString.AddEndingTable();
                finalstring += cAddString.AddStringToFinalStringNoheading(1, "");
                List<CombineMatrix> matrix = new List<CombineMatrix>();
                matrix.Add(new CombineMatrix(MatrixA, MatrixRow,MatrixCol, ""));
                matrix.Add(new CombineMatrix(transposeofmatrix, MatrixCol, MatrixRow, ""));
                // A A^T is square with order MatrixRow. For a 2x3 A it is 2x2.
                T[,] multplymatrix = cCommonMaths.MultiplyMatrix(MatrixRow, MatrixCol, MatrixCol, MatrixRow, MatrixA, transposeofmatrix);
                matrix.Add(new CombineMatrix(multplymatrix, MatrixRow, MatrixRow, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrix, "A*=AA<sup>T</sup>=", "MatrixNameQR", 2);
                FindInverseofMatrix(multplymatrix, MatrixRow);
                finalstring += CMatrixNewDesign.GenerateMatrix2(MatrixInverse, MatrixRow, MatrixRow, "A*<sup>-1</sup>=", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);
                matrix = new List<CombineMatrix>();
                matrix.Add(new CombineMatrix(transposeofmatrix, MatrixCol, MatrixRow, ""));
                matrix.Add(new CombineMatrix(MatrixInverse, MatrixRow, MatrixRow, ""));
                // A^T (MatrixCol x MatrixRow) times the MatrixRow-order inverse gives a MatrixCol
                // x MatrixRow matrix. For a 2x3 A that is 3x2, and multiplying it by the 2-entry B
                // gives 3 unknowns.
                T[,] getmoorepeninverse = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixRow, MatrixRow, MatrixRow, (dynamic)transposeofmatrix, MatrixInverse);
                matrix.Add(new CombineMatrix(getmoorepeninverse, MatrixCol, MatrixRow, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrix, "A<sup>T</sup>A*<sup>-1</sup>=", "MatrixNameQR", 2);
                matrix = new List<CombineMatrix>();
                matrix.Add(new CombineMatrix(getmoorepeninverse, MatrixCol, MatrixRow, ""));
                matrix.Add(new CombineMatrix(MatrixB, MatrixRow, 1, ""));
                var solutionforleastsquare = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixRow, MatrixRow, getmoorepeninverse, MatrixB);
                matrix.Add(new CombineMatrix(solutionforleastsquare, MatrixCol, 1, "="));
                finalstring += CMatrixNewDesign.GenerateMatrixList(matrix, "X=A<sup>T</sup>A*<sup>-1</sup>B=", "MatrixNameQR", 2);
                FinalSolution = (dynamic)solutionforleastsquare;
            }



            // The string holds only the display steps, and callers read the numbers from
            // FinalSolution.
            return finalstring;

        }

        /// <summary>
        /// T can be int,double
        /// </summary>
        private void FindInverseofMatrix<T>(T[,] MatrixA,int MatrixOrder)
        {
            // Builds the augmented matrix [A | I] with MatrixOrder rows and twice as many columns.
            // The new array starts at default values, which are zero for numeric T.
            T[,] b = new T[MatrixOrder, MatrixOrder*2];

            for (int i = 0; i < MatrixOrder; i++)
            {
                for (int j = 0; j < MatrixOrder; j++)
                {
                    // The left half is a copy of A.
                    b[i, j] = MatrixA[i, j];
                }
            }

            for (int i = 0; i < MatrixOrder; i++)
            {
                // Writes a 1 on the diagonal of the right half, so that half becomes the identity.
                // Convert.ChangeType turns the integer 1 into T, so this works for both int and
                // double. For order 2, the ones land at (0,2) and (1,3).
                b[i, i+ MatrixOrder] = (T)Convert.ChangeType(1, typeof(T));

            }
            // The dynamic cast picks the FindInverse overload at run time for the concrete element
            // type. The code that calls this method then reads the result from MatrixInverse.
            FindInverse((dynamic)b, MatrixOrder, false);
        }
    }
}
