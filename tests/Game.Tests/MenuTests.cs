// The main menu (scene 1): jobs M1 to M11.
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void FirstRunSeedsProgressAndShowsTheFirstHeli()
        {
            string output = Session.Run("show", "prefs");

            Assert.Contains("text TotalDollorsMainMenuTxt: 5,000", output);
            Assert.Contains("text HeliNameTxt: 飞鹰", output);
            Assert.Contains("text HeliLVTxt: Lv.  1", output);
            Assert.Contains("text HeliHPTxt: 1,000", output);
            Assert.Contains("text HleiTopSpeedTxt: 250", output);
            Assert.Contains("text HeliTurnRateTxt: 45", output);
            Assert.Contains("0isLocked=no", output);
            for (int i = 1; i <= 30; i++)
            {
                Assert.Contains("\n" + i + "isLocked=yes", output);
            }
            Assert.Contains("unlockLevels=1", output);
            Assert.Contains("control=2", output);
            Assert.Contains(".show_menu()", output);
        }
    }
}
