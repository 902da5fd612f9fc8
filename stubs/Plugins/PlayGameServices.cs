// Stand-in for the Prime31 Play Game Services plug-in (PlayGameServices, GPGManager): sign-in and
// achievements. Sign-in succeeds while PlayGameServices.Online is true; answers come on the next frame.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class PlayGameServices
    {
        /// <summary>Setting: whether the games service can be reached (a test may set false to fail sign-in).</summary>
        public static bool Online = true;

        private static bool signedIn;
        /// <summary>
        /// Kept only in memory for this run; the service stores unlocks on the player's account.
        /// </summary>
        private static readonly List<string> unlocked = new List<string>();

        /// <summary>
        /// No sign-in dialog: the result depends only on Online as read at this call.
        /// </summary>
        public static void authenticate()
        {
            bool online = Online;
            UnityEngine.Engine.NextFrame(() =>
            {
                if (online)
                {
                    signedIn = true;
                    Console.WriteLine("[PlayGames] signed in");
                    GPGManager.RaiseAuthentication(true, "Player");
                }
                else
                {
                    Console.WriteLine("[PlayGames] sign-in failed: offline");
                    GPGManager.RaiseAuthentication(false, "network error");
                }
            });
        }

        public static bool isSignedIn()
        {
            return signedIn;
        }

        /// <summary>
        /// Only prints; the plug-in opens the native achievements screen.
        /// </summary>
        public static void showAchievements()
        {
            Console.WriteLine("[PlayGames] achievements shown");
        }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
        {
            UnityEngine.Engine.NextFrame(() =>
            {
                if (!signedIn)
                {
                    Console.WriteLine("[PlayGames] achievement " + achievementId + " not unlocked: not signed in");
                    GPGManager.RaiseUnlockFailed(achievementId, "not signed in");
                    return;
                }
                bool newlyUnlocked = !unlocked.Contains(achievementId);
                if (newlyUnlocked)
                {
                    unlocked.Add(achievementId);
                }
                Console.WriteLine("[PlayGames] achievement unlocked: " + achievementId);
                GPGManager.RaiseUnlockSucceeded(achievementId, newlyUnlocked);
            });
        }
    }

    public static class GPGManager
    {
        public static event Action<string> authenticationSucceededEvent;
        public static event Action<string> authenticationFailedEvent;
        public static event Action<string, bool> unlockAchievementSucceededEvent;
        public static event Action<string, string> unlockAchievementFailedEvent;

        internal static void RaiseAuthentication(bool succeeded, string message)
        {
            (succeeded ? authenticationSucceededEvent : authenticationFailedEvent)?.Invoke(message);
        }

        internal static void RaiseUnlockSucceeded(string achievementId, bool newlyUnlocked)
        {
            unlockAchievementSucceededEvent?.Invoke(achievementId, newlyUnlocked);
        }

        internal static void RaiseUnlockFailed(string achievementId, string error)
        {
            unlockAchievementFailedEvent?.Invoke(achievementId, error);
        }
    }
}
