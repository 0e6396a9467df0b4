// Stand-in for the ad network: shows no ad, says one was asked for.
public static class AdNetwork
{
	public static void showChartboost() => UnityEngine.Debug.Log("ad asked for");
}
