/*
 * Estimates the eigenvalues of a square matrix with the unshifted QR algorithm and builds a
 * step-by-step HTML-style report as a string. Each pass copies the current matrix and turns its
 * columns into an orthonormal Q through OrthoNormal2 and NormalizeColumn. It then forms R as Q
 * transposed times A and replaces A with R times Q. Only the first three passes and the last one
 * are rendered, and a one-time notice stands in for the passes between. After the set number of
 * passes, the diagonal of A is reported as the eigenvalues.
 */
using System;
using System.Collections.Generic;

namespace NumericalAnalysis.LinearAlgebra
{
    using MathAlgoLibrary;
    using MathWebsiteDll.NewTableMatrix;
    using MathWebsiteDll.MathGLibrary;
    using MathWebsiteDll.Common;

    public class cQRFactorization : cEigenValue
    {
        string[] NumDenoCss = new string[] { "TDNew", "TDNewN" };

        /// <summary>
        /// Builds the label A(itr+1) = R(itr) Q(itr); for itr 0 it reads A1 = R0 Q0.
        /// </summary>
        private string GenrateString(int itr)
        {
            return "A<sub>" + (itr + 1).ToString() + " </sub>=" + "R<sub>" + (itr).ToString() + " </sub>Q<sub>" + (itr).ToString() + " </sub>";
        }
        /// <summary>
        /// MatrixRow is used for both dimensions, so MatrixA must be square, and the loop always
        /// runs exactly MaxiIteration passes with no convergence test to end it early.
        /// </summary>
        public string SolveQRFactorization<T>(T[,] MatrixA, int MatrixRow, int MaxiIteration, bool isFullSolution = true)
        {
            int MatrixCol = MatrixRow;
            T Max = (T)(dynamic)0;
            DeepCopy_.DeepClone(MatrixA);

            for (int i = 0; i < MatrixRow; i++)
            {
                Max += (dynamic)MatrixA[i, i];
            }

            string OrthoN = "";
            int Iter_ = 0;
            int Itr = 0;
            bool isFisrtIter = true;


            while (Itr < MaxiIteration)
            {
                bool PrintInfo = false;
                // With MaxiIteration 10, passes 0, 1, 2 and 9 are shown and passes 3 to 8 are
                // hidden.
                if (Itr < 3 || MaxiIteration - Itr < 2)
                {
                    PrintInfo = true;
                }


                // The notice is written once, at the first hidden pass. In the 10-pass example it
                // says another 6 iterations follow (10 - 4) and that the final one is shown after
                // iteration 9. With 4 or fewer passes every pass is shown and no notice appears.
                if (!PrintInfo && isFisrtIter)
                {
                    OrthoN += cAddString.AddStartingTable();
                    cAddString.AddString("Process continues for another " + (MaxiIteration - 4).ToString() + " iteration", EColorName.EAqua_);
                    cAddString.AddString("After the " + (MaxiIteration - 1).ToString() + " iteration,final Iteration is given below.", EColorName.EYellow_);
                    OrthoN += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    OrthoN += cAddString.AddEndingTable();
                    isFisrtIter = false;
                }

                List<CombineMatrix> MatrixList = new List<CombineMatrix>();
                // Q is built from a copy because OrthoNormal2 overwrites its argument column by
                // column, while A itself is still needed to form R.
                T[,] MatrixQ = DeepCopy_.DeepClone(MatrixA);
                OrthoN += OrthoNormal2(ref MatrixQ, MatrixRow, MatrixCol, Itr, PrintInfo);


                T[,] TransMatrixQ = cCommonMaths.Transpose(MatrixQ, MatrixRow, MatrixCol);
                if (PrintInfo)
                {
                    MatrixList.Add(new CombineMatrix((dynamic)TransMatrixQ, MatrixRow, MatrixCol, "="));
                }

                // mul is R = Q^T A, which is upper triangular up to rounding because the columns
                // of Q are orthonormal.
                T[,] mul = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixRow, MatrixRow, MatrixCol, TransMatrixQ, MatrixA);

                if (PrintInfo)
                {
                    MatrixList.Add(new CombineMatrix((dynamic)MatrixA, MatrixRow, MatrixCol, ""));
                    MatrixList.Add(new CombineMatrix((dynamic)mul, MatrixCol, MatrixCol, "="));
                    OrthoN += CMatrixNewDesign.GenerateMatrixList(MatrixList, "R<sub>" + Itr + "</sub>=Q<sub>" + Itr + "</sub><sup>T</sup>A<sub>" + Itr + "</sub>", "MatrixNameQR", 2);
                }



                // A fresh list is started so that the R Q product is rendered apart from the R
                // computation.
                MatrixList = new List<CombineMatrix>();




                #region Calculate A<sub>k</sub>

                // A(k+1) = R Q = Q^T A Q is a similarity transform, so it keeps the eigenvalues
                // while the entries below the diagonal tend to shrink over the passes.
                MatrixA = cCommonMaths.MultiplyMatrix(MatrixCol, MatrixCol, MatrixRow, MatrixCol, mul, MatrixQ);

                if (PrintInfo == true)
                {
                    MatrixList.Add(new CombineMatrix((dynamic)mul, MatrixCol, MatrixCol, "="));
                    MatrixList.Add(new CombineMatrix((dynamic)MatrixQ, MatrixCol, MatrixCol, ""));
                    MatrixList.Add(new CombineMatrix((dynamic)MatrixA, MatrixCol, MatrixCol, "="));
                    OrthoN += CMatrixNewDesign.GenerateMatrixList(MatrixList, GenrateString(Itr), "MatrixNameQR", 2);
                }

                #endregion

                // Iter_ takes the matrix size only inside the loop, so if MaxiIteration is zero or
                // less it stays 0 and the eigenvalue array below is empty.
                Iter_ = MatrixCol;
                Max = (T)(dynamic)0;
                for (int i = 0; i < Iter_; i++)
                {
                    for (int j = i + 1; j < Iter_; j++)
                    {
                        Max += Math.Abs((dynamic)MatrixA[j, i]);
                    }
                }

                Itr++;
            }

            OrthoN += cAddString.AddStartingTable();
            cAddString.AddString("After the " + (MaxiIteration).ToString() + " iteration,Final Matrix A is given below where diagonal elements are the Eigen Values:", EColorName.Echartreuse);
            OrthoN += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            OrthoN += cAddString.AddEndingTable();

            // The final matrix is rendered as doubles whatever T is.
            OrthoN += CMatrixNewDesign.GenerateMatrix2(MatrixA, MatrixRow, MatrixRow, "A<sub>" + (MaxiIteration).ToString() + "</sub>", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);


            #region  Eigenvalues in vector form
            T EigenV = (T)(dynamic)0;
            string EigenString = "";
            T[] Eigenvalues = new T[Iter_];
            // The diagonal of the last A is read as the eigenvalues; it is only as accurate as the
            // passes have driven the lower part toward zero.
            for (int i = 0; i < Iter_; i++)
            {
                Eigenvalues[i] = (T)MatrixA[i, i];
                EigenV += (dynamic)MatrixA[i, i];
                EigenString += ((MatrixA[i, i].ToString()) + ",");
            }
            #endregion

            OrthoN += MathWebsiteCommon.MatriX.cMatrix.PrintEigenValue(Eigenvalues, Iter_, "A");

            return OrthoN;
        }
        #region Print Steps
        /// <summary>
        /// The list is created empty in the constructor so that entries can be added without a null
        /// check.
        /// </summary>
        class cPrintSteps
        {
            public List<cManyTableMatrix2_> PrintTable;

            public cPrintSteps()
            {
                PrintTable = new List<cManyTableMatrix2_>();
            }

        }
        #endregion

        /// <summary>
        /// Replaces whatever ManyMatrix referred to with a new object, so the caller's variable
        /// ends up pointing at the fresh one.
        /// </summary>
        void ManyTableMatrixInfo(ref cManyTableMatrix_ ManyMatrix, object Matrix, int Row, int colSpan = 1, int Col = 1, string symbol = "")
        {
            ManyMatrix = new cManyTableMatrix_();
            ManyMatrix.Symbol = symbol;
            ManyMatrix.CombMatrixs = Matrix;
            ManyMatrix.MatrixRow = Row;
            ManyMatrix.MatrixCol = Col;
        }
        /// <summary>
        /// Makes the same replacement but sets only the symbol.
        /// </summary>
        void ManyTableMatrixInfo(ref cManyTableMatrix_ ManyMatrix, string symbol, int colSpan = 2)
        {
            ManyMatrix = new cManyTableMatrix_();
            ManyMatrix.Symbol = symbol;
        }


        /// <summary>
        /// Runs classical Gram-Schmidt in place: column ri has its projections onto every earlier,
        /// already orthogonalized column subtracted at once, each computed from the unchanged
        /// column. Rii collects the squared length of each resulting column, and NormalizeColumn
        /// then divides those lengths out.
        /// </summary>
        string OrthoNormal2<T>(ref T[,] MatrixA, int MatrixRow, int matrixCol, int Iteration, bool PrintInfo)
        {
            // The matrix text is captured before any column changes, so the printed reference
            // carries this pass's input matrix.
            string MatrixFull = cCommonMaths.MatrixToString(MatrixA, MatrixRow, matrixCol, 3);

            var Rii = new T[matrixCol];

            // Column 0 is left as it is, so only its squared length is needed.
            for (int ri1 = 0; ri1 < MatrixRow; ri1++)
            {
                Rii[0] += Math.Pow((dynamic)MatrixA[ri1, 0], 2);
            }
            for (int ri = 1; ri < matrixCol; ri++)
            {
                var Num = new T[MatrixRow];
                for (int rk = 0; rk < ri; rk++)
                {
                    T Num_denom = (dynamic)0;
                    T Denom = (dynamic)0;
                    for (int ri1 = 0; ri1 < MatrixRow; ri1++)
                    {
                        Num_denom += (dynamic)MatrixA[ri1, rk] * MatrixA[ri1, ri];
                        Denom += (dynamic)MatrixA[ri1, rk] * MatrixA[ri1, rk];
                    }
                    // The earlier columns are not yet normalized, so the coefficient divides by
                    // their squared length. For example, columns (3,4) and (1,0) give 3/25 = 0.12
                    // and Num = (0.36,0.48), so column 1 becomes (0.64,-0.48) with Rii[1] = 0.64.
                    // Normalizing then yields (0.6,0.8) and (0.8,-0.6).
                    Num_denom /= (dynamic)Denom;
                    for (int ri1 = 0; ri1 < MatrixRow; ri1++)
                    {
                        Num[ri1] += Num_denom * (dynamic)MatrixA[ri1, rk];
                    }
                }
                // The subtraction comes only after every coefficient is found, so each coefficient
                // used the original column ri.
                for (int ri1 = 0; ri1 < MatrixRow; ri1++)
                {
                    MatrixA[ri1, ri] -= (dynamic)Num[ri1];
                    Rii[ri] += Math.Pow((dynamic)MatrixA[ri1, ri], 2);
                }
            }
            NormalizeColumn(ref MatrixA, MatrixRow, matrixCol, Rii);
            string OrthoN = "";
            if (PrintInfo)
            {
                OrthoN += cAddString.AddStartingTable();
                cAddString.AddString("Q is a Normalized orthogonal matrix of A<sub>" + Iteration + "</sub>", EColorName.EYellow_);
                cAddString.AddString("<a  href = \"/Models/WebPages/MatrixAnalysis/GramSchmidtorthogonalization.aspx?OrthoNormalS=" + MatrixFull + "\" target =\"_blank\" > Click For FullSolution </a>", EColorName.EOrange_);

                OrthoN += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                OrthoN += cAddString.AddEndingTable();

                OrthoN += CMatrixNewDesign.GenerateMatrix2(MatrixA, MatrixRow, matrixCol, "Q<sub>" + Iteration + "</sub>=", "MatrixNameQR", CMatrixNewDesign.eDataType_.eDouble_, 2);
            }
            return OrthoN;
        }
        /// <summary>
        /// Divides each column by the square root of its entry in magnitude, which holds squared
        /// lengths, turning the orthogonal columns into unit columns.
        /// </summary>
        private void NormalizeColumn<T>(ref T[,] MatrixA, int MatrixRow, int matrixCol, T[] magnitude)
        {

            for (int i = 0; i < matrixCol; i++)
            {
                // A zero length, coming from a zero or linearly dependent column, makes this a
                // division by zero, which for double entries yields infinities or NaN.
                T MaxN = Math.Sqrt((dynamic)magnitude[i]);
                for (int j = 0; j < MatrixRow; j++)
                {
                    MatrixA[j, i] /= (dynamic)MaxN;
                }
            }

        }


        private enum eNumDenoCss : int
        {
            eDeno_,
            eNum_
        }
    }
}
