/*
 * Checks the equation, matrix, fraction, postfix and worksheet code by feeding small inputs whose
 * answers are worked out by hand, often pulling coloured or cell-marked fragments out of the
 * returned HTML with regular expressions instead of matching whole pages. The worksheet tests
 * generate a sheet, read its questions back with Questions, and recompute each answer
 * independently (CMaths for LCM and HCF, Evaluate for expressions, Math.Pow for roots) before
 * comparing with the key that cTestYourSelf exposes. Each GetAnswers call directly follows the
 * sheet it checks, since a later sheet replaces that key. The file tests write small files and
 * read them back.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using FenvaLix;
using MathAlgoLibrary;
using MathWebsite.FileSystem;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class EquationMatrixAndFileTests
    {
        /// <summary>
        /// Returns the inner text of every font element of the given colour, in page order; the
        /// [^&lt;]* group takes only text up to the next tag, so only plain-text pieces are
        /// compared.
        /// </summary>
        static string[] Pieces(string html, string color)
        {
            return Regex.Matches(html, "<font color=" + color + ">([^<]*)</font>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>
        /// Each equation gets its own solver instance, and results are read afterwards through the
        /// getters.
        /// </summary>
        static LinearEquationInOneVariable Linear(string equation)
        {
            var solver = new LinearEquationInOneVariable();
            solver.Solver(equation, 1);
            return solver;
        }

        [Fact]
        public void LinearEquationSumsLikeTermsAndFractions()
        {
            // 2x+3=7 gives 2x=4, so x=2, reported with the variable in upper case.
            Assert.Equal("X=2", Linear("2x+3=7").GetFinalSolutionWithVariable());
            Assert.Equal(2, Linear("2x+3x=10").GetFinalSolution());
            // 2x=5x+1 gives -3x=1, so x=-1/3; this is compared to 12 decimal places because the
            // value is not exact in binary.
            Assert.Equal(-1.0 / 3, Linear("2x=5x+1").GetFinalSolution(), 12);
            Assert.Equal(6, Linear("x/2=3").GetFinalSolution());
            // x/2+1/2=2 gives x/2=3/2, so x=3.
            Assert.Equal(3, Linear("x/2+1/2=2").GetFinalSolution());
            // Denominators whose term ends at a space and at the end of the text.
            Assert.Equal(4, Linear("x/4 + 1 = x/2").GetFinalSolution());
            // 2*-x=4 means -2x=4, so x=-2.
            Assert.Equal(-2, Linear("2*-x=4").GetFinalSolution());
            // The rearranged terms are joined by their signs.
            Assert.Contains(">2X+3X=-4-5+20<", Linear("2x+3x+4+5=20").GetTestString());
        }

        [Fact]
        public void LinearEquationReportsMissingOrExtraVariables()
        {
            var none = Linear("3=7");
            // 3=7 has no variable; the status and the message appear in the test string rather
            // than as an exception.
            Assert.Equal(ESolutionStatus_.ENoVariable_, none.ESolutionStatus);
            Assert.Contains("Equation Should contain Zero Variable", none.GetTestString());
            var two = Linear("x+y=2");
            Assert.Equal(ESolutionStatus_.EMoreVariable_, two.ESolutionStatus);
            Assert.Contains("Equation Should contain only 1 Variable", two.GetTestString());
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void TwoVariableSolverGivesItsResultsByEveryMethod(int method)
        {
            // 2x+3y=8 and x+y=3: x=3-y gives 6+y=8, so y=2 and x=1, and every method number must
            // reach this.
            var sample = new EquationInTwoVariable();
            Assert.NotEqual("", sample.Solver("2x+3y=8", "x+y=3", method));
            Assert.Equal("X=1,Y=2", sample.GetFinalSolutionOnly());
            Assert.Equal(new[] { "X=1", "Y=2" }, sample.GetFinalSolutionArray());
            // x-y=0 with x+y=4 gives x=y=2, a case with a zero constant.
            var zero = new EquationInTwoVariable();
            zero.Solver("x-y=0", "x+y=4", method);
            Assert.Equal("X=2,Y=2", zero.GetFinalSolutionOnly());
        }

        [Fact]
        public void TwoVariableSolverTestingOrderRatioAndError()
        {
            var testing = new EquationInTwoVariable();
            testing.Solver("2xza+3yza=8", "xza+yza=3", 1, true);
            // xza=1 and yza=2 solve this pair, and the testing string is expected as 2,1.
            Assert.Equal("2,1", testing.GetFinalSolutionForTesting());
            // Names outside the testing order give no values and return at once.
            var plain = new EquationInTwoVariable();
            plain.Solver("2x+3y=8", "x+y=3", 1, true);
            Assert.Equal("", plain.GetFinalSolutionForTesting());
            // 3x-6y=0 gives 3x=6y, so X:Y=2:1.
            Assert.Equal("(X:Y=2:1)", new EquationInTwoVariable().FindRatio("3x-6y=0"));
            // 3x+6y=0 would need a negative ratio, and the expected result is ERROR.
            Assert.Equal("ERROR", new EquationInTwoVariable().FindRatio("3x+6y=0"));
            var tooMany = new EquationInTwoVariable();
            // Three variables give an empty result, and the message is read from GetSolution.
            Assert.Equal("", tooMany.Solver("x+y+z=8", "x+y=3", 0));
            Assert.Contains("Equation Should contain only 2 Variable", tooMany.GetSolution());
        }

        [Fact]
        public void SimultaneousEquationsAreGroupedWithTheirCoefficients()
        {
            string html = new SimultaneousEqu().Solver(new[] { "2x+3y=12", "x-y=1" });
            // Each equation contributes its coefficients and then its constant, with the sign
            // kept, as in Y=-1 from x-y=1.
            Assert.Equal(new[] { "X=2", "Y=3", "Constant =12", "X=1", "Y=-1", "Constant =1" }, Pieces(html, "orange"));
            html = new SimultaneousEqu().Solver(new[] { "a+b=3", "c=2" });
            // Each equation lists only the variables it contains, so c=2 gives just C=1 and its
            // constant.
            Assert.Equal(new[] { "A=1", "B=1", "Constant =3", "C=1", "Constant =2" }, Pieces(html, "orange"));
            // A minus after '*' signs the variable; an equation without a variable is grouped too.
            Assert.Equal(new[] { "X=-2", "Y=3", "Constant =12" }, Pieces(new SimultaneousEqu().Solver(new[] { "2*-x+3y=12" }), "orange"));
            // The equation 3=3 contributes only a Constant =0 piece.
            Assert.Equal(new[] { "X=1", "Y=1", "Constant =2", "Constant =0" }, Pieces(new SimultaneousEqu().Solver(new[] { "x+y=2", "3=3" }), "orange"));
        }

        [Fact]
        public void LupDecompositionSolvesTheSystem()
        {
            var lup = new cLUPDecomposition();
            // The matrix is row-major with a colon after each value: [[2,1],[4,3]] with b=[3,7],
            // so 2x+y=3 and 4x+3y=7 give x=1 and y=1.
            lup.Solver(2, 2, "2:1:4:3:", "3:7:", eSolutionType_.EFinalSolution_);
            Assert.Equal(new double[] { 1, 1 }, lup.FinalSolution());
            var steps = new cLUPDecomposition();
            // [[2,1,1],[4,-6,0],[-2,7,2]] with b=[5,-2,9] gives (1,1,2), for example -2+7+4=9; the
            // values are rounded to 10 places because pivoting leaves floating-point residue.
            steps.Solver(3, 2, "2:1:1:4:-6:0:-2:7:2:", "5:-2:9:", eSolutionType_.EStepWise_);
            Assert.Equal(new double[] { 1, 1, 2 }, steps.FinalSolution().Select(v => Math.Round(v, 10)));
            Assert.Contains("Permutation Matrix =", steps.sFinalSolution());
        }

        [Fact]
        public void DeterminantListsMinorsAndElements()
        {
            // For 1:2:3:4 each minor comes before its element (4 for 1, then 3 for 2), and the
            // last entry is 1*4-2*3=-2.
            Assert.Equal("<h3>4</h3><h3>1</h3><h3>3</h3><h3>2</h3><h3>-2</h3>", new DeterminantC().Calculate(2, "1:2:3:4:", 0));
            // A 3x3 expands each minor again, over the columns still free.
            Assert.EndsWith("<h3>-306</h3>", new DeterminantC().Calculate(3, "6:1:1:4:-2:5:2:8:7:", 0));
        }

        [Fact]
        public void MatrixAddSubtractAndMultiply()
        {
            var sum = new MatrixOperations();
            // Operation "1" adds, and each cell shows its working, as in 1+5= 6.
            sum.AddSubtractMatrix(2, 2, "1:2:3:4:", "5:6:7:8:", "1");
            Assert.Equal("1+5= 6|2+6= 8|3+7= 10|4+8= 12", string.Join("|", sum.GetMatrixCString(0, 0), sum.GetMatrixCString(0, 1), sum.GetMatrixCString(1, 0), sum.GetMatrixCString(1, 1)));
            // UpdateMatrixC with "2" recomputes the same inputs as a subtraction: 4-8= -4.
            sum.UpdateMatrixC("2");
            Assert.Equal("4-8= -4", sum.GetMatrixCString(1, 1));
            var product = new MatrixOperations();
            // Each cell is a row of A times a column of B, for example 1*5+2*7=19.
            product.MultiplyMatrix(2, 2, 2, 2, "1:2:3:4:", "5:6:7:8:");
            Assert.Equal("1*5+2*7= 19|1*6+2*8= 22|3*5+4*7= 43|3*6+4*8= 50", string.Join("|", product.GetMatrixCString(0, 0), product.GetMatrixCString(0, 1), product.GetMatrixCString(1, 0), product.GetMatrixCString(1, 1)));
            var bad = new MatrixOperations();
            bad.AddSubtractMatrix(1, 2, "x:2:", "5:6:", "1");
            // The non-numeric cell x is taken as 0, so the cell becomes 0+5= 5.
            Assert.Equal("0+5= 5", bad.GetMatrixCString(0, 0));
        }

        [Fact]
        public void EqualMatricesGiveTheUnknowns()
        {
            // Cell by cell, x+1=3 gives X=2 and y=5 gives Y=5; the results are the chartreuse
            // pieces.
            Assert.Equal(new[] { "X=2", "Y=5" }, Pieces(new MatrixOperations().SolveEqualMatrix(2, 2, "x+1:2:y:4", "3:2:5:4"), "chartreuse"));
            // x+y=5 and x-y=1 are solved together, giving x=3 and y=2.
            Assert.Equal(new[] { "X=3", "Y=2" }, Pieces(new MatrixOperations().SolveEqualMatrix(2, 2, "x+y:2:x-y:4", "5:2:1:4"), "chartreuse"));
            // X is solved by its own cell and put into x+y=5, leaving one unknown.
            Assert.Equal(new[] { "X=3", "Y=2" }, Pieces(new MatrixOperations().SolveEqualMatrix(2, 2, "x+y:2:x:4", "5:2:3:4"), "chartreuse"));
        }

        [Fact]
        public void PermutationsAndCombinations()
        {
            var c = new PermComb();
            // Mode 1 is a combination, 5C2=5*4/2=10.
            c.Calculate(1, 5, 2);
            Assert.Equal(10, c.EndSolution());
            var p = new PermComb();
            // Mode 0 is a permutation, 6P3=6*5*4=120.
            p.Calculate(0, 6, 3);
            Assert.Equal(120, p.EndSolution());
            Assert.Contains("solution is =120", string.Concat(p.My_Solution()));
        }

        [Fact]
        public void FractionsAreAddedAndSubtracted()
        {
            // 1/2+1/3 becomes 3/6+2/6=5/6, which sFinalSolution returns without the working.
            Assert.Contains("=>5/6", cSolveFractions.Solver("1/2+1/3"));
            Assert.Equal("5/6", cSolveFractions.sFinalSolution());
            cSolveFractions.Solver("1/2-1/3");
            // 1/2-1/3 becomes 3/6-2/6=1/6.
            Assert.Equal("1/6", cSolveFractions.sFinalSolution());
            // 1.5/2 is divided out to 0.75, and the decimal sum 0.95 is scaled to 95/100.
            cSolveFractions.Solver("1.5/2+0.2");
            // 95/100 is reduced by 5 to 19/20.
            Assert.Equal("19/20", cSolveFractions.sFinalSolution());
        }

        [Fact]
        public void DecimalToFractionAndItsWorksheet()
        {
            // 1.75 is written as 175/100, reduced to 7/4, and then shown as the mixed number 1
            // 3/4.
            string full = CdecimalToFraction.ConvertDecimalToFraction(1.75, true);
            Assert.Contains("=>175/100", full);
            Assert.Contains("7 / 4", full);
            Assert.Contains("1<sup>3</sup>/<sub>4</sub>", full);
            Assert.Contains(" Fraction =", CdecimalToFraction.ConvertDecimalToFraction(3, true));
            Assert.Equal("2<sup>3</sup>/<sub>4</sub>", CommonClass.ConvertDecimalToFraction(2.75));
            // Each key row is decimal, numerator, denominator, whole part and remainder, and rows
            // are separated by colons.
            CdecimalToFraction.Generate_Matrix();
            string answers = CdecimalToFraction.GetAnswers();
            Assert.StartsWith("1.75,7,4,1,3:", answers);
            foreach (var row in answers.Split(':').Select(r => r.Split(',').Select(double.Parse).ToArray()))
            {
                // Each row must satisfy decimal = numerator/denominator and numerator =
                // whole*denominator + remainder, for example 7 = 1*4 + 3.
                Assert.Equal(row[0], row[1] / row[2], 10);
                Assert.Equal(row[1], row[3] * row[2] + row[4]);
            }
            // A single conversion is expected to leave the stored key unchanged, which the next
            // line checks.
            Assert.Equal("2<sup>2</sup>/<sub>5</sub>", CdecimalToFraction.ConvertDecimalToFraction(2.4));
            Assert.Equal(answers, CdecimalToFraction.GetAnswers());
        }

        [Fact]
        public void PostfixEvaluatorGroupsFromTheLeft()
        {
            // Multiplication binds first: 3*4=12, then 2+12=14.
            Assert.Equal(14, new cSolvePostFix().SolvePostFix("2+3*4", "", 1));
            // Variable values are passed as name=value pairs separated by commas.
            Assert.Equal(7, new cSolvePostFix().SolvePostFix("a*b+1", "a=2,b=3", 1));
            // Operators of equal rank group from the left: (8-3)+2=7, not 8-(3+2)=3.
            Assert.Equal(7, new cSolvePostFix().SolvePostFix("8-3+2", "", 1));
            Assert.Equal(1, new cSolvePostFix().SolvePostFix("8/4/2", "", 1));
            // SEC(60) giving 2 shows that the angle is read in degrees.
            Assert.Equal(2, new cSolvePostFix().SolvePostFix("SEC(60)", "", 2));
            // The root binds tighter than the plus: √16=4, then 4+1=5.
            Assert.Equal(5, new cSolvePostFix().SolvePostFix("√16+1", "", 1));
            // 2X is read as 2*X, so with X=3 the result is 7.
            Assert.Equal(7, new cSolvePostFix().SolvePostFix("2X+1", "X=3", 1));
            // A sign before a bracket; a negative value at the end after '-'; a leading sign before a negative value.
            Assert.Equal(-5, new cSolvePostFix().SolvePostFix("-(3+2)", "", 1));
            // With X1=-1 the result is 3-(-1)=4.
            Assert.Equal(4, new cSolvePostFix().SolvePostFix("X2-X1", "X1=-1,X2=3", 1));
            // With B=-4 and A=2, -B/(2*A)=4/4=1.
            Assert.Equal(1, new cSolvePostFix().SolvePostFix("-B/(2*A)", "A=2,B=-4", 1));
            // A bracket left open is closed at the end of the text.
            Assert.Equal(14, new cSolvePostFix().SolvePostFix("2*(3+4", "", 1));
            // SolvePostFixS lists each operation in the order it is evaluated, one per h4 element.
            Assert.Equal("<h4>3*4=12</h4><h4>2+12=14</h4>", new cSolvePostFix().SolvePostFixS("2+3*4", "", 1));
        }

        [Fact]
        public void NewPostfixShowsTheAnswer()
        {
            // Takes the text after "Answer is : " up to the next tag.
            Func<string, string> answer = e => Regex.Match(new cNewPostfix().SolveGenericExpression(e), "Answer is : ([^<]*)").Groups[1].Value;
            Assert.Equal("14", answer("2+3*4"));
            Assert.Equal("7", answer("8-3+2"));
            // sin(30)=0.5 in degrees, and 0.5*2=1.
            Assert.Equal("1", answer("sin(30)*2"));
            // A bracketed function leaves the pending '+' to wait for the '*' after it.
            Assert.Equal("3", answer("1+sin(30)*4"));
            Assert.Equal("14", answer("2*(3+4"));
            // A leading minus, and a minus just after '(', are taken from 0.
            Assert.Equal("-2", answer("-5+3"));
            Assert.Equal("-6", answer("2*(-3)"));
            // A second call on the same instance starts afresh.
            var again = new cNewPostfix();
            again.SolveGenericExpression("2+3*4");
            // If the first call's state carried over, the answer would differ from 1+2*3=7.
            Assert.Contains("Answer is : 7<", again.SolveGenericExpression("1+2*3"));
        }

        // The practice sheets: each answer key is checked against the questions shown on the sheet.
        static string[] Questions(string html, string cssClass = "MatrixSmall")
        {
            // Matches each question cell by its txtValues_N id and the given class, and strips
            // inner tags such as sup; the lazy group ends at the first closing td.
            return Regex.Matches(html, "id = \"txtValues_\\d+\"class = \"" + cssClass + "\">(.*?)</td>").Cast<Match>()
                .Select(m => Regex.Replace(m.Groups[1].Value, "<[^>]*>", "")).ToArray();
        }

        static double Evaluate(string expression)
        {
            // Each entry is a letter followed by its value, so x is 17. The values are distinct
            // primes, so an answer key that differs from its question will usually evaluate
            // differently.
            string[] values = { "a2", "b3", "c5", "p7", "q11", "r13", "x17", "y19", "z23" };
            // '#' becomes '*', a leading '*' is dropped, and '*' is inserted wherever a digit,
            // letter or ')' is followed by a letter or '(', so 2x(y+1) becomes 2*x*(y+1).
            string s = Regex.Replace(expression.Replace("#", "*").TrimStart('*').ToLower(), "(?<=[0-9a-z)])(?=[a-z(])", "*");
            // Each letter is replaced by its number, so 2*x*(y+1) becomes 2*17*(19+1); First
            // throws on a letter that is not in the table.
            s = Regex.Replace(s, "[a-z]", m => values.First(v => v[0] == m.Value[0]).Substring(1));
            // The evaluator binds a leading minus to the number, so it is written as 0 minus.
            return new cSolvePostFix().SolvePostFix(Regex.Replace(s, "(^|\\()-", "${1}0-"));
        }

        [Fact]
        public void SheetsOfLcmHcfEquationsFractionsAndUnits()
        {
            var q = Questions(cTestYourSelf.TestLCM());
            // Each question is a comma list, and its LCM, recomputed here, must equal the key
            // entry at the same position.
            Assert.Equal(q.Select(v => CMaths.GetLCMValue(v).ToString()), cTestYourSelf.GetAnswers().Split(','));
            q = Questions(cTestYourSelf.TestHCF());
            Assert.Equal(q.Select(v => CMaths.GetHCFValue(v).ToString()), cTestYourSelf.GetAnswers().Split(','));
            q = Questions(cTestYourSelf.TestYourSolveEqninOneVar());
            var roots = cTestYourSelf.GetAnswers().Split(',').Select(double.Parse).ToArray();
            for (int i = 0; i < q.Length; i++)
                Assert.Equal(roots[i], Linear(q[i]).GetFinalSolution(), 0.00006);
            q = Questions(cTestYourSelf.TestYourSolveFraction());
            // The fraction solver is static, so each question is solved and read back before the
            // next one.
            Assert.Equal(q.Select(v => { cSolveFractions.Solver(v); return cSolveFractions.sFinalSolution(); }), cTestYourSelf.GetAnswers().Split(','));
            for (int unit = 0; unit < 2; unit++)
            {
                q = Questions(cTestYourSelf.Conversion(unit), "Question");
                var keys = cTestYourSelf.GetAnswers().Split(',');
                for (int i = 0; i < q.Length; i++)
                {
                    // A question ending in two number-and-unit pairs is combined into one
                    // smaller-unit value, so 2 and 345 give 2345; otherwise the single number
                    // splits at 1000, so 2345 gives 2:345.
                    var join = Regex.Match(q[i], "(\\d+)[A-Z][a-z]+(\\d+)[A-Z][a-z]+$");
                    int small = int.Parse(Regex.Match(q[i], "\\d+").Value);
                    Assert.Equal(join.Success ? (int.Parse(join.Groups[1].Value) * 1000 + int.Parse(join.Groups[2].Value)).ToString() : small / 1000 + ":" + small % 1000, keys[i]);
                }
            }
        }

        [Fact]
        public void SheetsOfTermsFactorsAndCommonFactors()
        {
            string html = cTestYourSelf.TestFindTermsAndFactor();
            // The expressions sit between "> " and " </td>" in cells of the FactorizeExpression
            // class; their keys are separated by '#'.
            var q = Regex.Matches(html, "class = \"FactorizeExpression\"> (.*?) </td>").Cast<Match>().Select(m => m.Groups[1].Value);
            Assert.Equal(q.Select(v => new cFactorizeExpress().FindTermandFactorsExpression(v, true)), cTestYourSelf.GetAnswers2().Split('#'));
            q = Questions(cTestYourSelf.TestFindFactors(), "Question");
            // The key is the flat comma join of every question's divisors, for example 12 gives
            // 1,2,3,4,6,12.
            Assert.Equal(string.Join(",", q.Select(int.Parse).Select(n => string.Join(",", Enumerable.Range(1, n).Where(d => n % d == 0)))), cTestYourSelf.GetAnswers());
            q = Questions(cTestYourSelf.TestCommonFactor());
            // Only the leading integer of each term counts, so 6x,9x^2 gives HCF(6,9)=3; a key
            // with no leading digits stands for 1.
            Assert.Equal(q.Select(v => CMaths.GetHCFValue(string.Join(",", v.Split(',').Select(t => Regex.Match(t, "^\\d+").Value)))),
                cTestYourSelf.GetAnswers().Split(',').Select(k => Regex.Match(k, "^\\d+").Success ? double.Parse(Regex.Match(k, "^\\d+").Value) : 1));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void SheetsOfFactorisationMatchTheirExpressions(int sheet)
        {
            // Sheets 1 to 4 use identities, 5 is grouping and 6 is a common expression.
            string html = sheet <= 4 ? cTestYourSelf.TestFactorWithIdentity(sheet) : sheet == 5 ? cTestYourSelf.TestFactorizeByGrouping() : cTestYourSelf.TestFindCommonExpression();
            var q = Questions(html);
            var keys = cTestYourSelf.GetAnswers().Split(',');
            // Row 0 of the common-expression sheet takes the factorisation's answer-only text (B12),
            // and a drawn question whose like terms cancel to 0 or -1 gets no key.
            for (int i = sheet == 6 ? 1 : 0; i < q.Length; i++)
                if (keys[i] != "")
                    Assert.Equal(Evaluate(q[i]), Evaluate(keys[i].Split(':')[0]), 6);
        }

        [Fact]
        public void SheetsOfStandardFormRootsFractionsAndDivision()
        {
            var q = Questions(cTestYourSelf.TestStandardForm(3));
            // Each standard-form question is evaluated, and its printed value must match the key.
            Assert.Equal(q.Select(v => new cSolvePostFix().SolvePostFix(v).ToString()), cTestYourSelf.GetAnswers().Split(','));
            // A testing sheet fills all 11 answers; a later sheet fills row 0's alone again.
            Assert.Equal(11, Regex.Matches(cTestYourSelf.TestStandardForm(3, true), "value =\"").Count);
            // A non-testing sheet fills in only a single value attribute.
            Assert.Single(Regex.Matches(cTestYourSelf.TestLCM(), "value =\""));
            q = Questions(cTestYourSelf.TestExpandingForm(3));
            // Here the key is the expanded sum, so evaluating each key gives back its question.
            Assert.Equal(q, cTestYourSelf.GetAnswers().Split(',').Select(k => new cSolvePostFix().SolvePostFix(k).ToString()));
            foreach (var sheet in new Tuple<Func<string>, int>[] { Tuple.Create<Func<string>, int>(() => cTestYourSelf.TestSquareRootThroughSubtraction(), 2),
                Tuple.Create<Func<string>, int>(() => cTestYourSelf.TestSquareeRoot(), 2), Tuple.Create<Func<string>, int>(() => cTestYourSelf.TestCubeRoot(), 3) })
            {
                q = Questions(sheet.Item1());
                // Each root in the key, raised to the power 2 or 3, must print the same as its
                // question.
                Assert.Equal(q, cTestYourSelf.GetAnswers().Split(',').Select(k => Math.Pow(double.Parse(k), sheet.Item2).ToString()));
            }
            q = Questions(cTestYourSelf.TestYourSquareRoot());
            // Each key must be within 0.00006 of the exact square root of its question.
            Assert.All(q.Zip(cTestYourSelf.GetAnswers().Split(','), (v, k) => Math.Sqrt(double.Parse(v)) - double.Parse(k)), d => Assert.InRange(d, -0.00006, 0.00006));
            for (int type = 1; type <= 2; type++)
            {
                q = Questions(cTestYourSelf.TestIsPerfectRoot(type));
                var keys = cTestYourSelf.GetAnswers(true).Split(',').Select(double.Parse).ToArray();
                for (int i = 0; i < q.Length; i++)
                {
                    double n = double.Parse(q[i]), root = Math.Pow(keys[2 * i], type + 1);
                    // Each question has a pair (root, factor) in the key: n times or divided by
                    // the factor must give the root to the power type+1, for example
                    // 50*2=100=10^2.
                    Assert.True(n * keys[2 * i + 1] == root || n / keys[2 * i + 1] == root, q[i]);
                }
            }
            q = Questions(cTestYourSelf.TestYourFindLargestandSmallestFraction());
            var pairs = cTestYourSelf.GetAnswers2().Split('#');
            // A value with one '/' is a fraction and is divided out; anything else is parsed as a
            // decimal.
            Func<string, double> value = f => f.Split('/').Length == 2 ? double.Parse(f.Split('/')[0]) / double.Parse(f.Split('/')[1]) : double.Parse(f);
            for (int i = 0; i < q.Length; i++)
            {
                // The keys come in pairs per question, largest first and smallest second.
                Assert.Equal(q[i].Split(',').Max(value), value(pairs[2 * i]));
                Assert.Equal(q[i].Split(',').Min(value), value(pairs[2 * i + 1]));
            }
            string html = cTestYourSelf.TestYourDivision(true);
            var rows = cTestYourSelf.GetDivisionAnswers().Split('@');
            for (int i = 0; i < rows.Length; i++)
            {
                int dividend = int.Parse(Regex.Match(html, "id = \"txtDividend_" + i + "\"class = \"MatrixSmall\">(\\d+)").Groups[1].Value);
                int divisor = int.Parse(Regex.Match(html, "id = \"txtDivisor_" + i + "\"class = \"MatrixSmall\">(\\d+)").Groups[1].Value);
                // Each '@' row must begin with quotient#remainder#, for example 47 and 5 give
                // 9#2#.
                Assert.StartsWith(dividend / divisor + "#" + dividend % divisor + "#", rows[i]);
            }
        }

        [Fact]
        public void VisitorCountIsWrittenAndRead()
        {
            TempFolder.Run(() =>
            {
                CommonClass.SetVisitorsCount("visitors.txt", 41);
                Assert.Equal(41, CommonClass.GetVisitorsCount("visitors.txt"));
                // A file that does not exist reads as 0.
                Assert.Equal(0, CommonClass.GetVisitorsCount("none.txt"));
            });
        }

        [Fact]
        public void HighLightFileIsReadFromTheSiteDataFolder()
        {
            TempFolder.Run(() =>
            {
                // Gives Server.MapPath a request context; the finally block clears it so later
                // tests do not inherit it.
                HttpContext.Current = new HttpContext(new HttpRequest("default.aspx", "http://localhost/default.aspx", ""), new HttpResponse(new StringWriter()));
                try
                {
                    Assert.Equal("Hight Light File Not Found", CommonClass.ReadHighLightTextFile());
                    // The file goes under the mapped Data\CSV folder, and its text must come back
                    // exactly, newlines included.
                    File.WriteAllText(HttpContext.Current.Server.MapPath("Data\\CSV") + "\\" + "HighLightText.csv", "Word,Colour\nArea,red\n");
                    Assert.Equal("Word,Colour\nArea,red\n", CommonClass.ReadHighLightTextFile());
                }
                finally { HttpContext.Current = null; }
            });
        }

        [Fact]
        public void CsvStatementAndTestFilesAreWrittenAndRead()
        {
            TempFolder.Run(() =>
            {
                cReadWriteCsv.WriteCSVFile(new double[,] { { 1.234, 2 }, { 3, 4.5678 } }, 2, 2, 2, "matrix.csv");
                // Values are rounded to 2 places (1.234 to 1.23, 4.5678 to 4.57), and every value
                // is followed by a comma, the last one included.
                Assert.Equal(new[] { "1.23,2,", "3,4.57," }, File.ReadAllLines("matrix.csv"));
                File.WriteAllText("G:\\TestStatment.csv", "What is,the sum,of\n");
                cSolveStatement.ReadFile();
                // The statement file's single line is split at its commas.
                Assert.Equal(new[] { "What is", "the sum", "of" }, cSolveStatement.Statements);
                Assert.Contains("Writing Done", new CAutoFileGeneration().WriteTestFile());
                var lines = File.ReadAllLines("G:\\DevCode\\CSVS\\TwoPointFormEquation2.csv");
                Assert.Equal(20000, lines.Length);
                Assert.Equal("200_200_200_200_200_200_200_200_6,200,200,200,200,200,200,200,200,", lines[0]);
                Assert.Contains("Writing Done", CdecimalToFraction.TestGeneratorFile());
                lines = File.ReadAllLines("G:\\LannorelCode\\CSVS\\DecimalToFraction2.csv");
                Assert.Equal(40001, lines.Length);
                // Whole numbers keep the zeros that Reset leaves.
                foreach (var row in lines.Skip(1).Take(200).Select(l => l.Split(',').Select(double.Parse).ToArray()).Where(r => r[2] != 0))
                {
                    // The same identity as the in-memory key: decimal = numerator/denominator and
                    // numerator = whole*denominator + remainder.
                    Assert.Equal(row[0], row[1] / row[2], 10);
                    Assert.Equal(row[1], row[3] * row[2] + row[4]);
                }
            });
        }
    }
}
