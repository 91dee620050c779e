/*
 * Runs R1 on a freshly started host for each part, expecting a known key to come back unchanged
 * and an unknown key to raise KeyNotFoundException.
 */
using System.Collections.Generic;
using Xunit;

namespace Welrator.Tests
{
    public class ResourcesTests
    {
        [Theory]
        [InlineData("NETCP", "Header_ProfinetIO")]
        [InlineData("PEGY", "PE_CMD")]
        public void R1_HostReadsAStringOfEachResourcesAssembly(string part, string key)
        {
            Assert.Equal(key, HostFixture.Start().Run("R1", part, key));
            Assert.Throws<KeyNotFoundException>(() => HostFixture.Start().Run("R1", part, "no_such_key"));
        }
    }
}
