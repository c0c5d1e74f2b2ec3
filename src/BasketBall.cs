/*
 * Ball behaviour for a two-hoop game. Contacts with objects tagged redhandle or bluehandle kick
 * the ball, and each side has an enter and exit trigger pair. goalStatus links the two triggers of
 * a pair: an enter trigger sets it and turns that side's collider into a trigger so the ball
 * passes through. The matching exit scores only while it is set, then clears it; the left exit
 * scores red, the right exit blue. Handle hits and the reset tag clear the flag and make both
 * colliders solid again.
 */
using UnityEngine;

public class BasketBall : MonoBehaviour {

	private Rigidbody2D ball;
	/// <summary>
	/// leftenter opens bb[0] and rightenter opens bb[1], so the array needs at least two elements.
	/// clip[0] plays on handle hits and clip[1] on goals.
	/// </summary>
	public BoxCollider2D[] bb;
	private bool goalStatus;
	public GameManager game;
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
		if (other.tag == "rightenter") {
			goalStatus=true;
			bb[1].isTrigger=true;
			
		}
		if (other.tag == "rightexit" && goalStatus) {
			game.SetScoreBlue();
			audio.PlayOneShot(clip[1]);
			goalStatus=false;
		}
    }
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "redhandle") {
			goalStatus=false;
			bb[0].isTrigger=false;
			bb[1].isTrigger=false;
            audio.PlayOneShot(clip[0]);
			// A force of (-35, 70) pushes the ball up and to the left; the blue handle mirrors it
			// to the right with (35, 70).
			ball.AddForce(new Vector2(-35,70));
		}
		if (coll.gameObject.tag == "bluehandle") {
			goalStatus=false;
			bb[0].isTrigger=false;
			bb[1].isTrigger=false;
            audio.PlayOneShot(clip[0]);
			ball.AddForce(new Vector2(35,70));
		}
		if (coll.gameObject.tag == "reset") {
			goalStatus=false;
			bb[0].isTrigger=false;
			bb[1].isTrigger=false;
            ball.transform.position=new Vector2(0,2.17f);
			outAnim.Play("out");
		}
	}
}
