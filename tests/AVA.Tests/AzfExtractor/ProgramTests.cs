using Xunit;

namespace AVA.Tests.AzfExtractor
{
    public class ProgramTests
    {
        [Fact]
        public void Placeholder() { }
    }
}
