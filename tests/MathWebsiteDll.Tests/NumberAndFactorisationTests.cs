/*
 * xUnit facts for number routines (HCF, LCM, roots, standard and expanded form, fraction ordering,
 * ordering worksheets) and algebra routines (quadratics, factorisation, terms and monomial
 * division). Each one checks either the tag-stripped text of the HTML answer or a plain value that
 * a flag asks for. Several facts put a second question to the same instance so that state left by
 * the first call would show in the second answer. One fact leaves work from another job in a
 * shared queue and checks that it is not shown.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using FenvaLix;
using MathAlgoLibrary;
using MathForEight;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class NumberAndFactorisationTests
    {
        // The visible text of an HTML answer, with tags dropped and spaces collapsed.
        private static string Text(string html)
        {
            return Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), @"\s+", " ").Trim();
        }

        /// <summary>
        /// SolveQuad fills the Solution property instead of returning it, so the call must come
        /// before the read.
        /// </summary>
        private static string Quadratic(string equation)
        {
            cQuadratic quadratic = new cQuadratic();
            quadratic.SolveQuad(equation);
            return Text(quadratic.Solution);
        }

        [Fact]
        public void HcfAndLcmOfNumbers()
        {
            // 12 = 2·2·3 and 18 = 2·3·3; the common prime factors give 1·2·3 = 6.
            string html = Text(new cHCF().FindHCF("12,18"));
            Assert.Contains("Answer is : 1*2*3 =6", html);
            // A second check: the product 216 divided by the LCM 36 is 6.
            Assert.Contains("216/36=6", html);
            // With true only the value is returned, not HTML.
            Assert.Equal("6", new cHCF().FindHCF("12,18", true));
            // HCF of 24, 36 and 60 is 12.
            Assert.Equal(12, CMaths.GetHCFValue("24,36,60"));
            // An entry that is not a number is left out.
            Assert.EndsWith("Answer is : 1*2*2*3 =12", Text(new cHCF().FindHCF("12,abc")));

            // LCM of 4 and 6: 2·2·3 = 12, shown with a trailing ·1.
            Assert.EndsWith("Answer is : 2*2*3*1 =12", Text(new cLCM().FindLCM("4,6")));
            // 8 = 2³, 12 = 2²·3, 18 = 2·3², so the LCM is 2³·3² = 72.
            Assert.Equal(72, CMaths.GetLCMValue("8,12,18"));
            // A single number comes back as it is.
            Assert.Equal("5", new cLCM().FindLCM("5"));
            // Two ones give LCM 1.
            Assert.EndsWith("Answer is : 1 =1", Text(new cLCM().FindLCM("1,1")));
        }

        [Fact]
        public void SquareAndCubeRootByPrimeFactors()
        {
            // With 1 as the second argument the number is scaled to a perfect square: 12·3 = 36,
            // whose root is 2·3 = 6.
            Assert.EndsWith("Square Root for given number 36 is 2*3 = 6", Text(new cFactorisation().FindFactors(12, 1, 2)));
            // With 0 the number is used as it is: 27 = 3³, so the cube root is 3.
            Assert.EndsWith("Cube Root for given number 27 is 3", Text(new cFactorisation().FindFactors(27, 0, 3)));
            // 250·4 = 1000 = (2·5)³, so the cube root is 10.
            Assert.EndsWith("Cube Root for given number 1000 is 2*5 = 10", Text(new cFactorisation().FindFactors(250, 1, 3)));
            // With 0, 50 = 2·5² is not a perfect square, and the message says the root doesn't
            // exist.
            Assert.EndsWith("Square Root for given number 50 doesn't Exist", Text(new cFactorisation().FindFactors(50, 0, 2)));
        }

        [Fact]
        public void SquareRootByLongDivision()
        {
            // Long division on 144 ends at 12.
            Assert.EndsWith("Square Root of Number 144 is : 12", Text(new SquareRoot_().GenerateMatrix("144")));
            // A root that does not terminate is given to four decimals; exact roots of decimals
            // come back short, for example 0.0144 gives 0.12.
            Assert.Equal("1.4142", CMaths.GetSquareRootValue("2"));
            Assert.Equal("1.5", CMaths.GetSquareRootValue("2.25"));
            Assert.Equal("0.5", CMaths.GetSquareRootValue("0.25"));
            Assert.Equal("0.12", CMaths.GetSquareRootValue("0.0144"));
        }

        [Fact]
        public void SquareRootBySubtraction()
        {
            // 16-1-3-5-7 = 0 after four subtractions, so √16 = 4.
            Assert.EndsWith("∴ √16= 4", Text(new SqaureRootThroughSubtraction().GenerateSolution(16)));
            // 49 reaches 0 after the seven odd numbers 1 to 13.
            Assert.Equal("7", CMaths.GetSquareRootBySubtraction(49));
            // 15-1-3-5-7 = -1 goes negative, so 15 has no whole square root.
            Assert.Contains("Square Root of for given number(15), doesn't exists", Text(new SqaureRootThroughSubtraction().GenerateSolution(15)));
            // 20-1-3-5-7 = 4, then 4-9 goes negative; the plain entry returns the message itself.
            Assert.Equal("∵ number become negative,∴ Square Root of for given number(20), doesn't exists", CMaths.GetSquareRootBySubtraction(20));
        }

        [Fact]
        public void StandardAndExpandedForm()
        {
            // The products are summed, and spaces around "+" are accepted.
            Assert.EndsWith("=> 3*100+4*10+5 = 345", Text(cStandardForm.StandardNumber("3*100+4*10+5")));
            Assert.EndsWith("=> 7*1000+2*10 = 7020", Text(cStandardForm.StandardNumber("7*1000 + 2*10")));

            // Mode 1 lists every digit with its place value.
            Assert.Equal("3*100+4*10+5*1", new cExpandedForm().ExpandTheNumber(345, 1));
            // Mode 2 drops zero digits: 305 has no tens term.
            Assert.Equal("3*100+5*1", new cExpandedForm().ExpandTheNumber(305, 2));
            Assert.Equal("1*1000000+2*100000+3*10000+4*1000+5*100+6*10+7*1", new cExpandedForm().ExpandTheNumber(1234567, 1));
            // The one-argument HTML form keeps the zero digit as 0*100.
            Assert.EndsWith("4096 = 4*1000+ 0*100+ 9*10+ 6*1", Text(new cExpandedForm().ExpandTheNumber(4096)));
        }

        [Fact]
        public void LargestAndSmallestFraction()
        {
            // Returns "largest#smallest".
            Assert.Equal("3/4#1/2", CMaths.GetLargestAndSmallestFraction("1/2,2/3,3/4"));
            // Here the smallest is not the first fraction, so the smallest choice moves.
            Assert.Equal("5/6#1/3", CMaths.GetLargestAndSmallestFraction("5/6,1/3,7/12"));
        }

        [Fact]
        public void OrderingWorksheetKeySortsEachQuestion()
        {
            // Order 1 means ascending and order 2 descending.
            foreach (int order in new[] { 1, 2 })
            {
                cAscendingDescending sheet = new cAscendingDescending();
                // Six questions of four numbers each.
                string html = sheet.GenerateMatrix(6, 4, -1, 2, order, true);
                // The key is read from the same instance after GenerateMatrix has filled it.
                int[,] key = sheet.GetMatrixAnswer();
                // Captures each row index and the comma list shown after its answer box.
                MatchCollection rows = Regex.Matches(html, "id = \"txtValues(\\d+)\" class = \"MatrixAnswer\"/>([^<]*)<");
                Assert.Equal(6, rows.Count);
                foreach (Match row in rows)
                {
                    int r = int.Parse(row.Groups[1].Value);
                    int[] question = row.Groups[2].Value.Split(',').Select(int.Parse).ToArray();
                    int[] expected = order == 1 ? question.OrderBy(v => v).ToArray() : question.OrderByDescending(v => v).ToArray();
                    // Row r of the key must equal that question sorted in the chosen order.
                    Assert.Equal(expected, Enumerable.Range(0, 4).Select(c => key[r, c]).ToArray());
                }
            }
        }

        [Fact]
        public void PermutationsOfLetters()
        {
            // The order comes from swapping letters, not from sorting, so cba comes before cab.
            Assert.Equal(new[] { "abc", "acb", "bac", "bca", "cba", "cab" }, CPermutations.solver("abc"));
        }

        [Fact]
        public void QuadraticByFactorsThroughBothEntries()
        {
            // x²-5x+6 = (x-3)(x-2).
            Assert.EndsWith("(X-3)=0 or (X-2)=0 X = 3 Or X = 2", Quadratic("x^2-5x+6=0"));
            Assert.EndsWith("X = 3 Or X = 2", Text(new CFactorixeExpression().Solve("x^2-5x+6=0")));
            // x²+x-6 = (x-2)(x+3).
            Assert.EndsWith("X = 2 Or X = -3", Text(new CFactorixeExpression().Solve("x^2+x-6=0")));
            // Fractional or decimal coefficients are scaled to whole ones: ×2 gives x²-5x+6.
            Assert.EndsWith("X = 3 Or X = 2", Quadratic("1/2x^2-5/2x+3=0"));
            Assert.EndsWith("X = 3 Or X = 2", Quadratic("2/4x^2-5/2x+3=0"));
            // Like terms are combined first: 1/3+2/3 = 1 and -5/2-5/2 = -5.
            Assert.EndsWith("X = 3 Or X = 2", Quadratic("1/3x^2+2/3x^2-5/2x-5/2x+6=0"));
            Assert.EndsWith("X = 3 Or X = 2", Quadratic("0.5x^2-2.5x+3=0"));
            // A negative x^2 term gives the second root a divisor of -1: with the second pair
            // taken out with a minus, then with a plus.
            Assert.EndsWith("(X-2)(-X+3)=0 (X-2)=0 or (-X+3)=0 X = 2 Or X = 3", Quadratic("-x^2+5x-6=0"));
            // -2x²+x+6 = (2x+3)(-x+2), so the roots are -3/2 (shown as "-3 2") and 2.
            Assert.EndsWith("(2X+3)(-X+2)=0 (2X+3)=0 or (-X+2)=0 X = -3 2 Or X = 2", Quadratic("-2x^2+x+6=0"));
        }

        [Fact]
        public void QuadraticSpecialCasesAndMessages()
        {
            // With no x term, 2x² = 8 gives ±2.
            Assert.EndsWith("∴ Roots of equation are :2 and -2", Quadratic("2x^2-8=0"));
            Assert.EndsWith("∴ Roots of equation are :2 and -2", Quadratic("1/2x^2-2=0"));
            // With no constant, X is taken out as a factor, so 0 is a root.
            string cIsZero = Quadratic("x^2+3x=0");
            Assert.StartsWith("X(X+3)=0 ∴ Roots of equation are :0 and -3", cIsZero);
            // Both entries give the same text for this case.
            Assert.Equal(cIsZero, Text(new CFactorixeExpression().Solve("x^2+3x=0")));
            // No whole factors exist, so the roots -1±√2 come from the formula.
            Assert.EndsWith("∴ Roots of equation are :0.414213562373095 and -2.41421356237309", Quadratic("x^2+2x-1=0"));

            // D = 1-4 = -3 is negative, so there are no real roots.
            Assert.EndsWith("Since D value is negative ∴ Square Root are not real and out of scope", Quadratic("x^2+x+1=0"));
            // With no x term, x² = -4 gives a different message.
            Assert.EndsWith("Since value is negative ∴ Square Root are not real and out of scope", Quadratic("x^2+4=0"));
            // Without an x² term the input is not a quadratic.
            Assert.Equal("Please Re-Evaluate your Equation Make Sure its a Quadratic Equation", Quadratic("x+1=0"));
            // A second variable is rejected by this entry.
            Assert.Equal("Please Re-Evaluate Expression", Text(new CFactorixeExpression().Solve("x^2+y^2+x+1=0")));

            // Neither entry shows steps another job left in the shared queue.
            CMaths.GetSquareRootBySubtraction(16);
            // For a negative discriminant this entry writes no text of its own.
            Assert.Equal("", Text(new CFactorixeExpression().Solve("x^2+x+1=0")));
        }

        [Fact]
        public void FactorisationByIdentitiesCommonFactorAndRegrouping()
        {
            cFactorizeExpress square = new cFactorizeExpress();
            // x²+6x+9 = (x+3)². The HTML comes first; GetFinalSolution then reads the compact form
            // from the same instance.
            Assert.EndsWith("(X+3) (X+3)", Text(square.SolveForFactorization("x^2+6x+9")));
            Assert.Equal("(X+3)(X+3)", square.GetFinalSolution());
            // The same instance takes further questions, by identities and by common factor.
            Assert.Equal("(2X+3)(2X-3)", square.SolveForFactorization("4x^2-9", true, true));
            // The result is ignored; the next question checks that no state from this one is
            // carried over.
            square.SolveForFactorization("6x^2+9x", false, true);
            // 4x²+6x = 2x(2x+3).
            Assert.Equal("2X(2X+3)", square.SolveForFactorization("4x^2+6x", false, true));
            Assert.Equal("(x+3)(x+2)", new cFactorizeExpress().SolveForFactorization("x^2+5x+6", true, true));
            // The middle term's letters in the other order from the first and third terms.
            Assert.Equal("(b+3a)(b+2a)", new cFactorizeExpress().SolveForFactorization("b^2+5ab+6a^2", true, true));
            Assert.Equal("(2X+3)(2X-3)", new cFactorizeExpress().SolveForFactorization("4x^2-9", true, true));
            // 2(x²+6x+9), with the 2 taken out first.
            Assert.Equal("2(X+3)(X+3)", new cFactorizeExpress().SolveForFactorization("2x^2+12x+18", true, true));
            // The last term's letters all go into the common factor, leaving a bare 1.
            Assert.Equal("X(X+1)(X+1)", new cFactorizeExpress().SolveForFactorization("x^3+2x^2+x", true, true));
            // A negative x^2 term is taken out as -1: when splitting the middle term, and when
            // both squares are negative.
            Assert.Equal("-(x+2)(x-3)", new cFactorizeExpress().SolveForFactorization("-x^2+x+6", true, true));
            // -(x²-6x+9) = -(x-3)².
            Assert.Equal("-(X-3)(X-3)", new cFactorizeExpress().SolveForFactorization("-x^2+6x-9", true, true));

            // With false the common-factor route is taken: 3x divides both 6x² and 9x.
            string common = Text(new cFactorizeExpress().SolveForFactorization("6x^2+9x", false));
            Assert.Contains("Common Factors for a given expression is 3*x=3X", common);
            Assert.EndsWith("= 3X ( 2X+3 )", common);
            // a(x+y)+b(x+y) = (a+b)(x+y).
            Assert.Equal("(a+b)(x+y)", new cFactorizeExpress().SolveForFactorization("ax+ay+bx+by", false, true));
            // HCF of 12a²b and 18ab² is 6ab.
            Assert.Equal("6AB(2A-3B)", new cFactorizeExpress().SolveForFactorization("12a^2b-18ab^2", false, true));
            // y(x-2)+3(x-2) = (y+3)(x-2).
            Assert.EndsWith("=> (y+3)(x-2)", Text(new cFactorizeExpress().SolveForFactorization("xy-2y+3x-6", false)));

            // x³+2x fits no identity.
            Assert.Equal("Please Check the Question", Text(new cFactorizeExpress().SolveForFactorization("x^3+2x", true, true)));
            // A trinomial whose middle term cannot be split.
            Assert.Equal("Please Check the Question", Text(new cFactorizeExpress().SolveForFactorization("x^2+3x+5", true, true)));
            // Two squares of different signs are no perfect square.
            Assert.Equal("Please Check the Question", Text(new cFactorizeExpress().SolveForFactorization("x^2-6x-9", true, true)));
            // Only one term of even power: no x^2+(a+b)x+ab shape.
            Assert.Equal("Please Check the Question", Text(new cFactorizeExpress().SolveForFactorization("x^2+3x+2y", true, true)));
            Assert.Equal("Please Check the Question", Text(new cFactorizeExpress().SolveForFactorization("x+2y+x^2", true, true)));
            // The regrouping route rejects a three-term trinomial.
            Assert.Equal("Please Re-Check the Question again. Question should be of Regrouping Type.",
                Text(new cFactorizeExpress().SolveForFactorization("x^2+3x+2", false)));
        }

        [Fact]
        public void TermsAndFactorsOfAnExpression()
        {
            // Format: the term count, then each term followed by its factor list, all joined by
            // colons.
            Assert.Equal("2:3X^2Y:3,x,x,y:-6XY:-6,x,y", new cFactorizeExpress().FindTermandFactorsExpression("3x^2y-6xy", true));
            Assert.Equal("2:2AB:2,a,b:4A^2:4,a,a", new cFactorizeExpress().FindTermandFactorsExpression("2ab+4a^2", true));
            // The constant's term piece is empty and its factor list is "1".
            Assert.Equal("3:X^2:x,x:2X:2,x::1", new cFactorizeExpress().FindTermandFactorsExpression("x^2+2x+1", true));
            // A second question on the same instance lists only its own terms.
            cFactorizeExpress terms = new cFactorizeExpress();
            terms.FindTermandFactorsExpression("3x^2y-6xy", true);
            // Only this question's two terms appear.
            Assert.Equal("2:2AB:2,a,b:4A^2:4,a,a", terms.FindTermandFactorsExpression("2ab+4a^2", true));
        }

        [Fact]
        public void HcfOfAlgebraicTerms()
        {
            double value;
            string variables;
            // With true the plain factor "3x" is returned, and the coefficient and letters come
            // back through the out parameters.
            Assert.Equal("3x", CFactorisationClass8.FindCommonFactor(new[] { "6x^2", "9x" }, out value, out variables, true));
            Assert.Equal(3, value);
            Assert.Equal("x", variables);
            // Reads "factor:value:letters" from the previous call's static result, so it must
            // follow FindCommonFactor.
            Assert.Equal("3x:3:x", CFactorisationClass8.GetSolutionForJava());
            Assert.EndsWith("Final Answer is 3*x = 3x", Text(CFactorisationClass8.FindCommonFactor(new[] { "6x^2", "9x" }, out value, out variables)));
            // HCF of 12, 18 and 24 is 6, and each letter's lowest power is 1, giving 6ab.
            Assert.Equal("6ab", CFactorisationClass8.FindCommonFactor(new[] { "12a^2b", "18ab^2", "24a^3b^3" }, out value, out variables, true));
        }

        [Fact]
        public void MonomialDividedByMonomial()
        {
            // 6/3 = 2, x²/x = x, and y cancels.
            Assert.EndsWith("Quotient is 2x", Text(new cFactorizeExpress().SolveAlgebraicExDivision("6x^2y", "3xy")));
            // A denominator left after the common factor.
            Assert.EndsWith("Quotient is 3x/2", Text(new cFactorizeExpress().SolveAlgebraicExDivision("6x^2y", "4xy")));
            // A negative term, and a denominator with the numerator's letters and powers.
            Assert.EndsWith("Quotient is -3x^2", Text(new cFactorizeExpress().SolveAlgebraicExDivision("-12x^3y", "4xy")));
            // Every letter cancels, leaving 12/4 = 3.
            Assert.EndsWith("Quotient is 3", Text(new cFactorizeExpress().SolveAlgebraicExDivision("12ab", "4ab")));
            // A second division on the same instance.
            cFactorizeExpress division = new cFactorizeExpress();
            division.SolveAlgebraicExDivision("6x^2y", "3xy");
            // The earlier division must leave nothing in this answer.
            Assert.EndsWith("Quotient is 3", Text(division.SolveAlgebraicExDivision("12ab", "4ab")));
        }
    }
}
