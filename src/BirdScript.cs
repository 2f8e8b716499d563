using UnityEngine;

/// <summary>
/// Player bird. Other scripts read its score, lose state and spawn interval through the static
/// instance, so it must exist before their first Update.
/// </summary>
public class BirdScript : MonoBehaviour
{
	
	float moveForce = 100f;			// Amount of force added to move the player.
	float maxSpeed = 3f;				// The fastest the player can travel along an axis.
	float jumphight = 1.5f;
	public static BirdScript instance;
	public int score;
	public Animator anim;
	public bool islose;
	public bool guide;
	Texture guidetexture;
	public bool displayscore;
	public Vector2 position;
	public float TimeSpawn;
	public float TimePerScore;
	Vector2 touchposition;
	float time;
	public bool touchCloud;
	void Start ()
	{

		// Clears the stored score so a previous round's value is never read before the first
		// Update writes this one.
		PlayerPrefs.SetInt("score",0);
		touchCloud = false;
		TimeSpawn = 2;
		TimePerScore = 0.02f;
		displayscore = true;
		guide = true;
		guidetexture = (Texture)Resources.Load("guide");
		islose = false;
		jumforce = 50;
		instance = this;
	}



	float t;
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.collider.name == "Wall")
		{
			islose = true;
		}


	}


	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if(!islose)
		{

			if(otherCollider.tag == "Enemy") 
			{
				
				
				score ++;	
				// Each scored cloud cuts the spawn interval by TimePerScore. From 2 at 0.02 per
				// point it stops shrinking after about 70 points, just under 0.6.
				if(TimeSpawn >= 0.6f) TimeSpawn -= TimePerScore;

				
			}
		}

		if(otherCollider.tag == "Cloud")
		{
			islose= true;

		}
	}





	bool die;
	float timelighting;

	void DisplayGameover()
	{
		displayscore = false;
		Destroy (this.gameObject);

		Destroy (GameObject.FindWithTag("ball"));
		Application.LoadLevel(2);
	}
	public float jumforce;
	float lightingSounds;
	int groundSounds;
	float num2;
	void Update()
	{

		// Written every frame, because the game-over scene reads "score" from PlayerPrefs after
		// this object is destroyed.
		PlayerPrefs.SetInt ("score", score);

		if (guide == false && islose == false) {

			if(rigidbody2D.velocity.y >= 0)
			{

				anim.SetInteger ("State", 1);
			}
			else
			{
				anim.SetInteger ("State", 2);
			}

		

		}


		// Only the first object tagged Enemy is checked. If it passes the bird's x without having
		// touched it, the round is lost.
		if (GameObject.FindWithTag ("Enemy") != null) {

			Cloud cloud = GameObject.FindWithTag ("Enemy").GetComponent<Cloud> ();
			if (cloud.touchCloud == false && GameObject.FindWithTag ("Enemy").transform.position.x < transform.position.x) {
			
				islose = true;
			}
		}
		if (Input.GetButtonDown ("Fire1")) {
			guide = false;
		}



		// Below y = -3 the bird counts as grounded. It stops moving, groundSounds makes both sounds play
		// once, and one second later the game-over scene loads.
		if (transform.position.y < -3) {
			rigidbody2D.gravityScale = 0;
			rigidbody2D.velocity = new Vector2 (0, 0);
			anim.SetBool ("Die", true);
			if (groundSounds < 1) {
				groundSounds++;
				SoundEffectsHelper.Instance.touchgroundSound();

				SoundEffectsHelper.Instance.lost_babySound();
			}
			time += Time.deltaTime;

			if (time > 1f) {
				DisplayGameover ();
				time = 0;
			}
		}
		if (islose == true) {

			if (transform.position.y > -3) {
				
				timelighting += Time.deltaTime;
				// For the first second after losing, the bird hangs frozen in the lightning state.
				// lightingSounds keeps the sound to a single play.
				if (timelighting < 1) {
					
					rigidbody2D.gravityScale = 0;
					transform.eulerAngles = new Vector3 (0, 0, 0);
					anim.SetInteger ("State", 4);
					
					

					if (lightingSounds < 1) {
						SoundEffectsHelper.Instance.lightingSound ();
						lightingSounds++;
					}
					rigidbody2D.velocity = new Vector2 (0, 0);	
			
				}
				// After that second, gravity returns and the bird is pushed right, capped at
				// maxSpeed.
				if (timelighting >= 1) {

				
					transform.Rotate(new Vector3 (0, 0, 1) * Time.deltaTime,- 5, Space.World);
					rigidbody2D.gravityScale = 1;
					anim.SetInteger ("State", 2);


						float h = 4;

						// If the player is changing direction (h has a different sign to velocity.x) or hasn't reached maxSpeed yet...
						if(h * rigidbody2D.velocity.x < maxSpeed)
							// ... add a force to the player.
							rigidbody2D.AddForce(Vector2.right *  h * moveForce);
						
						// If the player's horizontal velocity is greater than the maxSpeed...
						if(Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
							// ... set the player's velocity to the maxSpeed in the x axis.
							rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
				}
			
					

			} else {

				transform.eulerAngles = new Vector3 (0, 0, 0);
			}
			
		} else {
		
		// Flaps are ignored while paused and once the bird is below the ground line.
		if (PauseScript.instance.isplay == true) {
				if (transform.position.y > -3) {
					if (Input.GetButtonDown ("Fire1")) {
						SoundEffectsHelper.Instance.flapSound ();
			
						// If the player is changing direction (jumphight has a different sign to velocity.y) or hasn't reached maxSpeed yet...
						if (jumphight * rigidbody2D.velocity.y < maxSpeed)
							// ... add a force to the player.
							rigidbody2D.AddForce (Vector2.up * jumphight * moveForce);
						
						// If the player's vertical velocity is greater than the maxSpeed...
						if (Mathf.Abs (rigidbody2D.velocity.y) > maxSpeed)
							// ... set the player's velocity to the maxSpeed in the y axis.
							rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, Mathf.Sign (rigidbody2D.velocity.y) * maxSpeed);
							rigidbody2D.AddForce(new Vector2(0, 100));

				
					
					}
			}
		}
	}

		position = transform.position;
	}
	public ParticleSystem DestructionEffect;


	/// <summary>
	/// Looping is turned off, so destroying the object after one duration removes it when the burst
	/// ends.
	/// </summary>
	void Explode()
	{
		ParticleSystem explosion = Instantiate(DestructionEffect) as ParticleSystem;
		explosion.transform.position = this.transform.position;
		
		explosion.loop = false;
		
		explosion.Play();
		Destroy(explosion.gameObject,explosion.duration);
	}

	void OnGUI()
	{

		if(guide == true)
		{
			// The GUI is laid out on a 480x800 canvas and scaled to the real screen.
			float scaleX = (Screen.width) / 480f;
			float scaleY = (Screen.height) / 800f;
			GUIUtility.ScaleAroundPivot (new Vector2 (scaleX, scaleY), Vector2.zero);
			GUI.DrawTexture(new Rect(160, 333, 160,237),guidetexture);
		}
	}

}
