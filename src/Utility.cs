using UnityEngine;

/// <summary>
/// Paths of the content package.
/// </summary>
public class Utility
{
	/// <summary>
	/// The package folder of this mobile build.
	/// </summary>
	public static string GetPlatformName ()
	{
		return "Android";
	}

	/// <summary>
	/// "file://" when streamingAssetsPath is a plain file path, nothing when it is already a URL.
	/// </summary>
	public static string GetFixStreamingAssetsPath ()
	{
		if (Application.streamingAssetsPath.Contains ("://"))
			return "";

		return "file://";
	}
}
