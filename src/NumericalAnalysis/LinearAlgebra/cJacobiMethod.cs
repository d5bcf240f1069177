/*
 * Solves a square linear system by Jacobi iteration and returns the worked solution as HTML text
 * gathered in sMaxstring. The rows of the augmented matrix are pivoted until they are diagonally
 * dominant. The system is then rewritten as X = C + BX, with C stored in Xk and B in Bk. Starting
 * from a zero vector, the method applies that formula a fixed number of times. Each step is
 * rendered as a matrix equation.
 */
using System;
using System.Collections.Generic;
using MathAlgoLibrary;




using MathWebsiteDll.MathGLibrary;


using MathWebsiteDll.NewTableMatrix;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cJacobiMethod : cConvertMatrixToLowerUpper
    {

        public string SolveLinearEquation<T>(T [,] MatrixAugmnented , int iMatrixOrder, int iMaxIteration = 10)
        {
            // sMaxstring is not a local, so it is cleared here to keep text from an earlier call
            // out of this result.
            sMaxstring = "";
            CMatrixNewDesign.InitalizeZeroClass(iMatrixOrder, iMatrixOrder + 1);
            T[] Xk = new T[iMatrixOrder];
           
            T[,] Bk = new T[iMatrixOrder,iMatrixOrder];
            MaxColumn = iMatrixOrder + 1;
            // Pivoting column by column puts the largest usable entry on the diagonal, since the
            // loop below divides by each diagonal entry and a zero there fails. It stops once the
            // rows are in a diagonally dominant order, so a system given in one keeps it.
            for (int col=0; col < iMatrixOrder && !IsDiagonallyDominant(MatrixAugmnented, iMatrixOrder); col++)
            {
                DoPivoting(ref MatrixAugmnented, col, col, iMatrixOrder, iMatrixOrder+1);
            }

            cAddString.AddString("After Pivoting is Done For All column  in Matrix A", EColorName.Echartreuse);
            cAddString.AddString("We Rewrite given system as shown below:", EColorName.Echartreuse);
            for (int i = 0; i < iMatrixOrder; i++)
            {
                // dX_i is the reciprocal of the diagonal entry. For a row [4, 1 | 9], dX_i is
                // 0.25, so Xk gets 9·0.25 = 2.25 and Bk gets -1·0.25 = -0.25 for the other column.
                // The diagonal of Bk stays at its default value, zero.
                double dX_i = (double)(1 / (dynamic)MatrixAugmnented[i, i]);
                string sDisplayString = cCommonMaths.Variable (i)+ "=" + Math.Round(dX_i,4).ToString() + "[" + MatrixAugmnented[i,iMatrixOrder] .ToString ();

                Xk[i] = (dynamic  )MatrixAugmnented[i, iMatrixOrder]* (dX_i) ;
                for (int j = 0; j < iMatrixOrder; j++)
                {
                    // Moving a term to the right-hand side flips its sign, so a positive
                    // coefficient is displayed with "-".
                    string sSign = ((dynamic)MatrixAugmnented[i, j] > 0 ? "-" : "+");
                    if (j != i)
                    {
                        sDisplayString += sSign + Math.Abs((dynamic)MatrixAugmnented[i, j]).ToString() + cCommonMaths.Variable (j);
                        Bk[i, j] = (dynamic  )MatrixAugmnented[i, j] * dX_i * -1;
                    }
                    
                }
                cAddString.AddString(sDisplayString + "]", EColorName.EAqua_);
            }


            cAddString.AddString("Above Equation Can be written in Matrix As Shown Below X=C+BX", EColorName.Echartreuse);
            // The queued AddString lines are written out here, before the matrix list, so the
            // heading appears above the X=C+BX display.
            sMaxstring += cAddString.AddStringToFinal("AnswerTable");

            List<CombineMatrix> CombinedMatrix = new List<CombineMatrix>();
            CombinedMatrix.Add(new CombineMatrix((dynamic)"X", iMatrixOrder, 1, ""));
            CombinedMatrix.Add(new CombineMatrix((dynamic)Xk, iMatrixOrder, 1 ,"="));
            CombinedMatrix.Add(new CombineMatrix((dynamic)Bk, iMatrixOrder, iMatrixOrder ,"+"));
            CombinedMatrix.Add(new CombineMatrix((dynamic)"X" , iMatrixOrder, 1, ""));

            sMaxstring += CMatrixNewDesign.GenerateMatrixList(CombinedMatrix,"","MatrixNameQR",2);

            // XNext starts as default(T), which is zero for numeric T. This matches the displayed
            // initial guess X⁰ = 0.
            T[] XNext = new T[iMatrixOrder];
            string sInitial_X = "[";
            for(int i=0; i < iMatrixOrder; i++)
            {
                if(i != iMatrixOrder - 1)
                {
                    sInitial_X += "0&nbsp;&nbsp;&nbsp;&nbsp";
                }
                else
                {
                    sInitial_X += "0";
                }
            }
            sInitial_X += "]<sup>T</sup>";
            cAddString.AddString("Assuming initial Solution with X<sup>0</sup> =" + sInitial_X, EColorName.Echartreuse);
            sMaxstring += cAddString.AddStringToFinal("AnswerTable");

            // The loop runs exactly iMaxIteration times and has no convergence test. Each pass
            // computes the whole new vector from the previous one before replacing it, which is
            // what makes this Jacobi rather than Gauss-Seidel.
            for(int Iter =0; Iter < iMaxIteration; Iter++)
            {
                
                CombinedMatrix = new List<CombineMatrix>();
                CombinedMatrix.Add(new CombineMatrix((dynamic)Xk, iMatrixOrder, 1, "="));
                CombinedMatrix.Add(new CombineMatrix((dynamic)Bk, iMatrixOrder, iMatrixOrder, "+"));
                // XNext is added to the display before it is recomputed, so the right-hand side
                // shows the previous iterate multiplied by B.
                CombinedMatrix.Add(new CombineMatrix((dynamic)XNext, iMatrixOrder, 1, ""));


                T[] BX = cCommonMaths.MultiplyMatrix(iMatrixOrder, iMatrixOrder, iMatrixOrder, (dynamic)Bk, XNext);
                XNext = cCommonMaths.AddSubtractMatrix((dynamic)Xk, (dynamic)BX, iMatrixOrder, cCommonMaths.eAddSubtractMatrix.eAdd);
                CombinedMatrix.Add(new CombineMatrix((dynamic)XNext, iMatrixOrder, 1,"="));
                sMaxstring += CMatrixNewDesign.GenerateMatrixList(CombinedMatrix, "X<sup>" + (Iter + 1).ToString() + "</sup>", "MatrixNameQR", 2);
            }

            cAddString.AddString("After " + iMaxIteration.ToString () + " iteration,solution to the system is: ", EColorName.Echartreuse);
            sMaxstring += cAddString.AddStringToFinal("AnswerTable");
            // The reported answer is simply the iterate from the last pass.
            sMaxstring+= CMatrixNewDesign.GenerateMatrix2(XNext, iMatrixOrder, 1, "X=","MatrixNameQR" ,CMatrixNewDesign.eDataType_.eDouble_, 2);
            return sMaxstring;

        }

       

       
    }
}
