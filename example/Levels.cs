using UnityEngine;

/// <summary>
/// The three levels that Unity's scene files would hold: 0 the menu, 1 play, 2 game over. Each is built
/// from the game's scripts with the objects, tags, colliders and inspector values that they expect.
/// The camera shows x from -3 to 3 and y from -5 to 5; a screen pixel is 1/80 of a unit.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		Engine.Levels[0] = Menu;
		Engine.Levels[1] = Play;
		Engine.Levels[2] = GameOver;
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	static void Box(GameObject owner, float width, float height, bool trigger = false)
	{
		var box = owner.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static GameObject MainCamera()
	{
		var camera = Make("Main Camera", 0, 0, "MainCamera");
		camera.transform.position.z = -10;
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Menu()
	{
		MainCamera();
		new GameObject("Sound").AddComponent<SoundEffectsHelper>();
		new GameObject("Menu").AddComponent<MenuScript>();
		// The title and the bird come in from the left and stop at x = 0.
		var title = Make("Title", -6, 2.5f);
		title.AddComponent<Rigidbody2D>().gravityScale = 0;
		title.AddComponent<MoveScript>().direction = new Vector2(1, 0);
		var bird = Make("Bird", -6, 0);
		bird.AddComponent<Rigidbody2D>().gravityScale = 0;
		bird.AddComponent<DiDoMenu>().direction = new Vector2(1, 0);
		// Screen pixels 160-320 x 480-560, above the quit button that MenuScript draws.
		var start = Make("Start", 0, -1.5f);
		start.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		start.AddComponent<ButtonTouch>();
	}

	static void Play()
	{
		var background = Make("Background", 0, 0);
		background.transform.parent = MainCamera().transform;
		background.AddComponent<Animator>();
		background.AddComponent<background>();
		new GameObject("Sound").AddComponent<SoundEffectsHelper>();
		var bird = Make("Bird", -1, 1, "Player");
		bird.AddComponent<Rigidbody2D>();
		Box(bird, 0.5f, 0.5f);
		bird.AddComponent<BirdScript>().anim = bird.AddComponent<Animator>();
		Box(Make("Wall", 0, 5.5f), 6, 1);
		// The cloud prefab is not in the scene; Spawn clones it.
		var cloud = Make("Cloud", 0, 0, "Enemy");
		Engine.Scene.Remove(cloud);
		cloud.AddComponent<Rigidbody2D>().gravityScale = 0;
		Box(cloud, 1, 0.8f, true);
		cloud.AddComponent<Animator>();
		cloud.AddComponent<Cloud>();
		new GameObject("Spawn").AddComponent<Spawn>().element1 = cloud;
		var score = new GameObject("Score").AddComponent<Score>();
		score.x = 90;
		score.y = 12;
		new GameObject("Pause").AddComponent<PauseScript>();
	}

	static void GameOver()
	{
		MainCamera();
		// The panel drops onto the floor, which stands at screen pixels 400-480.
		var panel = Make("Panel", 0, 6.5f);
		panel.AddComponent<Rigidbody2D>();
		Box(panel, 5, 3);
		panel.AddComponent<Background>();
		Box(Make("Floor", 0, -0.5f), 6, 1);
		new GameObject("GameOver").AddComponent<GameOverScript>();
		var buttons = new GameObject("Buttons");
		buttons.AddComponent<Social>();
		buttons.AddComponent<PlayAgain>();
		// Centred on screen pixels (96, 600), (240, 600) and (384, 600).
		Box(Make("Restart", -1.8f, -2.5f, "restart"), 1.2f, 1);
		Box(Make("Facebook", 0, -2.5f, "facebook"), 1.2f, 1);
		Box(Make("Moregame", 1.8f, -2.5f, "Moregame"), 1.2f, 1);
	}
}
