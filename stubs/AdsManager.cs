// Stand-in for the game's wrapper of the ad networks (interstitials, Heyzap, native ads), which are not here:
// each method only logs which ad it would show or remove.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowInterstitial()
	{
		Debug.Log("Ad: interstitial");
	}

	public void ShowHeyzappadd()
	{
		Debug.Log("Ad: Heyzap");
	}

	public void nativeadd()
	{
		Debug.Log("Ad: native large");
	}

	public void ShownativeaddsmallTopLeft()
	{
		Debug.Log("Ad: native small top left");
	}

	public void DestroyNativeLargeTopLeft()
	{
		Debug.Log("Ad: remove native large top left");
	}

	public void DestroyNativeLargeTopRight()
	{
		Debug.Log("Ad: remove native large top right");
	}
}
