/*
 * Scrolls this object sideways by dragging. Touch or mouse movement accumulates into a target x,
 * which is clamped, and the object eases toward it each frame. Start sets
 * StaticVariables.sv_forMobile to true, so the touch branch is the one that runs.
 */
using UnityEngine;
 

public class SwipeScript : MonoBehaviour {


	GameObject _target;
	public float _min;
	public float _max;

	Vector3 _targetVal;

	public static bool mb_cantSwipe;


	// Use this for initialization
	void Start () {
		_target = this.gameObject;
		_targetVal = transform.position;
		// The target starts at _min, so the object eases there from its placed x.
		_targetVal.x = _min;


		StaticVariables.sv_forMobile = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(StaticVariables.sv_forMobile) {
			Touch[] myTouches = Input.touches; // get All touches

			foreach (Touch touch in myTouches)
			{
				if (touch.phase == TouchPhase.Began)
				{
				}

				if (touch.phase == TouchPhase.Moved)
				{
					// The return leaves Update entirely and skips the clamp and lerp. While
					// mb_cantSwipe is set, the object freezes where it is.
					if(mb_cantSwipe) {
						return;
					}

					// Delta in pixels times deltaTime times 5. For example, a 20 px move in a 1/60
					// s frame adds about 1.67 to the target.
					_targetVal.x += touch.deltaPosition.x * Time.deltaTime * 5f;
				}

				if (touch.phase == TouchPhase.Ended)
				{
				}
			}
		}
		else {
			if (Input.GetMouseButtonDown(0))
			{
			}

			// for Single Left and right movement

			if (Input.GetMouseButton(0))
			{
				if(mb_cantSwipe) {
					return;
				}

				_targetVal.x += Input.GetAxis("Mouse X") * Time.deltaTime * 2f;
			}



			if (Input.GetMouseButtonUp(0))
			{

			}
		}

		// Clamp takes _max as the lower bound and _min as the upper, so _max must not exceed _min.
		// For example, _min 0 and _max -10 allow -10 to 0.
		_targetVal.x = Mathf.Clamp(_targetVal.x, _max, _min);

		// Moves about 4 times deltaTime of the remaining gap per frame, roughly 6.7% at 60 fps,
		// which gives the slide its easing.
		transform.position = Vector3.Lerp(transform.position, _targetVal, Time.deltaTime * 4f);
		
	}
}
