using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>
    /// The property kit of the Tech framework that 003, 009 and 010 build on: a change of one
    /// property recalculates the properties that depend on it.
    /// </summary>
    public class Part011FrameworkTests
    {
        [Fact]
        public void AValueChangeRecalculatesItsDependentsOnceWithItsInitiator()
        {
            var owner = new DomainClass("Test", null, null);
            var gain = new VolatileProperty<float>("Gain", owner, 2f);
            var output = new VolatileProperty<float>("Output", owner, 0f);
            bool initiatorSeen = false;
            output.CreateCalcDepTo(gain).AddReason(TFPPs.Value, TFPPs.Value).AddCondition(() => !owner.IsMonitoring);
            output.ValueCalculator = () =>
            {
                initiatorSeen = gain.IsChangeInitiator;
                return gain.Value > 5 ? (object)new KeepCurrentValue() : gain.Value * 10;
            };

            gain.Value = 3f;
            Assert.Equal(30f, output.Value);
            Assert.True(initiatorSeen);

            gain.Value = 6f;
            Assert.Equal(30f, output.Value);

            owner.StartMonitoring();
            gain.Value = 4f;
            Assert.Equal(30f, output.Value);
        }
    }
}
