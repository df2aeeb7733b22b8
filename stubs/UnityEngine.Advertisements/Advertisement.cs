// Stand-in for the Unity Ads service: no network, no account; ready once initialised, it prints a line for each ad.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;

		public static void Initialize (string gameId, bool testMode) {
			// Ready at once, unlike Unity Ads, which loads ads first.
			ready = true;
		}

		public static bool isReady () {
			return ready;
		}

		public static void Show () {
			System.Console.WriteLine("ad shown");
		}
	}
}
