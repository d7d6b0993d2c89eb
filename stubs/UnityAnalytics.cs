// Stand-in for the analytics service: sends nothing, and keeps the app id that it was started with.
namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static string m_appId;

		public static void StartSDK(string appId)
		{
			m_appId = appId;
		}
	}
}
