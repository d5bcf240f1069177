/*
 * Solves a square linear system, given as an augmented matrix, by Gauss-Seidel iteration while
 * writing each step out as display text. SolveLinearEquation reorders rows with the inherited
 * pivoting until the system is diagonally dominant or every column has been tried. It then prints
 * each equation solved for its diagonal variable and runs a fixed number of sweeps, with each new
 * value used at once by the later rows of the same sweep. SubstituteValue and SolutionS turn the
 * current estimate into text. The steps collect through cAddString and end with an answer table
 * added to sMaxstring.
 */
using MathAlgoLibrary;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.NewTableMatrix;
using System;
using System.Collections.Generic;
using static MathWebsiteDll.NewTableMatrix.CMatrixNewDesign;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cGaussSidel : cConvertMatrixToLowerUpper
    {
        /// <summary>
        /// Lists every variable except the one at Pos, rounded to 4 places; for {1.23456, 2, 3}
        /// with Pos 1 the entries shown are 1.2346 and 3.
        /// </summary>
        private string SubstituteValue<T>(T[] Solution, int Pos)
        {
            string sRtn = "Substitute following value";

            for (int icnt = 0; icnt < Solution.Length; icnt++)
            {
                if (Pos != icnt)
                {
                    sRtn += cCommonMaths.Variable(icnt) + "=" + Math.Round((dynamic)Solution[icnt], 4).ToString() + ",";
                }
            }

            // Drops the comma left after the last entry.
            sRtn = sRtn.Remove(sRtn.Length - 1, 1);

            return sRtn;
        }
        private string SolutionS<T>(T[] Solution)
        {
            string sRtn = "";

            for (int icnt = 0; icnt < Solution.Length; icnt++)
            {
                sRtn += cCommonMaths.Variable(icnt) + "=" + Math.Round((dynamic)Solution[icnt], 4).ToString() + ",";
            }

            // Drops the comma left after the last entry.
            sRtn = sRtn.Remove(sRtn.Length - 1, 1);

            return sRtn;
        }


        /// <summary>
        /// Runs exactly iMaxIteration sweeps with no convergence test, so the result is whatever
        /// estimate the last sweep leaves; T must take part in dynamic arithmetic and convert to
        /// double.
        /// </summary>
        public string SolveLinearEquation<T>(T[,] MatrixAugmnented, int iMatrixOrder, int iMaxIteration = 10)
        {
            // Cleared so text from an earlier call is not carried into this result.
            sMaxstring = "";

            CMatrixNewDesign.InitalizeZeroClass(iMatrixOrder, iMatrixOrder + 1);
            T[] LastS = new T[iMatrixOrder];

            /////Just Initalize MatrixAU////
            T[,] MatrixAU = new T[iMatrixOrder, iMatrixOrder];
            // Width of the augmented matrix: the coefficient columns plus the right-hand side.
            MaxColumn = iMatrixOrder + 1;
            // Pivoting runs column by column until the rows are in a diagonally dominant order,
            // so a system given in one keeps it.
            for (int icnt = 0; icnt < iMatrixOrder && !IsDiagonallyDominant(MatrixAugmnented, iMatrixOrder); icnt++)
            {
                // Pivoting runs before the diagonal is inverted below; a zero left on the
                // diagonal gives an infinite or failed 1/a[i,i].
                DoPivoting(ref MatrixAugmnented, icnt, icnt, iMatrixOrder, iMatrixOrder + 1);
            }

            cAddString.AddString("After Pivoting is Done For All column  in Matrix A", EColorName.Echartreuse);

            cAddString.AddString("We Rewrite given system as shown below:", EColorName.Echartreuse);

            for (int i = 0; i < iMatrixOrder; i++)
            {
                double t = 1 / (dynamic)MatrixAugmnented[i, i];
                string s = cCommonMaths.Variable(i) + "=" + Math.Round(t, 4) + "[" + MatrixAugmnented[i, iMatrixOrder];
                LastS[i] = (dynamic)MatrixAugmnented[i, iMatrixOrder] * t;
                for (int j = 0; j < iMatrixOrder; j++)
                {
                    // A term moves to the other side of the equation, so a positive coefficient
                    // such as 3 is printed as "-3" and a negative one with "+".
                    string ss = (dynamic)MatrixAugmnented[i, j] > 0 ? "-" : "+";
                    if (j != i)
                    {
                        s += ss + System.Convert.ToString(Math.Abs((dynamic)MatrixAugmnented[i, j])) + cCommonMaths.Variable(j);
                        MatrixAU[i, j] = (dynamic)MatrixAugmnented[i, j] * t * -1;
                    }
                }

                cAddString.AddString(s + "]&nbsp;&nbsp;&nbsp;&nbsp;-->(" + (i + 1).ToString() + ")", EColorName.EAqua_);
            }

            int iLoop = 0;

            // Starts as all default values, so the first sweep begins from the zero guess.
            T[] NewS = new T[iMatrixOrder];
            int iColor = 4;
            while (iLoop < iMaxIteration)
            {
                for (int icnt = 0; icnt < iMatrixOrder; icnt++)
                {
                    // Computes x_i = (b_i - sum of a_ij*x_j for j not i) / a_ii; for 4x+y=9,
                    // x+3y=7 the first sweep gives x=2.25, then y=(7-2.25)/3=1.5833.
                    double t = 1 / (dynamic)MatrixAugmnented[icnt, icnt];
                    double NumS = (dynamic)MatrixAugmnented[icnt, iMatrixOrder];
                    for (int jcnt = 0; jcnt < iMatrixOrder; jcnt++)
                    {
                        if (jcnt != icnt)
                        {
                            NumS += (dynamic)MatrixAugmnented[icnt, jcnt] * NewS[jcnt] * -1;
                        }

                    }
                    NumS *= t;
                    // Cycles the colour through enum values 4 to 7 by sweep; sweep 5 gives 5%4+4 =
                    // 5.
                    int iColorRow = iLoop % iColor;
                    iColorRow += 4;


                    cAddString.AddString("For solving " + (icnt + 1) + " equation " + SubstituteValue(NewS, icnt) + " and We get Value of " + cCommonMaths.Variable(icnt) + "=" + Math.Round(NumS, 4), (EColorName)iColorRow);
                    // Stored before the next row is solved, which makes this Gauss-Seidel rather
                    // than Jacobi.
                    NewS[icnt] = (dynamic)NumS;

                }
                cAddString.AddString("After " + (iLoop + 1) + " iteration,solution to the system is: " + SolutionS(NewS), EColorName.EAqua_);

                iLoop++;
            }

            //////////Add Answer Table after solve the system //////
            /////////////Put Table Name//////


            sMaxstring += cAddString.AddStringToFinal("AnswerTable");



            // Shows the final estimate as a single-column table of iMatrixOrder rows.
            sMaxstring += CMatrixNewDesign.GenerateMatrix2(NewS, iMatrixOrder, 1, "X=", "MatrixNameQR", eDataType_.eDouble_, 2);
            return sMaxstring;

        }


    }
}
