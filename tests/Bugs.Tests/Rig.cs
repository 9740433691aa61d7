// Runs the real Game1 frame by frame (it needs a display: xvfb-run), with the keys held as SDL would hold them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Bugs;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Bugs.Tests
{
    public sealed class Rig : IDisposable
    {
        /// <summary>
        /// reaches private and static members alike, so Get and Set can read game fields that have
        /// no public access.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        //the game keeps its state in statics: each rig starts from their first values
        static readonly Dictionary<FieldInfo, object> s_objStatics = typeof(Game1).Assembly.GetTypes()
            .Where(t => t.Namespace == "Bugs" && !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .ToDictionary(f => f, f => Copy(f.GetValue(null)));

        /// <summary>
        /// this keyboard hook is non-public, so it is found by reflection once and shared by every
        /// rig.
        /// </summary>
        static readonly MethodInfo s_objSetKeys = typeof(Keyboard).GetMethod("SetKeys", All);

        /// <summary>
        /// every game made stays referenced here, since none is ever disposed.
        /// </summary>
        static readonly List<Game1> s_objGames = new List<Game1>();

        public readonly Game1 Game;
        public readonly string SaveFolder;
        /// <summary>
        /// only a folder the rig made itself is deleted on dispose; a folder passed in is left for
        /// the next rig.
        /// </summary>
        bool m_bOwnFolder;
        List<Keys> m_objKeys = new List<Keys>();

        public Rig(string strSaveFolder = null)
        {
            m_bOwnFolder = strSaveFolder == null;
            SaveFolder = strSaveFolder ?? NewFolder();
            // the statics go back to their first values before the new game is made, so nothing
            // from an earlier test leaks in.
            foreach (KeyValuePair<FieldInfo, object> pair in s_objStatics)
                pair.Key.SetValue(null, Copy(pair.Value));
            Gamer.SignedInGamers = new SignedInGamerCollection();
            // each rig starts in trial mode; a test that needs the full game turns it off itself.
            Guide.SimulateTrialMode = true;
            // set before the game is made so that its saves land under this rig's folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            Game = new Game1();
            s_objGames.Add(Game);
            // the list is handed over once, so Hold and Release change it in place and never
            // replace it.
            s_objSetKeys.Invoke(null, new object[] { m_objKeys });
            Frame();
        }

        public static string NewFolder()
        {
            return Path.Combine(Path.GetTempPath(), "bugs-tests-" + Guid.NewGuid());
        }

        /// <summary>
        /// arrays are cloned so that writes to their elements never reach the stored first values;
        /// other values are kept as they are.
        /// </summary>
        static object Copy(object value)
        {
            return value is Array array ? array.Clone() : value;
        }

        public void Frame(int nFrames = 1)
        {
            for (int i = 0; i < nFrames; i++)
                Game.RunOneFrame();
        }

        //runs frames while the condition holds, for ten seconds at the most
        public void FrameWhile(Func<bool> condition)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            // gives up after ten seconds without failing, so the caller must check the condition
            // afterwards.
            while (condition() && clock.ElapsedMilliseconds < 10000)
                Frame();
        }

        public void Hold(params Keys[] keys)
        {
            // keys add up until Release, which lets go of all of them at once.
            m_objKeys.AddRange(keys);
        }

        public void Release()
        {
            m_objKeys.Clear();
        }

        //presses and lets go of each key in turn, a frame each way
        public void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                // one frame down and one up, so each key in the list counts as a separate press.
                Hold(key);
                Frame();
                Release();
                Frame();
            }
        }

        public int Phase { get { return Get<int>(Game, "m_nGamePhase"); } }

        public object Play { get { return Screen("m_objPlay"); } }

        //signs in on the splash and opens the menu
        public void Menu()
        {
            Press(Keys.Enter);
            Frame(2);
        }

        //starts a game from the menu's first line
        public void PlayGame()
        {
            Menu();
            Press(Keys.A);
            Frame(2);
        }

        //puts a tile on the board as if it had been placed
        public static void Put(int nRow, int nCol, int nShape, int nColour)
        {
            Bugs.Play.BoardData[nRow, nCol, 0] = nShape;
            Bugs.Play.BoardData[nRow, nCol, 1] = nColour;
            Bugs.Play.BoardData[nRow, nCol, 2] = 1;
        }

        //moves the cursor to a cell, makes the tile in hand the one given and presses Enter
        public void Place(int nRow, int nCol, int nShape, int nColour)
        {
            Set(Play, "nRow", nRow);
            Set(Play, "nCol", nCol);
            // the cursor position in pixels follows the cell: row 2 gives X = 135 + 144 = 279.
            Set(Play, "CursorX", 135 + 72 * nRow);
            Set(Play, "CursorY", 75 + 72 * nCol);
            // the array is changed in place, so the tile in hand changes without a Set.
            int[] nShapeColor = Get<int[]>(Play, "ShapeColor");
            nShapeColor[0] = nShape;
            nShapeColor[1] = nColour;
            Press(Keys.Enter);
        }

        //the save game as the save device wrote it for the first player
        public string[] SavedLines()
        {
            return File.ReadAllLines(Path.Combine(SaveFolder, "BugsStorage", "One", "SaveGame.sav"));
        }

        public int PlayInt(string name)
        {
            return Get<int>(Play, name);
        }

        //placeholder colours come back a little off from the compressed textures
        public static void AssertColour(Color expected, Color actual)
        {
            // each channel may be up to 12 off either way: an expected 200 accepts 188 to 212.
            Xunit.Assert.InRange(actual.R, expected.R - 12, expected.R + 12);
            Xunit.Assert.InRange(actual.G, expected.G - 12, expected.G + 12);
            Xunit.Assert.InRange(actual.B, expected.B - 12, expected.B + 12);
        }

        //the colour the last frame shows at a point of the 1280x720 screen
        public Color Pixel(int x, int y)
        {
            Color[] color = new Color[1];
            Game.GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), color, 0, 1);
            return color[0];
        }

        public object Screen(string name)
        {
            return Get<object>(Game, name);
        }

        public static T Get<T>(object obj, string name)
        {
            // the field is looked up on the runtime type, so a wrong name gives a null and a
            // NullReferenceException.
            return (T)obj.GetType().GetField(name, All).GetValue(obj);
        }

        public static void Set(object obj, string name, object value)
        {
            obj.GetType().GetField(name, All).SetValue(obj, value);
        }

        //the game is left undisposed: MonoGame's audio cannot start again in the same process
        public void Dispose()
        {
            if (m_bOwnFolder && Directory.Exists(SaveFolder))
                Directory.Delete(SaveFolder, true);
        }
    }
}
