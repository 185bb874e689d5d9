using System.Collections.Generic;

using Xunit;

using PlayFab;

namespace Game.Tests
{
    public class HostTests : EngineTest
    {
        [Fact]
        public void StartPrintsEditionFlagsBoosterAndTheFieldTurnedByTheChips()
        {
            PlayFabServerStandIn.TitleData = new Dictionary<string, string> { { "DropBoosterEnable", "True" } };

            Host.Program.Main();

            string log = Log;
            Assert.Contains("Edition: Default, language: en-US", log);
            Assert.Contains("DropBooster value from PlayFab is: True", log);
            Assert.Contains("UseLivesAndCoins: False", log);
            Assert.Contains("IsMobile: False", log);
            Assert.Contains("IsDefault: True", log);
            Assert.DoesNotContain("Exception", log);
            string after = log.Substring(log.IndexOf("Field after a match"));
            Assert.Contains("C.S", after);
            Assert.Equal(1, CountOf('X', after.Substring(0, after.IndexOf("Field after three"))));
            Assert.Equal(4, CountOf('X', after.Substring(after.IndexOf("Field after three"))));
        }

        private static int CountOf(char _letter, string _text)
        {
            return _text.Split(_letter).Length - 1;
        }
    }
}
