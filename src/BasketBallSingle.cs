/*
 * Single-hoop version of the ball behaviour. Only the left enter and exit trigger pair is handled,
 * and a goal calls SetScoreRed on GameManagerSingle. Handle contacts and the reset tag clear
 * goalStatus and make bb[0] solid again, so the ball has to pass the enter trigger again before an
 * exit counts.
 */
using UnityEngine;

public class BasketBallSingle : MonoBehaviour {

	private Rigidbody2D ball;
	public BoxCollider2D[] bb;
	private bool goalStatus;
	public GameManagerSingle game;
	public Animator outAnim;
	public AudioSource audio;
	public AudioClip[] clip;
	// Use this for initialization
	void Start () {
		ball = GetComponent<Rigidbody2D> ();
		
	}
	
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "leftenter") {
			goalStatus=true;
			bb[0].isTrigger=true;
			
		}
		if (other.tag == "leftexit" && goalStatus) {
			game.SetScoreRed();
			audio.PlayOneShot(clip[1]);
			goalStatus=false;
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "redhandle") {
			goalStatus=false;
			// Only bb[0] is ever touched, so one element in bb is enough for this variant.
			bb[0].isTrigger=false;
			audio.PlayOneShot(clip[0]);
			ball.AddForce(new Vector2(-35,70));
		}
		if (coll.gameObject.tag == "bluehandle") {
			goalStatus=false;
			bb[0].isTrigger=false;
			audio.PlayOneShot(clip[0]);
			ball.AddForce(new Vector2(35,70));
		}
		if (coll.gameObject.tag == "reset") {
			goalStatus=false;
			bb[0].isTrigger=false;
			ball.transform.position=new Vector2(0,2.17f);
			outAnim.Play("out");
		}
	}

}
