using System;
using System.Globalization;
using System.Text.RegularExpressions;
using NumericalAnalysis.CurveFittingMethods;
using NumericalAnalysis.DifferentiationAndIntegration;
using NumericalAnalysis.Interpolation;
using NumericalAnalysis.RootOfEquation;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class NumericalMethodsTests
    {
        static string Text(string html)
        {
            return Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), @"\s+", " ").Trim();
        }

        // The number after the last '=' of the output, which is where each job puts its answer.
        static double Last(string html)
        {
            return double.Parse(Regex.Match(Text(html), @"=\s*(-?[\d.]+)$").Groups[1].Value, CultureInfo.InvariantCulture);
        }

        static double After(string html, string label)
        {
            return double.Parse(Regex.Match(Text(html), Regex.Escape(label) + @"\s*(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void BisectionAndFalsePositionEndOnTheRoot()
        {
            Assert.Equal(1.414063, Last(new clsBisectionMethod().Solver("x^2-2", "1", "2")));
            Assert.Equal(1.413793, Last(new cFalsePosition().Solver("x^2-2", "1", "2")));
            // A root at the lower end: the bracket still runs from 2 to 3.
            Assert.Equal(2.015625, Last(new clsBisectionMethod().Solver("x^2-4", "2", "3")));
            // f is positive at both ends, so no root is bracketed and none is given.
            Assert.EndsWith("root does not lie between 1 and 2", Text(new clsBisectionMethod().Solver("x^2+1", "1", "2")));
            Assert.EndsWith("root does not lie between 1 and 2", Text(new cFalsePosition().Solver("x^2+1", "1", "2")));
            // A root at 0 keeps the relative change large, so false position ends its steps at X100.
            Assert.Matches(@"X 100 =[^X]*$", Text(new cFalsePosition().Solver("x^3+x", "-1", "2")));
        }

        [Fact]
        public void NewtonRaphsonTakesTheDerivativeOfTheFunctionGiven()
        {
            Assert.Equal(1.41421, Math.Round(double.Parse(NumericalAnalysis.cNewtonRaphsonMethod.Solve("x^2-2", "x=1")), 5));
            Assert.Equal(0.567143, Math.Round(double.Parse(NumericalAnalysis.cNewtonRaphsonMethod.Solve("x*e^x-1", "x=1")), 6));
            // The slope x*cos(x) is evaluated as "(3)cos(3)": a bracketed value before a name is a product.
            Assert.Equal(2.798386, Math.Round(double.Parse(NumericalAnalysis.cNewtonRaphsonMethod.Solve("x*sin(x)+cos(x)", "x=3")), 6));
            // The slope of x*log(x) holds the 1 of log's 1/x after the variable, which is no numerator of its own.
            Assert.Equal(2.740646, Math.Round(double.Parse(NumericalAnalysis.cNewtonRaphsonMethod.Solve("x*log(x)-1.2", "x=2")), 6));
        }

        [Fact]
        public void GraeffeFindsThePolynomialRoots()
        {
            Assert.EndsWith("root of equations are: 2,3", Text(new cGraeffeMethod().Solver("x^2-5x+6")));
            // A bare -x is read as -1x, and a negative root keeps its sign.
            Assert.EndsWith("root of equations are: -2,3", Text(new cGraeffeMethod().Solver("x^2-x-6")));
            // A last term with a power keeps its own coefficient, so x^3-5x^2 has the root 5.
            Assert.Contains("root of equations are: 5,", Text(new cGraeffeMethod().Solver("x^3-5x^2")));
        }

        [Fact]
        public void RamanujanGivesTheSmallestRootOfThePolynomialGiven()
        {
            string html = new cRamanujanMethod().Solver("x^3-9x^2+26x-24");
            Assert.Contains("b 4 =0.500579", Text(html));
            Assert.Equal(1.9661, Last(html));
            // A bare -x, which also opens the rewritten bracket with a minus.
            Assert.Equal(-2.0882, Last(new cRamanujanMethod().Solver("x^2-x-6")));
            // A positive constant below 1 keeps every sign; as a decimal it is not reduced.
            Assert.Equal(0.4995, Last(new cRamanujanMethod().Solver("x^2-1.5x+0.5")));
            // A constant written first is read as the constant term.
            Assert.Equal(1.9824, Last(new cRamanujanMethod().Solver("6-5x+x^2")));
        }

        [Fact]
        public void LagrangeDividedDifferenceAndHermiteInterpolate()
        {
            Assert.Equal(9, Last(new CLagrangesInterpolation().FindTheValueOf("1:2:4:1:4:16:", "3")));
            Assert.Equal(9, Last(new cDividedDifference().GenerrateDividedFormula("1:2:4:1:4:16:", "3")));
            Assert.Equal(0.125, Last(new CHermiteInterpolation().HermiteInterpolation("0:1:0:1:0:3:", "0.5")));
        }

        [Fact]
        public void NewtonForwardAndBackwardInterpolate()
        {
            Assert.Equal(15.625, Last(new cNewtonBackwardForwardMatrix().FindTheValueOf("1:2:3:4:1:8:27:64:", "1", "2.5")));
            Assert.Equal(42.875, Last(new cNewtonBackwardForwardMatrix().FindTheValueOf("1:2:3:4:1:8:27:64:", "2", "3.5")));
            Assert.Contains("∇<sup>3</sup>Y<sub>3</sub>", new cNewtonBackwardForwardMatrix().FindTheValueOf("1:2:3:4:1:8:27:64:", "2", "3.5"));
            Assert.Equal(7.25, Last(new cNewtonBackwardForwardMatrix().FindTheValueOf("0:2:4:6:1:5:17:37:", "1", "2.5")));
            Assert.Contains("Value of X should be equally spaced", new cNewtonBackwardForwardMatrix().FindTheValueOf("1:2:4:5:1:8:27:64:", "1", "2.5"));
        }

        [Fact]
        public void NumericalIntegrationByEachRule()
        {
            CNumericalIntegratiom.GenerateInputMatrix("5");
            Assert.Equal(22, Last(CNumericalIntegratiom.FindNumericalSolution("0:1:2:3:4:0:1:4:9:16", 1)));
            Assert.Equal(21.3333, Last(CNumericalIntegratiom.FindNumericalSolution("0:1:2:3:4:0:1:4:9:16", 2)));
            Assert.Contains("Value of X should be equally spaced", CNumericalIntegratiom.FindNumericalSolution("0:1:2:4:5:0:1:4:16:25", 1));
            Assert.Contains("Number of intervals should be a multiple of 3", CNumericalIntegratiom.FindNumericalSolution("0:1:2:3:4:0:1:4:9:16", 3));
            CNumericalIntegratiom.GenerateInputMatrix("4");
            Assert.Equal(20.25, Last(CNumericalIntegratiom.FindNumericalSolution("0:1:2:3:0:1:8:27", 3)));
            Assert.Contains("Number of intervals should be even", CNumericalIntegratiom.FindNumericalSolution("0:1:2:3:0:1:4:9", 2));
        }

        [Fact]
        public void NumericalDifferentiationFromTheForwardTable()
        {
            Assert.Equal(3, Last(new CNumericalDiffeentiation().FindTheValueOf("1:2:3:4:1:8:27:64:", "1", "1", 1)));
            Assert.Equal(6, Last(new CNumericalDiffeentiation().FindTheValueOf("1:2:3:4:1:8:27:64:", "1", "1", 2)));
            Assert.Contains("Value of X should be equally spaced", new CNumericalDiffeentiation().FindTheValueOf("1:2:4:5:1:8:27:64:", "1", "1", 1));
        }

        [Fact]
        public void LeastSquaresFitsLinesPolynomialsAndPlanes()
        {
            clsLeastSquareMethod.GenerateInputMatrix("4", "1", "", "off");
            Assert.EndsWith("Y = 0.5 + 1.4x", Text(clsLeastSquareMethod.SolveCurveFitting("1:2:3:4:2:3:5:6:")));
            clsLeastSquareMethod.GenerateInputMatrix("4", "2", "2", "off");
            Assert.EndsWith("Y = 1 + 0x + 1x 2", Text(clsLeastSquareMethod.SolveCurveFitting("1:2:3:4:2:5:10:17:")));
            clsLeastSquareMethod.GenerateInputMatrix("4", "2", "2", "on");
            Assert.EndsWith("Y = 1 + 0x + 1x 2", Text(clsLeastSquareMethod.SolveCurveFitting("1:2:3:4:2:5:10:17:1:2:1:2:")));
            // The quadratic-only solve reads no weight column, even after a weighted fit.
            Assert.Equal(new double[] { 1, 0, 1 }, Array.ConvertAll(clsLeastSquareMethod.SolveCurveFittingOnlySolution("1:2:3:4:2:5:10:17:", 4), v => Math.Round(v, 3)));
            clsLeastSquareMethod.GenerateInputMatrix("4", "3", "3", "on");
            Assert.EndsWith("Z = 1 + 2X + 3Y", Text(clsLeastSquareMethod.SolveCurveFitting("0:1:0:1:0:0:1:1:1:3:4:6:")));
        }

        [Fact]
        public void NonLinearLawsAndAPlainFitAfterThem()
        {
            clsLeastSquareMethod.GenerateNonLinearLawsTable("3");
            Assert.EndsWith("y=2e 1x", Text(clsLeastSquareMethod.SolveCurveNonLinearLaw("0:1:2:2:5.4366:14.7781:", "5")));
            clsLeastSquareMethod.GenerateNonLinearLawsTable("3");
            Assert.EndsWith("Required curve is of the form y=2x+ 3 x", Text(clsLeastSquareMethod.SolveCurveNonLinearLaw("1:2:3:5:5.5:7:", "1")));
            clsLeastSquareMethod.GenerateInputMatrix("4", "1", "", "off");
            Assert.EndsWith("Required Polyomial is given by Y = 0.5 + 1.4x", Text(clsLeastSquareMethod.SolveCurveFitting("1:2:3:4:2:3:5:6:")));
        }

        [Fact]
        public void SumOfTwoExponentials()
        {
            string html = new cSumOfExponential().SumOfExponential(Table(x => Math.Exp(x) + Math.Exp(2 * x)));
            Assert.Equal(1.9962, After(html, "λ 1 ="));
            Assert.Equal(1.0014, After(html, "λ 2 ="));
            Assert.Equal(1.0094, After(html, "A 0 ="));
            Assert.Equal(0.9832, Last(html));
            html = new cSumOfExponential().SumOfExponential(Table(x => 2 * Math.Exp(x) + Math.Exp(-x)));
            Assert.InRange(After(html, "λ 1 ="), 0.99, 1.01);
            Assert.InRange(After(html, "λ 2 ="), -1.01, -0.99);
            Assert.InRange(After(html, "A 0 ="), 1.98, 2.02);
            Assert.InRange(Last(html), 0.98, 1.02);
        }

        // x = 0, 0.25, ..., 2 then y rounded to 4 places, as "x...:y...:".
        static string Table(Func<double, double> f)
        {
            string xs = "", ys = "";
            for (int i = 0; i < 9; i++)
            {
                xs += (i * 0.25).ToString(CultureInfo.InvariantCulture) + ":";
                ys += Math.Round(f(i * 0.25), 4).ToString(CultureInfo.InvariantCulture) + ":";
            }
            return xs + ys;
        }
    }
}
