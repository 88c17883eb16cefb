/*
 * Forwards each Unity message (Awake, Start, Update, FixedUpdate, LateUpdate, OnEnable, OnDisable)
 * to an empty protected virtual hook, so subclasses override the hook to run code at that point.
 */
using UnityEngine;

public class GameBehaviour : MonoBehaviour {

    void Awake()
    {
        AwakeFunction();
    }

    void Start(){
		StartFunction();
	}

    // Update is called once per frame
    void Update()
    {
        UpdateFunction();
    }

    void FixedUpdate()
    {
        FixedUpdateFunction();
    }

    void LateUpdate()
    {
        LateUpdateFunction();
    }

    void OnEnable()
    {
        OnEnableFunction();
    }

    void OnDisable()
    {
        OnDisableFunction();
    }


    /// <summary>
    /// Every hook is empty by default, so an override need not call base.
    /// </summary>
    protected virtual void AwakeFunction()
	{
	}

    protected virtual void StartFunction()
    {
    }


    protected virtual void UpdateFunction()
    {
    }


    protected virtual void FixedUpdateFunction()
    {
    }


    protected virtual void LateUpdateFunction()
    {
    }
	
	protected virtual  void OnEnableFunction()
	{
    }

	protected virtual  void OnDisableFunction()
	{

    }

}
