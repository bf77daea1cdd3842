using UnityEngine;

public class AttackDetectionPerson : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider _dog)
	{
		// Only colliders tagged PlayerPaw count. Needs a HumanBeingAI on this object or a parent.
		if(_dog.gameObject.tag=="PlayerPaw")
		{
			gameObject.GetComponentInParent<HumanBeingAI>().Attacked();
		}
	}
}
