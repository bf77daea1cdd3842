/*
 * Grows a GUITexture bar to show experience. Start sizes the bar and its frame to the screen from
 * a 1280x800 layout, records the full bar width, then empties the bar. Setting mb_gainedExp starts
 * one fill animation on the next Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//this class is used to change the level bar according to the experience gained
public class LevelManager : MonoBehaviour {
	public 	GUITexture		_levelBar, _levelBarFrame;
	[HideInInspector]
	public	float			_levelBarFull, _progValue, _expPercentage, _expAdder;
	public	float			_expGain;
	private	float 			GUIPageWidth = 1280, GUIPageHeight = 800;
	public	bool			mb_gainedExp;
	void Start () {
		GuiTextureSizer(_levelBar);
		GuiTextureSizer(_levelBarFrame);
		_levelBarFull = _levelBar.pixelInset.width;
		_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x, _levelBar.pixelInset.y, 0, _levelBar.pixelInset.height);
	}

	void Update () {
		if(mb_gainedExp){
			ExperienceGain();
		}
	}
	//EVery time the player gains experience the level bar is updated
	void ExperienceGain(){
		// The target is _expGain out of 1000 as a share of the full width. For example, a full
		// width of 400 and a gain of 250 give 25%, so the bar grows by 100 pixels.
		_expPercentage = (_expGain/1000)*100;
		_progValue = ((_levelBarFull/100)*_expPercentage);
		mb_gainedExp = false;
		_expAdder = 0;
		StartCoroutine(LevelBar(0.01f));
	}
	
	/// <summary>
	/// Restarts itself every 0.01 s, adding 0.1 pixel each time, until _expAdder passes _progValue.
	/// Growth adds to the current width. If the width goes past full, the bar resets to 0 and keeps
	/// filling.
	/// </summary>
	IEnumerator LevelBar(float _incTime){
		yield return new WaitForSeconds (_incTime);
		if(_levelBar.pixelInset.width <= (_levelBarFull)){
			if(_expAdder <=_progValue){
				_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x, _levelBar.pixelInset.y, _levelBar.pixelInset.width+0.1f, _levelBar.pixelInset.height);
				_expAdder = _expAdder+0.1f;
				StartCoroutine(LevelBar(0.01f));
			}
		}else{
			_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x, _levelBar.pixelInset.y, 0, _levelBar.pixelInset.height);
			if(_expAdder <=_progValue){
				_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x, _levelBar.pixelInset.y, _levelBar.pixelInset.width+0.1f, _levelBar.pixelInset.height);
				_expAdder = _expAdder+0.1f;
				StartCoroutine(LevelBar(0.01f));
			}
		}
	}
	
	void GuiTextureSizer(GUITexture GUITextureName) {
		// Scales the texture size from the 1280x800 layout to the screen. For example, a
		// 256-pixel-wide texture on a 1920-pixel-wide screen gets 1920 × 256/1280 = 384 pixels.
		GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width * (GUITextureName.texture.width / GUIPageWidth), Screen.height * (GUITextureName.texture.height / GUIPageHeight));
	}
}
