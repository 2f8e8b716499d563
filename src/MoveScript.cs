/*
 * Sets velocity to speed times direction, (-10, 0) by default, on each FixedUpdate. It sets zero
 * instead while the object's x is greater than the x field.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	
	public float x;
	public float y;
	public Vector2       speed = new Vector2(10,10);
	public Vector2    direction = new Vector2(-1, 0);
	private Vector2 movement;

	
	// Update is called once per frame
	void Update () {

		
		movement = new Vector2(
			speed.x * direction.x,
			speed.y * direction.y);
		if(rigidbody2D.velocity.y == 0) y = transform.position.y;

		
		
		if (transform.position.x > x) {
			movement = new Vector2(0,0);
		}
		
	
		
		
	}
	
	void FixedUpdate()
	{	
	
		rigidbody2D.velocity =  movement;
	}
}
