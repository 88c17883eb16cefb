/*
 * Moves the object along the waypoint list in a loop, turning smoothly toward the current point.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour
{
	private Transform trans;
	public Transform[] wayPoints;
	private int currentWayPoint = 0;
	public float speed = 2f;

	void Start() {
		trans = transform;
	}

	void Update()
	{
		if(Vector3.Distance(trans.position, wayPoints[currentWayPoint].position) > 0.5f) {
			trans.position = Vector3.MoveTowards(trans.position, wayPoints[currentWayPoint].position, Time.deltaTime * speed);
			RotateGameObject();
		}
		else {
			// Within 0.5 units the next waypoint is chosen, wrapping from the last back to 0, and
			// the object does not move on this frame.
			if(currentWayPoint < wayPoints.Length - 1)
				currentWayPoint++;
			else
				currentWayPoint = 0;
		}
	}

	void RotateGameObject() {
		Quaternion targetRotation = Quaternion.LookRotation( wayPoints[currentWayPoint].position - trans.position, Vector3.up );
		trans.rotation = Quaternion.Slerp( trans.rotation, targetRotation, Time.deltaTime * 2f );
	}

}
