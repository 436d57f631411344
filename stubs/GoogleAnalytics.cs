// Stand-in for the Google Analytics plug-in, which can't be had here: it keeps the events it was sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;
    public static List<string> _sentEvents = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public static void SendEvent(string category, string action)
    {
        _sentEvents.Add(category + "/" + action);
    }
}
