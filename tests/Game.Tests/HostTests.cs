/*
 * Runs the host program's Main once, with title data that turns the drop booster on, and then
 * checks its log. It checks the edition line, the booster value read from title data, the three
 * flags, and that no exception text appears. It then counts 'X' marks in two field prints,
 * allowing for a chip placed at random.
 */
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
            // Keeps the log from the first field print onward; the block cut from it ends at
            // "Field after three", so it holds only the single match.
            string after = log.Substring(log.IndexOf("Field after a match"));
            Assert.Contains("C.S", after);
            string first = after.Substring(0, after.IndexOf("Field after three"));
            Assert.Equal(1, CountOf('X', first));
            string[] rows = first.Split('\n');
            // The spray's chip is random: the three later matches destroy it when it stands in their cells.
            int destroyed = (rows[3][2] == 'X' ? 1 : 0) + (rows[2][3] == 'X' ? 1 : 0) + (rows[4][3] == 'X' ? 1 : 0);
            // If, say, none of the three cells held the chip, all four X marks must be present
            // after the three matches.
            Assert.Equal(4 - destroyed, CountOf('X', after.Substring(after.IndexOf("Field after three"))));
        }

        private static int CountOf(char _letter, string _text)
        {
            // Splitting on a letter gives one more piece than its occurrences: "aXbX" gives three
            // pieces, so 2. Text without the letter gives one piece, so 0.
            return _text.Split(_letter).Length - 1;
        }
    }
}
