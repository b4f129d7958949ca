/*
 * Calls LogicMb.CalculateAnsatz on single formula lines. A line with variables must give its
 * value; broken lines must give null and exactly one Error in the AvaError.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>Quantity formulas of the quantity calculation (Mengenberechnung).</summary>
    public class FormulaTests
    {
        [Fact]
        public void FormulaWithVariablesIsCalculated()
        {
            var vars = new FormulaVariableCollection { new FormulaVariable("L", 4.5m), new FormulaVariable("B", 2m) };
            var ae = new AvaError("Mengenberechnung");

            // The comma is the decimal separator: 2*(4.5+2)-0.5 = 13 - 0.5 = 12.5. The first
            // argument names the line.
            var result = LogicMb.CalculateAnsatz("1", "2*(L+B)-0,5", vars, ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal(12.5m, result);
        }

        [Theory]
        [InlineData("2*(3+4")]
        [InlineData("L*")]
        [InlineData("3/0")]
        public void BrokenFormulaGivesNoResultAndAnErrorOfItsLine(string formula)
        {
            var ae = new AvaError("Mengenberechnung");

            // Unclosed bracket, missing operand and division by zero each have to end as one error
            // and a null result, not as an exception.
            var result = LogicMb.CalculateAnsatz("7", formula, new FormulaVariableCollection(), ae);

            Assert.Null(result);
            var error = Assert.Single(ae.ErrorList);
            Assert.Equal(ErrorType.Error, error.Type);
        }
    }
}
