/*
 * Handles hits on the player's trigger collider. An EnemyPaw contact fades the AttackEffect GUI
 * texture up to half alpha over 0.25 s, then chains BloodEffect to fade it back to zero over 0.5
 * s, and sends PlayerHealthDecrease to the Player-tagged object. A DustBin contact gets a unit
 * impulse along this object's forward. Start finds all three objects by tag and hides the overlay
 * instantly.
 */
using UnityEngine;

public class DetectingAttack : MonoBehaviour 
{
	public GameObject _dogParent;
	GameObject mg_eatGUI;
	GUITexture mgui_attack;
	
	void OnEnable()
	{
	
	}
	
	// Use this for initialization
	void Start() 
	{
		
		_dogParent = GameObject.FindGameObjectWithTag("Player");
		mg_eatGUI = GameObject.FindGameObjectWithTag("EatGUI");
		mgui_attack = GameObject.FindGameObjectWithTag("AttackEffect").GetComponent<GUITexture>();
		
		iTween.FadeTo(mgui_attack.gameObject , iTween.Hash("a" , 0, "time" , 0 , "delay" , 0));
		
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	void OnTriggerEnter(Collider _playerHurt)
	{
			
		if(_playerHurt.gameObject.tag == "EnemyPaw")
		{
			print("Player Getting hurt");
			
			iTween.FadeTo(mgui_attack.gameObject , iTween.Hash("a" ,.5 , 
			"time" , .25f , "delay" , 0 , "easetype" , iTween.EaseType.linear , 
			"OnComplete" , "BloodEffect" , 
			"OnCompleteTarget" , this.gameObject));
			
			_dogParent.SendMessage("PlayerHealthDecrease");
		}
		
		else if(_playerHurt.gameObject.tag == "DustBin")
		{
			_playerHurt.gameObject.GetComponent<Rigidbody>().AddForce(this.gameObject.transform.forward , ForceMode.Impulse);
		}
		
	}
	
	void OnTriggerExit(Collider _eatDone)
	{
	
	}
		
	public void BloodEffect()
	{
		iTween.FadeTo(mgui_attack.gameObject , iTween.Hash("a" ,0 , 
			"time" , .5f , "delay" , 0 , "easetype" , iTween.EaseType.linear));
	}
}
