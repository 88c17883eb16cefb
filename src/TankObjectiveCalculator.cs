/*
 * Objective checks for tank levels. A target health is met while the player tank's health is at
 * least that value, and objective data comes unchanged from the base class.
 */
using UnityEngine;

public class TankObjectiveCalculator : ObejctiveCalculater {
	private PlayerTank playerTank; 

	public TankObjectiveCalculator(PlayerTank playerTank) {
		this.playerTank = playerTank;
	}

	protected override SubLevelData CalculateObjectiveData(LevelBaseScript level, int mainLevelNo ) {
		return base.CalculateObjectiveData(level, mainLevelNo);
	}

	public override bool isTargetHealthIsAvilable(int targetHealth) {
		return playerTank.tank.Health >= targetHealth;
	}

	
}
