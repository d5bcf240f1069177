using System;
using NumericalAnalysis;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class NewtonRaphsonTests
    {
        [Fact]
        public void NewtonRaphsonTakesTheDerivativeOfTheFunctionGiven()
        {
            Assert.Equal(1.41421, Math.Round(double.Parse(cNewtonRaphsonMethod.Solve("x^2-2", "x=1")), 5));
            Assert.Equal(0.567143, Math.Round(double.Parse(cNewtonRaphsonMethod.Solve("x*e^x-1", "x=1")), 6));
        }
    }
}
