// Stand-in for Unity Ads (an ad service, not rebuilt): it shows nothing, only says so and counts.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;
		/// <summary>How many ads were shown, for tests to read.</summary>
		public static int shown;

		internal static void Reset() { isInitialized = false; shown = 0; }

		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

		public static void Show()
		{
			if (!isInitialized) return;
			shown++;
			Debug.Log("Ad shown");
		}
	}
}
