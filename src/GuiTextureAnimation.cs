/*
 * Plays a flipbook on the GUITexture of _target by assigning each texture of _loading in turn,
 * delay seconds apart. With loopAnim set, the sequence starts by itself in Start and restarts
 * after the last frame. Otherwise SplashNow must be called, and it plays the sequence once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuiTextureAnimation : MonoBehaviour {

	public GameObject _target;
	public Texture[] _loading;
	public bool loopAnim;
	public float delay = 0.1f;
	
	void Start(){
		if(loopAnim){
			SplashNow();
		}
	}
	
	public void SplashNow()
	{
		// A one-shot splash first centres this object's own GUITexture on its anchor: a 200 by 100
		// inset moves to x -100, y -50.
		if(!loopAnim){
            Rect ImagePosition;
            ImagePosition = GetComponent<GUITexture>().pixelInset;
            ImagePosition.x = -(ImagePosition.width / 2);
            ImagePosition.y = -(ImagePosition.height / 2);
            GetComponent<GUITexture>().pixelInset = ImagePosition;
        }
		StartCoroutine("ChangeTexture");
	}
	
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so frames stop advancing while time is frozen.
	/// </summary>
	IEnumerator ChangeTexture (){
		for(int i=0;i<_loading.Length;i++)
		{
           _target.GetComponent<GUITexture>().texture = _loading[i];
		   yield return new WaitForSeconds (delay);
		}
		
		if(loopAnim){
			StartCoroutine("ChangeTexture");
		}
	}
}
