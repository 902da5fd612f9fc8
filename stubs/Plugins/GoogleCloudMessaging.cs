// Stand-in for the Prime31 Google Cloud Messaging plug-in (push): registration answers with an id
// made from the sender id on the next frame; GoogleCloudMessaging.Deliver hands in a notification.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class GoogleCloudMessaging
    {
        private static readonly List<Dictionary<string, object>> pending = new List<Dictionary<string, object>>();

        public static void register(string gcmSenderId)
        {
            UnityEngine.Engine.NextFrame(() =>
            {
                string registrationId = "reg-" + gcmSenderId;
                Console.WriteLine("[Push] registered: " + registrationId);
                GoogleCloudMessagingManager.RaiseRegistrationSucceeded(registrationId);
            });
        }

        /// <summary>Hands over, on the next frame, the notifications that arrived while nobody listened.</summary>
        public static void checkForNotifications()
        {
            foreach (Dictionary<string, object> data in pending)
            {
                UnityEngine.Engine.NextFrame(() => GoogleCloudMessagingManager.RaiseNotificationReceived(data));
            }
            pending.Clear();
        }

        /// <summary>
        /// Host and tests: a push notification arrives with this payload. It reaches the listeners at
        /// once, or waits for checkForNotifications when nobody listens yet (the app was not running).
        /// </summary>
        public static void Deliver(Dictionary<string, object> data)
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, object> pair in data)
            {
                parts.Add(pair.Key + "=" + pair.Value);
            }
            Console.WriteLine("[Push] notification: " + string.Join(", ", parts));
            if (!GoogleCloudMessagingManager.RaiseNotificationReceived(data))
            {
                pending.Add(data);
            }
        }
    }

    public static class GoogleCloudMessagingManager
    {
        public static event Action<string> registrationSucceededEvent;
#pragma warning disable CS0067 // registration never fails here
        public static event Action<string> registrationFailedEvent;
#pragma warning restore CS0067
        public static event Action<Dictionary<string, object>> notificationReceivedEvent;

        internal static void RaiseRegistrationSucceeded(string registrationId)
        {
            registrationSucceededEvent?.Invoke(registrationId);
        }

        internal static bool RaiseNotificationReceived(Dictionary<string, object> data)
        {
            if (notificationReceivedEvent == null)
            {
                return false;
            }
            notificationReceivedEvent(data);
            return true;
        }
    }
}
