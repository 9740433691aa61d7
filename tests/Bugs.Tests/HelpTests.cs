/*
 * Drives the controls overlay and the help screen with Rig key presses and reads the game's
 * statics and private fields to check the result. Each Rig builds a new Game1 from reset statics,
 * so the two tests share no state.
 */
using Bugs;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Bugs.Tests
{
    public class HelpTests
    {
        [Fact]
        public void Job13_COnPlayShowsTheControlsAndAClosesThem()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                rig.Press(Keys.C);
                Assert.Equal(1, Game1.ControlTrigger);
                Rig.AssertColour(new Color(235, 235, 225), rig.Pixel(5, 5));
                rig.Press(Keys.Enter);
                // The cursor starts on cell (0, 0), so an empty (0, 0) shows that Enter places
                // nothing while the controls are shown.
                Assert.False(Play.BoardData[0, 0, 0] != 99);
                rig.Press(Keys.A);
                Assert.Equal(0, Game1.ControlTrigger);
                Assert.Equal(2, rig.Phase);
            }
        }

        [Fact]
        public void Job14_HelpPlaysTheTutorialAndBReturnsWhereTheControlsWereOpened()
        {
            using (Rig rig = new Rig())
            {
                rig.Menu();
                rig.Press(Keys.C, Keys.B);
                Assert.Equal(4, rig.Phase);
                object help = rig.Screen("m_objHelp");
                dynamic player = Rig.Get<object>(help, "player");
                // The video stub reports Playing only from Play until its duration has passed, so
                // Stopped here means that opening help does not start the tutorial.
                Assert.Equal(MediaState.Stopped, (MediaState)player.State);
                rig.Press(Keys.A);
                Assert.Equal(MediaState.Playing, (MediaState)player.State);
                rig.Press(Keys.B);
                Assert.Equal(1, rig.Phase);
                Assert.Equal(MediaState.Stopped, (MediaState)player.State);
            }
        }
    }
}
