using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AmassCollapse.Tests
{
    public class StartTests
    {
        [Fact]
        public void LogoFadesToTitleByItself()
        {
            using (GameHarness g = new GameHarness())
            {
                Assert.Equal(11, g.Mode);
                for (int frame = 0; frame < 60 && g.Mode == 11; frame++)
                    g.Call("Update", GameHarness.Time(100));
                Assert.Equal(5, g.Mode);
            }
        }
    }
}
