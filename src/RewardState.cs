/// <summary>
/// Which rewards a victory gave, as VictoryScreenAnimation.totalRewardCount picks its reward panel:
/// grenades, coins and dollars, or the pairs and single kinds of them.
/// </summary>
public enum RewardState
{
	GrenadeCoinDollar = 1,
	GrenadeCoin = 2,
	GrenadeDollar = 3,
	CoinDollar = 4,
	Coin = 5,
	Dollar = 6
}
