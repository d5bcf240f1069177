/*
 * Runs each linear-algebra solver on small systems whose answers are known. Results are read
 * either from the public fields the solver fills or from the returned HTML, by stripping tags and
 * matching "name = value" text, MathML tables or a trailing list of roots. Near compares arrays
 * element by element to a number of decimal places. Some tests also check that the static flags on
 * cMatrix end up false after a solve.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using MathWebsiteCommon.MatriX;
using NumericalAnalysis.LinearAlgebra;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class LinearAlgebraTests
    {
        /// <summary>
        /// Removes every tag and keeps the text between them.
        /// </summary>
        static string Text(string html) => Regex.Replace(html, "<[^>]+>", "");

        // The numbers of name0=…, name1=… that follow the last marker in the text.
        static double[] Values(string html, string marker, string name = "X")
        {
            string text = Text(html);
            // Cuts the text at the last occurrence of the marker, so only the final solution block
            // is matched; if the marker is missing, the index is −1 and Substring throws.
            text = text.Substring(text.LastIndexOf(marker, StringComparison.Ordinal));
            // "X0 = 1" gives 1; the number pattern also accepts exponents such as 1E-05.
            return Regex.Matches(text, name + @"\d+\s*=\s*(-?[\d.E+-]+)").Cast<Match>().Select(m => double.Parse(m.Groups[1].Value)).ToArray();
        }

        // The cells of the last matrix drawn (or of the one drawn back places before it), row by row.
        static double[] LastMatrix(string html, int back = 0)
        {
            // Singleline lets .*? span line breaks; back counts tables from the last one.
            var tables = Regex.Matches(html, "<mtable.*?</mtable>", RegexOptions.Singleline);
            return Regex.Matches(tables[tables.Count - 1 - back].Value, @"<mi[^>]*>\s*([^<]*)</mi>").Cast<Match>().Select(m => double.Parse(m.Groups[1].Value)).ToArray();
        }

        static double[] Roots(string html) =>
            Text(html).Split(new[] { "root of equations are:" }, StringSplitOptions.None).Last().Trim().Split(',').Select(double.Parse).ToArray();

        static void Near(double[] expected, double[] actual, int digits = 4)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], actual[i], digits);
        }

        [Fact]
        public void GaussianEliminationSolvesByBackSubstitution()
        {
            var g = new cGauusElimination();
            // The rows are augmented: 2x+y=5 and x+3y=10 give x=1 and y=3, with no rank message.
            Assert.DoesNotContain("Rank of matrix", g.SolveLinearEquation(new double[,] { { 2, 1, 5 }, { 1, 3, 10 } }, 2));
            Near(new double[] { 1, 3 }, g.solution);
            // Pivoting swaps the rows, to put -3 first.
            g = new cGauusElimination();
            // The largest first-column entry in absolute value is −3; the solution is 2, 3, −1.
            g.SolveLinearEquation(new double[,] { { 2, 1, -1, 8 }, { -3, -1, 2, -11 }, { -2, 1, 2, -3 } }, 3);
            Near(new double[] { 2, 3, -1 }, g.solution);
        }

        [Fact]
        public void GaussJordanSolvesWithoutRankText()
        {
            string html = new cGaussJordan().SolveLinearEquation(new double[,] { { 2, 1, 5 }, { 1, 3, 10 } }, 2);
            Assert.DoesNotContain("Rank of matrix", html);
            Near(new double[] { 1, 3 }, Values(html, "value are :"));
            // Pivoting swaps the rows, to put -3 first.
            html = new cGaussJordan().SolveLinearEquation(new double[,] { { 2, 1, -1, 8 }, { -3, -1, 2, -11 }, { -2, 1, 2, -3 } }, 3);
            Near(new double[] { 2, 3, -1 }, Values(html, "value are :"));
        }

        [Fact]
        public void GaussJordanInverseFillsMatrixInverse()
        {
            var g = new cGaussJordanInverse();
            // [[4,7],[2,6]] has determinant 10, so its inverse is [[0.6,−0.7],[−0.2,0.4]]; the
            // identity columns are the augmented part.
            g.FindInverse(new double[,] { { 4, 7, 1, 0 }, { 2, 6, 0, 1 } }, 2);
            Near(new[] { 0.6, -0.7, -0.2, 0.4 }, g.MatrixInverse.Cast<double>().ToArray());
            Assert.False(cMatrix.GaussInverse);
        }

        [Fact]
        public void RankAndAugmentedRankAfterAnInverse()
        {
            new cGaussJordanInverse().FindInverse(new double[,] { { 4, 7, 1, 0 }, { 2, 6, 0, 1 } }, 2);
            var r = new cRankOfMatrix();
            // Row 2 is twice row 1, so one row reduces to zero and the text ends "3−1=2".
            Assert.EndsWith("3-1=2", Text(r.GenerateRankMatrix(new double[,] { { 1, 2, 3 }, { 2, 4, 6 }, { 1, 1, 1 } }, 3, 3)).Trim());
            Assert.Equal(2, r.GetRank());
            // With the fourth argument false, only the rank itself comes back.
            Assert.Equal("2", new cRankOfMatrix().GenerateRankMatrix(new double[,] { { 1, 2, 3 }, { 2, 4, 6 }, { 1, 1, 1 } }, 3, 3, false));
            // The pivot of row 2 shifts past two zero columns into the last one.
            Assert.Equal("2", new cRankOfMatrix().GenerateRankMatrix(new double[,] { { 1, 2, 3, 4 }, { 2, 4, 6, 9 }, { 3, 6, 9, 14 } }, 3, 4, false));
            // An augmented call on the same instance gives no rank table of the matrix before.
            Assert.DoesNotContain("Rank of matrix =", r.GenerateRankMatrix(new double[,] { { 1, 2, 3 }, { 2, 4, 7 }, { 1, 1, 2 } }, 3, 3, true, true, true));
            r = new cRankOfMatrix();
            r.GenerateRankMatrix(new double[,] { { 1, 2, 3 }, { 2, 4, 7 }, { 1, 1, 2 } }, 3, 3, true, true, true);
            // Changing 6 to 7 makes the system inconsistent: the coefficients keep rank 2 while
            // the augmented matrix reaches 3.
            Assert.Equal(2, r.GetRank());
            Assert.Equal(3, r.GetAugmentedRank());
        }

        [Fact]
        public void LuDecompositionGivesLowerAndUpper()
        {
            var lu = new cLUDecomposition();
            lu.SolveLUDecomposition(new double[,] { { 4, 3 }, { 6, 3 } }, 2);
            // The multiplier 6/4 = 1.5 goes into L, and 3 − 1.5·3 = −1.5 becomes U's last entry.
            Near(new[] { 1, 0, 1.5, 1 }, lu.LowerM.Cast<cLUDecomposition.MatrixLU>().Select(m => m.Value).ToArray());
            Near(new[] { 4, 3, 0, -1.5 }, lu.UpperM.Cast<cLUDecomposition.MatrixLU>().Select(m => m.Value).ToArray());
        }

        [Fact]
        public void LuSolverEndsWithTheUnknowns()
        {
            string html = new cLUDecompositionEqun().LUSolver(new double[,] { { 4, 3 }, { 6, 3 } }, new double[] { 10, 12 }, 2);
            // 4x+3y=10 and 6x+3y=12 give x=1 and y=2, read in the order the text prints them.
            Near(new double[] { 2, 1 }, Regex.Matches(Text(html), @"value of X(\d+)=(-?[\d.]+)").Cast<Match>().Select(m => double.Parse(m.Groups[2].Value)).ToArray());
        }

        [Fact]
        public void CramersRuleGivesTheDeterminantsAndClearsItsFlag()
        {
            var c = new cCramersRule();
            c.SolveLinearEquation(new double[,] { { 2, 1 }, { 1, 3 } }, new double[] { 5, 10 }, 2);
            // SolutionX holds D = 6−1 = 5, Dx = 15−10 = 5 and Dy = 20−5 = 15.
            Near(new double[] { 5, 5, 15 }, c.SolutionX);
            Assert.False(cMatrix.RemovePlusSign);
        }

        [Fact]
        public void GaussSeidelAndJacobiConverge()
        {
            // 4x+y=6 and x+3y=7 give 1 and 2 to two places once the iteration has run.
            Near(new double[] { 1, 2 }, LastMatrix(new cGaussSidel().SolveLinearEquation(new double[,] { { 4, 1, 6 }, { 1, 3, 7 } }, 2)), 2);
            Near(new double[] { 1, 2 }, LastMatrix(new cJacobiMethod().SolveLinearEquation(new double[,] { { 4, 1, 6 }, { 1, 3, 7 } }, 2)), 2);
            // A negative coefficient is written after the plus with its size alone.
            Assert.Contains("[2+1X<sub>1</sub>]", new cGaussSidel().SolveLinearEquation(new double[,] { { 4, -1, 2 }, { 1, 3, 7 } }, 2));
            // Rows out of order: pivoting on the first column keeps 2,4,1 in its slot against the
            // equal 2 below it, and stops there, as the rows are then diagonally dominant.
            Near(new double[] { 1, 1, 1 }, LastMatrix(new cGaussSidel().SolveLinearEquation(new double[,] { { 2, 4, 1, 7 }, { 5, 1, 1, 7 }, { 2, 6, 10, 18 } }, 3)), 2);
            Near(new double[] { 1, 1, 1 }, LastMatrix(new cJacobiMethod().SolveLinearEquation(new double[,] { { 2, 4, 1, 7 }, { 5, 1, 1, 7 }, { 2, 6, 10, 18 } }, 3, 30)), 2);
        }

        [Fact]
        public void IllConditionedTestLabelsBySizeOfK()
        {
            // The determinant is only 0.0001, so the system is reported ill-conditioned; the
            // solution is still 1, 1.
            string html = new cIllconditionSystem().FindSolution(new double[,] { { 1, 1, 2 }, { 1, 1.0001, 2.0001 } }, 2);
            Assert.Contains("the System is ill-conditioned", html);
            Near(new double[] { 1, 1 }, Values(html, "Solution of the given system is."));
            // x+2y=5 and 3x+4y=11 give 1 and 2 and are reported well-conditioned.
            html = new cIllconditionSystem().FindSolution(new double[,] { { 1, 2, 5 }, { 3, 4, 11 } }, 2);
            Assert.Contains("the System is well-conditioned", html);
            Near(new double[] { 1, 2 }, Values(html, "value are :"));
        }

        [Fact]
        public void LeastSquaresSolvesOverUnderAndSquareSystems()
        {
            var l = new cLeastSquareApproximation();
            l.SolveLeastSqaureApproximation(new double[,] { { 1, 1 }, { 1, 2 }, { 1, 3 } }, new double[] { 1, 2, 2 }, 3, 2);
            // The normal equations 3a+6b=5 and 6a+14b=11 give b=0.5 and a=2/3.
            Near(new[] { 2 / 3.0, 0.5 }, l.FinalSolution);
            l = new cLeastSquareApproximation();
            l.SolveLeastSqaureApproximation(new double[,] { { 1, 0, 1 }, { 0, 1, 1 } }, new double[] { 2, 3 }, 2, 3);
            // The shortest solution is Aᵀ(AAᵀ)⁻¹b = Aᵀ·(1/3, 4/3) = (1/3, 4/3, 5/3).
            Near(new[] { 1 / 3.0, 4 / 3.0, 5 / 3.0 }, l.FinalSolution);
            l = new cLeastSquareApproximation();
            l.SolveLeastSqaureApproximation(new double[,] { { 2, 1 }, { 1, 3 } }, new double[] { 5, 10 }, 2, 2);
            Near(new double[] { 1, 3 }, l.FinalSolution);
        }

        [Fact]
        public void DeterminantByCofactors()
        {
            // The last determinant line is used because the minors print their own determinant
            // lines first.
            Func<string, double> last = s => double.Parse(Regex.Matches(Text(s), @"Determinant of the matrix is\s*=(-?[\d.]+)").Cast<Match>().Last().Groups[1].Value);
            // 1·(0−24) − 2·(0−20) + 3·(0−5) = 1.
            Assert.Equal(1, last(new cDeterminant().FindDeterminant(new double[,] { { 1, 2, 3 }, { 0, 1, 4 }, { 5, 6, 0 } }, 3)));
            // A 4x4 expands its 3x3 minors again, each taking its parent's entry.
            Assert.Equal(30, last(new cDeterminant().FindDeterminant(new double[,] { { 1, 0, 2, -1 }, { 3, 0, 0, 5 }, { 2, 1, 4, -3 }, { 1, 0, 5, 0 } }, 4)));
        }

        [Fact]
        public void EigenValuesAndVectors()
        {
            var e = new cEigenValue();
            e.FindEigenValues(new double[,] { { 2, 1 }, { 1, 2 } }, 2);
            Near(new double[] { 3, 1 }, e.Eigen_values);
            // The eigenvectors lie along (1,1) and (1,−1); dividing by √2 checks unit length
            // without depending on sign.
            Assert.Equal(1, Math.Abs(e.EigenVectors[0][0] + e.EigenVectors[0][1]) / Math.Sqrt(2), 4);
            Assert.Equal(1, Math.Abs(e.EigenVectors[1][0] - e.EigenVectors[1][1]) / Math.Sqrt(2), 4);
            // A - 2I has a zero first column, so a pivot falls in the last column.
            e = new cEigenValue();
            e.FindEigenValues(new double[,] { { 2, 0, 1 }, { 0, 3, 1 }, { 0, 0, 4 } }, 3);
            Near(new double[] { 1, 0, 0 }, e.EigenVectors[2]);
            // In A - I the pivot moves past the zero first column onto a zero entry with nonzero
            // entries below it.
            e = new cEigenValue();
            e.FindEigenValues(new double[,] { { 1, 1, 1 }, { 0, 1, 1 }, { 0, -2, 4 } }, 3);
            Near(new double[] { 1, 0, 0 }, e.EigenVectors[2]);
        }

        [Fact]
        public void SymmetricTridiagonalAndHouseholderEigenValues()
        {
            // The tridiagonal 2, −1 matrix has eigenvalues 2−√2, 2 and 2+√2.
            Near(new[] { 0.5858, 2, 3.4142 }, Roots(new cEigenValueSymmetric().Solver(new double[,] { { 2, -1, 0 }, { -1, 2, -1 }, { 0, -1, 2 } }, 3)));
            Near(new[] { 1.4679, 2.6527, 4.8794 }, Roots(new CHouseHolder().SolveHouseHolder(new double[,] { { 4, 1, 1 }, { 1, 3, 0 }, { 1, 0, 2 } }, 3, 3)));
            // A column already zero below the subdiagonal is left as it is.
            Near(new[] { 1, 1.382, 3.618 }, Roots(new CHouseHolder().SolveHouseHolder(new double[,] { { 1, 0, 0 }, { 0, 2, 1 }, { 0, 1, 3 } }, 3, 3)));
            // The 2 against the 1 across the diagonal makes the matrix non-symmetric, so it is
            // rejected.
            Assert.Contains("Matrix must be symmetric.", new CHouseHolder().SolveHouseHolder(new double[,] { { 4, 2, 1 }, { 1, 3, 0 }, { 1, 0, 2 } }, 3, 3));
        }

        [Fact]
        public void CayleyHamiltonPowersAboveAtAndBelowTheOrder()
        {
            // A³ = [[37,54],[81,118]], A² = [[7,10],[15,22]], and a power of 1 returns A itself.
            Near(new double[] { 37, 54, 81, 118 }, LastMatrix(new cCayleyHamilton().SolveCalyeHamilton(new double[,] { { 1, 2 }, { 3, 4 } }, 2, 3)));
            Near(new double[] { 7, 10, 15, 22 }, LastMatrix(new cCayleyHamilton().SolveCalyeHamilton(new double[,] { { 1, 2 }, { 3, 4 } }, 2, 2)));
            Near(new double[] { 1, 2, 3, -1 }, LastMatrix(new cCayleyHamilton().SolveCalyeHamilton(new double[,] { { 1, 2 }, { 3, -1 } }, 2, 1)));
            // Two steps down: A^-2 takes A^-1 from its own equation, whose A^-1 coefficient is -2.
            Near(new double[] { 5.5, -2.5, -3.75, 1.75 }, LastMatrix(new cCayleyHamilton().SolveCalyeHamilton(new double[,] { { 1, 2 }, { 3, 4 } }, 2, -2)));
            // The shown substitution takes A^-1 as the right side of (2) over its coefficient -2.
            Assert.Contains("-2A-2=-I-2.5(-A+5I)", Text(new cCayleyHamilton().SolveCalyeHamilton(new double[,] { { 1, 2 }, { 3, 4 } }, 2, -2)));
        }

        [Fact]
        public void QrEigenValuesAndGramSchmidt()
        {
            Func<string, double[]> lambdas = s => Regex.Matches(Text(s), @"λ\d+=(-?[\d.]+)").Cast<Match>().Select(m => double.Parse(m.Groups[1].Value)).ToArray();
            Near(new double[] { 3, 1 }, lambdas(new cQRFactorization().SolveQRFactorization(new double[,] { { 2, 1 }, { 1, 2 } }, 2, 10)));
            var q = new double[,] { { 3, 1 }, { 4, 2 } };
            new cOrthogonalization().GetOrthoNormalMatrix(q, 2, 2);
            // GetOrthoNormalMatrix overwrites q in place. Column (3,4) becomes (0.6,0.8), and
            // (1,2) − 2.2·(0.6,0.8) = (−0.32,0.24) normalises to (−0.8,0.6).
            Near(new[] { 0.6, -0.8, 0.8, 0.6 }, q.Cast<double>().ToArray());
        }

        [Fact]
        public void SingularValuesAndPseudoInverseSolve()
        {
            var s = new cSVDecomposition();
            s.CalculateSVD(new double[,] { { 3, 0 }, { 4, 5 } }, 2, 2);
            // AᵀA = [[25,20],[20,25]] has eigenvalues 45 and 5, and Eigen_values holds their
            // square roots.
            Near(new[] { Math.Sqrt(45), Math.Sqrt(5) }, s.Eigen_values);
            // Rank 1: U is 2×1, so D is 1×2 to meet the 2×2 Vᵀ in A = U D Vᵀ.
            Near(new double[] { 2, 0 }, LastMatrix(new cSVDecomposition().CalculateSVD(new double[,] { { 1, 1 }, { 1, 1 } }, 2, 2), 1), 2);
            // 3x=3 and 4x+5y=9 give 1 and 1.
            Near(new double[] { 1, 1 }, LastMatrix(new cSVDecomposition().CalculateSVDEqation(new double[] { 3, 9 }, 2, new double[,] { { 3, 0 }, { 4, 5 } }, 2, 2)), 2);
            // The eigenvalue -1 of A turns a row of U against A·v, so that row is flipped.
            Near(new double[] { 2, 1 }, LastMatrix(new cSVDecomposition().CalculateSVDEqation(new double[] { 4, 5 }, 2, new double[,] { { 1, 2 }, { 2, 1 } }, 2, 2)), 2);
            // Non-square A: S* is columns by rows, giving least squares for 3×2 and the shortest x for 2×3.
            Near(new double[] { 0.67, 0.5 }, LastMatrix(new cSVDecomposition().CalculateSVDEqation(new double[] { 1, 2, 2 }, 3, new double[,] { { 1, 1 }, { 1, 2 }, { 1, 3 } }, 3, 2)), 2);
            // For the 3×2 case this matches the least-squares line found earlier; for the 2×3 case
            // Aᵀ(AAᵀ)⁻¹b = Aᵀ·(0,1) = (0,1,1).
            Near(new double[] { 0, 1, 1 }, LastMatrix(new cSVDecomposition().CalculateSVDEqation(new double[] { 1, 2 }, 2, new double[,] { { 1, 0, 1 }, { 0, 1, 1 } }, 2, 3)), 2);
        }
    }
}
