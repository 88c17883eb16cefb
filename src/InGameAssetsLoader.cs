using UnityEngine;

/// <summary>
/// Holds no state, and Start and Update do nothing.
/// </summary>
public class InGameAssetsLoader : MonoBehaviour 
{
	#region constructors
	public InGameAssetsLoader ()
	{

	}
	#endregion

	#region methods

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	#endregion
}
