using UnityEngine;

public class background : MonoBehaviour {
	
	Animator anim;
	int t;
	float time;
	int t2;


	
	void Start () 
	{
		
		anim = GetComponent<Animator>();
	}
	

	void Update () 
	{
		if(BirdScript.instance != null)
		{
			// t lets the lose shake fire once. Die is set for that single frame only.
			if(BirdScript.instance.islose == true && t == 0)
			{
				anim.SetBool("Die",true);
				t++;
				transform.parent.gameObject.AddComponent<cameraShake>();
			}
			else
			anim.SetBool("Die",false);

			// t2 allows at most two shakes while the bird is below the ground line.
			if(BirdScript.instance.transform.position.y < -3.0f && t2 <2)
			{
				t2 ++;
				transform.parent.gameObject.AddComponent<cameraShake>();
				
			}
			

		
		}

	
		
	}
}
