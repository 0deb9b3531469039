// Stand-in for the SDK's build-params reader (AMConfigsParser): like a licence server that refuses,
// it always answers locked (unlock false, build type "release", never "screenshot").
// The fields are readonly and every call returns a new answer, so nothing can open content through it.
namespace AMConfigsParser
{
	public class AMBuildParams
	{
		public readonly bool unlock = false;
		public readonly string build_type = "release";
	}

	public static class AMParseJsonConfig
	{
		public static AMBuildParams GetAMBuildParams ()
		{
			return new AMBuildParams ();
		}
	}
}
