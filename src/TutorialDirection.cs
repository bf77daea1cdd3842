/*
 * Turns this object to point the player at the next tutorial goal. It points at the StandOnPlace
 * spot until the pee target is met, then at the ShittingTrig spot until the poop target is met,
 * then deactivates itself. The targets are copied from GameLevelManager at Start, and progress is
 * read live each frame.
 */
using UnityEngine;

public class TutorialDirection : MonoBehaviour {


	public Transform mt_pissLocation;
	public Transform mt_shitLocation;

	public int mi_pissNumber;
	public int mi_shitNumber;

	public bool mb_pissDone;

	// Use this for initialization
	void Start () {

		mt_pissLocation = GameObject.FindGameObjectWithTag("StandOnPlace").transform;
		mt_shitLocation = GameObject.FindGameObjectWithTag("ShittingTrig").transform;

		mi_pissNumber = GameLevelManager.s_gameLevelManager.mi_pissLoc;
		mi_shitNumber = GameLevelManager.s_gameLevelManager.mi_shitLoc;
	}
	
	void Update () {
		DirectionTutorial();
	}

	void DirectionTutorial() {

		// For example, a pee target of 2 with 1 done leaves 1, which is greater than 0, so it
		// keeps pointing at the pee spot.
		if(mi_pissNumber - GameLevelManager.s_gameLevelManager.mi_curPiss > 0 && mb_pissDone == false) {
		
			Quaternion TargetRotation= Quaternion.LookRotation(mt_pissLocation.position - this.gameObject.transform.position);
			// Slerp clamps t to 1, so frames longer than 0.04 s snap straight to the target
			// rotation.
			this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, TargetRotation, Time.deltaTime*25);
		}
		else if(mi_pissNumber - GameLevelManager.s_gameLevelManager.mi_curPiss <= 0 && mb_pissDone == false) {
			// This branch uses one frame to latch mb_pissDone. The pee phase never comes back,
			// even if the counts change.
			mb_pissDone = true;
		}
		else if(mi_shitNumber - GameLevelManager.s_gameLevelManager.mi_curShit > 0 && mb_pissDone == true) {
			Quaternion TargetRotation= Quaternion.LookRotation(mt_shitLocation.position - this.gameObject.transform.position);
			this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, TargetRotation, Time.deltaTime*25);
		}
		else 
		{
			// Once inactive, Update stops running, so the pointer cannot reactivate itself.
			this.gameObject.SetActive(false);
		}
	
	}

}
