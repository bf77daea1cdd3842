using UnityEngine;

public class BackGroundLoad : MonoBehaviour {

	public float height;
	public float width;
	// Use this for initialization
	void Start () 
	{
		// orthographicSize is half the view height. For example, 5 at 1920x1080 gives 10 by 17.78.
		height = Camera.main.orthographicSize * 2.0f;
		width = height * Screen.width / Screen.height;
		Resize ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Resize()
	{
		transform.localScale = new Vector3 (width, height, 1);
	}
}
