// Stand-in for the analytics SDK's AnalytiAll.EventManager: nothing is sent anywhere,
// each event is logged with its parameters.
using System.Collections.Generic;
using UnityEngine;

namespace AnalytiAll
{
	public static class EventManager
	{
		public static void Custom (string eventName, Dictionary<string, string> parameters)
		{
			string text = "Analytics: Custom " + eventName;

			if (parameters != null) {
				foreach (KeyValuePair<string, string> pair in parameters)
					text += " " + pair.Key + "=" + pair.Value;
			}

			Debug.Log (text);
		}

		public static void ButtonClick (string buttonName)
		{
			Debug.Log ("Analytics: ButtonClick " + buttonName);
		}

		public static void StartLevel (string levelName, string levelMode)
		{
			Debug.Log ("Analytics: StartLevel " + levelName + " " + levelMode);
		}

		public static void InappPurchaseCompleted (string inappID)
		{
			Debug.Log ("Analytics: InappPurchaseCompleted " + inappID);
		}

		public static void InappPurchaseFailed (string inappID)
		{
			Debug.Log ("Analytics: InappPurchaseFailed " + inappID);
		}
	}
}
