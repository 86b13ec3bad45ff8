// Stand-in for the Area730 Notifications plugin: scheduling prints the notification that Android
// would post.
using System;

namespace Area730.Notifications
{
    public record Notification(int id, string title, string body)
    {
        public string ticker;
        public int defaults;
        public bool alertOnlyOnce;
        public long delay;
        public bool repeating;
        public bool autoCancel;
        public TimeSpan interval;
    }

    public class NotificationBuilder
    {
        readonly Notification notification;

        public NotificationBuilder(int id, string title, string body)
        {
            notification = new Notification(id, title, body);
        }

        public NotificationBuilder setTicker(string ticker) { notification.ticker = ticker; return this; }
        public NotificationBuilder setDefaults(int defaults) { notification.defaults = defaults; return this; }
        public NotificationBuilder setAlertOnlyOnce(bool alertOnlyOnce) { notification.alertOnlyOnce = alertOnlyOnce; return this; }
        public NotificationBuilder setDelay(long delay) { notification.delay = delay; return this; }
        public NotificationBuilder setRepeating(bool repeating) { notification.repeating = repeating; return this; }
        public NotificationBuilder setAutoCancel(bool autoCancel) { notification.autoCancel = autoCancel; return this; }
        public NotificationBuilder setInterval(TimeSpan interval) { notification.interval = interval; return this; }

        public Notification build()
        {
            return notification with { };
        }
    }

    public static class AndroidNotifications
    {
        public static void scheduleNotification(Notification n)
        {
            // This only prints the notification, with the delay turned from milliseconds into
            // seconds; the plugin would instead schedule it with Android to show after the delay.
            Console.WriteLine("notification " + n.id + " scheduled in " + n.delay / 1000.0 + " s: \"" + n.title + "\" \"" + n.body + "\", ticker \"" + n.ticker + "\""
                + (n.repeating ? ", every " + n.interval.TotalHours + " h" : "") + (n.autoCancel ? ", auto-cancel" : ""));
        }
    }
}
