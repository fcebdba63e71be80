using System;
using Xunit;

namespace PriraFen.Tests
{
    public class InterpreterTests
    {
        [Theory]
        [InlineData("2+3*4", 14)]
        [InlineData("10-4-3", 3)]
        [InlineData("8/4/2", 1)]
        [InlineData("2*7%4/2", 2)]
        [InlineData("2^3+1", 9)]
        [InlineData("(1+2)*(3+4)", 21)]
        [InlineData("2*(3-(4-5))", 8)]
        [InlineData("sqr(16)+abs(3-5)+fac(4)", 30)]
        [InlineData("sin(90)*cos(180)+tan(45)", 0)]
        [InlineData("log(1000)/PI", 3 / Math.PI)]
        public void EvaluatesOperatorsBracketsFunctionsAndPI(string formula, double expected)
        {
            VFFormelElement element = Interpreter2.DoFormula(formula);
            Assert.False(Interpreter2.Error);
            Assert.Equal(expected, element.Value, 9);
        }

        [Fact]
        public void ReadsVariablesOnEveryEvaluationAndFlagsBadFormulas()
        {
            VFFormelElement element = Interpreter2.DoFormula("x*x-y+z");
            Assert.False(Interpreter2.Error);
            Interpreter2.SetVariable(2, 3);
            Interpreter2.SetVariable(3, 1);
            Interpreter2.SetVariable(11, 0);
            Assert.Equal(8, element.Value);
            Interpreter2.SetVariable(2, 4);
            Assert.Equal(15, element.Value);

            foreach (string bad in new[] { "", "2+", "q*2", "foo(1)" })
            {
                Interpreter2.DoFormula(bad);
                Assert.True(Interpreter2.Error, bad);
            }
        }
    }
}
