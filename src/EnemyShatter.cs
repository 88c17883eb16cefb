/*
 * Plays a bomb death sound once: Awake loads the clip and adds a non-autoplaying AudioSource, and
 * Start plays it if both exist.
 */
using UnityEngine;

public class EnemyShatter : MonoBehaviour 
{
	public MeshRenderer[] mesh;
	private AudioSource enemyAudioSource;

	private AudioClip dieAudioClip;

	void Awake()
	{
		dieAudioClip = Resources.Load("Sounds/Die/DieBomb") as AudioClip;

		enemyAudioSource = gameObject.AddComponent<AudioSource>();
		enemyAudioSource.playOnAwake = false;
		enemyAudioSource.minDistance = 2.0f;
	}

	void Start()
	{
		if(enemyAudioSource && dieAudioClip)
		{
			enemyAudioSource.PlayOneShot(dieAudioClip);
		}
	}
}
