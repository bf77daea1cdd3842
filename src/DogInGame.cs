/*
 * Shows exactly one of five dog models, chosen by matching StaticVariables.sv_selectedDog against
 * "Dog1" to "Dog5". Each branch activates its own dog and deactivates the other four.
 */
using UnityEngine;

public class DogInGame : MonoBehaviour 
{
	
	public GameObject mg_dog1;
	public GameObject mg_dog2;
	public GameObject mg_dog3;
	public GameObject mg_dog4;
	public GameObject mg_dog5;
	
	/// <summary>
	/// Runs on every enable, not just once, so re-enabling picks up a changed selection.
	/// </summary>
	void OnEnable()
	{
		// Comparison is exact string equality, so "dog2" or any other mismatch drops to the final
		// else.
		if(StaticVariables.sv_selectedDog == "Dog1") // stays default for 1st dog.
		{
			Debug.Log("Dog Chosen1: "+ StaticVariables.sv_selectedDog);
			mg_dog1.SetActive(true);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
		
		else if(StaticVariables.sv_selectedDog == "Dog2")
		{
			Debug.Log("Dog Chosen2: "+ StaticVariables.sv_selectedDog);
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(true);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
		
		else if(StaticVariables.sv_selectedDog == "Dog3")
		{
			Debug.Log("Dog Chosen3: "+ StaticVariables.sv_selectedDog);
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(true);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
		
		else if(StaticVariables.sv_selectedDog == "Dog4")
		{
			Debug.Log("Dog Chosen4: "+ StaticVariables.sv_selectedDog);
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(true);
			mg_dog5.SetActive(false);
		}
		
		else if(StaticVariables.sv_selectedDog == "Dog5")
		{
			Debug.Log("Dog Chosen5: "+ StaticVariables.sv_selectedDog);
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(true);
		}
		
		else // imp: in first time no value would be there in dog selection so u have to put this for 1st time.
		{
			// Any unmatched value, including null before a dog was ever chosen, shows dog 1, the
			// same result as "Dog1".
			mg_dog1.SetActive(true);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
