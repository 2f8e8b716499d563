using UnityEngine;

public class background : MonoBehaviour {
	
	Animator anim;
	int loseShakes;
	float time;
	int groundShakes;


	
	void Start () 
	{
		
		anim = GetComponent<Animator>();
	}
	

	void Update () 
	{
		if(BirdScript.instance != null)
		{
			// loseShakes lets the lose shake fire once. Die is set for that single frame only.
			if(BirdScript.instance.islose == true && loseShakes == 0)
			{
				anim.SetBool("Die",true);
				loseShakes++;
				transform.parent.gameObject.AddComponent<cameraShake>();
			}
			else
			anim.SetBool("Die",false);

			// groundShakes allows at most two shakes while the bird is below the ground line.
			if(BirdScript.instance.transform.position.y < -3.0f && groundShakes <2)
			{
				groundShakes ++;
				transform.parent.gameObject.AddComponent<cameraShake>();
				
			}
			

		
		}

	
		
	}
}
