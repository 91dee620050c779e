/*
 * Runs the host's O8R action on an empty project for a condition name and checks the state,
 * message count and action result it reports.
 */
using Xunit;

namespace Welrator.Tests
{
    public class Part007Tests
    {
        [Theory]
        [InlineData("OpcUaServerRestartRequiredLoadCondition", "Enable, 1 message(s)")]
        [InlineData("opcUaServerRestartRequiredLoadCondition", "NotVisible, 0 message(s)")]
        public void O8R_TheServerRestartConditionIsEnabledWithOneMessageAndAnotherConditionIsHiddenWithoutMessage(string condition, string expected)
        {
            // The two rows differ only in the case of the first letter, so the expected text
            // requires the condition name to match case-sensitively.
            Assert.Equal(condition + ": " + expected + ", action Ok", HostFixture.Start().Run("O8R", condition));
        }
    }
}
