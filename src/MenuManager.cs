/*
 * Publishes the active menu through s_menuControl and holds the settings panel, the store panel, a
 * dog object and a particle emitter. SettingsDogPiss waits, plays the dog's animation and turns
 * the emitter on. It then starts SettingsStopDogPiss, which turns the emitter off three seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

	public static MenuManager s_menuControl;

	public GameObject _setDog;
	public UIparent s_settingsUI; 
	public UIparent s_storeUI;

	public ParticleEmitter mp_pissEffect;

	void OnEnable ()
	{
		// The first enabled instance claims the static. Disabling any instance clears it.
		if(s_menuControl == null) {
			s_menuControl = this;
		}
	}

	void OnDisable() {
		if(s_menuControl != null) {
			s_menuControl = null;
		}

	}

	void Start() {


	}

	void Update() {


	}

	public void Settings() {

	}

	IEnumerator SettingsDogPiss(float _piss) {

		yield return new WaitForSeconds(_piss);

		_setDog.GetComponent<Animation>().Play();
		mp_pissEffect.emit = true;
		// The effect always lasts 3 seconds, whatever delay was passed in.
		StartCoroutine(SettingsStopDogPiss(3f));

	}

	IEnumerator SettingsStopDogPiss(float _stopPiss) {

		yield return new WaitForSeconds(_stopPiss);
		mp_pissEffect.emit = false;

	}

 

}
