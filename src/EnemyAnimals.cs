/*
 * Holds an enemy's animation clips, state and health. ChangeAnimation maps each state to a clip
 * and crossfades to it. A PlayerPaw trigger lowers health, starts a one-second hurt window with
 * the GotHit clip and redraws the health bar. Once health has reached zero, the next hit sets
 * mb_defeat, which EnemyAI polls.
 */
using UnityEngine;
using System.Collections;

public class EnemyAnimals : Animals 
{
	public AnimationClip WalkAnimation ;
	public AnimationClip RunAnimation;
	public AnimationClip AttackAnimation;
	public AnimationClip IdleAnimation;
	public AnimationClip HitAnimation;
	public AnimationClip Death1Animation;
	public AnimationClip Death2Animation;
	
	float f_speedOfAnimation;
	
	public enum eCHARACTERSTATE
	{
		Idle = 0,
		Walking,
		Running,
		Attack,
		Resting,
		Death,
		GotHit
	}
	
	public Animation m_Animation;
	/// <summary>
	/// Starts as Running, so an early request for Running is ignored by the same-state check.
	/// </summary>
	public eCHARACTERSTATE mCharacterState = eCHARACTERSTATE.Running;
	
	public bool mb_hurt;
	public bool mb_defeat;
	
	public float mf_animalHealth;
	
	public GameObject mg_HealthBar;
	
	void Start()
	{
		mg_HealthBar.SetActive(false); // player will activate it whenever it'll attack
		ResetHealth();
		mb_defeat = false;
		mf_HealthAvaliable = mf_animalHealth;
	}
    void Update()
    {
    }	
	
    public void ChangeAnimation(eCHARACTERSTATE newState)
    {
        if (newState == this.mCharacterState)
            return;
		
		// Fallback clip. Resting has no case, and Attack while mb_hurt keeps this value, so both
		// crossfade to Idle while the state still records the request.
		string _animationName = IdleAnimation.name;
		
        switch (newState)
        {
		 	case (eCHARACTERSTATE.Idle):
		 	 	f_speedOfAnimation = 1f;
		 	 	_animationName = IdleAnimation.name;
                break;

	       case (eCHARACTERSTATE.Attack):
		 	 	f_speedOfAnimation = 1f;
				if(!mb_hurt){_animationName = AttackAnimation.name;}
                break;
			
			case (eCHARACTERSTATE.Death):
		 	 	f_speedOfAnimation = 1f;
				
				if(Random.Range(0,2) == 1)
		 	 		{_animationName = Death1Animation.name;}
				
				else{_animationName = Death2Animation.name;}
		 	 	
                break;
				
			case (eCHARACTERSTATE.Walking):
		 	 	f_speedOfAnimation = 1f;
		 	 	_animationName = WalkAnimation.name;
                break;
				
			case (eCHARACTERSTATE.Running):
		 	 	f_speedOfAnimation = 1f;
		 	 	_animationName = RunAnimation.name;
                break;
			
			case (eCHARACTERSTATE.GotHit):
		 	 	f_speedOfAnimation = 1f;
		 	 	_animationName = HitAnimation.name;
                break;
        }
		
		this.mCharacterState = newState;
        if (m_Animation)
        {
			m_Animation.CrossFade(_animationName);
        }
    }
	
	void HealthDecrease()
	{
		// Health counts down to zero first, and the hit that finds it at zero sets defeat. For
		// example, 3 health survives three hits (3→2→1→0) and the fourth hit defeats.
		if(mf_HealthAvaliable > 0)
		{
			print("HealthDecrease()");
			mf_HealthAvaliable--;
		}
		
		else // dog defeated.
		{
			mg_HealthBar.SetActive(false);
			mb_defeat = true;
		}
		
		HealthBarDisplay();
	}
	
	void OnTriggerEnter(Collider _hitMe)
	{
		if(_hitMe.gameObject.tag == "PlayerPaw")
		{
			
			HealthDecrease();
			print("Player hurt me");
			mb_hurt = true;
			StartCoroutine(HurtState(1));
		}
	}
	
	/// <summary>
	/// mb_hurt stays set for the given seconds, and EnemyAI skips its attack step meanwhile.
	/// </summary>
	IEnumerator HurtState(float hurt)
	{
		ChangeAnimation(eCHARACTERSTATE.GotHit);
		
		yield return new WaitForSeconds(hurt);
		mb_hurt = false;
	}
	
	public void ResetHealth()
	{
		mf_HealthAvaliable = mf_animalHealth;
	}
	
	public void HealthBarDisplay() // Displaying enemy health on its health bar.
	{ 
		// The offset grows as health drops. With 4 max and 1 left, it is 1 - 1/4 = 0.75, sliding
		// the bar texture three quarters along.
		float _temp = 1f - (mf_HealthAvaliable/mf_animalHealth);
		Debug.Log("Health bar -- " + _temp);
		
		if(mg_HealthBar)
		mg_HealthBar.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(_temp, 0f));
	}
	
	public void HealthBarDisplayBar() 
	{
		mg_HealthBar.SetActive(true);
	}
}
