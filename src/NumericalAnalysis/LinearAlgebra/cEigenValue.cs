/*
 * Builds the characteristic polynomial of a square matrix as a list of power and coefficient
 * terms, then finds its roots and a unit eigenvector for each root. First the matrix is split into
 * cofactor expansion terms, stored in the inherited MyMatrixStrings. FindDeterminant does this for
 * larger inputs and For2by2Matrix for a 2×2 input, and this must happen before CalculateEigenValue
 * runs. CalculateEigenValue turns each term into polynomials in λ, combines them with
 * MultiplyTwoFunction and SubtractTwoFunction, and sums every term into
 * MyEigenInfo[0].MyOutside[0]. FindEigenValues gives that polynomial to a Graeffe root solver and
 * passes the roots to CalculateEigenVectors, which fills Eigen_values and EigenVectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathWebsiteDll.MathGLibrary;
using MathAlgoLibrary;
using DesignAndAlgorithms;
using NumericalAnalysis.RootOfEquation;
using MathWebsiteDll.Common;
using static MathWebsiteDll.MathGLibrary.cCommonMaths;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cEigenValue:cDeterminant
    {
        /// <summary>
        /// Wraps one polynomial: a list of cExpression_ terms, each holding one power of λ and its
        /// coefficient.
        /// </summary>
        [Serializable]
        class ExpressionEigen_
        {
            public List<cExpression_> MyExpress; 
        }
        /// <summary>
        /// Holds one cofactor expansion term: MyOutside has one polynomial per factor outside the
        /// 2×2 minor, and MyMinors has one per minor entry in row-major order. After
        /// CalculateEigenValue, MyOutside[0] holds the whole term's product and MyMinors[0] holds
        /// the minor's determinant.
        /// </summary>
        [Serializable]
        class EigenInfo_
        {
            public ExpressionEigen_[] MyOutside;
            public ExpressionEigen_[] MyMinors;
        }

        /// <summary>
        /// Eigenvalues in descending order, set by CalculateEigenVectors. It shares the array that
        /// method rounds and corrects, so those changes show up here as well.
        /// </summary>
        public double[] Eigen_values;
        /// <summary>
        /// Null until one of the FindEigenValues methods runs; afterwards entry 0, outside slot 0,
        /// holds the characteristic polynomial.
        /// </summary>
        EigenInfo_[] MyEigenInfo;
        /// <summary>
        /// Allocates Length entries, each with Outside empty factor polynomials and four empty
        /// minor polynomials. CalculateEigenValue later allocates its own array from the expansion
        /// terms, which replaces this one.
        /// </summary>
        void InitalizeEigenInfo(int Length, int Outside)
        {
            MyEigenInfo = new EigenInfo_[Length];
            for (int a = 0; a < Length; a++)
            {
                MyEigenInfo[a] = new EigenInfo_();
                MyEigenInfo[a].MyOutside = new ExpressionEigen_[ Outside];
                MyEigenInfo[a].MyMinors = new ExpressionEigen_[4];
                for (int b = 0; b < Outside; b++)
                {
                    MyEigenInfo[a].MyOutside[b] = new ExpressionEigen_();
                    MyEigenInfo[a].MyOutside[b].MyExpress = new List<cExpression_>();
                }
                for (int b = 0; b < 4; b++)
                {
                    MyEigenInfo[a].MyMinors[b] = new ExpressionEigen_();
                    MyEigenInfo[a].MyMinors[b].MyExpress = new List<cExpression_>();
                }
            }
        }
        /// <summary>
        /// Returns a deep copy, so callers can edit the polynomial without changing the stored one.
        /// MyEigenInfo must be filled first, or indexing it throws a NullReferenceException.
        /// </summary>
        public List<cExpression_> GetCalyeHamiltonianEquation()
        {
            return DeepCopy_.DeepClone(MyEigenInfo[0].MyOutside[0].MyExpress);
        }
        /// <summary>
        /// Builds the characteristic polynomial and prints it twice through cAddString: once with λ
        /// as the variable, and once with the matrix A in its place (the Cayley–Hamilton form). It
        /// finds no roots and leaves EigenVectors as they were.
        /// </summary>
        public void FindEigenValues2<T>(T[,] Matrix, int Length)
        {
            if (Length > 2)
            {
                this.FindDeterminant(Matrix, Length);
            }
            else
            {
                For2by2Matrix(Matrix);
                InitalizeEigenInfo(1, 1);
            }
            CalculateEigenValue(Matrix);
            cAddString.AddString("=>" + cCommonMaths.GenerateFunction(MyEigenInfo[0].MyOutside[0].MyExpress, "", "λ", false, false), EColorName.EWhite_);
            cAddString.AddString("By Cayley Hamilton Theoram it can be written as ", EColorName.EPink_);
            cAddString.AddString("=>" + cCommonMaths.GenerateFunction(MyEigenInfo[0].MyOutside[0].MyExpress, "", "A", false, true), EColorName.EWhite_);
        }
        /// <summary>
        /// One normalised vector per eigenvalue, in the same descending order as Eigen_values.
        /// </summary>
        public List<double[]> EigenVectors = new List<double[]>();
        /// <summary>
        /// Returns the root solver's message. EigenVectors is reset first, so repeated calls do not
        /// append to an older result.
        /// </summary>
        public string FindEigenValues<T>(T[,] Matrix,int Length)
        {
            EigenVectors = new List<double[]>();
            if (Length > 2)
            {
                this.FindDeterminant(Matrix, Length);
                InitalizeEigenInfo(Length,Length- 2);
            }
            else
            {
                For2by2Matrix(Matrix);
                InitalizeEigenInfo(1, 1);
            }
            CalculateEigenValue(Matrix);
            cGraeffeMethod MyGraffleMethod = new cGraeffeMethod();
            // The polynomial's degree equals Length, and the solver receives that value together
            // with the polynomial.
            string sMessage = MyGraffleMethod.SolveForEigenRoot((dynamic)MyEigenInfo[0].MyOutside[0].MyExpress, Length);
            CalculateEigenVectors(Matrix, (dynamic)MyGraffleMethod.GetRootOfEquation(), Length);
           
            return sMessage;
        }

        /// <summary>
        /// For each eigenvalue λ this forms A − λI, reduces it, fixes the free variables and
        /// back-substitutes to get a null-space vector, then scales that vector to length 1. The
        /// first pass shifts the caller's own array; every later pass works on a clone of the
        /// original.
        /// </summary>
        public void CalculateEigenVectors<T>(T[,] Matrix,T[] EigenValues,int Length)
        {
            // Sorting first puts the largest eigenvalue in slot 0, which is the one that absorbs
            // the rounding gap below.
            EigenValues = cInsertionSort.SortArray((dynamic)EigenValues, eSortingOrder_.EDescending_);
            Eigen_values = (dynamic)EigenValues;
            T dMulti = (dynamic)0;
            T dSquareAdd = (dynamic)0;
            T[,] MatrixCopy;
            // Sums the trace and the eigenvalues after rounding each to two places. The
            // eigenvalues of a matrix add up to its trace, so whatever gap rounding leaves is
            // added to the largest value. For example, a trace of 5 with roots rounded to 3.62 and
            // 1.37 leaves 0.01, so the first becomes 3.63.
            for (int a = 0; a < Length; a++)
            {
                dMulti += (dynamic)Matrix[a, a];
                EigenValues[a] = Math.Round((dynamic)EigenValues[a], 2);
                dSquareAdd += (dynamic)EigenValues[a];
            }
            dSquareAdd = dMulti - (dynamic)dSquareAdd;
            EigenValues[0] += (dynamic)dSquareAdd;
            // Snapshot of the unshifted matrix, restored at the end of each pass because the
            // diagonal shift and the reduction overwrite Matrix.
            MatrixCopy = DeepCopy_.DeepClone(Matrix);
            for (int v = 0; v < Length; v++)
            {
                for (int b = 0; b < Length; b++)
                {
                    Matrix[b, b] -= (dynamic)EigenValues[v];
                }//matrix transformation
                T[] TempSolution = new T[Length];
                int iRank = 0,iiRank=0;
                // Reduces the shifted matrix through ref. TempSolution starts as all zeros, the
                // right-hand side of (A − λI)x = 0, and iRank is used below as the rank.
                cCommonMaths.GenerateRankMatrix(ref Matrix, ref TempSolution, Length,Length, out iRank,out iiRank, true);
                // The reduction reports full rank when, for instance, the rounded eigenvalue
                // leaves A − λI not exactly singular. In that case the last component is fixed at
                // 1 and back substitution fills in the rest.
                if (iRank == Length)
                {
                    TempSolution[Length - 1] = (dynamic)1;
                    T[] Output = cCommonMaths.PerformBackSubstitution(Matrix, TempSolution, Length, Length);
                    T d2 = (dynamic)0;
                    // Divides by the Euclidean norm so the vector has length 1; for (1, 1) the
                    // norm is √2 and the result is about (0.707, 0.707).
                    for (int a = 0; a < Length; a++)
                    {
                        d2 += Output[a] * (dynamic)Output[a];
                    }
                    d2 = Math.Sqrt((dynamic)d2);
                    for (int a = 0; a < Length; a++)
                    {
                        Output[a] /= (dynamic)d2;
                    }
                    EigenVectors.Add((dynamic)Output);
                }
                else
                {
                    // Each row flagged 1 in iColumnCopy is swapped with the nearest unflagged row,
                    // scanning back from iLast. iLast then moves below that row, so each later row
                    // is swapped at most once.
                    int[] iColumn = cCommonMaths.NullRow;
                    int[] iColumnCopy = cCommonMaths.NullRow;
                    int iLast = Length - 1;
                    for(int a = 0; a < Length;a++)
                    {
                        if (iColumnCopy[a] == 1)
                        {
                            for (int b = iLast; b > a; b--)
                            {
                                if (iColumnCopy[b] == 0)
                                {
                                    cCommonMaths.RowInterchange(ref Matrix, a, b, Length);
                                    iColumn[b] = 1;
                                    iColumn[a] = 0;
                                    iLast = b - 1;
                                    break;
                                }
                            }
                        }
                    }
                    // Each zero pivot becomes a free variable: its diagonal is set to 1 and its
                    // right-hand side to the next counter value (1, 2 and so on). The loop stops
                    // once Length − iRank free variables are set; for Length 3 and rank 2 it stops
                    // after the first.
                    iLast = 1;
                    for(int a = 0; a < Length;a++)
                    {
                        if ((dynamic)Matrix[a, a] == 0)
                        {
                            TempSolution[a] = (dynamic)iLast;
                            Matrix[a, a] = (dynamic)1;
                            iLast++;
                        }
                        
                            if (iLast - 1 == Length - iRank)
                            {
                                break;
                            }
                        
                    }


                    T[] Output = cCommonMaths.PerformBackSubstitution(Matrix, TempSolution, Length, Length);
                    T d2 = (dynamic)0;
                    for (int a = 0; a < Length; a++)
                    {
                        d2 += Output[a] * (dynamic)Output[a];
                    }
                    d2 = Math.Sqrt((dynamic)d2);
                    for (int a = 0; a < Length; a++)
                    {
                        Output[a] /= (dynamic)d2;
                    }
                    EigenVectors.Add((dynamic)Output);
                }
                // Reassigning to a fresh clone means the next pass starts from the unshifted
                // matrix and no longer touches the caller's array.
                Matrix = DeepCopy_.DeepClone(MatrixCopy);


            }

        


        }
        /// <summary>
        /// Describes a 2×2 matrix as a single expansion term, so CalculateEigenValue can handle it
        /// like larger ones. The four entries go row-major into sMinorMatrix. The single outside
        /// factor of 1 gets different row and column markers, so it stays a constant, and MinorC
        /// supplies columns 0 and 1 for the diagonal test.
        /// </summary>
        void For2by2Matrix<T>(T[,] MatrixA)
        {
            MyMatrixStrings = new TraversedCellMinor_[1];
            MyMatrixStrings[0] = new TraversedCellMinor_();
            MyMatrixStrings[0].child = new List<TraversedCell_>();
            TraversedCell_ cR = new TraversedCell_(0, 0);
            for (int a = 0; a < 2; a++)
            {
                for (int b = 0; b < 2; b++)
                {
                    cR.sMinorMatrix = cR.sMinorMatrix + MatrixA[a, b].ToString() + ":";
                }
            }
            cR.sOutSide = "1:";
            cR.OutsideC = "-1:";
            cR.OutsideR = "-2:";

            cR.MinorC = new List<string>();
            cR.MinorC.Add("0");
            cR.MinorC.Add("1");
            cR.MinorC.Add("0");
            cR.MinorC.Add("1");
            MyMatrixStrings[0].child.Add(cR);
        }
        /// <summary>
        /// Merges terms by power: FirstFunction's powers fill a dictionary, SecondFunction's
        /// coefficients are subtracted, and terms that cancel to zero are dropped. FirstFunction
        /// must hold each power only once, because Dictionary.Add throws on a repeat. Example: λ² −
        /// 5λ + 6 minus 1 gives λ² − 5λ + 5.
        /// </summary>
        public void SubtractTwoFunction(ref List<cExpression_> FirstFunction, List<cExpression_> SecondFunction)
        {
            Dictionary<int, double> myFunction = new Dictionary<int, double>();
            List<cExpression_> TotalExpressionA = DeepCopy_.DeepClone(FirstFunction);
            FirstFunction = new List<cExpression_>();
            foreach (cExpression_ a in TotalExpressionA)
            {
                myFunction.Add(a.Power, a.Coefficient);
            }
            foreach (cExpression_ a in SecondFunction)
            {
                if (myFunction.ContainsKey(a.Power))
                {
                    myFunction[a.Power] -= a.Coefficient;
                }
                else
                {
                    myFunction.Add(a.Power, -a.Coefficient);
                }
            }
            // The merged dictionary is used only when both lists have terms; the other branches
            // handle an empty operand.
            if (SecondFunction.Count != 0 && TotalExpressionA.Count != 0)
            {
                int[] AA = myFunction.Keys.ToArray();
                for (int a = 0; a < myFunction.Count; a++)
                {
                    if (myFunction[AA[a]] != 0)
                    {
                        FirstFunction.Add(AddExpression(AA[a], myFunction[AA[a]]));
                    }
                }
            }
            else if (SecondFunction.Count > 0)
            {
                for (int a = 0; a < SecondFunction.Count; a++)
                {
                    // When FirstFunction is empty the result is −SecondFunction; the negated terms
                    // are written back into SecondFunction itself before being copied.
                    SecondFunction[a] = AddExpression(SecondFunction[a].Power, SecondFunction[a].Coefficient * -1);
                }
                FirstFunction = DeepCopy_.DeepClone(SecondFunction);
            }
            else
            {
                // When SecondFunction is empty, FirstFunction comes back as a copy of itself, zero
                // terms included.
                FirstFunction = DeepCopy_.DeepClone(TotalExpressionA);
            }
        }
        /// <summary>
        /// Same merge as SubtractTwoFunction but with coefficients added; if one operand is empty,
        /// the result is a copy of the other, unchanged.
        /// </summary>
        public void AddTwoFunction(ref List<cExpression_> FirstFunction, List<cExpression_> SecondFunction)
        {
            Dictionary<int, double> myFunction = new Dictionary<int, double>();
            List<cExpression_> TotalExpressionA = DeepCopy_.DeepClone(FirstFunction);
            FirstFunction = new List<cExpression_>();
            foreach (cExpression_ a in TotalExpressionA)
            {
                myFunction.Add(a.Power, a.Coefficient);
            }
            foreach (cExpression_ a in SecondFunction)
            {
                if (myFunction.ContainsKey(a.Power))
                {
                    myFunction[a.Power] += a.Coefficient;
                }
                else
                {
                    myFunction.Add(a.Power, a.Coefficient);
                }
            }
            if (SecondFunction.Count != 0 && TotalExpressionA.Count != 0)
            {
                int[] AA = myFunction.Keys.ToArray();
                for (int a = 0; a < myFunction.Count; a++)
                {
                    if (myFunction[AA[a]] != 0)
                    {
                        FirstFunction.Add(AddExpression(AA[a], myFunction[AA[a]]));
                    }
                }
            }
            else if (SecondFunction.Count > 0)
            {
                FirstFunction = DeepCopy_.DeepClone(SecondFunction);
            }
            else
            {
                FirstFunction = DeepCopy_.DeepClone(TotalExpressionA);
            }
        }
        /// <summary>
        /// Wraps one power and its coefficient into a single cExpression_ term.
        /// </summary>
        public cExpression_ AddExpression(int key, double cofficient)
        {
            cExpression_ cR = new cExpression_();
            cR.AddValue(key, cofficient);
            return cR;
        }
        /// <summary>
        /// Multiplies every pair of terms, adding powers and multiplying coefficients, and sums
        /// products of equal power. Example: (−λ + 2)(−λ + 3) gives 1 for λ², −3 − 2 = −5 for λ,
        /// and 6 as the constant. If either list is empty the result is empty, and terms that sum
        /// to zero are dropped.
        /// </summary>
        public void MultiplyTwoFunction(ref List<cExpression_> FirstFunction, List<cExpression_> SecondFunction)
        {
            Dictionary<int, double> myFunction = new Dictionary<int, double>();
            List<cExpression_> TotalExpressionA = DeepCopy_.DeepClone(FirstFunction);
            FirstFunction = new List<cExpression_>();
            foreach (cExpression_ a in TotalExpressionA)
            {
                foreach (cExpression_ b in SecondFunction)
                {
                    double dCof = a.Coefficient * b.Coefficient;
                    int iPower = a.Power + b.Power;
                    if (myFunction.Count > 0)
                    {
                        if (myFunction.ContainsKey(iPower))
                        {
                            myFunction[iPower] += dCof;
                        }
                        else
                        {
                            myFunction.Add(iPower, dCof);
                        }
                    }
                    else
                    {
                        myFunction.Add(iPower, dCof);
                    }
                }
            }
            int[] ValueArray = myFunction.Keys.ToArray();
            for (int a = 0; a < myFunction.Count; a++)
            {
                if (myFunction[ValueArray[a]] != 0)
                {
                    FirstFunction.Add(AddExpression(ValueArray[a], myFunction[ValueArray[a]]));
                }
            }
        }

        /// <summary>
        /// For each expansion term in the last MyMatrixStrings level, multiplies the product of its
        /// outside factors by the determinant of its 2×2 minor, all as polynomials in λ. It then
        /// adds all the terms into MyEigenInfo[0].MyOutside[0].
        /// </summary>
        void CalculateEigenValue<T2>(T2[,] Matrix)
        {
            TraversedCellMinor_ MyTraversed = MyMatrixStrings[MyMatrixStrings.Length - 1];
            int iCount = 0;
            MyEigenInfo = new EigenInfo_[MyTraversed.child.Count];
            foreach (TraversedCell_ child in MyTraversed.child)
            {
                // Each string is colon-separated with a trailing colon, so the split leaves an
                // empty last element and Length − 1 is the real count; "1:" yields one factor.
                string[] OutSide = child.sOutSide.Split(':');
                string[] CoOut = child.OutsideC.Split(':');
                string[] RoOut = child.OutsideR.Split(':');
                string[] Arrray = child.sMinorMatrix.Split(':');
                int Minors = (int)child.MinorR;
                MyEigenInfo[iCount] = new EigenInfo_();
                MyEigenInfo[iCount].MyOutside = new ExpressionEigen_[OutSide.Length - 1];
                MyEigenInfo[iCount].MyMinors = new ExpressionEigen_[Arrray.Length - 1];
                for (int a = 0; a < OutSide.Length - 1; a++)
                {
                    MyEigenInfo[iCount].MyOutside[a] = new ExpressionEigen_();
                    MyEigenInfo[iCount].MyOutside[a].MyExpress = new List<cExpression_>();
                }
                for (int a = 0; a < Arrray.Length - 1; a++)
                {
                    MyEigenInfo[iCount].MyMinors[a] = new ExpressionEigen_();
                    MyEigenInfo[iCount].MyMinors[a].MyExpress = new List<cExpression_>();
                }
                for (int a = 0; a < (OutSide.Length - 1); a++)
                {
                    // A factor whose row and column markers match lies on the diagonal and gets a
                    // λ term. The coefficient is −1 when Matrix[a, a] equals the parsed value and
                    // +1 otherwise; all other factors stay constants.
                    if (RoOut[a] == CoOut[a])
                    {
                        int iCofficient = 1;
                        if ((dynamic)Matrix[a, a] != (double.Parse(OutSide[a])))
                        {
                            iCofficient = -1;
                        }
                        MyEigenInfo[iCount].MyOutside[a].MyExpress.Add(AddExpression(1, -1 * iCofficient));
                        MyEigenInfo[iCount].MyOutside[a].MyExpress.Add(AddExpression(0, double.Parse(OutSide[a])));
                    }
                    else
                    {
                        MyEigenInfo[iCount].MyOutside[a].MyExpress.Add(AddExpression(0, double.Parse(OutSide[a])));
                    }
                }
                // Folds all the outside factors into slot 0.
                for (int a = 1; a < OutSide.Length - 1; a++)
                {
                    MultiplyTwoFunction(ref MyEigenInfo[iCount].MyOutside[0].MyExpress, MyEigenInfo[iCount].MyOutside[a].MyExpress);
                }
                ///minors calculation
                int iYT = 0;
                // Walks the minor's two rows, starting at MinorR. Entry b of a row is diagonal
                // when MinorC[b] equals the row number, and then it becomes value − λ. For
                // [[2,1],[1,3]] this gives 2 − λ, 1, 1 and 3 − λ.
                for (int a = Minors; a <= Minors + 1; a++)
                {
                    for (int b = 0; b < 2; b++)
                    {

                        if (child.MinorC[b] == a.ToString())
                        {
                            MyEigenInfo[iCount].MyMinors[iYT].MyExpress.Add(AddExpression(1, -1));
                            MyEigenInfo[iCount].MyMinors[iYT].MyExpress.Add(AddExpression(0, double.Parse(Arrray[iYT])));
                        }
                        else
                        {
                            MyEigenInfo[iCount].MyMinors[iYT].MyExpress.Add(AddExpression(0, double.Parse(Arrray[iYT])));
                        }
                        iYT++;
                    }
                }
                // Determinant of the minor, m0·m3 − m1·m2; for the example, (2 − λ)(3 − λ) − 1 =
                // λ² − 5λ + 5.
                MultiplyTwoFunction(ref MyEigenInfo[iCount].MyMinors[0].MyExpress, MyEigenInfo[iCount].MyMinors[3].MyExpress);
                MultiplyTwoFunction(ref MyEigenInfo[iCount].MyMinors[1].MyExpress, MyEigenInfo[iCount].MyMinors[2].MyExpress);
                SubtractTwoFunction(ref MyEigenInfo[iCount].MyMinors[0].MyExpress, MyEigenInfo[iCount].MyMinors[1].MyExpress);

                // Scales the minor's determinant by the outside product, which completes this
                // term.
                MultiplyTwoFunction(ref MyEigenInfo[iCount].MyOutside[0].MyExpress, MyEigenInfo[iCount].MyMinors[0].MyExpress);

                iCount++;
            }
            ///   overall adding
            for (int a = 1; a < MyTraversed.child.Count; a++)
            {
                // Sums every term's polynomial into the first one, which becomes the
                // characteristic polynomial.
                AddTwoFunction(ref MyEigenInfo[0].MyOutside[0].MyExpress, MyEigenInfo[a].MyOutside[0].MyExpress);
            }
            //if negativity is their deal with .
            if (MyEigenInfo[0].MyOutside[0].MyExpress[0].Coefficient < 0)
            {
                // Runs when the first stored term is negative: every coefficient is flipped so
                // that term becomes positive, and negating the whole polynomial leaves its roots
                // unchanged.
                for (int a = 0; a < MyEigenInfo[0].MyOutside[0].MyExpress.Count; a++)
                {
                    cExpression_ cR = AddExpression(MyEigenInfo[0].MyOutside[0].MyExpress[a].Power, MyEigenInfo[0].MyOutside[0].MyExpress[a].Coefficient * -1);
                    MyEigenInfo[0].MyOutside[0].MyExpress[a] = cR;
                }
            }
        }
        
    }
}
