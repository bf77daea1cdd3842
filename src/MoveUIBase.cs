using UnityEngine;

/// <summary>
/// One GUI element of a UIparent panel: CallStart slides it to its on-screen position and Reverse to
/// its off-screen one, both set in the inspector.
/// </summary>
public class MoveUIBase : MonoBehaviour {

	public Vector3 mv_onScreen;
	public Vector3 mv_offScreen;
	public float mf_time = 0.5f;

	public void CallStart() {
		SlideTo(mv_onScreen);
	}

	public void Reverse() {
		SlideTo(mv_offScreen);
	}

	void SlideTo(Vector3 _posi) {
		iTween.MoveTo(gameObject, iTween.Hash("x", _posi.x, "y", _posi.y, "z", _posi.z, "time", mf_time, "delay", 0, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
	}
}
