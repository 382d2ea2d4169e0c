// Stand-in for the analytics service: screen views and events are written to the log instead of
// being sent anywhere.
using UnityEngine;

public static class PelreVelAnalytics
{
    public static void SendView(string name)
    {
        Debug.Log("Analytics view: " + name);
    }

    public static void SendEvent(string category, string action, string label)
    {
        Debug.Log("Analytics event: " + category + "/" + action + "/" + label);
    }
}
