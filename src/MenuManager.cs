/*
 * Drives the main menu. It restores normal time, seeds a 180-second round length on first launch,
 * syncs the sound icon and round-length buttons with PlayerPrefs, and loads the single or multi
 * scene. The round-length choice is saved under "time", which the game scenes read as their
 * countdown, and the sound choice under "sound", where 0 means audio on. A menu interstitial is
 * requested 1.7 real seconds after start.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{

	public Animator[] settingAnim;
	public Image soundImages;
	public Sprite[] soundSprite;
	public Button[] timeButton;
	void Awake ()
	{
		QualitySettings.SetQualityLevel (3);
		GameObject.FindGameObjectWithTag ("MainAudio").GetComponent<AudioSource> ().volume = 0.7f;
	}
	// Use this for initialization
	void Start ()
	{
		// Time.timeScale persists across scene loads and the game scenes leave it at 0 when paused
		// or finished, so it is reset here.
		Time.timeScale = 1f;
		StartCoroutine ("countADF");
		// PlayerPrefs.GetInt returns 0 for a missing key, so this branch runs only until firsttime
		// has been written.
		if (PlayerPrefs.GetInt ("firsttime") == 0) {
			PlayerPrefs.SetInt ("firsttime", 1);
			PlayerPrefs.SetInt ("time", 180);
		}

		checkSound ();
	}

	public void Single ()
	{
		Application.LoadLevel ("single");
	}

	public void Multi ()
	{
		Application.LoadLevel ("multi");
	}

	public void LeaderBoard ()
	{

	}

	/// <summary>
	/// Buttons map by index to rounds of 180, 300 and 420 seconds; the selected one is disabled so
	/// it reads as chosen.
	/// </summary>
	public void min_3 ()
	{
		PlayerPrefs.SetInt ("time", 180);
		timeButton [0].interactable = false;
		timeButton [1].interactable = true;
		timeButton [2].interactable = true;
	}

	public void min_5 ()
	{
		PlayerPrefs.SetInt ("time", 300);
		timeButton [1].interactable = false;
		timeButton [0].interactable = true;
		timeButton [2].interactable = true;
	}

	public void min_7 ()
	{
		PlayerPrefs.SetInt ("time", 420);
		timeButton [2].interactable = false;
		timeButton [1].interactable = true;
		timeButton [0].interactable = true;
	}

	public void Setting ()
	{
		settingAnim [0].Play ("maingo");
		settingAnim [1].Play ("settingcome");
	}

	public void retuenButton ()
	{
		settingAnim [0].Play ("maincome");
		settingAnim [1].Play ("settinggo");
	}

	public void Exit ()
	{
		
		Application.Quit ();
	}

	public void SOund ()
	{
		// Flips the stored flag and pauses or resumes all audio through AudioListener, with sprite
		// 0 for on and 1 for off.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.pause = true;
			soundImages.overrideSprite = soundSprite [1];
			PlayerPrefs.SetInt ("sound", 1);
		} else {
			AudioListener.pause = false;
			soundImages.overrideSprite = soundSprite [0];
			PlayerPrefs.SetInt ("sound", 0);
		}
	}

	private void checkSound ()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			soundImages.overrideSprite = soundSprite [0];
			AudioListener.pause = false;
		} else {
			soundImages.overrideSprite = soundSprite [1];
			AudioListener.pause = true;
		}
		// A stored time other than these three values leaves every button as set in the scene.
		if (PlayerPrefs.GetInt ("time") == 180) {
			timeButton [0].interactable = false;
			timeButton [1].interactable = true;
			timeButton [2].interactable = true;
		}
		if (PlayerPrefs.GetInt ("time") == 300) {
			timeButton [1].interactable = false;
			timeButton [0].interactable = true;
			timeButton [2].interactable = true;
		}
		if (PlayerPrefs.GetInt ("time") == 420) {
			timeButton [2].interactable = false;
			timeButton [1].interactable = true;
			timeButton [0].interactable = true;
		}
	}

	private IEnumerator countADF ()
	{
		// Store the count value  
		float AdS = Time.realtimeSinceStartup + 1.7f;
		while (Time.realtimeSinceStartup < AdS) { // yield return to the Unity engine and continue the loop on the next FrameUpdate  
			yield return 0;
		}
		GameObject.FindGameObjectWithTag ("Ads").GetComponent<AdmofiUIManager> ().AdShowInterstialMenu ();
	}
}
