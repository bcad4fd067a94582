// Stand-in for Unity Ads: no ads network; Show writes that an ad was shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show(string zoneId, object options) { Debug.Log("Unity Ads: ad shown"); }
	}
}
