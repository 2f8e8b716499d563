using UnityEngine;

/// <summary>
/// Plays the game's sound effects. The other scripts reach it through the static Instance.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {

	public static SoundEffectsHelper Instance;

	void Awake () {
		Instance = this;
	}

	public void flapSound () {
		MakeSound("flap");
	}

	public void lightingSound () {
		MakeSound("lighting");
	}

	public void touchgroundSound () {
		MakeSound("touchground");
	}

	public void lost_babySound () {
		MakeSound("lost_baby");
	}

	public void fightSound () {
		MakeSound("fight");
	}

	public void tapbuttonSound () {
		MakeSound("tapbutton");
	}

	// Each clip is a file under Resources/Sounds.
	void MakeSound (string clip) {
		AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Sounds/" + clip), transform.position);
	}
}
