using Xunit;

namespace WSRR.Tests
{
    public class ScaffoldTests
    {
        [Fact]
        public void Runs()
        {
            Assert.Equal(0, Microsoft.VisualStudio.VSConstants.S_OK);
        }
    }
}
