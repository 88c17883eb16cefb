/*
 * Fires environment machine-gun bullets from a pool. InitialiseBullets must run first to create
 * Game.NO_OF_MACHINE_BULLETS hidden bullets; until then, Fire finds an empty list and only shows
 * the flash. Fire activates the first inactive bullet at the spawn point, aimed where the main
 * camera is looking.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvironmentMachineGun : MonoBehaviour 
{
	public GameObject bulletPrefab;
	public Transform bulletSpawnPoint;
	private List<GameObject> bulletList = new List<GameObject>();
	public GameObject muzzelFlash;
	// Use this for initialization
	void Start () 
	{
	}
	
	public void InitialiseBullets()
	{
		for(int i = 0; i < Game.NO_OF_MACHINE_BULLETS; i++)
		{
			GameObject playerBullet = Instantiate(bulletPrefab) as GameObject;
	        playerBullet.SetActive(false);
	        bulletList.Add(playerBullet);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void Fire()
	{
		muzzelFlash.SetActive(true);
		for(int i = 0; i < bulletList.Count; i++)
		{
			if(!bulletList[i].activeInHierarchy)
			{
				bulletList[i].transform.position = bulletSpawnPoint.position;
				bulletList[i].transform.rotation = bulletSpawnPoint.rotation;
				// The bullet is placed and aimed before SetActive, so any OnEnable logic on it
				// sees the final pose.
				setBulletDirection(bulletList[i].transform);
				
				bulletList[i].SetActive(true);
				break;
			}
		}
	}
	
	private void setBulletDirection(Transform bullet)
	{
		RaycastHit hit;
		Vector3 direction;
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
        {
			// When the camera ray hits the gun or the player, the bullet keeps the spawn point's
			// rotation.
			if(hit.transform.tag == "EnvironmentGun" || hit.transform.tag == "Player")
			{
				return;
			}
            direction = (hit.point - bulletSpawnPoint.position);
        }
		else
		{
			// With no hit, the spawn point's world position vector itself is used as the look
			// direction.
			direction = bulletSpawnPoint.position;	
		}
		Quaternion neededRotation = Quaternion.LookRotation(direction);
		bullet.transform.rotation =  neededRotation;
	}
	
}
