/*
 * Toggles global audio with an on-screen GUITexture button. The static Sound flag is shared by
 * every instance. Each frame, Update sets the button texture from the flag. On mouse release
 * inside Btn_Sound's screen rect, it flips the flag and sets AudioListener.volume to 0 or 1.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public static bool Sound = true;

	public GUITexture Btn_Sound;

	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;
	 


	// Use this for initialization
	void Start () 
	{
		// Shows "on" first even when Sound is false. The first Update corrects it from the flag.
		GetComponent<GUITexture>().texture = Sound_On_Texture;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(Sound)
		{

			GetComponent<GUITexture>().texture = Sound_On_Texture;
		}


		if(!Sound)
		{

			GetComponent<GUITexture>().texture = Sound_Off_Texture;
		}

		if(Input.GetMouseButtonUp(0))
		{
			MouseButtonClick(Input.mousePosition);                                  
 		} 
		                                
	}


	void MouseButtonClick( Vector3 MousePosi)
	{
		// The activeInHierarchy check ignores clicks where a hidden button would be.
		if (Btn_Sound.GetScreenRect().Contains(MousePosi) && Btn_Sound.gameObject.activeInHierarchy) {
			if(Sound) {
				
				Sound = false;
				GetComponent<GUITexture>().texture = Sound_Off_Texture;
				AudioListener.volume = 0;
				print("Sound Off");

			}
			else {
				
				Sound = true;
				GetComponent<GUITexture>().texture = Sound_On_Texture;
				AudioListener.volume = 1;
				print("Sound On");
			}

 
		}
	}
}
