/*
 * Builds the characteristic polynomial of a symmetric tridiagonal matrix with the recurrence
 * p_k(λ) = (a_kk − λ)·p_{k−1} − a_{k,k−1}²·p_{k−2}, then passes its coefficients to a Graeffe root
 * solver for the eigenvalues. Solver seeds p_0 and p_1, RecursiveFunction fills higher degrees,
 * and Solver orders the top polynomial by descending power and renders HTML steps. Seeds go in
 * through Dictionary.Add, so one instance serves one Solver call; a second call throws on the
 * duplicate key.
 */
using System.Collections.Generic;
using static MathWebsiteDll.MathGLibrary.cCommonMaths;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cEigenValueSymmetric : cEigenValue
    {
        public List<cExpression_> MyExpress = new List<cExpression_>();
        public int iMatrixOrder;
        /// <summary>
        /// Maps each degree k to p_k as power/coefficient terms; the recurrence reads degrees k−1
        /// and k−2.
        /// </summary>
        public Dictionary<int, List<cExpression_>> DictionaryExpress = new Dictionary<int, List<cExpression_>>();

        /// <summary>
        /// For [[2,1],[1,3]]: p_1 = 2 − λ, p_2 = (3 − λ)(2 − λ) − 1 = λ² − 5λ + 5, so Final_Express
        /// holds 1, −5, 5 from power 2 down.
        /// </summary>
        public string Solver<T>(T[,] MatrixA, int MatrixOrder)
        {
            iMatrixOrder = MatrixOrder;
            DictionaryExpress.Add(0, new List<cExpression_>() { AddExpression(0, 1.0) });
            DictionaryExpress.Add(1, new List<cExpression_>() { AddExpression(0, (dynamic)MatrixA[0, 0]), AddExpression(1, -1.0) });
            RecursiveFunction(MatrixA, MatrixOrder, 2);
            List<cExpression_> Final_Express = new List<cExpression_>();
            // Walks powers from the order down to 0, keeping the first term of each power; powers
            // absent from p_n are left out.
            for (int k = (MatrixOrder + 1); k > 0; k--)
            {
                foreach (cExpression_ MyExp in DictionaryExpress[MatrixOrder])
                {
                    if (MyExp.Power == (k - 1))
                    {
                        Final_Express.Add(AddExpression(MyExp.Power, MyExp.Coefficient));
                        break;
                    }
                }
            }
            string StrSteps = "<table class=\"SolutionTable\">";
            MathAlgoLibrary.cAddString.AddString("The characteristic equation of the matrix A can be written as |A- λI|=0");
            MathAlgoLibrary.cAddString.AddString("∴ The characteristic polynomial equation of the matrix A is:-",MathAlgoLibrary.EColorName.EYellow_);
            MathAlgoLibrary.cAddString.AddString("=>" + MathWebsiteDll.MathGLibrary.cCommonMaths.GenerateFunction(Final_Express, "", "λ"));
            StrSteps += MathAlgoLibrary.cAddString.AddStringToFinalString(1, "AnswerTable") + "</table>";
            NumericalAnalysis.RootOfEquation.cGraeffeMethod Graeffe = new NumericalAnalysis.RootOfEquation.cGraeffeMethod();
            return StrSteps + Graeffe.SolveForEigenRoot(Final_Express, MatrixOrder);
        }

        public void RecursiveFunction<T>(T[,] MatrixA, int MatrixOrder, int CurrentRow)
        {
            // iMatrixOrder, set by Solver, stops the recursion once p_n exists.
            if (CurrentRow > iMatrixOrder)
            {
                return;
            }
            List<cExpression_> Express1, Express2, Express3 = new List<cExpression_>(), Express4 = new List<cExpression_>();
            Express1 = DictionaryExpress[CurrentRow - 2];
            Express2 = DictionaryExpress[CurrentRow - 1];
            Express3.Add(AddExpression(0, (dynamic)MatrixA[CurrentRow - 1, CurrentRow - 1]));
            Express3.Add(AddExpression(1, -1.0));
            MultiplyTwoFunction(ref Express3, Express2);            
            // Squaring the sub-diagonal entry stands in for a_{k,k−1}·a_{k−1,k}, which holds only
            // for a symmetric matrix.
            T temp = (dynamic)MatrixA[CurrentRow - 1, CurrentRow - 2] * (dynamic)MatrixA[CurrentRow - 1, CurrentRow - 2];           
            Express4.Add(AddExpression(0, (dynamic)temp));            
            MultiplyTwoFunction(ref Express4, Express1);
            // Express3 now holds (a_kk − λ)·p_{k−1} − a_{k,k−1}²·p_{k−2}.
            SubtractTwoFunction(ref Express3, Express4);
            DictionaryExpress.Add(CurrentRow, Express3);
            RecursiveFunction(MatrixA, MatrixOrder, (CurrentRow + 1));
        }
    }
}
