/*
 * Abstract base component holding an animal's shared stats; the current values are hidden in the
 * inspector and the maximums default to 10.
 */
using UnityEngine;
public abstract class Animals : MonoBehaviour {
	[HideInInspector]
	public float mf_EnergyAvaliable;
	[HideInInspector]
	public float mf_HungryAvaliable;
	[HideInInspector]
	public float mf_ThirstyAvaliable;
	[HideInInspector]
	public float mf_HealthAvaliable;
	[HideInInspector]
	public float mf_EnergyMax = 10;
	[HideInInspector]
	public float mf_HungryMax = 10;
	[HideInInspector]
	public float mf_ThirstyMax = 10;
	[HideInInspector]
	public float mf_HealthMax = 10;
	public int mi_CharacterLevel = 1;
	public float mf_JumpHeight = 10;
	public float mf_Gravity = 20f;
	public float mf_RunSpeed = 10.0f;
	public float mf_WalkSpeed = 1.0f;
	
	/// <summary>
	/// Empty virtual hook that subclasses can override to set their stats.
	/// </summary>
	public virtual void SetAnimalPropertiesOnStart()
	{
		
	}
}
