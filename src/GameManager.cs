/*
 * Runs a timed two-player match. Start freezes time and loads the round length from PlayerPrefs,
 * ready and Pause switch the countdown and Time.timeScale on and off, and goal callbacks raise
 * each side's score and recolour the background. When the clock runs out, checkWin shows the
 * result. Two real-time coroutines ask the object tagged Ads for interstitials, one shortly after
 * the scene starts and one after the match ends.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System;

public class GameManager : MonoBehaviour {
	public Animator redAnim, blueAnim;
	private float t;
	public Text[] tt;
	private bool go;
	public GameObject ready_obj;
	private int red_goal, blue_goal;
	public GameObject gameover;
	public Text winStatus;
	public Sprite resume;
	public Image readyButtonIMage;
	public Image BG;
	public GameObject menuObj;

	void Awake ()
	{
		QualitySettings.SetQualityLevel (3);
		GameObject.FindGameObjectWithTag ("MainAudio").GetComponent<AudioSource> ().volume = 0f;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine ("countADF");
		// The stored value is in seconds, e.g. 180 for three minutes; the clock stays frozen until
		// ready sets go.
		t = PlayerPrefs.GetInt ("time");
		Time.timeScale = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (go) {
			t -= Time.deltaTime;
			// The cast applies to t before dividing, so 185.4 seconds shows as 3:5, with no zero
			// padding of the seconds.
			tt [2].text = "" + (int) t/60 + ":" + (int) t%60;
			if (t <= 0f) {
				checkWin ();
			}
		}
	}
	public void ready(){
		go = true;
		ready_obj.SetActive (false);
		Time.timeScale = 1f;
		readyButtonIMage.overrideSprite = resume;
	}

	public void Pause(){
		go = false;
		ready_obj.SetActive (true);
		menuObj.SetActive (true);
		Time.timeScale = 0f;
	}
	public void SetScoreRed(){
		red_goal++;
		tt [1].text = "" + red_goal;
		SetColorBG ();
	}
	public void SetScoreBlue(){
		blue_goal++;
		tt [0].text = "" + blue_goal;
		SetColorBG ();
	}

	public void redButtonDown(){
		redAnim.SetBool ("hit",false);
	}
	public void redButtonUp(){
		redAnim.SetBool ("hit",true);
	}
	public void blueButtonDown(){
		blueAnim.SetBool ("hit",false);
	}
	public void blueButtonUp(){
		blueAnim.SetBool ("hit",true);
	}
	private void SetColorBG(){
		// Random.Range with int arguments excludes the upper bound, so each channel is 169 to 254,
		// which keeps the background light.
		BG.color = new Color32 ((byte)UnityEngine.Random.Range(169,255),(byte)UnityEngine.Random.Range(169,255),(byte)UnityEngine.Random.Range(169,255),255);
	}

	private void checkWin(){
		gameover.SetActive (true);
		if (red_goal > blue_goal) {
			winStatus.text = "RED WIN!";
		} else if (red_goal < blue_goal) {
			winStatus.text = "BLUE WIN!";
		} else {
			winStatus.text = "DRAW!";
		}
		// Clearing go stops Update from calling checkWin again on later frames.
		go = false;
		Time.timeScale = 0f;
		StartCoroutine ("countADL");
	}

	public void Menu(){
		Application.LoadLevel (1);
	}
	public void REstart(){
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Waits on realtimeSinceStartup rather than scaled time because checkWin has just set
	/// timeScale to 0; after one real second it asks the Ads object for the end-of-game
	/// interstitial.
	/// </summary>
	private IEnumerator countADL()
	{
		// Store the count value  
		float Ad = Time.realtimeSinceStartup + 1.0f;
		// For a second  
		while (Time.realtimeSinceStartup < Ad)
		{ // yield return to the Unity engine and continue the loop on the next FrameUpdate  
			yield return 0;
		}
		GameObject.FindGameObjectWithTag("Ads").GetComponent<AdmofiUIManager>().AdShowInterstialEnd();
	}
	private IEnumerator countADF()
	{
		// Store the count value  
		float Ad = Time.realtimeSinceStartup + 1.7f;
		while (Time.realtimeSinceStartup < Ad)
		{ // yield return to the Unity engine and continue the loop on the next FrameUpdate  
			yield return 0;
		}
		GameObject.FindGameObjectWithTag("Ads").GetComponent<AdmofiUIManager>().AdShowInterstialStart();
	}
}
