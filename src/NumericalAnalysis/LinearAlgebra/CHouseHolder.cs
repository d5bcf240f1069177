/*
 * Reduces a symmetric matrix to tridiagonal form with a chain of Householder reflections, then
 * appends the text from the inherited Solver. SolveHouseHolder checks that the matrix is square
 * and symmetric and sets the inherited iMatrixOrder, which Recursive2 reads, so that check must
 * come first. Each Recursive2 step clears one column below the subdiagonal and then recurses on
 * the next column.
 */
using System;
using MathWebsiteDll.MathGLibrary;
using DesignAndAlgorithms;

namespace NumericalAnalysis.LinearAlgebra
{
    public class CHouseHolder : cEigenValueSymmetric
    {

		/// <summary>
		/// Compares each off-diagonal pair through dynamic, so T must support !=, and stops at the
		/// first mismatch; order zero or one gives true.
		/// </summary>
		public bool IsSymmetric<T>(T[,] MatrixA, int MatrixO)
		{
			bool IsSymmetric = true;
			for (int i = 0; i < MatrixO; i++)
            {
				for (int j = 0; j < MatrixO; j++)
				{
					if (i != j)
						if (MatrixA[i,j] != (dynamic)MatrixA[j,i])
						{
							IsSymmetric = false;
							return false;
						}
				}

			}

			return IsSymmetric ;
		}
        public string SolveHouseHolder<T>(T[,] MatrixA, int MatrixRow, int matrixCol, bool isFullSolution = true)
        {
            bool isSymmetric = false;

            // A non-square matrix leaves isSymmetric false and gets the error table; iMatrixOrder
            // is not updated then.
            if (matrixCol == MatrixRow)
            {
				isSymmetric = IsSymmetric(MatrixA, MatrixRow);

				iMatrixOrder = matrixCol;
            }
            string HouseHolderKSolution = "";

            if (!isSymmetric)
            {
                return "<table class=\"SolutionTable\">"
                 + cMatrixDesign.GenerateText("Matrix must be symmetric.", 1, "ErrorElement") + "</" +
                "table >";
            }
            // Passed by ref so each step replaces MatrixA with the transformed matrix that Solver
            // then reads.
            Recursive2(ref MatrixA, 0, isFullSolution);
            HouseHolderKSolution += Solver(MatrixA, iMatrixOrder);

            return HouseHolderKSolution;
        }


        private void Recursive2<T>(ref T[,] MatrixA, int Iteration, bool isFullSolution)
        {
            // For order n only columns 0 to n-3 are reduced; the last two already fit tridiagonal
            // form.
            if (iMatrixOrder - 2 <= Iteration)
            {
                // this is the last iteration no need to do anything
                return;
            }
            T S = (dynamic)0;


            for (int i = Iteration + 1; i < iMatrixOrder; i++)
            {
                S += Math.Pow((dynamic)MatrixA[i, Iteration], 2);
            }

            // S is the norm of the column below the diagonal; when it is zero, the column is
            // already reduced and the step is skipped.
            S = Math.Sqrt((dynamic)S);
            if ((dynamic)S == 0)
            {
                Recursive2(ref MatrixA, Iteration + 1, isFullSolution);
                return;
            }
            int sign = (dynamic)MatrixA[Iteration + 1, Iteration] < 0 ? -1 : 1;

            T[] V = new T[iMatrixOrder];

            // Picks the reflector component so the subdiagonal entry becomes -S (S when it is
            // negative); for a column (3, 4) below the diagonal, S is 5 and this gives
            // sqrt(0.5 * 1.6), about 0.894.
            V[Iteration+1] = 0.5 * (1 + (Math.Abs((dynamic)MatrixA[Iteration + 1, Iteration]) / S));
            V[Iteration+1] = Math.Sqrt((dynamic)V[Iteration + 1]);

            T w = V[Iteration + 1];

            // In the (3, 4) example this gives 0.5*4/(0.894*5), about 0.447, so V has unit length
            // (0.8 + 0.2 = 1).
            for (int i = Iteration + 2; i < iMatrixOrder; i++)
            {
                V[i] = 0.5 * sign * (dynamic)MatrixA[i, Iteration] / ((dynamic)w * S);
            }

            // Holds I - 2VV^T on the lower block; rows and columns up to Iteration stay zero apart
            // from the 1 added on the diagonal, so that part is identity.
            var _IdentityMatrix = new T[iMatrixOrder, iMatrixOrder];
            for (int i = Iteration + 1; i < iMatrixOrder; i++)
            {
                for (int j = Iteration + 1; j < iMatrixOrder; j++)
                {
                    _IdentityMatrix[i, j] = -2 * (dynamic)V[i] * (dynamic)V[j];
                }
            }

            for (int i = 0; i < iMatrixOrder; i++)
            {
                _IdentityMatrix[i, i] = 1 + (dynamic)_IdentityMatrix[i, i];
            }
            // Multiplying on both sides gives P A P, which keeps the eigenvalues and the symmetry.
            MatrixA = cCommonMaths.MultiplyMatrix(iMatrixOrder, iMatrixOrder, iMatrixOrder, iMatrixOrder, MatrixA, _IdentityMatrix);

            MatrixA = cCommonMaths.MultiplyMatrix(iMatrixOrder, iMatrixOrder, iMatrixOrder, iMatrixOrder, _IdentityMatrix, MatrixA);

            Recursive2(ref MatrixA, Iteration + 1,  isFullSolution);
        }


    }
}
