using System;
using System.IO;
using Differentiation;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class DifferentiationTests
    {
        private static string Derive(string expression)
        {
            return new cDifferentiation().Solver(expression);
        }

        [Fact]
        public void SimplifyAppliesTrigIdentities()
        {
            Assert.Equal("1", cSimplify.Simplify("sin(x)^2+cos(x)^2"));
            Assert.Equal("sin(2x)", cSimplify.Simplify("2sin(x)cos(x)"));
            Assert.Equal("cosx^2", cSimplify.Simplify("1-sin(x)^2"));
            Assert.Equal("tanx^2", cSimplify.Simplify("sec(x)^2-1"));
            Assert.Equal("cos(2x)", cSimplify.Simplify("cos(x)^2-sin(x)^2"));
            Assert.Equal("cos(2x)", cSimplify.Simplify("1-2sin(x)^2"));
            Assert.Equal("3sinx^2+1", cSimplify.Simplify("3sin(x)^2+1"));
            // A table result with a minus, and a leading minus on the first term.
            Assert.Equal("-sinx^2", cSimplify.Simplify("cos(x)^2-1"));
            Assert.Equal("-sinx^2", cSimplify.Simplify("-sin(x)^2"));
            // Like terms: the second coefficient takes the operator before it.
            Assert.Equal("2sinx", cSimplify.Simplify("3sin(x)-sin(x)"));
            Assert.Equal("3cosx", cSimplify.Simplify("5cos(x)-2cos(x)"));
            // Like factors: the powers add and the coefficients multiply.
            Assert.Equal("6sinx^2", cSimplify.Simplify("2sin(x)3sin(x)"));
            // An identity pair with different arguments is left as written.
            Assert.Equal("sinx^2+cos(2x)^2", cSimplify.Simplify("sin(x)^2+cos(2x)^2"));
            Assert.Equal("2sinxcos(2x)", cSimplify.Simplify("2sin(x)cos(2x)"));
        }

        [Fact]
        public void TestFileWritesEachLineWithItsSimplifiedForm()
        {
            TempFolder.Run(() =>
            {
                File.WriteAllText(@"D:\Simplify.csv", "sin(x)^2+cos(x)^2\r\n2sin(x)cos(x)\r\n");
                FileSystem.TestFile();
                Assert.Equal(new[] { "sin(x)^2+cos(x)^2,1", "2sin(x)cos(x),sin(2x)" }, File.ReadAllLines(@"D:\SimplifySol.csv"));
            });
        }

        [Fact]
        public void SolverDifferentiatesPolynomials()
        {
            Assert.Equal("6x+2", Derive("3x^2+2x"));
            Assert.Equal("2x+3", Derive("x^2+3x+5"));
            Assert.Equal("2x", Derive("x^2-2"));
            Assert.Equal("3x^2-2", Derive("x^3-2x+1"));
            Assert.Equal("0", Derive("5"));
            Assert.Equal("-6x+2", Derive("-3x^2+2x"));
            // A '-' straight after the variable.
            Assert.Equal("3-2x", Derive("3x-x^2"));
        }

        [Fact]
        public void SolverAppliesTheChainRuleToFunctionsOfALinearArgument()
        {
            Assert.Equal("3cos(3x)", Derive("sin(3x)"));
            Assert.Equal("cos(x)", Derive("sin(x)"));
            Assert.Equal("-3sin(3x)", Derive("cos(3x)"));
            Assert.Equal("2sec(2x)^2", Derive("tan(2x)"));
            Assert.Equal("e^x", Derive("e^x"));
            Assert.Equal("2e^(2x)", Derive("e^(2x)"));
            Assert.Equal("1/(x)", Derive("ln(x)"));
            Assert.Equal("2/(2x+1)", Derive("ln(2x+1)"));
            Assert.Equal("2*3cos(2x)", Derive("3sin(2x)"));
            Assert.Equal("2x+sin(x)", Derive("x^2-cos(x)"));
            // A power of a function keeps its argument and the function's sign.
            Assert.Equal("-2cos(x)sin(x)", Derive("cos(x)^2"));
            // A power inside the bracket, and a bracket raised to a power after a term.
            Assert.Equal("-2xsin(x^2+1)", Derive("cos(x^2+1)"));
            Assert.Equal("1+2(x+1)", Derive("x+(x+1)^2"));
            // A raised bracket straight inside a function's bracket.
            Assert.Equal("2(x+1)cos((x+1)^2)", Derive("sin((x+1)^2)"));
        }

        [Fact]
        public void AnUnclosedBracketDoesNotCarryIntoTheNextCall()
        {
            Derive("(x+1");
            Assert.Equal("2x", Derive("x^2"));
        }

        [Fact]
        public void SolverAppliesTheProductRule()
        {
            Assert.Equal("e^x+xe^x", Derive("xe^x-1"));
            Assert.Equal("sinx+xcosx", Derive("xsin(x)"));
            Assert.Equal("e^xcosx-e^xsinx", Derive("e^xcos(x)"));
            // A product after the first term, joined by '+' and by '-'.
            Assert.Equal("2x+sinx+xcosx", Derive("x^2+xsin(x)"));
            Assert.Equal("2x-sinx-xcosx", Derive("x^2-xsin(x)"));
            // A function's coefficient stays in its own derivative when it is the first factor.
            Assert.Equal("3cosxe^x+3sinxe^x", Derive("3sin(x)e^x"));
            Assert.Equal("2cosx^2-2sinx^2", Derive("2sin(x)cos(x)"));
            // A whole-number chain factor multiplies the number of the factor it stands before.
            Assert.Equal("3sin(2x)+6xcos(2x)", Derive("3xsin(2x)"));
            Assert.Equal("4(2x+1)e^x+(2x+1)^2e^x", Derive("(2x+1)^2e^x"));
            // A third factor takes the product rule with the product of the first two.
            Assert.Equal("(sinx+xcosx)e^x+xsinxe^x", Derive("xsin(x)e^x"));
            Assert.Equal("2x+(-sinx-xcosx)e^x-xsinxe^x", Derive("x^2-xsin(x)e^x"));
            // Quotient rule: both halves, a constant numerator, and a power before the '/'.
            Assert.Equal("(xcosx-sinx)/(x)^2", Derive("sin(x)/x"));
            Assert.Equal("-6x/(x^2)^2", Derive("3/x^2"));
            Assert.Equal("(2xsinx-x^2cosx)/(sinx)^2", Derive("x^2/sin(x)"));
            // A number below the line multiplies the derivative's coefficient, and x times 1/(x) is 1.
            Assert.Equal("6x/(3)^2", Derive("x^2/3"));
            Assert.Equal("(1-lnx)/(x)^2", Derive("ln(x)/x"));
            // Brackets on both sides of the line.
            Assert.Equal("((x-1)-(x+1))/((x-1))^2", Derive("(x+1)/(x-1)"));
        }
    }
}
