/*
 * Drives the MoveUIBase of every direct child together. OnEnable collects them and calls Reverse
 * on each. MoveInGUI calls CallStart, and MoveOutGUI calls Reverse. Every child must carry a
 * MoveUIBase.
 */
using UnityEngine;

public class UIparent : MonoBehaviour {

	public MoveUIBase[] _moveGUI;


	void Awake() {

	}

	void OnEnable() {
		// Rebuilt on each enable. MoveInGUI and MoveOutGUI loop over the current childCount, so it
		// must match the array length.
		_moveGUI = new MoveUIBase[transform.childCount];


		for(int i =0; i < transform.childCount; i++) {


			_moveGUI[i] = transform.GetChild(i).GetComponent<MoveUIBase>();
			_moveGUI[i].Reverse();
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}

	public void MoveInGUI() {
		for(int i =0; i < transform.childCount; i++) {


			_moveGUI[i].CallStart();
		}
	}

	public void MoveOutGUI() {
		for(int i =0; i < transform.childCount; i++) {

		
			_moveGUI[i].Reverse();
		}
	}

}
