// Stand-ins for the ad services: Audience Network (AdView, AdSize and its sample components
// AdViewTest and InterstitialAdTest), the game's ad component GoogleMobileAdsDemoScript, and
// Start.io's StartAppWrapper. No ad network is reached: each call writes one line naming the network
// and what was asked, and a banner's LoadAd answers through AdViewDidLoad.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50
	}

	public class AdView : IDisposable
	{
		private string placementId;

		public Action AdViewDidLoad;

		public Action<string> AdViewDidFailWithError;

		public Action AdViewWillLogImpression;

		public Action AdViewDidClick;

		public AdView(string placementId, AdSize size)
		{
			this.placementId = placementId;
			Debug.Log("Audience Network: banner " + placementId + " " + size);
		}

		public void Register(GameObject gameObject)
		{
			Debug.Log("Audience Network: banner registered to " + gameObject.name);
		}

		public void LoadAd()
		{
			Debug.Log("Audience Network: banner " + placementId + " load");
			AdViewDidLoad?.Invoke();
		}

		public void Show(double x, double y)
		{
			Debug.Log($"Audience Network: banner shown at {x},{y}");
		}

		public void Dispose()
		{
			Debug.Log("Audience Network: banner disposed");
		}

		public static implicit operator bool(AdView adView)
		{
			return adView is not null;
		}
	}
}

public class AdViewTest : MonoBehaviour
{
	public void OnDestroy()
	{
		Debug.Log("Audience Network: AdViewTest banner disposed");
	}
}

public class InterstitialAdTest : MonoBehaviour
{
	public void ShowInterstitial()
	{
		Debug.Log("Audience Network: interstitial shown");
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void UnityWIthAPpLovin()
	{
		Debug.Log("Unity Ads with AppLovin: interstitial shown");
	}

	public void ApplovinAd()
	{
		Debug.Log("AppLovin: interstitial shown");
	}

	public void CHartBoostint()
	{
		Debug.Log("Chartboost: interstitial shown");
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init()
		{
			Debug.Log("Start.io: init");
		}

		public static void loadAd()
		{
			Debug.Log("Start.io: interstitial load");
		}

		public static void showAd()
		{
			Debug.Log("Start.io: interstitial shown");
		}
	}
}
