/*
 * Drives one enemy animal each frame. Within 100 units of the Player-tagged object it wakes its
 * rigidbody and animation, and beyond that it freezes them. While it is neither defeated nor
 * facing a dead player, three 2-unit raycasts (front, left, right) sort hits into walls and the
 * player. A player hit goes to AnimationControl to attack, walls set obstacle flags that
 * CheckCollision steers by, and a clear front falls to PlayerCheck for chasing, roaming or idling.
 * After EnemyAnimals reports defeat, Defeat makes it flee, reports one defeat, then at 40 units
 * respawns in FreeRoam or is destroyed.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour 
{
	/// <summary>
	/// Sibling EnemyAnimals component. Its mb_defeat and mb_hurt flags gate this script's
	/// behaviour, and every animation change goes through it.
	/// </summary>
	EnemyAnimals ms_enemyAnim;
	public GameObject _player;
	float _distFromPlayer;
	float _anglePlayer;
	public float _lookSpeed;
	public float _followSpeed;
	public float _walkSpeed;
	Vector3 _relativePosi;
	public bool mb_blink;
	public bool mb_gainExp;
	public bool mb_cat;
	public bool _walkFree;
	bool mb_shaderChanged;
	bool _defeatMe; // used for free roam mode
	bool _rightObs;
	bool _leftObs;
	bool _frontObs;
	bool _attackAble;
	bool mb_deadAnim;
	bool mb_attackPlayer;
	/// <summary>
	/// Latches the wake-up so the roam or idle start and the component re-enabling run once per
	/// entry into the 100-unit radius; it is cleared when the enemy leaves it.
	/// </summary>
	bool mb_activeDog;
	
	Vector3 _spawnPosition;
	
	Vector3 _playerSide;
	Quaternion rotation;
	
	public Transform _rayCastePosi;
	IEnumerator coroutine;
	
	public SkinnedMeshRenderer mskin_person;
	public Shader mS_shader1;
	public Shader mS_Shader2;
	
	public bool mb_frontAtk;
	public bool mb_leftAtk;
	public bool mb_rightAtk;
	
	AudioSource maudio_atk;
	AudioSource maudio_run;
	
	/// <summary>
	/// Caches audio sources and the player by tag and records the spawn point. It also remembers
	/// the mesh's original shader so a FreeRoam respawn can undo the blink shader swap. It clears
	/// the shared sv_playerAlpha flag, so each enemy's Start resets it.
	/// </summary>
	void Start () 
	{
		maudio_atk = GameObject.FindGameObjectWithTag("AttackSoundEnemy").GetComponent<AudioSource>();
		maudio_run = GameObject.FindGameObjectWithTag("DeathSound").GetComponent<AudioSource>();
		
		mb_leftAtk = false;
		mb_frontAtk = false;
		mb_rightAtk = false;
		
		_lookSpeed = 6f;
		
		coroutine = ChangeWalkDirection(0f);
		mb_attackPlayer = false;
		mb_deadAnim = false;
		
		_spawnPosition = this.transform.position;
		
		
		_defeatMe = false;
		
		_attackAble = false;
		_player = GameObject.FindGameObjectWithTag("Player");
		ms_enemyAnim = this.gameObject.GetComponent<EnemyAnimals>();
		
		mb_gainExp = false; // dont want to give her exps from the start anyone.
		
		StaticVariables.sv_playerAlpha = false;
		mb_shaderChanged = false;
		
		mskin_person = this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		
		mS_shader1 = mskin_person.material.shader;
		mS_Shader2 = Shader.Find("Transparent/Diffuse");
	}

	void Update () 
	{
		
		 
		_rayCastePosi.position = this.transform.position + Vector3.up;
		
		 _distFromPlayer = (_player.transform.position - this.transform.position).magnitude;
		
		if(_distFromPlayer <= 100)
		{
			
			if(!mb_activeDog)
			{
				mb_activeDog = true;
				if(_walkFree)
				{
					EnemyWalkFree();
				}
				
				else
				{
					EnemyIdle();
				}
				
				this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				this.gameObject.GetComponent<EnemyAnimals>().enabled = true;
				this.gameObject.GetComponent<Animation>().enabled = true;
			}
			
			if(!ms_enemyAnim.mb_defeat && !StaticVariables.sv_playerDead)
			{
				
				
				_relativePosi = (_player.transform.position - this.transform.position);
				rotation = Quaternion.LookRotation(_relativePosi);
			
				RaycastHit hit;
				// The front ray treats both Player and PlayerBody as the player, while the side
				// rays react only to PlayerBody. Only Wall-tagged hits count as obstacles; any
				// other hit is handled like no hit.
				if(Physics.Raycast(_rayCastePosi.position, this.transform.forward, out hit, 2f)) 
				{
					if(hit.transform.tag == "Wall" && hit.transform.tag != "Player" && hit.transform.tag != "PlayerBody")
					{
						mb_frontAtk = false;
						_frontObs = true;
					}	
					
					else if(hit.transform.tag == "PlayerBody" || hit.transform.tag == "Player")
					{
						
						mb_frontAtk = true;
						AnimationControl();
						
					}
					
					else
					{
						PlayerCheck();
						mb_frontAtk = false;
						_frontObs = false;
					}
					
				}
				
				else
				{
					PlayerCheck();
					mb_frontAtk = false;
					
				}//imp end of raycast checks
				
				if(Physics.Raycast(_rayCastePosi.position, - this.transform.right, out hit, 2f)) 
				{
					if(hit.transform.tag == "Wall" && hit.transform.tag != "Player" && hit.transform.tag != "PlayerBody")
					{
						mb_leftAtk = false;
						_leftObs = true;
					}		
					
					else if(hit.transform.tag == "PlayerBody")
					{
						mb_leftAtk = true;
						AnimationControl();
						
					}
					
					else
					{
						mb_leftAtk = false;
						_leftObs = false;
					}
				}
				else
				{
					mb_leftAtk = false;
					_leftObs = false;
				}
				
				if(Physics.Raycast(_rayCastePosi.position, this.transform.right, out hit, 2f)) 
				{
					if(hit.transform.tag == "Wall" && hit.transform.tag != "Player" && hit.transform.tag != "PlayerBody")
					{
						mb_rightAtk = false;
						_rightObs = true;
					}	
					
					else if(hit.transform.tag == "PlayerBody")
					{
						mb_rightAtk = true;
						AnimationControl();
						
					}
					
					else
					{
						mb_rightAtk = false;
						_rightObs = false;
					}
				}
				else
				{
					mb_rightAtk = false;
					_rightObs = false;
				}
				
				
				CheckCollision();
				
			}
			
			else if(ms_enemyAnim.mb_defeat)
			{
				Defeat();
			}
			
			else if(StaticVariables.sv_playerDead && !mb_deadAnim)
			{
				
				AnimationControl();
			}
		}
		
		else if(!this.GetComponent<Rigidbody>().isKinematic)
		{
			this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			this.gameObject.GetComponent<EnemyAnimals>().enabled = false;
			this.gameObject.GetComponent<Animation>().enabled = false;
			mb_activeDog = false;
		}
	}//end of update function
	
	/// <summary>
	/// Attacks only while the player is alive and sv_playerAlpha is off. It eases toward the stored
	/// facing and, unless mb_hurt is set, reports the attack, shows the health bar, starts the
	/// attack sound if it is silent and switches to Attack. With the player dead it idles and sets
	/// mb_deadAnim. Every path ends by setting b_attackMode.
	/// </summary>
	void AnimationControl()
	{
		if(!StaticVariables.sv_playerDead && !StaticVariables.sv_playerAlpha)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
			if(!ms_enemyAnim.mb_hurt)
			{
				
				_player.GetComponent<CharacterControllerScript>().BeingAttacked(this.gameObject);
				ms_enemyAnim.HealthBarDisplayBar();
				
				if(!maudio_atk.isPlaying)
				{
					maudio_atk.Play();
				}
				
				ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Attack);
			}
		}
		
		else if(StaticVariables.sv_playerDead)
		{
			ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
			mb_deadAnim = true;
		}
		
		_attackAble = true;
		_frontObs = false;
		
		
		CharacterControllerScript.Instance.b_attackMode = true;
	}
	
	/// <summary>
	/// Called every frame while defeated. It stops the attack audio, starts the run sound, clears
	/// the player's attack mode, blinks if mb_blink is set, and flees straight away from the player
	/// at follow speed on the y = 0 plane.
	/// </summary>
	void Defeat()
	{
		mb_attackPlayer = false;
		if(maudio_atk.isPlaying)
		{
			maudio_atk.Stop();
		}
		
		if(!maudio_run.isPlaying)
		{
			maudio_run.Play();
		}
		
		
		CharacterControllerScript.Instance.b_attackMode = false;
		
		if(mb_blink)
		{
			if(!mb_shaderChanged)
			{
				mskin_person.material.shader = Shader.Find("Transparent/Diffuse");
				mb_shaderChanged = true;
			}
			
			// PingPong bounces between 0 and 1 over time, e.g. Time.time 1.3 gives 0.7. Lerping by
			// deltaTime*10 eases the alpha toward that value instead of jumping.
			float alpha = Mathf.PingPong(Time.time, 1);
			mskin_person.material.color = Color.Lerp(mskin_person.material.color, new Color(mskin_person.material.color.r, mskin_person.material.color.g, mskin_person.material.color.b, alpha), Time.deltaTime * 10);
		}
		
		ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Running);
		
		_relativePosi = this.transform.position - _player.transform.position;
		rotation = Quaternion.LookRotation(_relativePosi); 
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
			
		transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
		this.transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		
		if(!mb_gainExp) // ensuring only once code would be executed.
		{
			mb_gainExp = true;
			
			// Cats and dogs report different events. The receiver depends on the mode:
			// GamePlayManager in FreeRoam, GameLevelManager otherwise.
			if(!mb_cat)
			{
				if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					print("Dog FreeRoam");
					GamePlayManager.Instance.IncreaseLevelUpValue("DogDefeated");
				}
				
				else
				{
					print("Dog Level");
					GameLevelManager.s_gameLevelManager.InGameManager("DogDefeated");
				}
					
			}
			
			else
			{
				if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					GamePlayManager.Instance.IncreaseLevelUpValue("CatDefeated");
				}
				
				else
				{
					GameLevelManager.s_gameLevelManager.InGameManager("CatDefeated");
				}
			}
		}
		
		if(_distFromPlayer >= 40 )
		{
			
			if(maudio_run.isPlaying)
			{
				maudio_run.Stop();
			}
			
			// FreeRoam recycles the enemy. It returns to spawn with its original shader, full
			// health and the Idle animation, with the defeat and exp flags cleared, so it can be
			// defeated again.
			if(StaticVariables.sv_selectedGameMode == "FreeRoam")
			{
				mb_gainExp = false; // resetting so that we can give exp.
				transform.position = new Vector3(_spawnPosition.x, _spawnPosition.y, _spawnPosition.z);
				_defeatMe = false;
				
				mb_shaderChanged = false; mskin_person.material.shader = mS_shader1;
				ms_enemyAnim.mb_defeat = false;
				ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
				ms_enemyAnim.ResetHealth();
			}
			
			else
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Steers around walls using the obstacle flags. With a front wall plus a side wall, it turns
	/// toward -right when the player is on its right (local x &gt; 0), toward +right when the
	/// player is on its left, and not at all at x = 0. A front wall alone turns it away from the
	/// player and moves it forward.
	/// </summary>
	void CheckCollision()
	{
		if(_frontObs && _rightObs)
		{
			_playerSide = transform.InverseTransformPoint(_player.transform.position);
			if(_playerSide.x > 0)
			{
				LeftMove();
			}
			
			else if(_playerSide.x < 0)
			{
				RightMove();
			}
		}
		
		else if(_frontObs && _leftObs)
		{
			_playerSide = transform.InverseTransformPoint(_player.transform.position);
			if(_playerSide.x > 0)
			{
				LeftMove();
			}
			
			else if(_playerSide.x < 0)
			{
				RightMove();
			}
		}
		
		else if(_frontObs)
		{
			_relativePosi = this.transform.position - _player.transform.position;
			Quaternion rotFront = Quaternion.LookRotation(_relativePosi); 
			transform.rotation = Quaternion.Slerp(transform.rotation, rotFront, Time.deltaTime * _lookSpeed);
			this.transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		}
	}
	
	void Move()
	{
		this.transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
	}
	
	/// <summary>
	/// The target is recomputed from the current right vector on every call, so repeated calls keep
	/// turning. At 60 fps with _lookSpeed 6, each call covers about a tenth of the remaining 90
	/// degrees.
	/// </summary>
	void LeftMove()
	{
		Quaternion rotFront = Quaternion.LookRotation(-transform.right); 
		transform.rotation = Quaternion.Slerp(transform.rotation, rotFront, Time.deltaTime * _lookSpeed);
	}
	
	void RightMove()
	{
		Quaternion rotFront = Quaternion.LookRotation(transform.right); 
		transform.rotation = Quaternion.Slerp(transform.rotation, rotFront, Time.deltaTime * _lookSpeed);
	}
	
	/// <summary>
	/// Chases when the player is more than 3 and at most 20 units away and sv_playerAlpha is off;
	/// at 10 units, for example, it runs toward the player. Otherwise a roaming enemy keeps walking
	/// at _walkSpeed, and a non-roaming one beyond 20 units idles. At 3 units or closer, a
	/// non-roaming enemy does nothing here.
	/// </summary>
	void PlayerCheck()
	{
		_frontObs = false;
		
		
		if((_distFromPlayer <= 20 && _distFromPlayer > 3) && !StaticVariables.sv_playerAlpha)
		{
			mb_attackPlayer = true;
			StopCoroutine(coroutine);
			// Clearing _walkFree also ends roaming, since ChangeWalkDirection restarts itself only
			// while it is true.
			_walkFree = false;
			
			ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Running);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
			this.transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		}
		
		else if(_walkFree)
		{
			this.transform.Translate(Vector3.forward * Time.deltaTime * _walkSpeed);
		
		}
		
		else if(_distFromPlayer > 20 && !_walkFree) // when is he out of player's attack radius
		{
			ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
		}
	}
	
	public void EnemyIdle()
	{
		ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
	}
	
	public void EnemyWalkFree()
	{
		ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Walking);
		StartCoroutine(ChangeWalkDirection(1));
	}
	
	/// <summary>
	/// Random.Range(0, 2) on ints returns 0 or 1, so each turn is a 10-degree left or right yaw
	/// eased over 2 seconds. The coroutine reschedules itself a second later while the player lives
	/// and _walkFree holds; otherwise it stops every iTween on this object.
	/// </summary>
	IEnumerator ChangeWalkDirection(float _wait)
	{
		yield return new WaitForSeconds(_wait);
		if(Random.Range(0, 2) == 1)
		{
			iTween.RotateAdd(this.gameObject, iTween.Hash("name" , "RotateRight" , "y", 10 , "time" , 2, "delay" , 0 , "easetype", iTween.EaseType.easeInOutSine));
		}

		else
		{
			iTween.RotateAdd(this.gameObject, iTween.Hash("name" , "RotateLeft" ,  "y", -10 , "time" , 2, "delay" , 0 , "easetype", iTween.EaseType.easeInOutSine));
		}
		
		if(!StaticVariables.sv_playerDead && _walkFree)
		StartCoroutine(ChangeWalkDirection(1));
		
		else
		iTween.Stop(this.gameObject);
		
	}
	

}
