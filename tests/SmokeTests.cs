using UtilityLib;
using Xunit;

namespace MPControl.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void HexTextToNumbers()
        {
            Assert.Equal(31, Utilities.StringToByte("1F"));
        }
    }
}
