/*
 * Stand-ins for the plug-ins the scripts call, none of them rebuilt:
 * - iTween: ScaleTo sets the end scale at once; ShakePosition prints the shake and leaves the
 *   position where it was.
 * - JsonFx.Json.JsonReader: hands on to Newtonsoft.Json.
 * - GoogleMobileAdsDemoScript: the ad service; it prints what an ad would do.
 * - UnityEngine.Advertisements, Facebook.Unity, VoxelBusters.NativePlugins: only imported by the
 *   scripts, so each holds nothing but a marker.
 */
using UnityEngine;

public static class iTween
{
	public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.localScale = scale;

	public static void ShakePosition(GameObject target, Vector3 amount, float time) => Host.Print(target.name + " shakes");
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance;

	void Awake()
	{
		instance = this;
	}

	public void ShowBanner() => Host.Print("ad: banner shown");

	public void HideBanner() => Host.Print("ad: banner hidden");

	public void RequestInterstitial() => Host.Print("ad: interstitial requested");
}

namespace JsonFx.Json
{
	public static class JsonReader
	{
		public static T Deserialize<T>(string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
	}
}

namespace UnityEngine.Advertisements { class Marker { } }

namespace Facebook.Unity { class Marker { } }

namespace VoxelBusters.NativePlugins { class Marker { } }
