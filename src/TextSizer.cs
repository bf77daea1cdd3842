using UnityEngine;

public class TextSizer : MonoBehaviour {

	public GUIText[] Texts;

	int TextValue;
	public int Value;


	void Awake()
	{
		TextValue = Screen.width;
	}

	// Use this for initialization
	void Start () {

		for(int i =0; i <Texts.Length; i++)
		{
			// Integer division: a width of 1280 and a Value of 40 give size 32. A Value of 0
			// throws DivideByZeroException.
			Texts[i].fontSize = TextValue/Value;
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
