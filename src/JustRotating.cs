/*
 * Spins its object about its local up axis at 100 degrees per second.
 */
using UnityEngine;

public class JustRotating : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		transform.Rotate (Vector3.up, Time.deltaTime*100);
	}
}
