/*
 * Drives a pedestrian that either patrols between its spawn point and an end point or stands
 * still, and flees from the object tagged Player once Attacked sets the attacked flag. Update does
 * all the work. On the first frame after an attack it reports the fright to the manager for the
 * current game mode, plays a scream, can swap to a transparent shader and starts the flee
 * animation, then calls RunAway every frame. Once the player is more than 100 units away, RunAway
 * clears the attack state and either respawns the character (free roam) or destroys it, then
 * returns it to idle or walking.
 */
using UnityEngine;

public class HumanBeingAI : MonoBehaviour {
	public	bool		mb_attacked, mb_walk, mb_resetIdle, mb_blink;
	/// <summary>
	/// mb_callAnim makes the one-time attack reaction run once per attack; mb_moveBack records that
	/// a walker is heading back to its start point.
	/// </summary>
	private bool		mb_callAnim, mb_calledReset, mb_moveBack;
	private GameObject	mg_player;
	private Vector3		mv_relativePosi;
	private Quaternion	mq_rotation;
	public	float		mf_lookSpeed, mf_RunSpeed;
	private	float		_distFromPlayer, _startDist;
	public	SkinnedMeshRenderer mskin_person;
	public	Shader		mS_shader1, mS_Shader2;
	private Vector3		mv_SpawnPosi, mv_startPoint;
	private CharacterAnimator  ms_charAnim;
	public	Transform	mt_endPoint;
	AudioSource			maudio_scream;
	
	void Start () {
		// The tag picks the scream source: the female one for CityZen, the male one for every
		// other tag. These lookups need the tagged scene objects to exist when Start runs.
		if(gameObject.tag == "CityZen"){
			maudio_scream = GameObject.FindGameObjectWithTag("FemaleScream").GetComponent<AudioSource>();
		}
		else{
			maudio_scream = GameObject.FindGameObjectWithTag("MaleScream").GetComponent<AudioSource>();
		}
		mskin_person = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		ms_charAnim = gameObject.GetComponent<CharacterAnimator>();
		// The original shader is kept so RunAway can restore it after the transparent blinking
		// shader was applied.
		mS_shader1 = mskin_person.material.shader;
		mS_Shader2 = Shader.Find("Transparent/Diffuse");
		mb_attacked = false;
		mb_callAnim = false;
		mb_moveBack = false;
		mg_player = GameObject.FindGameObjectWithTag("Player");
		mv_startPoint = transform.position;
		mv_SpawnPosi = transform.position;
		// The walk flag comes from CharacterAnimator. Only walkers need mt_endPoint, and only for
		// them is _startDist computed; WalkingHuman uses it as the distance at which to turn back.
		mb_walk = ms_charAnim.walk;
		if(mb_walk){
			Vector3 pointB = mt_endPoint.position;
			_startDist = Vector3.Distance (mv_startPoint, pointB);
		}
	}
	
	void Update () {
		if(mb_attacked){//If Humans has been attacked
            // mb_callAnim is cleared again in RunAway once the player is out of range, so a later
            // attack repeats the scream and report.
            if (!mb_callAnim){
				if(StaticVariables.sv_selectedGameMode == "FreeRoam"){
					GamePlayManager.Instance.IncreaseLevelUpValue("HumanFrightened");
				}else{
					GameLevelManager.s_gameLevelManager.InGameManager("HumanFrightened");
				}
				if(mb_blink){
					mskin_person.material.shader = Shader.Find("Transparent/Diffuse");
				}
				maudio_scream.Play();
				mb_callAnim = true;
				ms_charAnim.HumanBeingAICall();
			}
			RunAway();
        } 
		// Patrolling pauses while attacked, and RunAway also clears mb_walk; it is reread from the
		// animator only on a walking reset.
		if(mb_walk && !mb_attacked){
			WalkingHuman();
		}
	}

	public void Attacked(){
		mb_attacked = true;
	}
	private void RunAway(){//When the character has been atted
		_distFromPlayer = (mg_player.transform.position - transform.position).magnitude;
		mb_walk = false;
		if(_distFromPlayer <= 100){//if the distance fromplayer is within 100meters
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX
			 | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			// The look direction points from the player to the character, so moving forward
			// carries it away. For example, player at (0,0,0) and character at (10,0,0) gives a +X
			// heading.
			mv_relativePosi = (transform.position - mg_player.transform.position);
			mq_rotation = Quaternion.LookRotation(mv_relativePosi);
			transform.rotation = Quaternion.Slerp(transform.rotation, mq_rotation, Time.deltaTime * mf_lookSpeed);
            if (gameObject.name == "FemaleChar"){
                transform.position = new Vector3(transform.position.x, 2.5f, transform.position.z);
            }else{
                transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
            }
			transform.Translate (Vector3.forward * Time.deltaTime * mf_RunSpeed);
			// PingPong swings between 0 and 1 and back every two seconds. The colour's alpha eases
			// toward it, which only shows under the transparent shader.
			float flash = Mathf.PingPong (Time.time, 1f);
			if(mb_blink){
				mskin_person.material.color = Color.Lerp (mskin_person.material.color, new Color(mskin_person.material.color.r, mskin_person.material.color.g, mskin_person.material.color.b, flash), Time.deltaTime*10);
			}
		}else{
			// Out of range: clearing both flags lets the next Attacked call start the whole
			// reaction again.
			mb_callAnim = false;
			mb_attacked = false;
			if(!mb_calledReset){
				mb_calledReset = true;
				mskin_person.material.shader = mS_shader1;
				if(StaticVariables.sv_selectedGameMode == "FreeRoam"){
				    transform.position = mv_SpawnPosi;
					GetComponent<Rigidbody>().velocity = Vector3.zero;
				}else{
					// Destroy takes effect after the current frame, so the reset steps below still
					// run on this object.
					Destroy(gameObject);
				}
				// mb_resetIdle picks the reset. Idle freezes only Y position and the rotations.
				// Otherwise the walk animation restarts and mb_walk is reread so patrolling
				// resumes.
				if(mb_resetIdle){
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX
					 | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
					mb_calledReset = false;
                	ms_charAnim.ResetAnimatorIdle();
				}else{
					mb_calledReset = false;
					ms_charAnim.ResetAnimatorWalk();
					mb_walk = ms_charAnim.walk;
				}
			}
		}
	}

	/// <summary>
	/// Patrols back and forth at mf_RunSpeed minus 7. It heads to the end point until within 2
	/// units, then walks back toward the start until its distance from the end point reaches
	/// _startDist, then flips again. For example, with a start 20 units from the end, it turns at 2
	/// units and again at 20.
	/// </summary>
	public void WalkingHuman(){
		if(Vector3.Distance(transform.position, mt_endPoint.position) > 2 && !mb_moveBack){
			Vector3 targetPos = mt_endPoint.position;
			// Using its own height for the target makes LookAt turn only about the vertical axis.
			targetPos.y = transform.position.y;
			transform.LookAt(targetPos);
			transform.Translate (Vector3.forward * Time.deltaTime * (mf_RunSpeed - 7));
		}else{
			mb_moveBack = true;
			if(Vector3.Distance(transform.position, mt_endPoint.position) < _startDist){
				Vector3 targetPos = mv_startPoint;
				targetPos.y = transform.position.y;
			    transform.LookAt(targetPos);
			    transform.Translate (Vector3.forward * Time.deltaTime * (mf_RunSpeed - 7));
			}else{
				mb_moveBack = false;
			}
		}
	}
}
