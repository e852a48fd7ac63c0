/*
 * Drives the level-selection screen. Start hides one lock image per level recorded in the saved
 * "count". Each levelN button hides the selection panel, shows the loading panel and plays a click
 * sound. It then starts loading_panel, records levelNo, removes two native ads and shows an
 * interstitial. Five seconds later loading_panel loads the scene whose build index is levelNo + 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class levels : MonoBehaviour {


	public GameObject [] lockimages;
	public GameObject loading;
	public GameObject level_selection;
	/// <summary>
	/// Read by loading_panel only after its 5 s wait, so it is always assigned before use even
	/// though each button sets it after StartCoroutine.
	/// </summary>
	int levelNo;
	public static int CarSelect;

	// Use this for initialization
	void Start () {

		int count = PlayerPrefs.GetInt ("count");

		Debug.Log ("After Player: " + count);
		
		// Element i belongs to level i + 1, so count 3 unlocks levels 1 to 3. This assumes count
		// never exceeds lockimages.Length.
		for (int i=0; i<count; i++) {
			
			lockimages [i].SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {

	}


	public void level1()
	{
		// GetInt returns 0 for a missing key, so this stores "count" as 0 on first play and leaves
		// any saved value untouched.
		if (PlayerPrefs.GetInt ("count") == 0) {
			PlayerPrefs.SetInt ("count", 0);
		}
		level_selection.SetActive (false);
		loading.SetActive (true);
		// The coroutine yields before reading levelNo, so assigning it two lines later is enough.
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 1;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	/// <summary>
	/// Same sequence as level1 without the count initialization; this one leads to scene 3.
	/// </summary>
	public void level2()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 2;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	public void level3()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 3;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	/// <summary>
	/// Leads to scene 5 after the 5 s wait.
	/// </summary>
	public void level4()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 4;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	public void level5()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 5;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	public void level6()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 6;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	/// <summary>
	/// Leads to scene 8 after the 5 s wait.
	/// </summary>
	public void level7()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 7;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	public void level8()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 8;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	public void level9()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 9;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}


	/// <summary>
	/// Leads to scene 11 after the 5 s wait.
	/// </summary>
	public void level10()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 10;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}


	public void level11()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 11;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}


	/// <summary>
	/// Last button; leads to scene 13.
	/// </summary>
	public void level12()
	{
		level_selection.SetActive (false);
		loading.SetActive (true);
		StartCoroutine (loading_panel ());
		GetComponent<AudioSource> ().Play ();
		levelNo = 12;

			AdsManager.Instance.DestroyNativeLargeTopLeft ();
			AdsManager.Instance.DestroyNativeLargeTopRight ();
					AdsManager.Instance.ShowInterstitial ();


	}

	IEnumerator loading_panel()
	{
		// WaitForSeconds uses scaled time, so the wait lasts 5 s only while Time.timeScale is 1.
		yield return new WaitForSeconds (5);
		
		// Maps levelNo n to scene n + 1, since scene 0 is the menu and scene 1 precedes the first
		// level. Any levelNo outside 1..12, including the default 0, loads nothing.
		if(levelNo ==1)
		{
			Application.LoadLevel(2);
		}
		if(levelNo ==2)
		{
			Application.LoadLevel(3);
		}
		if(levelNo ==3)
		{
			Application.LoadLevel(4);
		}
		if(levelNo ==4)
		{
			Application.LoadLevel(5);
		}
		if(levelNo ==5)
		{
			Application.LoadLevel(6);
		}
		if(levelNo ==6)
		{
			Application.LoadLevel(7);
		}
		if(levelNo ==7)
		{
			Application.LoadLevel(8);
		}
		if(levelNo ==8)
		{
			Application.LoadLevel(9);
		}
		if(levelNo ==9)
		{
			Application.LoadLevel(10);
		}
		if(levelNo ==10)
		{
			Application.LoadLevel(11);
		}
		if(levelNo ==11)
		{
			Application.LoadLevel(12);
		}
		if(levelNo ==12)
		{
			Application.LoadLevel(13);
		}
		
	}
}
