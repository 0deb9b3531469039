/*
 * IsUnlock returns true if the inspector flag is set, or if the parsed build params set unlock or
 * have build_type "screenshot". instance holds the last object to run Awake.
 */
using UnityEngine;

public class APPS_UNLOCK_MODE : MonoBehaviour
{

	public static APPS_UNLOCK_MODE instance;
	public bool unlock = false;

	void Awake ()
	{
		instance = this;
	}

	public bool IsUnlock ()
	{
		
		AMConfigsParser.AMBuildParams _params =
			AMConfigsParser.AMParseJsonConfig.GetAMBuildParams ();

		if (unlock) {

			return true;

		} else if (_params.unlock || _params.build_type == "screenshot") {

			return true;
		} else {

			return false;
		}
	}


}
