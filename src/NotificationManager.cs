/*
 * Schedules one repeating daily Android local notification the first time the app starts, and
 * records in PlayerPrefs that it has done so.
 */
using UnityEngine;
using System;
using Area730.Notifications;

public class NotificationManager : MonoBehaviour
{
    int id = 1;
    string title = "Hello!";
    string body = "See what's special today!";

    int onetime;

    void Start()
    {
        //if onetime exists in PlayerPref/already executed, skip. if not, then execute
        onetime = PlayerPrefs.GetInt("onetime", 0);
        if (onetime == 1)
            return;

        TimeSpan repeatInterval = new TimeSpan(24, 0, 0); // every day

        NotificationBuilder builder = new NotificationBuilder(id, title, body);
        builder
           .setTicker("New notification arrived!")
           .setDefaults(-1)
           .setAlertOnlyOnce(true)
           .setDelay(10000)
           .setRepeating(true)
           .setAutoCancel(true)
           .setInterval(repeatInterval);

        AndroidNotifications.scheduleNotification(builder.build());
        // The flag is saved only after scheduling, so if building or scheduling throws, the flag
        // stays unset and the next start tries again.
        onetime = 1;
        PlayerPrefs.SetInt("onetime", onetime);
    }
}
