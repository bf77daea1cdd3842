/*
 * Animates the menu dog in step with IntroCamera, which reaches it through the static _dogControl.
 * If the intro was already seen, Start puts the dog at its final pose, snaps the mode boards to
 * local y 0 and runs Alert at once. Otherwise the camera starts the chain by calling GetUp. After
 * 0.5 s the get-up clip plays. After another second the dog walks with a faster clip, turning
 * toward mt_lookAt. WalkNow then triggers Attack, which barks, shakes the title pieces and plays
 * the attack. Finally Alert brings in the main menu and plays the alert clip with a growl.
 */
using UnityEngine;
using System.Collections;

public class IntroDog : MonoBehaviour {
	public		static		IntroDog	_dogControl;
	public 		GameObject	mg_freeRoam, mg_challenges, mg_title, mg_wood, mg_titleD,mg_titleO,mg_titleG;
	public		Transform	mt_lookAt, mt_menuTitle;
	public		Transform	mt_dogFinalPosi;
	public		AnimationClip	anim_lyDown, anim_getUp, anim_Walk, anim_jump, anim_Alert, anim_attack;
	public		Animation	_dogAnim;
	public 		bool		_lookNow;
	public		bool		_walkNow;
	public		float		mf_lookSpeed, mt_walkSpeed, mf_called;
	public		UIparent	s_mainMenuUI;
	public		AudioSource 	maudio_barkIntro, maudio_growl;

	
	void Start () {
		mf_called = 0;
		_walkNow = false;
		_lookNow = false;
		_dogControl = this;
		_dogAnim = gameObject.GetComponent<Animation>();
		if(StaticVariables.mb_introSeen){
			transform.rotation = mt_dogFinalPosi.rotation;
			transform.position = mt_dogFinalPosi.position;
			StartCoroutine(Alert(0));
			iTween.RotateTo(mg_freeRoam.gameObject,iTween.Hash("y", 0,"time", 0,"delay",0,"islocal",true));
			iTween.RotateTo(mg_challenges.gameObject,iTween.Hash("y", 0,"time", 0,"delay",0,"islocal",true));
			iTween.RotateTo(mg_wood.gameObject,iTween.Hash("y", 0,"time", 0,"delay",0,"islocal",true));
		}
	}

	/// <summary>
	/// _walkNow takes precedence over _lookNow. Each frame the dog slerps a deltaTime times
	/// mf_lookSpeed fraction toward the chosen target.
	/// </summary>
	void Update () {
		if(_walkNow){
			var targetDir = mt_lookAt.position - transform.position;
			var targetRotate = Quaternion.LookRotation(targetDir);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotate, Time.deltaTime * mf_lookSpeed);
		}else if(_lookNow){
			var targetDir = mt_menuTitle.position - transform.position;
			var targetRotate = Quaternion.LookRotation(targetDir);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotate, Time.deltaTime * mf_lookSpeed);
		}
	}

	public	void GetUp(){
		StartCoroutine (GetUp (0.5f));
	}

	public	void WalkNow(){
		Attack();
	}

	/// <summary>
	/// Jumps along DogJumpPath at speed 10 and calls Attack when the path ends. The mode boards
	/// start spinning right away through GameMode.
	/// </summary>
	public	void MenuTitleAction(){
		_dogAnim.GetComponent<Animation>().CrossFade(anim_jump.name);
		_walkNow = false;
		_lookNow = true;
		iTween.MoveTo(gameObject, iTween.Hash("name", "DogJumpPath",
		                                      "path", iTweenPath.GetPath("DogJumpPath"),
		                                      "speed",10,
		                                      "easetype", iTween.EaseType.easeOutSine,
		                                      "OnComplete", "Attack",
		                                      "OnCompleteTarget", gameObject));
		StartCoroutine(GameMode(0));
	}

	public void Attack(){
		maudio_barkIntro.Play();
        // The whole title shakes by 0.5 and each letter piece by 2.5 on local z, all for 3 s.
        iTween.ShakeRotation (mg_title, iTween.Hash("z", 0.5f,"time",3,"delay",0,"easetype", iTween.EaseType.linear,"islocal",true));
        iTween.ShakeRotation (mg_titleD, iTween.Hash("z", 2.5f,"time",3,"delay",0,"easetype", iTween.EaseType.linear,"islocal",true));
        iTween.ShakeRotation (mg_titleO, iTween.Hash("z", 2.5f,"time",3,"delay",0,"easetype", iTween.EaseType.linear,"islocal",true));
        iTween.ShakeRotation (mg_titleG, iTween.Hash("z", 2.5f,"time",3,"delay",0,"easetype", iTween.EaseType.linear,"islocal",true));
        _dogAnim.GetComponent<Animation>().CrossFade(anim_attack.name);
        StartCoroutine(Alert(0));
	}
	IEnumerator GameMode(float _delay){
		yield return new WaitForSeconds (_delay);
		// From local y 0, a target of 1440 degrees makes four full turns in one second.
		iTween.RotateTo(mg_freeRoam.gameObject,iTween.Hash("y", 1440,"time", 1,"delay",0,"easetype", iTween.EaseType.easeInOutSine,"islocal",true));
		iTween.RotateTo(mg_challenges.gameObject,iTween.Hash("y", 1440,"time", 1,"delay",0,"easetype", iTween.EaseType.easeInOutSine,"islocal",true));
		iTween.RotateTo(mg_wood.gameObject,iTween.Hash("y", 1440,"time", 1,"delay",0,"easetype", iTween.EaseType.easeInOutSine,"islocal",true));
	}

	public	void GameModetilt(){
	}

	IEnumerator Alert(float _delay){
		// Alert puts the walk clip's speed back to 1, undoing the 1.5 set in GetUpAndLook, before
		// it waits.
		GetComponent<Animation> () [anim_Walk.name].speed = 1;
		yield return new WaitForSeconds (_delay);	
		s_mainMenuUI.MoveInGUI();
		_dogAnim.GetComponent<Animation> ().CrossFade (anim_Alert.name);
		maudio_growl.Play ();
	}

	/// <summary>
	/// This coroutine overload is what the public GetUp() starts, with a 0.5 s delay.
	/// </summary>
	IEnumerator GetUp(float _look){
		yield return new WaitForSeconds (_look);	
		_dogAnim.GetComponent<Animation> ().CrossFade (anim_getUp.name);
		StartCoroutine (GetUpAndLook (1));
	}

	IEnumerator GetUpAndLook(float _look){
		yield return new WaitForSeconds (_look);	
		_walkNow = true;
		GetComponent<Animation> () [anim_Walk.name].speed = 1.5f;
		_dogAnim.GetComponent<Animation> ().CrossFade (anim_Walk.name);
		WalkNow ();
	}

	IEnumerator JumpTo(float _jump){
		_lookNow = true;
		yield return new WaitForSeconds (_jump);
	}
}
