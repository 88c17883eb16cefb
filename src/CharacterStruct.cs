/*
 * Plain data structs for enemy prefabs, enemy UI references and a min/max position pair. The first
 * two are serializable so they appear in the inspector.
 */
using UnityEngine;

[System.Serializable]
public struct EnemyTypeStruct
{
	public Transform[] enemyPrefab;
}

[System.Serializable]
public struct EnemyUI
{
	public Camera uiCamera;
	public UILabel headShotLabel;
	public Transform uiParent;
	public GameObject healthBarGameObjPrefab;
}

public struct Effects
{
	public Vector3 minPos;
	public Vector3 maxPos;
}
