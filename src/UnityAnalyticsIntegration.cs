using UnityEngine;
using UnityEngine.Cloud.Analytics;

//place on the first frame of your game
public class UnityAnalyticsIntegration : MonoBehaviour
{

	/// <summary>
	/// Starts the analytics SDK once, when this component first runs.
	/// </summary>
	void Start()
	{
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_APP_ID");
	}
}
