/*
 * Moves one cloud leftward and ends it on contact with the player. Update builds movement from
 * speed times direction, which is (-2, 0) by default, and FixedUpdate copies it into velocity. A
 * Player trigger sets touchCloud, which BirdScript reads on the Enemy-tagged object, and starts
 * the Attack animation and the fight sound. A cloud that passes x = -2.5 is destroyed.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

	public static Cloud instance;

	public Vector2       speed = new Vector2(2, 2);
	
	
	public Vector2    direction = new Vector2(-1, 0);

	private float  speedup = 0.01f;
	
	private Vector2 movement;
	
	public Vector2 position;
	public Animator anim;
	float time;

	void Awake()
	{

		anim = GetComponent<Animator>();
	}

	public bool touchCloud ; 
	void Start () {
		time = 0;

		instance = this;
	
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
	

			
			if(otherCollider.tag == "Player") 
			{
				

				touchCloud = true;
			
			anim.SetBool("Attack",true);
				SoundEffectsHelper.Instance.fightSound();
		}	




	}
	void Update () {

			
			movement = new Vector2(
				speed.x * direction.x,
				speed.y * direction.y);
		

		// A touched cloud is removed 0.7 s after its attack.
		if (touchCloud) {
			time += Time.deltaTime;
			if(time >= 0.7)
				{
				Destroy(this.gameObject);
				time = 0;
				}
		}
		position = transform.position;
		if (transform.position.x < -2.5) {

			Destroy(this.gameObject);

		}


		
	}
	void FixedUpdate()
	{

		// The cloud stays still until the bird's first Fire1 press clears BirdScript.guide.
		if(BirdScript.instance.guide == false)
			rigidbody2D.velocity = movement;
	}
}
