using MathAlgoLibrary;
using System;
using System.Text.RegularExpressions;
using System.Web;

namespace NumericalAnalysis
{
    public static class cNewtonRaphsonMethod
    {
        /// <summary>
        /// Iteration stops once |f(x)| is at most this value.
        /// </summary>
        private const double Epsilon = 0.0000001;
        private static string MyExpression = "";
        private static string MyDerivative = "";
        /// <summary>
        /// Started above Epsilon so the loop runs at least once. State is static and shared by all
        /// callers, so Solve resets it on each call.
        /// </summary>
        private static double FxValue = 150;
        private static double dValue = 0;
        private static string sArgumnet = "";
        /// <summary>
        /// Arguement has the form "name=value", for example "x=1". The value is the starting guess,
        /// and the last estimate is returned as text.
        /// </summary>
        public static string Solve(string MyString, string Arguement)
        {
            FxValue = 150;
            MyExpression = MyString;
            MyDerivative = new Differentiation.cDifferentiation().Solver(MyString);
            sArgumnet = Arguement.Split('=')[0];
            dValue = double.Parse(Arguement.Split('=')[1]);

            solve();
            return dValue.ToString();
        }
        private static void solve()
        {

            while (Math.Abs(FxValue) > Epsilon)
            {

                FxValue = Evaluate(MyExpression);
                double dSlope = Evaluate(MyDerivative);
                // Newton step: x - f(x)/f'(x). Example: f = 2 and f' = 4 at x = 1 give 0.5.
                dValue = dValue - (FxValue / dSlope);
            }
        }
        /// <summary>
        /// SolveExpression rounds a given value, e included, to 3 places and misreads a name joined
        /// to a number or a name, as in "2x" or "xe", so the value and e are written into the text
        /// in brackets, e.g. "2x" at x=1.5 is "2(1.5)".
        /// </summary>
        private static double Evaluate(string Expression)
        {
            string sExpression = Regex.Replace(Expression, Regex.Escape(sArgumnet.Trim()), "(" + dValue.ToString() + ")", RegexOptions.IgnoreCase);
            sExpression = Regex.Replace(sExpression, "(?<![A-Za-z])[eE](?![A-Za-z])", "(" + Math.E.ToString() + ")");
            return CMaths.SolveExpression(sExpression, "");
        }
    }
}
