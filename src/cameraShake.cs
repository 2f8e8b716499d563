using UnityEngine;

/// <summary>
/// Shakes its object by small random offsets for a short time, then puts it back and removes itself.
/// background adds it to the camera when the bird loses and when it falls below the ground line.
/// </summary>
public class cameraShake : MonoBehaviour {

	public float duration = 0.3f;	// How long the shake lasts.
	public float amount = 0.1f;		// The largest offset along each axis.
	float time;
	Vector3 offset;

	void Update () {
		// Only this shake's own offset is taken back, so two shakes at once still leave the object where it stood.
		transform.position -= offset;
		time += Time.deltaTime;
		if (time < duration) {
			offset = new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
			transform.position += offset;
		} else {
			Destroy(this);
		}
	}
}
