/*
 * Runs the end of a level on a paired left/right display. A collision with a "complete" or
 * "Finish" tagged object (or a call to stop) mutes audio, shows the matching left and right
 * panels, hides both images and raises one of two flags. Update then counts that flag's timer
 * down, showing the seconds on both text fields. At zero, the fail path reloads the current scene
 * and the complete path loads the next one after an interstitial. Pause, resume, restart and menu
 * switch Time.timeScale and AudioListener.volume between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class comp_fail : MonoBehaviour 
{
	public Text NextTimer_Left,
			    NextTimer_Right,
				SameTimer_Left,
				SameTimer_Right;
	private float StartTimerLC = 8;
	private float StartTimer = 8;
	private bool LCTimer,
				 LFTimer;
	public GameObject VRLoading;
	public static bool Opponents = false;

	public GameObject fail_Left, 
					  fail_Right,
					  comp_Left, 
					  comp_Right,
					  ImageLeft,
					  ImageRight;

	/// <summary>
	/// Static, so it survives scene reloads. Failures 1 and 2 reload at once; failure 3 shows the
	/// loading object and an interstitial, reloads after 10 s, and resets to 0.
	/// </summary>
	static int FailAdCounter = 0;



	void Awake()
	{
		// Stops the device screen from sleeping while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start () {

		Opponents = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

		// The fail countdown is checked first, so if both flags are set only it runs.
		// Time.deltaTime is 0 while paused, so both countdowns freeze.
		if (LFTimer) 
		{
			StartTimer -= Time.deltaTime;
			// Truncates toward zero: 7.4 shows "7", and anything from just below 1 down to small
			// negatives shows "0". The modulo has no effect below 60.
			int seconds = (int)(StartTimer % 60);
			string formattedTime = seconds.ToString("f0");

			SameTimer_Left.text = formattedTime;
			SameTimer_Right.text = formattedTime;



			if (StartTimer <= 0) 
			{
				LFTimer = false;
				FailAdCounter ++;
				
				Debug.Log ("Just Checking = " + FailAdCounter);
				
				if(FailAdCounter < 3)
				{
					Invoke("FailedRestarting", 0);
				}	
				else if(FailAdCounter == 3)
				{
					VRLoading.SetActive(true);
					AdsManager.Instance.ShowInterstitial();
					Invoke("FailedRestarting", 10);
					FailAdCounter = 0;
				}				
			}
		}

		else if (LCTimer) 
		{
			StartTimerLC -= Time.deltaTime;
			int seconds = (int)(StartTimerLC % 60);
			string formattedTime = seconds.ToString("f0");
			
			NextTimer_Left.text = formattedTime;
			NextTimer_Right.text = formattedTime;

			if (StartTimerLC <= 0) 
			{
				LCTimer = false;
				AdsManager.Instance.ShowInterstitial();
				Invoke("CompletedNext", 5);
			}
		}	
	}



	public void OnCollisionEnter(Collision col){
		
		if (col.gameObject.tag == "complete") {
			AudioListener.volume = 0;

			// Unlock progress read by levels.Start. It rises by at most one per completion and
			// only when the scene index minus one exceeds it. Finishing scene 2 with count 0
			// stores 1, and replaying earlier scenes leaves it unchanged.
			int count=PlayerPrefs.GetInt("count");
			
			if(Application.loadedLevel-1>count)
			{
				count++;
			}
			PlayerPrefs.SetInt("count",count);

			comp_Left.SetActive (true);
			comp_Right.SetActive (true);
						
			ImageLeft.SetActive(false);
			ImageRight.SetActive(false);

			// Opponents is reset to false in Start on every scene load.
			LCTimer = true;
			Opponents = true;
		}
		
		if (col.gameObject.tag == "Finish") {
			AudioListener.volume = 0;
			fail_Left.SetActive(true);
			fail_Right.SetActive(true);

			ImageLeft.SetActive(false);
			ImageRight.SetActive(false);

			LFTimer = true;
		}

	}

	public void pause()
	{
		transform.FindChild("pause_panal_Left").gameObject.SetActive(true);
		transform.FindChild("pause_panal_Right").gameObject.SetActive(true);
		GetComponent<AudioSource>().Play();
		AudioListener.volume = 0;
		// Freezes the Time.deltaTime-driven countdowns in Update until resume or a scene change
		// sets it back to 1.
		Time.timeScale = 0;
		AdsManager.Instance.ShowHeyzappadd(); 
    }

	public void resume()
	{
		transform.FindChild("pause_panal_Left").gameObject.SetActive(false);
		transform.FindChild("pause_panal_Right").gameObject.SetActive(false);
		AudioListener.volume=1;
		GetComponent<AudioSource>().Play();
		Time.timeScale = 1;

	}

	public void restart()
	{
		AudioListener.volume = 1;
		Application.LoadLevel(Application.loadedLevel);
		// timeScale is global, so setting it after LoadLevel still applies to the reloaded scene.
		Time.timeScale = 1;
	}

	public void menu()
	{

		GetComponent<AudioSource>().Play();
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Same effect as the "Finish" collision branch, started from code instead of a collision.
	/// </summary>
	public void stop()
	{
		fail_Left.SetActive(true);
		fail_Right.SetActive(true);
		AudioListener.volume = 0;
		
		ImageLeft.SetActive(false);
		ImageRight.SetActive(false);
		
		LFTimer = true;
	}

	void CompletedNext()
	{
		AudioListener.volume = 1;
		Application.LoadLevel(Application.loadedLevel + 1);

		LCTimer = false;
	}

	void FailedRestarting()
	{
		VRLoading.SetActive(false);
		fail_Left.SetActive(false);
		fail_Right.SetActive(false);
		AudioListener.volume = 1;
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;

		LFTimer = false;
	}

}
