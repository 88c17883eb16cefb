/*
 * Pairs an atlas bundle with a prefab bundle, set once by either constructor (the second takes
 * both from another instance) and read back through two getters.
 */
using UnityEngine;

public class MainFileItemData
{
	public const string ATLAS = "atlas" ;
	public const string PREFAB = "prefab" ;

	protected AtlasBundle atlasData ;
	protected PrefabBundle prefabData ; 

	public MainFileItemData (AtlasBundle atlasObj, PrefabBundle prefabObj)
	{
		atlasData = atlasObj ;
		prefabData = prefabObj ;
	}

	public MainFileItemData (MainFileItemData obj)
	{
		atlasData = obj.atlasData ;
		prefabData = obj.prefabData ;
	}

	public AtlasBundle GetAtlasData ()
	{
		return atlasData ;
	}

	public PrefabBundle GetPrefabData ()
	{
		return prefabData ;
	}
}
