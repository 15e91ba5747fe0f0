/*
 * Main rejects "37" and "two" with exit code 2. "3" plays through, returns 0 and leaves 4 under
 * "tiep".
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ExampleTests : HostTest
    {
        [Fact]
        public void PlaysAStageFromPickToWinAndRefusesAStageOutOfRange()
        {
            Assert.Equal(2, Example.Program.Main(new[] { "37" }));
            Assert.Equal(2, Example.Program.Main(new[] { "two" }));
            Assert.Equal(0, Example.Program.Main(new[] { "3" }));
            Assert.Equal(4, PlayerPrefs.GetInt("tiep"));
        }
    }
}
