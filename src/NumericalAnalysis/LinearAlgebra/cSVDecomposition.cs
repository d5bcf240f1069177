/*
 * Computes a singular value decomposition of a Row×Column matrix A from the eigen-decomposition of
 * AᵀA, and uses a second decomposition to solve A·x = b with the pseudo-inverse, returning each
 * result as HTML text. Both public methods call the inherited FindEigenValues and then read the
 * shared Eigen_values and EigenVectors fields, so every read must follow the matching call, and a
 * later call replaces what an earlier one left there. CalculateSVD builds U, D and Vᵀ and renders
 * A = U D Vᵀ, adding the intermediate steps when FullSolution is true. CalculateSVDEqation builds
 * Uᵀ, V and Σ⁺ and hands them to SolveForEquation, which forms A⁺ = V Σ⁺ Uᵀ and then x = A⁺ b.
 */
using MathAlgoLibrary;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.NewTableMatrix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MathWebsiteDll.NewTableMatrix;
using MathAlgoLibrary;
using MathWebsiteDll.MathGLibrary;
using static MathWebsiteDll.NewTableMatrix.CMatrixNewDesign;
using MathWebsiteDll.NewTableMatrix;
namespace NumericalAnalysis.LinearAlgebra
{
  /// <summary>
  /// Extends cEigenValue to reuse FindEigenValues and the Eigen_values and EigenVectors fields that
  /// this code reads after each call.
  /// </summary>
  public class cSVDecomposition : cEigenValue
    
    {
        /// <summary>
        /// Returns HTML ending in A = U D Vᵀ; FullSolution adds the intermediate matrices, and the
        /// closing summary is produced either way.
        /// </summary>
        public string CalculateSVD<T>(T[,] Matrix,int Row,int Column,bool FullSolution=true,bool SolveForEquation=false)
            {
            string strFinalString = "";

            // The Matrix parameter is reassigned to AᵀA below, so this deep copy keeps the
            // original A for the U columns and the final display.
            T[,] SVDInputMatrix = MathWebsiteDll.Common.DeepCopy_.DeepClone((dynamic)Matrix);
            T[,] MatrixTranspose = MathWebsiteDll.MathGLibrary.cCommonMaths.Transpose(Matrix, Row, Column);

            if (FullSolution)
            {
                strFinalString += "<table class=\"SolutionTable\">";
                cAddString.AddString("Calculate the transpose of A", MathAlgoLibrary.EColorName.Echartreuse);
                strFinalString += cAddString.AddStringToFinalStringNoheading();
                strFinalString += "</table>";
                strFinalString += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix2(MatrixTranspose,Column,Row, "A<sup>T</sup>", "MatrixName",eDataType_.eDouble_,2);

            }
                    // The transpose (Column×Row) times A (Row×Column) gives a Column×Column
                    // matrix; for a 3×2 A this is 2×2, and its eigenvalues are the squared
                    // singular values.
                    Matrix = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(Column, Row, Row, Column, MatrixTranspose, Matrix);
            if (FullSolution)
            {
                cAddString.AddString("Multiply A<sup>T</sup>A", MathAlgoLibrary.EColorName.EWhite_);
                strFinalString += cAddString.AddStringToFinalStringNoheading();
                strFinalString += "</table>";
                strFinalString += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix2(Matrix,Column,Column, "A<sup>T</sup>A", "MatrixName", eDataType_.eDouble_, 2);

            }
            // Fills the shared eigen fields for AᵀA; every loop below pairs eigenvalue j with
            // eigenvector j by index.
            FindEigenValues<T>(Matrix, Column);
            if (FullSolution)
            {
                strFinalString += MathWebsiteCommon.MatriX.cMatrix.PrintEigenValueVecor(EigenVectors, Eigen_values, Column, "A<sup>T</sup>A");

            }

            // Only nonzero eigenvalues give a U column and a diagonal entry, so this count sets
            // the width of U and the rows of D. For example, eigenvalues 9 and 0 give a 3×1 U and
            // a 1×2 D.
            int count = 0;

            for (int i = 0; i < Column; i++)
            {
                // The test is an exact comparison, so an eigenvalue that is tiny but not exactly
                // zero still counts and gets its own U column.
                if (Eigen_values[i] != 0)
                {
                    count += 1;
                }

            }

            T[,] MatrixUi = new T[Row, count];


            if (FullSolution)
            {

                strFinalString += "<table class=\"SolutionTable\">";

                if (count < Column)
                {
                    cAddString.AddString("We will not calculate U and D for eigen value with zero value.",MathAlgoLibrary.EColorName.EYellow_);
                }

                
                cAddString.AddString("Now Calculate Column Vector of U", MathAlgoLibrary.EColorName.Echartreuse);
                strFinalString += "</table>";


            }
            count = 0;
            for (int j = 0; j < Column; j++)
            {
                if (Eigen_values[j] != 0)
                {

                    if (FullSolution)
                    {
                        strFinalString += "<table class=\"SolutionTable\">";
                         cAddString.AddString("Column Vector of U<sub>" + (count + 1) + "</sub> =(1/λ<sub>" + (j + 1) + "</sub>)A*Eigenvector<sub>" + (j + 1) + "</sub>", MathAlgoLibrary.EColorName.Echartreuse);
                        strFinalString += cAddString.AddStringToFinalStringNoheading();
                        strFinalString += "</table>";
                    }
                    // Overwrites the shared eigenvalue with its square root, the singular value σ,
                    // which the D loop later reads; for eigenvalue 9, σ is 3, and the != 0 test
                    // still picks the same entries afterwards.
                    Eigen_values[j] = Math.Sqrt(Eigen_values[j]);
                        // uⱼ = A·vⱼ / σⱼ: the original A (Row×Column) times eigenvector j (length
                        // Column) gives a length-Row vector that is then scaled; with A·v = (3, 0,
                        // 0) and σ = 3, the column is (1, 0, 0).
                        T[] Mi = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(Row, Column, Column, SVDInputMatrix, (dynamic)EigenVectors[j]);
                        Mi = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrixScaler((dynamic)Mi, 1 / Eigen_values[j], Row);

                    if (FullSolution)
                    {
                        strFinalString += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix2(Mi, Row,1, "U<sub>" + (j + 1) + "</sub>", "MatrixName", eDataType_.eDouble_, 2);
                    }
                    // Writes into column count rather than j, so eigenvalues skipped as zero leave
                    // no empty columns in U.
                    for (int i = 0; i < Row; i++)
                    {
                        MatrixUi[i, count] = Mi[i];

                    }
                    count++;

                }



            }

            if (FullSolution)
            {
                strFinalString += "<table class=\"SolutionTable\">";
                cAddString.AddString("Combine all U in one Matrix", MathAlgoLibrary.EColorName.Echartreuse);
                strFinalString += cAddString.AddStringToFinalStringNoheading();
                strFinalString += "</table>";
                strFinalString += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix2(MatrixUi,Row,count, "U", "MatrixName",eDataType_.eDouble_,2);

            }



            // D has one row per nonzero eigenvalue and one column per row of Vᵀ, so U D Vᵀ is
            // conformable. Off-diagonal cells keep default(T).
            T[,] MatrixSigma = new T[count, Column];
            // count is reset and reused as the next free diagonal slot, so σ values land at (0,0),
            // (1,1) and so on, in the order their eigenvalues appear.
            count = 0;
            for (int j = 0; j < Column; j++)
            {
                if (Eigen_values[j] != 0)
                {
                    // The cast to dynamic lets the double σ be stored into a cell of type T at run
                    // time.
                    MatrixSigma[count, count] = (dynamic)Eigen_values[j];
                    count++;
                }
            }



            if (FullSolution)
            {
                strFinalString += "<table class=\"SolutionTable\">";
                cAddString.AddString("Create diaganol Matrix with square root eigen value in diaganol ", MathAlgoLibrary.EColorName.EChocolate_);
                strFinalString += cAddString.AddStringToFinalStringNoheading();
                strFinalString += "</table>";
                strFinalString += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix2(MatrixSigma, count, Column, "D", "MatrixName",eDataType_.eDouble_,2);

            }


            // Eigenvector j becomes row j for every eigenvalue, zeros included, so Vᵀ stays square
            // at Column×Column.
            T[,] MatrixViT = new T[Column, Column];
            for (int j = 0; j < Column; j++)
            {
                T[] MaV = (dynamic)EigenVectors[j];
                for (int i = 0; i < Column; i++)
                {
                    MatrixViT[j, i] = MaV[i];


                }



            }

            if (FullSolution)
            {
                strFinalString += "<table class=\"SolutionTable\">";
                cAddString.AddString("Create Transpose vector of all Eigen vector.", MathAlgoLibrary.EColorName.EOrange_);
                strFinalString += cAddString.AddStringToFinalStringNoheading();
                strFinalString += "</table>";
                strFinalString += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix2(MatrixViT, Column, Column, "V<sup>T</sup>", "MatrixName",eDataType_.eDouble_,2);

            }
            // Without FullSolution nothing has been appended yet, so the result holds only the
            // summary below.
            if (!FullSolution)
            {
                strFinalString = "";
            }




            strFinalString += "<table class=\"SolutionTable\">";
            cAddString.AddString("The Singlular value decomposition of A is given by-:", MathAlgoLibrary.EColorName.EYellow_);
            strFinalString += cAddString.AddStringToFinalStringNoheading();
            strFinalString += "</table>";

            // Each entry carries its own dimensions, and count now equals the number of nonzero
            // eigenvalues, matching U's width and D's height.
            List<CombineMatrix> cList = new List<CombineMatrix>();
            cList.Add(new CombineMatrix((dynamic)SVDInputMatrix, Row, Column, "=" ));
            cList.Add(new CombineMatrix((dynamic)MatrixUi, Row, count, "="));
            cList.Add(new CombineMatrix((dynamic)MatrixSigma, count, Column, ""));
            cList.Add(new CombineMatrix((dynamic)MatrixViT, Column, Column, ""));

            strFinalString += CMatrixNewDesign.GenerateMatrixList(cList, "A", "MatrixName",4);


            return strFinalString;



        }

        /// <summary>
        /// Builds the pieces of the pseudo-inverse: eigenvectors of A·Aᵀ give the rows of Uᵀ,
        /// eigenvectors of AᵀA give the columns of V, and square roots of the eigenvalues give the
        /// singular values.
        /// </summary>
        public string CalculateSVDEqation<T>(T[] MatrixB, int RowB, T[,] Matrix,int Row,int Column)
        {
            string strFinalString = "";



            // This copy of A is used by the sign check between U and V.
            T[,] SVDInputMatrix = MathWebsiteDll.Common.DeepCopy_.DeepClone((dynamic)Matrix);
            T[,] MatrixTranspose = MathWebsiteDll.MathGLibrary.cCommonMaths.Transpose(Matrix, Row, Column);


            // Despite its name this is A·Aᵀ: A (Row×Column) times the transpose (Column×Row),
            // giving Row×Row.
            T[,] MatrixATxA = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(Row, Column, Column, Row,Matrix, MatrixTranspose);

            FindEigenValues(MatrixATxA, Row);

            // The eigenvalues are copied because the second FindEigenValues call below replaces
            // the shared field.
            double[] EigenVectorValueU = MathWebsiteDll.Common.DeepCopy_.DeepClone<double[]>(Eigen_values);


            double[,] MatrixU = new double[Row, Row];

            int count = 0;
            // Each eigenvector of A·Aᵀ is written as a row, so MatrixU already holds Uᵀ and
            // SolveForEquation multiplies by it without transposing.
            foreach (double[] a in this.EigenVectors)
            {
                for(int j= 0; j < a.Length; j++)
                {
                    MatrixU[count, j] = a[j];
                }

                count++;
            }



            // AᵀA is Column×Column, and its eigenvectors fill V as columns, so V·D·U below
            // gives V Σ⁺ Uᵀ.
            T[,] MatrixAxAT = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(Column, Row, Row, Column, MatrixTranspose, Matrix);

            FindEigenValues(MatrixAxAT, Column);
            double[] EigenVectorValueV = MathWebsiteDll.Common.DeepCopy_.DeepClone<double[]>(Eigen_values);

            double[,] MatrixV = new double[Column, Column];

            count = 0;
            foreach (double[] a in this.EigenVectors)
            {
                for (int j=0;j<a.Length;j++)
                {
                    MatrixV[j, count] = a[j];
                }

                count++;
            }
            // The two eigenvector sets carry independent signs, but row i of U must point along
            // A·vᵢ, so a row that points the other way is flipped.
            for (int i = 0; i < Math.Min(Row, Column); i++)
            {
                // Along is uᵢᵀ·A·vᵢ, which comes out as +σᵢ when the pair agrees in sign and −σᵢ
                // when it does not.
                double Along = 0;
                for (int r = 0; r < Row; r++)
                    for (int c = 0; c < Column; c++)
                        Along += MatrixU[i, r] * (dynamic)SVDInputMatrix[r, c] * MatrixV[c, i];
                if (Along < 0)
                    for (int r = 0; r < Row; r++)
                        MatrixU[i, r] = -MatrixU[i, r];
            }

            // Singular values are taken from the longer eigenvalue list, or from V's list on a
            // tie; only the first min(Row, Column) of them are used below.
            int Leng = Math.Max(EigenVectorValueV.Length, EigenVectorValueU.Length);


            double[] MatrixSigma = new double[Leng];


            if (EigenVectorValueV.Length == Leng)
            {
                for (int j = 0; j < Leng; j++)
                {
                   
                            MatrixSigma[j] = Math.Sqrt(EigenVectorValueV[j]);
                        

                }
            }
            else
            {
                for (int j= 0; j < Leng; j++)
                {
                   
                            MatrixSigma[j] = Math.Sqrt(EigenVectorValueU[j]);
                        

                }
            }


            // Σ⁺ has the transposed shape of Σ, Column×Row, with 1/σ on the diagonal, and a zero σ
            // leaves its cell at default(T) instead of being inverted; for a 3×2 A with σ = 3 and
            // 0, Σ⁺ is 2×3 with 1/3 at (0,0) and zeros elsewhere.
            T[,] MatrixSigmaPrimeSigma = new T[Column, Row];

            for (int j= 0; j < Math.Min(Row, Column); j++)
            {
                if (MatrixSigma[j] != 0)
                {
                    MatrixSigmaPrimeSigma[j, j] = 1 / (dynamic)MatrixSigma[j];
                }
            }

            // Passes V (Column×Column), Σ⁺ (Column×Row) and Uᵀ (Row×Row); A⁺·b needs RowB to equal
            // Row.
            strFinalString += SolveForEquation((dynamic)MatrixB, RowB,MatrixV,Column, MatrixSigmaPrimeSigma,Leng,MatrixU,Row);

            return strFinalString;
        }

        /// <summary>
        /// Forms A⁺ = V·D·U, renders the three factors with their product, then multiplies A⁺ by b
        /// and renders x.
        /// </summary>
        private  string SolveForEquation<T>(T[] MatrixB, int RowB, T[,] V,int ColA,T[,] D,int RowD,T[,] U,int RowA)
        {
            string strFinalString = "";



            // V (ColA×ColA) times D (ColA×RowA) gives ColA×RowA, and multiplying by U (RowA×RowA)
            // keeps that shape, so A⁺ is ColA×RowA.
            T[,] MatrixATT = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(ColA, ColA, ColA, RowA, V, D);

            MatrixATT = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(ColA, RowA, RowA, RowA, MatrixATT, U);


            List<CombineMatrix> cList = new List<CombineMatrix>();
            cList.Add(new CombineMatrix((dynamic)V, ColA, ColA, ""));

            cList.Add(new CombineMatrix((dynamic)D, ColA, RowA, ""));
            cList.Add(new CombineMatrix((dynamic)U, RowA, RowA, ""));
            cList.Add(new CombineMatrix((dynamic)MatrixATT, ColA, RowA, "="));

            strFinalString += CMatrixNewDesign.GenerateMatrixList(cList, "A*=VS*U<sup>T</sup>=", "MatrixName",4);




            // A⁺ (ColA×RowA) times b (RowB entries) gives x with ColA entries; for a 3×2 A and a b
            // of length 3, x has 2 entries.
            T[] MatrixX = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(ColA, RowA, RowB, MatrixATT, MatrixB);

            // A fresh list renders the second equation, x = A⁺·b, after the factor display above.
            cList = new List<CombineMatrix>();
            cList.Add(new CombineMatrix((dynamic)MatrixATT, ColA, RowA, "="));


            cList.Add(new CombineMatrix((dynamic)MatrixB, RowB, 1, ""));
            cList.Add(new CombineMatrix((dynamic)MatrixX, ColA, 1, "="));



            strFinalString += CMatrixNewDesign.GenerateMatrixList(cList, "X=VS*U<sup>T</sup>B=", "MatrixName",4);
            

            return strFinalString;
        }
        

    }
}
