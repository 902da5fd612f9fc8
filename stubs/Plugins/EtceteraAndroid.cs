// Stand-in for the Prime31 Etcetera Android plug-in: toasts, runtime permissions, gallery save,
// share intent and local notifications, each printed as one line.
using System;
using System.IO;

namespace Prime31
{
    public static class EtceteraAndroid
    {
        /// <summary>The runtime permissions granted to this install, one a line in the data folder; none at first.</summary>
        static string GrantedFile => Path.Combine(UnityEngine.Application.persistentDataPath, "granted_permissions.txt");

        public static void showToast(string text, bool useShortDuration = true)
        {
            Console.WriteLine("[Toast] " + text);
        }

        public static bool checkSelfPermission(string permission)
        {
            return File.Exists(GrantedFile) && Array.IndexOf(File.ReadAllLines(GrantedFile), permission) >= 0;
        }

        public static bool shouldShowRequestPermissionRationale(string permission)
        {
            return false;
        }

        /// <summary>Answered as the player tapping Allow in the system dialog: what was asked is granted and kept.</summary>
        public static void requestPermissions(string[] permissions, int requestCode)
        {
            File.AppendAllLines(GrantedFile, permissions);
            Console.WriteLine("[Permissions] granted " + string.Join(", ", permissions) + " (code " + requestCode + ")");
        }

        /// <summary>Copies the image into persistentDataPath/Gallery as title.png.</summary>
        public static bool saveImageToGallery(string pathToPhoto, string title)
        {
            if (!File.Exists(pathToPhoto))
            {
                Console.WriteLine("[Gallery] not saved, no file at " + pathToPhoto);
                return false;
            }
            string gallery = UnityEngine.Application.persistentDataPath + "/Gallery";
            Directory.CreateDirectory(gallery);
            string target = Path.Combine(gallery, title + Path.GetExtension(pathToPhoto));
            File.Copy(pathToPhoto, target, true);
            Console.WriteLine("[Gallery] saved " + target);
            return true;
        }

        public static void shareImageWithNativeShareIntent(string pathToImage, string subject)
        {
            Console.WriteLine("[Share] " + pathToImage + " (" + subject + ")");
        }

        public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, string smallIcon, string largeIcon, int requestCode)
        {
            Console.WriteLine("[Notification] #" + requestCode + " in " + secondsFromNow + " s: " + title + " - " + subtitle);
        }

        public static void cancelNotification(int requestCode)
        {
            Console.WriteLine("[Notification] #" + requestCode + " cancelled");
        }
    }
}
