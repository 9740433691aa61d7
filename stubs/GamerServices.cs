// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, the guide and the
// marketplace), which MonoGame does not have. Nothing is rebuilt: one local profile signs in,
// the game is always in trial (unpaid), the guide shows no UI and message boxes go to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

[assembly: InternalsVisibleTo("Bugs.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum GamerPresenceMode
    {
        FreePlay,
        PuzzleMode,
        StuckOnAHardBit
    }

    public enum MessageBoxIcon
    {
        Alert
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public class GamerPrivileges
    {
        //the local profile has no marketplace account
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();

        public string Gamertag { get; internal set; }
    }

    public class SignedInGamer : Gamer
    {
        public GamerPresence Presence { get; } = new GamerPresence();
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        SignedInGamer[] m_objGamers = new SignedInGamer[4];

        //the gamer signed in on that controller, or null
        public SignedInGamer this[PlayerIndex index]
        {
            get { return m_objGamers[(int)index]; }
            internal set { m_objGamers[(int)index] = value; }
        }

        public IEnumerator<SignedInGamer> GetEnumerator()
        {
            foreach (SignedInGamer gamer in m_objGamers)
            {
                if (gamer != null)
                    yield return gamer;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        //no guide UI is ever shown
        public static bool IsVisible { get { return false; } }

        //unpaid; only a test may change it, like XNA's Guide.SimulateTrialMode
        internal static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        //signs in the local profile on the first controller
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            if (Gamer.SignedInGamers[PlayerIndex.One] == null)
            {
                Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer { Gamertag = Environment.UserName };
            }
        }

        //there is no store: nothing is bought
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        //prints the message and completes at once, with no button chosen
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons,
                                                       int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            TaskCompletionSource<int?> result = new TaskCompletionSource<int?>(state);
            result.SetResult(null);
            if (callback != null)
                callback(result.Task);
            return result.Task;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }
    }
}
