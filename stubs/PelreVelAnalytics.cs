// Stand-in for the analytics service: screen views and events are kept in lists and written to
// the log instead of being sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class PelreVelAnalytics
{
    private static readonly List<string> views = new List<string>();
    private static readonly List<string> events = new List<string>();

    // Screen names, in the order they were sent.
    public static IReadOnlyList<string> Views
    {
        get { return views; }
    }

    // Events as "category/action/label", in the order they were sent.
    public static IReadOnlyList<string> Events
    {
        get { return events; }
    }

    public static void SendView(string name)
    {
        views.Add(name);
        Debug.Log("Analytics view: " + name);
    }

    public static void SendEvent(string category, string action, string label)
    {
        string e = category + "/" + action + "/" + label;
        events.Add(e);
        Debug.Log("Analytics event: " + e);
    }
}
