using Xunit;

namespace Welrator.Tests
{
    public class Part007Tests
    {
        [Fact]
        public void O8R_TheServerRestartConditionIsEnabledWithOneMessage()
        {
            Assert.Equal("OpcUaServerRestartRequiredLoadCondition: Enable, 1 message(s), action Ok",
                HostFixture.Start().Run("O8R", "OpcUaServerRestartRequiredLoadCondition"));
        }

        [Fact]
        public void O8R_AnotherConditionIsHiddenWithoutMessage()
        {
            Assert.Equal("opcUaServerRestartRequiredLoadCondition: NotVisible, 0 message(s), action Ok",
                HostFixture.Start().Run("O8R", "opcUaServerRestartRequiredLoadCondition"));
        }
    }
}
