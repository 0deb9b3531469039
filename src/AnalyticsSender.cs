/*
 * Static wrappers that forward game events to AnalytiAll.EventManager. Two of them build a
 * one-entry parameter dictionary for a custom event, and the rest pass button, level and in-app
 * purchase names straight through. The MonoBehaviour's Start is empty, so the helpers can be
 * called without an instance in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsSender : MonoBehaviour {

	void Start () 
    {
	
	}

    /// <summary>
    /// Sends eventID as the custom event name, with eventID itself as the only key and eventName as
    /// its value.
    /// </summary>
    public static void sendEventToFlurry(string eventID, string eventName)
    {
        Dictionary<string, string> ParametersDict = new Dictionary<string, string>();
        ParametersDict.Add(eventID, eventName);

        AnalytiAll.EventManager.Custom(eventID, ParametersDict);

        ParametersDict.Clear();
    }

    public static void sendEventToFlurry(string eventID, string eventName, string eventData)
    {
        Dictionary<string, string> ParametersDict = new Dictionary<string, string>();
        ParametersDict.Add(eventName, eventData);

        AnalytiAll.EventManager.Custom(eventID, ParametersDict);

        ParametersDict.Clear();
    }

    public static void ButtonClick(string buttonName)
    {
        AnalytiAll.EventManager.ButtonClick(buttonName);
    }

    public static void StartLevel(string levelName, string levelMode)
    {
        AnalytiAll.EventManager.StartLevel(levelName, levelMode);
    }

    public static void InappPurchaseCompleted(string inappID)
    {
        AnalytiAll.EventManager.InappPurchaseCompleted(inappID);
    }

    public static void InappPurchaseFailed(string inappID)
    {
        AnalytiAll.EventManager.InappPurchaseFailed(inappID);
    }

}
