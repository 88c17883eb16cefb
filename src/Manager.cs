using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds effect prefabs and lists. Subclasses fill airStrikeEffectList and bombGroundEffectList for
/// each checkpoint.
/// </summary>
public abstract class Manager : MonoBehaviour {

	public Transform airStrikeGroundPrefab;
	public Transform airStrikeWaterPrefab;
	public Transform bombGroundEffectPrefab;
	public Transform bombWaterEffectPrefab;
	public Transform bombCloudEffectPrefab;
	public GameObject bulletEffectGameObj;

    protected List<Transform> airStrikeEffectList = new List<Transform>();
    protected Transform[] bombCloudEffect = new Transform[5];
    protected Transform[] bombGroundEffect = new Transform[3];

	protected List<Effects> bombGroundEffectList = new List<Effects>();
	protected  List<Transform> bombCloudTransformList = new List<Transform>();

	protected abstract void InitialiseAirStrikeEffect();

	protected abstract void SetBombGroundPosition();

	/// <summary>
	/// Each axis is drawn separately, so the point falls anywhere inside the box between minPos and
	/// maxPos.
	/// </summary>
	protected Vector3 RandomPosition(Vector3 minPos, Vector3 maxPos){
		return new Vector3(Random.Range(minPos.x, maxPos.x), Random.Range(minPos.y, maxPos.y), Random.Range(minPos.z, maxPos.z));
	}

	/// <summary>
	/// Effects are created inactive at their final position and shown together by
	/// EnableAirStrikeEffect.
	/// </summary>
	protected void InstantiateAirStrikeEffect(Transform prefab, Vector3 pos){
		Transform effectTrans = Instantiate(prefab) as Transform;
		effectTrans.gameObject.SetActive(false);
		effectTrans.position = pos;
		airStrikeEffectList.Add(effectTrans);
    }


    /// <summary>
    /// Disables the air plane if it is assigned to a character
    /// </summary>
    public void DisableAirPlane(Transform airPlaneTrans, UIButton airStrikeButton, float timeTakenToChangeState)
    {
		airPlaneTrans.gameObject.SetActive(false);
        SetButtonState(airStrikeButton, UIButtonColor.State.Normal, timeTakenToChangeState);
	}
	
	/// <summary>
	/// Enables the air strike effect, called from Airstrike animation event. What stands within
	/// AIRSTRIKE_EXPLOSION_RADIUS of an effect is hit once, as by the player's grenade: enemy soldiers
	/// and enemy tanks die, the player and team-mates are spared.
	/// </summary>
	public void EnableAirStrikeEffect()
    {
        List<Rigidbody> struck = new List<Rigidbody>();
        for (int i = 0; i < airStrikeEffectList.Count; i++)
        {
            if (airStrikeEffectList.Count > 0) {
                airStrikeEffectList[i].gameObject.SetActive(true);
                foreach (Collider hit in Physics.OverlapSphere(airStrikeEffectList[i].position, Game.AIRSTRIKE_EXPLOSION_RADIUS))
                {
                    Rigidbody body = hit.attachedRigidbody;
                    if (body == null || struck.Contains(body)) {
                        continue;
                    }
                    struck.Add(body);
                    if (body.tag == "AI_Enemy") {
                        body.SendMessage("DieWithBomb", TypeOfAntiTank.AIR_STRIKE);
                    } else if (body.tag == "EnemyTank") {
                        body.SendMessage("DieWithAirStrike");
                    }
                }
            }
        }
	}

    public void SetBombEnvironmentEffect(){
	}
	
	void RandomBombCloud(){

    }


	

	/// <summary>
	/// Enables the bomb ground effect.
	/// </summary>
	protected void EnableBombGroundEffect(){
 

    }

    /// <summary>
    /// Used to set button enabled and disable states, after certion time, to avoid clicking of button, while gun animation is proceeding
    /// </summary>
    public void SetButtonState(UIButton button, UIButtonColor.State buttonState, float timeTakenToChangeState)
    {
        // The coroutine runs on this manager, so deactivating its GameObject stops the coroutine
        // and leaves the button in its current state.
        StartCoroutine(WantAndSetButtonState(button, buttonState, timeTakenToChangeState));
    }

    IEnumerator WantAndSetButtonState(UIButton button, UIButtonColor.State buttonState, float time)
    {
        yield return new WaitForSeconds(time);
        // Normal, Hover and Pressed all re-enable the button as Normal. Only Disabled turns the
        // collider off, which blocks clicks.
        switch (buttonState)
        {
            case UIButtonColor.State.Normal:
            case UIButtonColor.State.Hover:
            case UIButtonColor.State.Pressed:
                button.collider.enabled = true;
                button.state = UIButtonColor.State.Normal;
                break;
            case UIButtonColor.State.Disabled:
                button.collider.enabled = false;
                button.state = UIButtonColor.State.Disabled;
                break;
        }
    }

    protected void StopButtonState()
    {
        StopCoroutine("WantAndSetButtonState");
    }

	
}
