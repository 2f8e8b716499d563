using UnityEngine;

/// <summary>
/// Game-over panel that drops in after 0.6 s and bounces on the floor. Each landing weakens the
/// next bounce, and displayscore turns on when the bounce force hits zero.
/// </summary>
public class Background : MonoBehaviour {

	//biến khởi tạo
	[HideInInspector] public static Background instance;
	public bool jump;				// Condition for whether the player should jump.
	private bool grounded;			// Whether or not the player is grounded.
	public float  time;
	public bool displayscore;
	public float moveForce = 300f;			// Amount of force added to move the player left and right.
	public float maxSpeed = 5f;				// The fastest the player can travel in the x axis.
	public float jumpForce = 100f;			// Amount of force added when the player jumps.
	void Start () {
		instance = this;	
		
	}
	
	//xác định background va chạm vào sàn
	void OnCollisionEnter2D(Collision2D coll)
	{
		grounded = true;
	}
	
	// Update is called once per frame
	void Update () {
		//tính thời gian
		time += Time.deltaTime;
		//xét background còn chạm sàn
		if (grounded == true) {
			//cho tinh năng jump
			jump = true;
			
			//làm giảm lực nhảy
			if(jumpForce >=0)
			{
				// From 100, two landings give 0, which turns on displayscore. A third landing
				// takes it to -50, but displayscore stays true.
				jumpForce -= 50;
			}
			//đặt lại trạng thái chạm sàn
			grounded = false;
			

		}


	}
	
	
	//kết thúc thao tác nhảy
	void FixedUpdate()
	{
		
	
			//hết 0.6s
			if(time >0.6f)
			{
				rigidbody2D.gravityScale = 4f;
				//background di chuyển vào phải | trái
				float h = Input.GetAxis("Horizontal");
			
				//giới hạn tốc độ theo chiều ngan
				if(h * rigidbody2D.velocity.x < maxSpeed)
					// tác dụng lực di chuyển
					rigidbody2D.AddForce(Vector2.right *  h * moveForce);
				//giới hạn tốc độ theo chiều ngang
				if(Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
					rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
				//nếu nhảy
				if(jump)
				{
					//lực nhảy
					rigidbody2D.AddForce(new Vector2(0, jumpForce));
					//jump trở về false
					jump = false;
				}

			
			}
		else
		{
			// Held still for the first 0.6 s.
			rigidbody2D.gravityScale = 0f;
			rigidbody2D.velocity = new Vector2(0,0);
		}
		//hiện hiện thị điểm số
		if(jumpForce == 0) displayscore = true;

	}		





	
	}
