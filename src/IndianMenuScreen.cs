/*
 * Reuses MainMenuScript unchanged as a distinct component type.
 */
using UnityEngine;

public class IndianMenuScreen: MainMenuScript
{
	#region fields

	#endregion fields

	#region methods

	#endregion methods
}
