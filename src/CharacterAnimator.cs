using UnityEngine;

/// <summary>
/// Plays a person's clips for HumanBeingAI: the walk along its route or the idle, as walk says, and
/// the frightened run.
/// </summary>
public class CharacterAnimator : MonoBehaviour {

	public bool walk;
	public Animation m_Animation;
	public AnimationClip anim_idle, anim_walk, anim_run;

	void Start () {
		if(walk){
			ResetAnimatorWalk();
		}else{
			ResetAnimatorIdle();
		}
	}

	public void HumanBeingAICall(){
		m_Animation.CrossFade(anim_run.name);
	}

	public void ResetAnimatorIdle(){
		m_Animation.CrossFade(anim_idle.name);
	}

	public void ResetAnimatorWalk(){
		m_Animation.CrossFade(anim_walk.name);
	}
}
