// Stand-in for the AdColony ad service: a rewarded video is served when the network has one (a test may say it has).
public static class AdColony
{
	public static bool VideosServed;

	public static bool IsVideoAvailable() { return VideosServed; }

	public static bool ShowVideo() { return VideosServed; }

	public static void Reset() { VideosServed = false; }
}
