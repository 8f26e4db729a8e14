// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): no ad service is reached. An ad
// is ready only after Initialize with a non-empty game id, and a show of it prints one line.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize (string gameId)
		{
			initialized = !string.IsNullOrEmpty (gameId);
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			if (initialized)
				Debug.Log ("Unity Ads: video shown");
		}
	}
}
