/*
 * Plays the board game through Rig: moving and placing, the matching rule, placement and line
 * scores, the bombs, finishing a level, discards and the stat, volume and quit menus. Rig.Put
 * writes a tile straight into Play.BoardData, and Rig.Place puts a tile in hand and presses Enter.
 * The third index holds 0 for shape, 1 for colour and 2 for the used mark, and shape 99 means an
 * empty cell. Shape 21 with colour 1 is the stone, and with colours 0, 2, 3 and 4 it is the bomb,
 * the T bomb, the zap and the big bomb.
 */
using Bugs;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Bugs.Tests
{
    public class PlayTests
    {
        static readonly Color Green = new Color(30, 200, 30), Red = new Color(220, 30, 30);

        static bool Placed(int nRow, int nCol)
        {
            return Play.BoardData[nRow, nCol, 0] != 99;
        }

        [Fact]
        public void Job03_ArrowsMoveEnterPlacesTheStoneAndTheCursorShowsWhereTilesFit()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                rig.Press(Keys.Right, Keys.Down);
                // Cells are 72 pixels apart from (135, 75), so one Right and one Down give 135 +
                // 72 = 207 and 75 + 72 = 147.
                Assert.Equal(207, rig.PlayInt("CursorX"));
                Assert.Equal(147, rig.PlayInt("CursorY"));
                rig.Press(Keys.Enter);
                // On an empty board the placed tile becomes the stone, shape 21 colour 1, and the
                // placement scores 25.
                Assert.Equal(21, Play.BoardData[1, 1, 0]);
                Assert.Equal(1, Play.BoardData[1, 1, 1]);
                Assert.Equal(25, Play.CurrentScore);
                //the next tile may be a bomb: hold a plain one
                int[] nShapeColor = Rig.Get<int[]>(rig.Play, "ShapeColor");
                nShapeColor[0] = 0;
                nShapeColor[1] = 0;
                rig.Press(Keys.Right);
                // (281, 149) lies in cell (2, 1), next to the stone, so it shows green; (353, 149)
                // lies in cell (3, 1), which has no placed neighbour, so it shows red.
                Rig.AssertColour(Green, rig.Pixel(281, 149));
                rig.Press(Keys.Right);
                Rig.AssertColour(Red, rig.Pixel(353, 149));
                Assert.NotNull(Rig.Get<Microsoft.Xna.Framework.Graphics.Texture2D>(rig.Play, "NextTile"));
            }
        }

        [Fact]
        public void PlacementNeedsShapeOrColourOfEveryNeighbour()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                Rig.Put(3, 3, 0, 0);
                rig.Frame();
                // (4, 3) shares shape 0 with (3, 3) and (2, 3) shares colour 0, so both fit; (3,
                // 2), shape 1 colour 1, shares neither and is refused.
                rig.Place(4, 3, 0, 1);
                Assert.True(Placed(4, 3));
                rig.Place(2, 3, 1, 0);
                Assert.True(Placed(2, 3));
                rig.Place(3, 2, 1, 1);
                Assert.False(Placed(3, 2));
                Rig.Put(5, 4, 2, 2);
                // (4, 4) touches (4, 3) and (5, 4); colour 5 matches only the first, while colour
                // 2 matches both, so every neighbour must match.
                rig.Place(4, 4, 0, 5);
                Assert.False(Placed(4, 4));
                rig.Place(4, 4, 0, 2);
                Assert.True(Placed(4, 4));
                //a lone tile, on an inner, an edge and a corner cell
                rig.Place(6, 6, 0, 0);
                rig.Place(0, 6, 0, 0);
                rig.Place(7, 0, 0, 0);
                Assert.False(Placed(6, 6) || Placed(0, 6) || Placed(7, 0));
                //a corner cell checks its own two neighbours
                Rig.Put(1, 7, 1, 1);
                // (0, 6) was refused above, so (1, 7) is the corner's only neighbour, and colour 1
                // makes the second try fit.
                rig.Place(0, 7, 2, 2);
                Assert.False(Placed(0, 7));
                rig.Place(0, 7, 2, 1);
                Assert.True(Placed(0, 7));
                //any bonus tile or stone matches
                Rig.Put(7, 4, 21, 1);
                // Shape 6 colour 6 matches no other tile here, so only the bonus tile rule lets it
                // sit beside (7, 4).
                rig.Place(7, 5, 6, 6);
                Assert.True(Placed(7, 5));
            }
        }

        [Fact]
        public void TheWildStoneGoesAnywhereOnAnEmptyBoardThenNextToAnyTile()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                rig.Place(7, 7, 0, 0);
                Assert.Equal(21, Play.BoardData[7, 7, 0]);
                // Once the board has a tile, the stone needs a placed neighbour: (3, 3) has none,
                // while (7, 6) touches (7, 7).
                rig.Place(3, 3, 21, 1);
                Assert.False(Placed(3, 3));
                rig.Place(7, 6, 21, 1);
                Assert.True(Placed(7, 6));
            }
        }

        [Fact]
        public void PlacementScoresByEmptyNeighbours()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                // A tile in the far corner keeps the board from being empty, so the first case is
                // not turned into the stone.
                Rig.Put(0, 0, 0, 0);
                int nScore = 0;
                //inner with three open sides, edge, corner and inner with none
                int[,] cases = { { 3, 3, 25 }, { 7, 3, 75 }, { 7, 7, 50 }, { 5, 5, 100 } };
                Rig.Put(2, 3, 0, 0);
                Rig.Put(6, 3, 0, 0); Rig.Put(7, 2, 0, 0); Rig.Put(7, 4, 0, 0);
                Rig.Put(6, 7, 0, 0); Rig.Put(7, 6, 0, 0);
                Rig.Put(4, 5, 0, 0); Rig.Put(6, 5, 0, 0); Rig.Put(5, 4, 0, 0); Rig.Put(5, 6, 0, 0);
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    rig.Place(cases[i, 0], cases[i, 1], 0, 0);
                    Assert.True(Placed(cases[i, 0], cases[i, 1]));
                    Assert.Equal(cases[i, 2], Play.CurrentScore - nScore);
                    nScore = Play.CurrentScore;
                }
            }
        }
        [Fact]
        public void Job04_AFullRowClearsForAHundredTimesTheLevel()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                // At level 2 the full line pays 100 × 2 = 200, plus 25 for the placement beside
                // (6, 2).
                Play.CurrentLevel = 2;
                for (int x = 0; x < 7; x++)
                    Rig.Put(x, 2, 0, x % 2);
                rig.Place(7, 2, 0, 0);
                for (int x = 0; x < 8; x++)
                {
                    Assert.False(Placed(x, 2));
                    // A cleared line empties its cells but leaves each of them marked as used.
                    Assert.Equal(1, Play.BoardData[x, 2, 2]);
                }
                Assert.Equal(25 + 200, Play.CurrentScore);
            }
        }

        [Fact]
        public void AColumnClearsAloneAndARowWithAColumnForFiveHundredTimesTheLevel()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                for (int y = 1; y < 8; y++)
                    Rig.Put(3, y, 0, 0);
                // (3, 0) has only (3, 1) as a neighbour, so the column alone scores 25 + 100 at
                // level 1.
                rig.Place(3, 0, 0, 0);
                Assert.False(Placed(3, 5));
                Assert.Equal(25 + 100, Play.CurrentScore);
                for (int i = 0; i < 8; i++)
                {
                    Rig.Put(i, 4, 1, 1);
                    Rig.Put(6, i, 1, 1);
                }
                // Only the shape is reset to 99, so the crossing cell is empty and placing there
                // completes the row and the column together.
                Play.BoardData[6, 4, 0] = 99;
                rig.Place(6, 4, 1, 1);
                Assert.False(Placed(6, 0) || Placed(0, 4));
                // The tile has four neighbours, worth 100, and the row with the column pays 500 at
                // level 1.
                Assert.Equal(125 + 100 + 500, Play.CurrentScore);
            }
        }

        [Fact]
        public void BombsRemoveATileOrThreeByThree()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                for (int x = 1; x < 6; x++)
                    for (int y = 1; y < 6; y++)
                        Rig.Put(x, y, 0, 0);
                // A bomb on an empty cell leaves nothing; only the one on the tile at (1, 1)
                // counts in nBombs.
                rig.Place(0, 0, 21, 0);
                Assert.False(Placed(0, 0));
                rig.Place(1, 1, 21, 0);
                Assert.False(Placed(1, 1));
                Assert.Equal(1, Game1.nBombs);
                Assert.True(Play.SmokeOn);
                // The big bomb clears the block from 2 to 4 on both axes around (3, 3), and tiles
                // just outside it, such as (5, 3), (3, 5) and (1, 2), stay.
                rig.Place(3, 3, 21, 4);
                rig.Frame();
                for (int x = 2; x < 5; x++)
                    for (int y = 2; y < 5; y++)
                        Assert.False(Placed(x, y));
                Assert.True(Placed(5, 3) && Placed(3, 5) && Placed(1, 2));
                Assert.True(Play.BigSmokeOn);
                // FrameWhile gives up after ten seconds, so the next assert fails if the smoke
                // never ends.
                rig.FrameWhile(() => Play.BigSmokeOn);
                Assert.False(Play.BigSmokeOn);
            }
        }

        [Fact]
        public void TheTBombClearsItsRowAndColumnAndTheZapMarksThemUsed()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                Rig.Put(2, 2, 0, 0);
                Rig.Put(5, 5, 0, 0);
                // The T bomb is dropped on the tile at (2, 2); its row and column are checked only
                // after Bonus1Trigger leaves 1 and one more frame has run.
                rig.Place(2, 2, 21, 2);
                rig.FrameWhile(() => Play.Bonus1Trigger == 1);
                rig.Frame();
                for (int i = 0; i < 8; i++)
                    Assert.False(Placed(2, i) || Placed(i, 2));
                Assert.True(Placed(5, 5));
                // (5, 5) lies off both lines and survives, and the score is the T bomb's 500
                // alone.
                Assert.Equal(500, Play.CurrentScore);
                Assert.True(Play.TBombOn);
                rig.FrameWhile(() => Play.TBombOn);
                Assert.False(Play.TBombOn);
                // The zap lands on an empty cell; once Bonus2Trigger leaves 1, each cell of row
                // and column 6 must be marked used.
                rig.Place(6, 6, 21, 3);
                Assert.True(Play.ZapOn);
                rig.FrameWhile(() => Play.Bonus2Trigger == 1);
                for (int i = 0; i < 8; i++)
                    Assert.True(Play.BoardData[6, i, 2] == 1 && Play.BoardData[i, 6, 2] == 1);
                Assert.False(Placed(6, 6));
                // (6, 6) stays empty, and (7, 7), which is on neither line, keeps a used mark of
                // 0.
                Assert.Equal(0, Play.BoardData[7, 7, 2]);
            }
        }

        //uses every cell but one, next to a placed tile
        static void UseAllButLastCell()
        {
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 8; y++)
                    Play.BoardData[x, y, 2] = 1;
            Play.BoardData[7, 7, 2] = 0;
            // (6, 7) gives (7, 7) a placed neighbour, because a lone tile is refused.
            Rig.Put(6, 7, 0, 0);
        }

        [Fact]
        public void Job05_UsingEveryCellCompletesTheLevel()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                UseAllButLastCell();
                rig.Place(7, 7, 0, 0);
                Assert.Equal(2, Play.CurrentLevel);
                // 25 for the one neighbour plus 1000 for finishing level 1; finishing this level
                // adds a shape, so nMaxShapes goes from 2 to 3.
                Assert.Equal(25 + 1000, Play.CurrentScore);
                Assert.Equal(3, rig.PlayInt("nMaxShapes"));
                Assert.Equal(1, rig.PlayInt("StatScreenOn"));
                // The used marks are reset for the next level.
                Assert.Equal(0, Play.BoardData[3, 3, 2]);
                //the level complete banner, not game over
                Rig.AssertColour(new Color(40, 170, 40), rig.Pixel(640, 100));
                rig.Press(Keys.B);
                Assert.Equal(0, rig.PlayInt("StatScreenOn"));
                Assert.Equal(0, rig.PlayInt("TotalPlacedRound"));
            }
        }

        [Fact]
        public void EveryThirdLevelAddsAColourTheOthersAShape()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                // Jumping straight to level 3 leaves shapes and colours at their starting 2 each,
                // so finishing level 3 takes colours from 2 to 3 and leaves shapes at 2.
                Play.CurrentLevel = 3;
                UseAllButLastCell();
                rig.Place(7, 7, 0, 0);
                Assert.Equal(4, Play.CurrentLevel);
                Assert.Equal(3, rig.PlayInt("nMaxColor"));
                Assert.Equal(2, rig.PlayInt("nMaxShapes"));
            }
        }

        [Fact]
        public void Job06_DiscardsPastTheMaximumEndTheGameAndBSavesIt()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                // B moves the cursor to the discard slot at x 875, and a second B moves it back to
                // the board at 135.
                rig.Press(Keys.B);
                Assert.Equal(875, rig.PlayInt("CursorX"));
                rig.Press(Keys.B);
                Assert.Equal(135, rig.PlayInt("CursorX"));
                // With three discards allowed, each B then A discards the tile in hand, and the
                // count reaches 3 without ending the game.
                for (int i = 1; i <= 3; i++)
                {
                    rig.Press(Keys.B, Keys.A);
                    Assert.Equal(i, Play.DiscardCounter);
                }
                Assert.False(Play.GameOver);
                // The fourth discard is past the maximum, so the game ends and the stat screen
                // shows the red banner.
                rig.Press(Keys.B, Keys.A);
                Assert.True(Play.GameOver);
                Assert.Equal(1, rig.PlayInt("StatScreenOn"));
                Rig.AssertColour(new Color(190, 30, 30), rig.Pixel(640, 100));
                rig.Press(Keys.B);
                // B returns to the menu, counts the game in nGames and writes SaveGame.sav.
                Assert.Equal(1, rig.Phase);
                Assert.Equal(1, Game1.nGames);
                Assert.True(Game1.saveDevice.FileExists("BugsStorage", "SaveGame.sav"));
            }
        }

        [Fact]
        public void APlacementTakesBackADiscardAndLosingAtFullVolumeDoesNotCrash()
        {
            using (Rig rig = new Rig())
            {
                Play.MaxDiscards = 1;
                Play.SoundVolume = 1;
                rig.PlayGame();
                // With one discard allowed, a placement takes the count back from 1 to 0, so two
                // more discards are needed to lose, at a sound volume of 1.
                rig.Press(Keys.B, Keys.A);
                Assert.Equal(1, Play.DiscardCounter);
                rig.Press(Keys.Enter);
                Assert.Equal(0, Play.DiscardCounter);
                rig.Press(Keys.B, Keys.A, Keys.B, Keys.A);
                Assert.True(Play.GameOver);
            }
        }

        [Fact]
        public void Job07_TShowsTheStatScreenAndBClosesIt()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                rig.Press(Keys.T);
                Assert.Equal(1, rig.PlayInt("StatScreenOn"));
                Rig.AssertColour(new Color(225, 215, 180), rig.Pixel(100, 100));
                rig.Press(Keys.B);
                Assert.Equal(0, rig.PlayInt("StatScreenOn"));
                Assert.Equal(2, rig.Phase);
            }
        }

        [Fact]
        public void Job08_VolumesAndTracks()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                // X opens the sound volume, Right raises it and A closes the menu at 0.6; Y and
                // Left then do the same for music and leave 0.4.
                rig.Press(Keys.X, Keys.Right, Keys.A);
                Assert.Equal(0.6f, Play.SoundVolume, 3);
                Assert.Equal(0, rig.PlayInt("VolumeMenuOn"));
                rig.Press(Keys.Y, Keys.Left, Keys.A);
                Assert.Equal(0.4f, Rig.Get<float>(rig.Play, "MusicVolume"), 3);
                Assert.Equal(0.4f, MediaPlayer.Volume, 3);
                // Each Add moves one track on and plays it, so two presses reach track 2, and
                // Subtract goes back to 1.
                rig.Press(Keys.Add, Keys.Add);
                Song[] tracks = Rig.Get<Song[]>(rig.Play, "m_objMusicTracks");
                Assert.Equal(2, rig.PlayInt("SongChoice"));
                Assert.Same(tracks[2], MediaPlayer.Queue.ActiveSong);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                rig.Press(Keys.Subtract);
                Assert.Same(tracks[1], MediaPlayer.Queue.ActiveSong);
            }
        }

        [Fact]
        public void Job09_QuitNoKeepsPlayingYesSavesResetsAndReturns()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                // A stone is placed first, so there is a score of 25 to keep.
                rig.Press(Keys.Enter);
                rig.Press(Keys.Q);
                Assert.Equal(1, rig.PlayInt("QuitMenuOn"));
                rig.Press(Keys.Enter);
                Assert.Equal(0, rig.PlayInt("QuitMenuOn"));
                Assert.Equal(2, rig.Phase);
                // Left selects Yes: the game saves, resets the score and board, and returns to the
                // menu.
                rig.Press(Keys.Q, Keys.Left, Keys.Enter);
                Assert.Equal(1, rig.Phase);
                Assert.Equal(25, Game1.nHighScore);
                Assert.Equal(0, Play.CurrentScore);
                Assert.False(Placed(0, 0));
                string[] lines = rig.SavedLines();
                // The saved second line holds the high score of 25.
                Assert.Equal("25", lines[1]);
                Assert.Equal("1", lines[5]);
            }
        }
    }
}
