/*
 * Runs the main menu. Start shows the loading panel for 5 s and then swaps in the main menu panel.
 * Buttons move between the menu and level-selection panels, toggle global volume with matching
 * icons, open a store page, and answer the quit panel that Escape opens.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour 
{
	public GameObject level_selection,
					  quit_panal,
					  loading_panal,
					  main_menu_panal,
					  soundon,
					  soundoff;



	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (loadingscreen ());
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Pressing Escape on any frame reopens the quit panel and requests an ad each time.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quit_panal.SetActive(true);
			AdsManager.Instance.ShowHeyzappadd();
		}
	}

	public void play()
	{
		level_selection.SetActive (true);
		main_menu_panal.SetActive (false);
		GetComponent<AudioSource>().Play();
	}

	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=1234567890123456789");
		GetComponent<AudioSource> ().Play ();
	}

	public void soundn()
	{
		// Global volume 0 mutes every AudioSource, and soundf restores it with 1.
		AudioListener.volume=0;
				soundon.SetActive(false);
		soundoff.SetActive(true);
		GetComponent<AudioSource>().Play();

	}

	public void soundf()
	{
		AudioListener.volume=1;
				soundoff.SetActive(false);
		soundon.SetActive(true);
		GetComponent<AudioSource>().Play();
	}

	public void yes()
	{
		Application.Quit ();
		GetComponent<AudioSource>().Play();
	}

	public void no()
	{
		quit_panal.SetActive(false);
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Assumes loading_panal starts active and main_menu_panal inactive in the scene.
	/// </summary>
	IEnumerator loadingscreen()
	{
		yield return new WaitForSeconds (5);
		loading_panal.SetActive (false);
		main_menu_panal.SetActive (true);
	}


	public void back()
	{
		level_selection.SetActive (false);
		main_menu_panal.SetActive (true);
		GetComponent<AudioSource>().Play();
	}

}
