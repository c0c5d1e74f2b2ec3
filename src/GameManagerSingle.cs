/*
 * Runs a timed single-player round with the same flow as the two-player manager: the round length
 * in seconds comes from PlayerPrefs, ready and Pause drive go and Time.timeScale, and Update
 * counts down into tt[1]. Only the red side scores here, into tt[0], and the end of time shows the
 * game-over panel without picking a winner. Interstitials are requested through the object tagged
 * Ads 1.7 real seconds after start and 1 second after the round ends.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System;

public class GameManagerSingle : MonoBehaviour {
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
		t = PlayerPrefs.GetInt ("time");
		Time.timeScale = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (go) {
			t -= Time.deltaTime;
			// Shows whole minutes and seconds, e.g. 65.8 becomes 1:5.
			tt [1].text = "" + (int) t/60 + ":" + (int) t%60;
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
		tt [0].text = "" + red_goal;
		SetColorBG ();
	}

	public void redButtonDown(){
		// Here a press sets hit true and a release sets it false.
		redAnim.SetBool ("hit",true);
	}
	public void redButtonUp(){
		redAnim.SetBool ("hit",false);
	}
	public void blueButtonDown(){
		blueAnim.SetBool ("hit",true);
	}
	public void blueButtonUp(){
		blueAnim.SetBool ("hit",false);
	}

	private void SetColorBG(){
		BG.color = new Color32 ((byte)UnityEngine.Random.Range(169,255),(byte)UnityEngine.Random.Range(169,255),(byte)UnityEngine.Random.Range(169,255),255);
	}

	private void checkWin(){
		// The coroutine runs on real time, so it still fires after timeScale is set to 0 below.
		StartCoroutine ("countADL");
		gameover.SetActive (true);
		go = false;
		Time.timeScale = 0f;
	}

	public void Menu(){
		Application.LoadLevel (1);
	}
	public void REstart(){
		Application.LoadLevel (Application.loadedLevel);
	}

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
	/// <summary>
	/// Waits 1.7 s of unscaled time, since Start froze timeScale, before asking for the start
	/// interstitial.
	/// </summary>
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
