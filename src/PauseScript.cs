using UnityEngine;

/// <summary>
/// Pause button and menu. BirdScript reads isplay to ignore flaps while paused.
/// </summary>
public class PauseScript : MonoBehaviour {

	//khởi tạo biến public
	public static PauseScript instance;
	//khởi tạo biến
	Texture pause;
	Texture resume;
	Texture popup;
	Texture home;
	//biến kiểu bool
	public bool isplay;
	//biến font
	GUISkin skin;
	
	// Use this for initialization
	void Start () {
		instance = this;
		//đặt giá trị cho biến
		isplay = true;
		//tạo đường dẫn
		pause = (Texture)Resources.Load("Pause/bt_pause");
		resume = (Texture)Resources.Load("Pause/play");
		popup = (Texture)Resources.Load("Pause/popup");
		home = (Texture)Resources.Load("Pause/home");
		//déclare nomfont
		skin =	Resources.Load("GameOver") as GUISkin;

	}

	void  OnGUI()
	{	
		float scaleX = (Screen.width) / 480f;
		float scaleY = (Screen.height) / 800f;
		//căn chỉnh để hiển thị đa màn hình
		GUIUtility.ScaleAroundPivot (new Vector2 (scaleX, scaleY), Vector2.zero);
		//đặt điều kiện hien thị icon
		if(BirdScript.instance.displayscore == true)
		{
			
			GUI.skin = skin;
			//tạo buteen
			if(GUI.Button(new Rect(384,0,93,91),pause))
			{
				//thời gian = 0 , ko chạy
				Time.timeScale = 0;
				//đặt lại giá trị là false
				isplay = false;
			}
			// With timeScale at 0, OnGUI still runs, so this menu keeps responding while the game
			// is frozen.
			if(isplay == false)
			{
				
				// The popup reaches 80 px past each side of the 480 canvas, covering wider screens
				// after scaling.
				GUI.DrawTexture(new Rect(-80,0,680,800),popup);				
				if(GUI.Button(new Rect(164,230,192,150),resume))
				{
					Time.timeScale = 1;
					isplay = true;
				}	
				if(GUI.Button(new Rect(164,415,192,150),home))
				{
					// timeScale is global and survives scene loads, so it must be restored before
					// leaving.
					Time.timeScale = 1;
					Application.LoadLevel(0);
				}	
			}
		}
	}	
	
	
	void Update () {
	
	}
}
