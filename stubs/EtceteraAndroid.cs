// Stand-in for the Android local-notification plug-in: notifications are kept in a list with
// their ids and texts until cancelled; nothing is posted to a device.
using System;
using System.Collections.Generic;

/// <summary>
/// Scheduling stores a record under the next id, counting up from 1, and returns that id;
/// cancelling removes any record with that id; extraData is not kept.
/// </summary>
public class ScheduledNotification
{
    public int Id { get; internal set; }
    public long SecondsFromNow { get; internal set; }
    public string Title { get; internal set; }
    public string Subtitle { get; internal set; }
    public string TickerText { get; internal set; }

    public override string ToString()
    {
        return "#" + Id + " in " + SecondsFromNow + " s: " + Title + " - " + Subtitle + " (" + TickerText + ")";
    }
}

public static class EtceteraAndroid
{
    private static readonly List<ScheduledNotification> notifications = new List<ScheduledNotification>();
    private static int nextId = 1;

    public static IReadOnlyList<ScheduledNotification> Notifications
    {
        get { return notifications; }
    }

    public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
    {
        ScheduledNotification n = new ScheduledNotification
        {
            Id = nextId++,
            SecondsFromNow = secondsFromNow,
            Title = title,
            Subtitle = subtitle,
            TickerText = tickerText
        };
        notifications.Add(n);
        return n.Id;
    }

    public static void cancelNotification(int notificationId)
    {
        notifications.RemoveAll(n => n.Id == notificationId);
    }
}
