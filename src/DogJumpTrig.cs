using UnityEngine;

/// <summary>
/// Player trigger for jumping; entering it currently changes nothing.
/// </summary>
public class DogJumpTrig : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter(Collider _dogJump)
	{
		if(_dogJump.gameObject.tag == "Player")
		{
		}
	}
}
