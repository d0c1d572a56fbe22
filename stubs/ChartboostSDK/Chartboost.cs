// Stand-in for the Chartboost Unity SDK (ChartboostSDK), the ad service: rewarded videos cached, shown and reported by location.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
		public static readonly CBLocation GameOver = new CBLocation("Game Over");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class CBMediation
	{
		public static readonly CBMediation AdMob = new CBMediation();
	}

	public enum CBImpressionError { Internal, NoAdFound }
	public enum CBClickError { Internal }

	public class Chartboost : MonoBehaviour
	{
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBClickError> didFailToRecordClick;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;
		public static event Action didPauseClickForConfirmation;
		public static event Action<CBLocation> willDisplayVideo;

		// Whether the ad network has a video to serve (a test may say it has none).
		public static bool VideosServed = true;
		public static string AppId;
		public static bool PauseClickForConfirmation;
		static HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static Chartboost CreateWithAppId(string appId, string appSignature)
		{
			AppId = appId;
			Chartboost chartboost = new GameObject("Chartboost").AddComponent<Chartboost>();
			if (didInitialize != null) didInitialize(true);
			return chartboost;
		}

		/// <summary>
		/// This stub ignores the call, whereas the real SDK passes the mediation name and version
		/// on to its native library.
		/// </summary>
		public static void setMediation(CBMediation mediator, string version) { }
		public static void setShouldPauseClickForConfirmation(bool shouldPause) { PauseClickForConfirmation = shouldPause; }

		public static void cacheRewardedVideo(CBLocation location)
		{
			if (!VideosServed)
			{
				if (didFailToLoadRewardedVideo != null) didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
				return;
			}
			cached.Add(location);
			if (didCacheRewardedVideo != null) didCacheRewardedVideo(location);
		}

		public static bool hasRewardedVideo(CBLocation location) { return cached.Contains(location); }

		/// <summary>
		/// In this stub a cached video plays out at once: the display, completion (always reward 1)
		/// and dismiss events all fire synchronously inside this call. The real SDK shows the video
		/// and reports these events later.
		/// </summary>
		public static void showRewardedVideo(CBLocation location)
		{
			if (!cached.Remove(location))
			{
				if (didFailToLoadRewardedVideo != null) didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
				return;
			}
			if (willDisplayVideo != null) willDisplayVideo(location);
			if (didDisplayRewardedVideo != null) didDisplayRewardedVideo(location);
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 1);
			if (didDismissRewardedVideo != null) didDismissRewardedVideo(location);
		}

		// A new scene: nothing cached, no listeners left from the last one.
		public static void Reset()
		{
			cached.Clear();
			VideosServed = true;
			AppId = null;
			PauseClickForConfirmation = false;
			didInitialize = null;
			didFailToRecordClick = null;
			didFailToLoadRewardedVideo = null;
			didDismissRewardedVideo = null;
			didCloseRewardedVideo = null;
			didClickRewardedVideo = null;
			didCacheRewardedVideo = null;
			didCompleteRewardedVideo = null;
			didDisplayRewardedVideo = null;
			didPauseClickForConfirmation = null;
			willDisplayVideo = null;
		}
	}
}
