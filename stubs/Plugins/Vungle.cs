// Stand-in for the Vungle video-ad plug-in: no ad network behind it. playAd plays a video of a
// fixed length at once, watched to its end: started, viewed, ended, in that order.
using System;

public static class Vungle
{
	const double videoLength = 15;

	public static event Action onAdStartedEvent;
	public static event Action onAdEndedEvent;
	public static event Action onCachedAdAvailableEvent;
	public static event Action<double, double> onAdViewedEvent;

	public static void init(string androidAppId, string iosAppId) { }

	public static void setSoundEnabled(bool isEnabled) { }

	public static void playAd(bool incentivized, string user, int orientation)
	{
		UnityEngine.Debug.Log("Vungle: playAd");
		if (onAdStartedEvent != null) onAdStartedEvent();
		if (onAdViewedEvent != null) onAdViewedEvent(videoLength, videoLength);
		if (onAdEndedEvent != null) onAdEndedEvent();
	}
}
