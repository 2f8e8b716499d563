using UnityEngine;

public class DiDoMenu : MonoBehaviour {

	public float x;
	public float y;
	public Vector2       speed = new Vector2(10,10);
	public Vector2    direction = new Vector2(-1, 0);
	float count; //thời gian chim bay theo sin cos
	float height = 1;
	float speed2 = 2;
	float  timingOffset; // tinh toán sin cos làm biến thiên
	private Vector2 movement;

	void Update () {
		//tính thời gian
		count += Time.deltaTime;
		// Bobs up to 0.1 units (height/10) at 2 rad/s.
		float sine = Mathf.Sin(Time.time * speed2 + timingOffset) * height/10;
		movement = new Vector2(
			speed.x * direction.x,
			speed.y * direction.y);
		if(rigidbody2D.velocity.y == 0) y = transform.position.y;



		
		
		
		// Once right of x, it stops moving and bobs on the sine at that x, with z fixed at -7.
		if (transform.position.x > x) {
			movement = new Vector2(0,0);
			transform.position = new Vector3(x, sine  , -7);
		}
		
		
		
		
	}

	void FixedUpdate()
	{	
		
		rigidbody2D.velocity =  movement;
	}
}
