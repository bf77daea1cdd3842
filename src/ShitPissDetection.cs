/*
 * Tracks which mess trigger the player's collider is inside, scores the action on request, and
 * moves that trigger to a new spot. The trigger callbacks set mb_shitTrig, mb_pissTrig and
 * mb_standTrig and remember the touched object in _messPoint. ShitCheck and PissCheck are public
 * and are not called here; DogStandingCheck also runs on entering a StandOnPlace trigger. Each
 * check moves _messPoint to a child of a location area. It then reports "Shat", "Pissed" or
 * "Stand": to GamePlayManager in "FreeRoam" mode, or to GameLevelManager otherwise.
 */
using UnityEngine;

public class ShitPissDetection : MonoBehaviour {

	public GameObject _messPoint;

	public bool mb_shitTrig;
	public bool mb_pissTrig;
	public bool mb_standTrig;

	public Transform mt_pissLocArea;
	public Transform mt_shitLocArea;

	private Transform[] mt_pissChild;
	private Transform[] mt_shitChild;

	// Use this for initialization
	void Start () {
		mt_pissLocArea = GameObject.FindGameObjectWithTag("PissLocArea").transform;
		mt_shitLocArea = GameObject.FindGameObjectWithTag("ShitLocArea").transform;

		// Each area may have at most five children, or the index runs past the array. Fewer than
		// four children leaves null slots that the random pick can hit.
		mt_pissChild = new Transform[5];
		mt_shitChild = new Transform[5];

		mb_shitTrig = false;
		mb_pissTrig = false;
		mb_standTrig =false;

		int i=0;
		// Enumerating a Transform yields its direct children in order.
		foreach(Transform _t in mt_pissLocArea) {
			mt_pissChild[i] = _t;
			i++;
		}

		i=0;
		foreach(Transform _t in mt_shitLocArea) {
			mt_shitChild[i] = _t;
			i++;
		}

	}

	void Update() {
	}

	void OnTriggerEnter(Collider _messUp) {

		// One collider has one tag, so it sets at most one of the shit and piss flags.
		// StandOnPlace is checked separately.
		if(_messUp.gameObject.tag == "ShittingTrig") {
			_messPoint = _messUp.gameObject;
			mb_shitTrig = true;
		}else if(_messUp.gameObject.tag == "PissingTrig") {
			_messPoint = _messUp.gameObject;
			mb_pissTrig = true;
		}

		if(_messUp.gameObject.tag == "StandOnPlace") {
			_messPoint = _messUp.gameObject;
			mb_standTrig = true;
			DogStandingCheck();

			Debug.Log("Tag Stand On Place");

		}

	}

	void OnTriggerStay(Collider _messUp) {

		if(_messUp.gameObject.tag == "ShittingTrig") {
			mb_shitTrig = true;
			Debug.Log("Tag Shit");
		}else if(_messUp.gameObject.tag == "PissingTrig") {
			mb_pissTrig = true;
		}
		
		if(_messUp.gameObject.tag == "StandOnPlace") {
			Debug.Log("Tag Stand On Place");
		}

		
	}

	void OnTriggerExit(Collider _messUp) {

		if(_messUp.gameObject.tag == "ShittingTrig") {
			mb_shitTrig = false;
		}else if(_messUp.gameObject.tag == "PissingTrig") {
			mb_pissTrig = false;
		}
		
		if(_messUp.gameObject.tag == "StandOnPlace") {
			mb_standTrig = true;
			Debug.Log("Tag Stand On Place");
		}
	
	}

	public void ShitCheck() {
		if(mb_shitTrig) {

			// Random.Range with ints excludes the max, so only children 0 to 3 are picked and a
			// fifth child is never chosen.
			_messPoint.transform.position = mt_shitChild[Random.Range(0,4)].position;
			print("Just Shat");
			if(StaticVariables.sv_selectedGameMode == "FreeRoam") {
				GamePlayManager.Instance.IncreaseLevelUpValue("Shat");
			}
			else {
				GameLevelManager.s_gameLevelManager.InGameManager("Shat");
			}
		}
	}

	public void PissCheck() {
		if(mb_pissTrig) {
			
			_messPoint.transform.position = mt_pissChild[Random.Range(0,4)].position;
			print("Just Pissed");
			if(StaticVariables.sv_selectedGameMode == "FreeRoam") {
				GamePlayManager.Instance.IncreaseLevelUpValue("Pissed");
			}
			else {
				GameLevelManager.s_gameLevelManager.InGameManager("Pissed");
			}
		}
	}

	public void DogStandingCheck() {
		if(mb_standTrig) {

			// The stand trigger is also moved to one of the piss-area children.
			_messPoint.transform.position = mt_pissChild[Random.Range(0,4)].position;
			print("Just Pissed");
			if(StaticVariables.sv_selectedGameMode == "FreeRoam") {
				GamePlayManager.Instance.IncreaseLevelUpValue("Stand");
			}
			else {
				GameLevelManager.s_gameLevelManager.InGameManager("Stand");
			}
		}
	}
		
}
