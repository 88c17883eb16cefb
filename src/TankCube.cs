/*
 * Lowers the health of the Tank on the same GameObject, which is looked up once in Start.
 */
using UnityEngine;

public class TankCube : MonoBehaviour {

	/************************************************
	 *	Tank Cube Class
	************************************************/

    private Tank tank;

	private void Start () {
        tank = GetComponent<Tank>();
	}

    public void ReduceHealth() {
        // Only positive health is reduced, so one last hit can leave it at or below zero.
        if(tank.Health > 0)
            tank.Health -= Game.TEAMMATE_TANK_HEALTH_REDUCE;
    }
}
