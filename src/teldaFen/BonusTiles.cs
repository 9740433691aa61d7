/*
 * Applies three bonus effects to the shared Play.BoardData grid. BigAssBomb writes 99 into layers
 * 0 and 1 of a target cell and each of its neighbours that lies on the board, then clears
 * Play.BigBombTrigger. Bonus1 and Bonus2 advance one step at a time. Each call writes into one
 * cell of the target's row and one of its column, at index CurrentBonusPosition. Every 300 ms of
 * accumulated frame time moves that index on by one, so the effect finishes only after repeated
 * calls. After eight steps they reset the shared counters, clear their trigger, decrement
 * DiscardCounter and set Play.GenerateTile to 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace teldaFen
{
    class BonusTiles
    {
        /// <summary>
        /// Milliseconds gathered during the current step. Each BonusTiles instance has its own
        /// timer, while the two step counters below are static and shared by all instances.
        /// </summary>
        int AnimTimer = 0;
        /// <summary>
        /// Number of completed steps. A value of 8 ends Bonus1 or Bonus2.
        /// </summary>
        public static int BonusAnimPosition = 0;
        /// <summary>
        /// Index written along the row and the column. It is advanced and reset together with
        /// BonusAnimPosition, so it runs from 0 to 7, and the board needs at least 8 cells in each
        /// dimension.
        /// </summary>
        public static int CurrentBonusPosition = 0;

        /// <summary>
        /// Picks exactly one branch: interior first, then the four corners, then the four edges.
        /// The corner tests must come before the edge tests, because a nRow == 0 test would also
        /// match (0,0) and write to index -1. With an 8x8 board, (3,3) clears 9 cells, (0,3) clears
        /// 6 and (0,0) clears 4. Coordinates outside the board match no branch, but the trigger is
        /// still cleared.
        /// </summary>
        public void BigAssBomb(int nRow, int nCol, GameTime gametime, int BoardWidth, int BoardHeight)
        {
            // Strict inequalities leave out every edge, so all eight neighbours exist.
            if ((nRow > 0) && (nRow < BoardWidth - 1) && (nCol > 0) && (nCol < BoardHeight - 1))
            {
                // A cell already at 99 writes nothing, so hitting the same cell again does not
                // re-clear its neighbours. The code after the branches still runs.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;

                    Play.BoardData[nRow - 1, nCol, 0] = 99;
                    Play.BoardData[nRow - 1, nCol, 1] = 99;
                    Play.BoardData[nRow + 1, nCol, 0] = 99;
                    Play.BoardData[nRow + 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol - 1, 0] = 99;
                    Play.BoardData[nRow, nCol - 1, 1] = 99;
                    Play.BoardData[nRow, nCol + 1, 0] = 99;
                    Play.BoardData[nRow, nCol + 1, 1] = 99;


                    Play.BoardData[nRow + 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol + 1, 1] = 99;
                    Play.BoardData[nRow - 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol + 1, 1] = 99;

                    Play.BoardData[nRow + 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol - 1, 1] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 1] = 99;
                }
            }
            else if ((nRow == 0) && (nCol == 0))
            {
                // Top-left corner: only the +1 neighbours exist.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow + 1, nCol, 0] = 99;
                    Play.BoardData[nRow + 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol + 1, 0] = 99;
                    Play.BoardData[nRow, nCol + 1, 1] = 99;


                    Play.BoardData[nRow + 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol + 1, 1] = 99;
                }
            }
            else if ((nRow == 0) && (nCol == BoardHeight - 1))
            {
                // Row 0 with the last column: the neighbours are at row +1 and column -1.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow + 1, nCol, 0] = 99;
                    Play.BoardData[nRow + 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol - 1, 0] = 99;
                    Play.BoardData[nRow, nCol - 1, 1] = 99;


                    Play.BoardData[nRow + 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol - 1, 1] = 99;


                }

            }

            else if ((nRow == BoardWidth - 1) && (nCol == 0))
            {
                // Last row with column 0: the neighbours are at row -1 and column +1.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow - 1, nCol, 0] = 99;
                    Play.BoardData[nRow - 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol + 1, 0] = 99;
                    Play.BoardData[nRow, nCol + 1, 1] = 99;


                    Play.BoardData[nRow - 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol + 1, 1] = 99;

                }
            }
            else if ((nRow == BoardWidth - 1) && (nCol == BoardHeight - 1))
            {
                // Opposite corner: only the -1 neighbours exist.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow - 1, nCol, 0] = 99;
                    Play.BoardData[nRow - 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol - 1, 0] = 99;
                    Play.BoardData[nRow, nCol - 1, 1] = 99;


                    Play.BoardData[nRow - 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 1] = 99;

                }

            }

            else if (nRow == 0)
            {
                // Row 0, not a corner, since the corners were matched earlier. Nothing is written
                // at row -1, which leaves six cells.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow + 1, nCol, 0] = 99;
                    Play.BoardData[nRow + 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol - 1, 0] = 99;
                    Play.BoardData[nRow, nCol - 1, 1] = 99;
                    Play.BoardData[nRow, nCol + 1, 0] = 99;
                    Play.BoardData[nRow, nCol + 1, 1] = 99;

                    Play.BoardData[nRow + 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol + 1, 1] = 99;
                    Play.BoardData[nRow + 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol - 1, 1] = 99;

                }
            }

            else if (nRow == BoardWidth - 1)
            {
                // Last row, not a corner. Nothing is written at row +1.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow - 1, nCol, 0] = 99;
                    Play.BoardData[nRow - 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol - 1, 0] = 99;
                    Play.BoardData[nRow, nCol - 1, 1] = 99;
                    Play.BoardData[nRow, nCol + 1, 0] = 99;
                    Play.BoardData[nRow, nCol + 1, 1] = 99;

                    Play.BoardData[nRow - 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol + 1, 1] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 1] = 99;


                }

            }
            else if (nCol == 0)
            {
                // Column 0, not a corner. Nothing is written at column -1.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow - 1, nCol, 0] = 99;
                    Play.BoardData[nRow - 1, nCol, 1] = 99;
                    Play.BoardData[nRow + 1, nCol, 0] = 99;
                    Play.BoardData[nRow + 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol + 1, 0] = 99;
                    Play.BoardData[nRow, nCol + 1, 1] = 99;

                    Play.BoardData[nRow + 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol + 1, 1] = 99;
                    Play.BoardData[nRow - 1, nCol + 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol + 1, 1] = 99;

                    
                }

            }
            else if (nCol == BoardHeight - 1)
            {
                // Last column, not a corner. Nothing is written at column +1.
                if (Play.BoardData[nRow, nCol, 0] != 99)
                {
                    Play.BoardData[nRow, nCol, 0] = 99;
                    Play.BoardData[nRow, nCol, 1] = 99;
                    Play.BoardData[nRow - 1, nCol, 0] = 99;
                    Play.BoardData[nRow - 1, nCol, 1] = 99;
                    Play.BoardData[nRow + 1, nCol, 0] = 99;
                    Play.BoardData[nRow + 1, nCol, 1] = 99;


                    Play.BoardData[nRow, nCol - 1, 0] = 99;
                    Play.BoardData[nRow, nCol - 1, 1] = 99;

                    Play.BoardData[nRow + 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow + 1, nCol - 1, 1] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 0] = 99;
                    Play.BoardData[nRow - 1, nCol - 1, 1] = 99;

                }

            }


            // Runs whichever branch was taken, and even when the guard skipped all writes.
            Play.BigBombTrigger = 0;

            // DiscardCounter never goes below zero.
            if (Play.DiscardCounter > 0)
            {
                Play.DiscardCounter--;
            }
        }

        /// <summary>
        /// Every call within a step rewrites the same two cells with tile 21 and layer 1 set to 0.
        /// Only the call after the timer reaches 300 moves on. With 16 ms frames, the timer reaches
        /// 304 after 19 writes, and the 20th call advances.
        /// </summary>
        public void Bonus1(int nRow, int nCol, GameTime gameTime)
        {
            if (BonusAnimPosition < 8)
            {

                if (AnimTimer < 300)
                {

                    // The row sweep keeps nRow as the first index. The column sweep puts the
                    // position first and keeps nCol second.
                    Play.BoardData[nRow, CurrentBonusPosition, 0] = 21;
                    Play.BoardData[nRow, CurrentBonusPosition, 1] = 0;
                    Play.BoardData[CurrentBonusPosition, nCol, 0] = 21;
                    Play.BoardData[CurrentBonusPosition, nCol, 1] = 0;

                    // Adds only the milliseconds component of the TimeSpan (0–999), not the total.
                    AnimTimer += gameTime.ElapsedGameTime.Milliseconds;


                }
                else
                {

                    // The advancing call writes nothing. The next call writes the next pair of
                    // cells.
                    CurrentBonusPosition += 1;
                    BonusAnimPosition += 1;
                    AnimTimer = 0;

                }
            }
            else
            {
                // Finishing resets the static counters to 0, so the next bonus starts again at
                // index 0. It also turns Play.TBombOn on.
                Play.Bonus1Trigger = 0;
                Play.TBombOn = true;
                BonusAnimPosition = 0;
                CurrentBonusPosition = 0;

                if (Play.DiscardCounter > 0)
                {
                    Play.DiscardCounter--;

                }


                Play.GenerateTile = 1;
            }
        }

        /// <summary>
        /// Same stepping as Bonus1, but it sets only layer 2 of the swept cells to 1, leaving
        /// layers 0 and 1 alone. It also plays a sound at each step.
        /// </summary>
        public void Bonus2(int nRow, int nCol, GameTime gameTime)
        {
            if (BonusAnimPosition < 8)
            {

                if (AnimTimer < 300)
                {

                    Play.BoardData[nRow, CurrentBonusPosition, 2] = 1;
                    Play.BoardData[CurrentBonusPosition, nCol, 2] = 1;

                    AnimTimer += gameTime.ElapsedGameTime.Milliseconds;


                }
                else
                {

                    CurrentBonusPosition++;
                    BonusAnimPosition++;
                    AnimTimer = 0;
                    if (MainMenu.Sound)
                    {
                        // The volume is copied from Play.SoundVolume before every play, so a
                        // setting change applies to the next step.
                        Play.iBloop.Volume = Play.SoundVolume;
                        Play.iBloop.Play();
                    }

                }
            }
            else
            {
                // Finishing turns Play.ZapOn off, where Bonus1 turns TBombOn on.
                Play.Bonus2Trigger = 0;
                Play.ZapOn = false;
                BonusAnimPosition = 0;
                CurrentBonusPosition = 0;

                if (Play.DiscardCounter > 0)
                {
                    Play.DiscardCounter--;

                }
                Play.GenerateTile = 1;
            }
        }
    }

}
