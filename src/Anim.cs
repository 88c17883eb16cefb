/*
 * Maps each CharacterAnimationState to the name of an animation clip and plays that clip on a
 * legacy Animation component. PlayAnimation looks every name up through GetAnimation, so all clip
 * names live in one switch, and several states share the BulletHitSit clip.
 */
using UnityEngine;

public class Anim
{
		
	#region Constructors

	public Anim (){}

	#endregion


	#region Functions

	/// <summary>
	/// Returns the clip name for a state, or an empty string for any state not listed; Idle, Run,
	/// Reload and Hit all resolve to BulletHitSit.
	/// </summary>
	public string GetAnimation (CharacterAnimationState charAnimationState)
	{
		string animation = string.Empty;
		
		switch (charAnimationState)
		{
		case CharacterAnimationState.Idle:
			animation = "BulletHitSit";
			break;
			
		case CharacterAnimationState.Defend:
			animation = "StandToSit";
			break;
			
		case CharacterAnimationState.Run : 
			animation = "BulletHitSit";
			break;
			
		case CharacterAnimationState.ShootSitPos:
			animation = "ShootSitPos";
			break;					
			
		case CharacterAnimationState.ShootSitShake:
			animation = "ShootSitShake";
			break;					
			
		case CharacterAnimationState.ShootStandPos:
			animation = "ShootStandPos";
			break;					
			
		case CharacterAnimationState.ShootStandShake:
			animation = "ShootStandShake";
			break;					
			
		case CharacterAnimationState.Reload:
			animation = "BulletHitSit";
			break;	
			
		case CharacterAnimationState.Hit:
			animation = "BulletHitSit";
			break;
			
		case CharacterAnimationState.Die:
			animation = "DieSit";
			break;					
		}
		
		return animation;
	}
	
	/// <summary>
	/// Cross-fades to the clip for the given state; Hit and Die have no case here, so for them, as
	/// for any unlisted state, nothing is played.
	/// </summary>
	public void PlayAnimation (Animation thisAnimation, CharacterAnimationState charAnimationState)
	{
		switch (charAnimationState)
		{
		case CharacterAnimationState.Idle:
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.Idle));
			break;
			
		case CharacterAnimationState.Defend:
			// Defend plays StandToSit backwards: speed -1 with time set to the clip length starts
			// on the last frame, so a 2-second clip runs from time 2 down to 0.
			thisAnimation [GetAnimation (CharacterAnimationState.Defend)].speed = -1;
			thisAnimation [GetAnimation (CharacterAnimationState.Defend)].time = thisAnimation [GetAnimation (CharacterAnimationState.Defend)].length;
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.Defend));
			break;
			
		case CharacterAnimationState.Run : 
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.Run));
			break;
			
		case CharacterAnimationState.ShootSitPos:
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.ShootSitPos));
			break;					
			
		case CharacterAnimationState.ShootSitShake:
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.ShootSitShake));
			break;					
			
		case CharacterAnimationState.ShootStandPos:
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.ShootStandPos));
			break;					
			
		case CharacterAnimationState.ShootStandShake:
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.ShootStandShake));
			break;					
			
		case CharacterAnimationState.Reload:
			thisAnimation.CrossFade (GetAnimation (CharacterAnimationState.Reload));
			break;	
		}
	}

	#endregion end of functions
}
