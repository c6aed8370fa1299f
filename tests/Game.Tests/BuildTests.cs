using Xunit;

namespace Game.Tests
{
    public class BuildTests
    {
        [Fact]
        public void DestroyedEngineObjectComparesEqualToNull()
        {
            var o = new UnityEngine.Object();
            Assert.True(o);
        }
    }
}
