using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScript : MonoBehaviour {
	public Image splashImage ;
	public Sprite gameSplash;
	public CanvasGroup canvasFade;
	public float duration = 0.5f;
	void Awake()
	{
		QualitySettings.SetQualityLevel (3);
	}
	// Use this for initialization
	void Start () {
		StartCoroutine("count");
	}
	/// <summary>
	/// Resuming restarts the whole sequence with fresh deadlines, so the splash replays from the
	/// beginning.
	/// </summary>
	void OnApplicationPause(bool p)
	{
		StopCoroutine ("count");
		if (!p)
			StartCoroutine("count");
	}
	
	private IEnumerator count()
	{
		// Store the count value  
		float Ad = Time.realtimeSinceStartup + 2f;
		float waitTime = Time.realtimeSinceStartup + 4;
		float waitTime1 = Time.realtimeSinceStartup + 8;

		while (Time.realtimeSinceStartup < Ad)
		{ // yield return to the Unity engine and continue the loop on the next FrameUpdate  
			yield return 0;

		}
		// An "AD" value other than 0 skips the ad request.
		if (PlayerPrefs.GetInt ("AD") == 0) {
			GameObject.FindGameObjectWithTag("Ads").GetComponent<AdmofiUIManager>().AdRequest();
		}
		while (Time.realtimeSinceStartup < waitTime)
		{ // yield return to the Unity engine and continue the loop on the next FrameUpdate  
			yield return 0;
		}

		// Fade in
		{
			float timer = 0f;
			while (timer < duration)
			{
				float progress = timer / duration;
				
				canvasFade.alpha = 0f + progress;
				
				yield return null;
				// Advances after the yield so the first frame draws alpha 0; the loop never sets
				// alpha exactly 1 or 0.
				timer += Time.deltaTime;
			}
		}

		splashImage.overrideSprite = gameSplash;   
		
		// Fade out
		{
			float timer = 0f;
			while (timer < duration)
			{
				float progress = timer / duration;
				
				canvasFade.alpha = 1f - progress;
				
				yield return null;
				timer += Time.deltaTime;
			}
		}

		// If the fades ran past 8 seconds this wait ends at once.
		while (Time.realtimeSinceStartup < waitTime1)
		{ // yield return to the Unity engine and continue the loop on the next FrameUpdate  
			yield return 0;
		}
		
		// Fade in
		{
			float timer = 0f;
			while (timer < duration)
			{
				float progress = timer / duration;
				
				canvasFade.alpha = 0f + progress;
				
				yield return null;
				timer += Time.deltaTime;
			}
		}

		Application.LoadLevel(1);
	}
}
