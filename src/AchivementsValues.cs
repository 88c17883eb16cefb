/// <summary>
/// Compile-time constants grouped by name prefix: most are integer counts, the P group holds
/// TypeOfPost values and the H group holds TypeOfHelmet values. Because they are const, code that
/// reads them gets the values inlined, so a changed value only takes effect in code that is
/// recompiled.
/// </summary>
public class AchivementsValues
{
	
	public const int DESTRUTION_VALUES = 25;
	public const int DEMOLITION_VALUES = 75;
	public const int CARNAGE_VALUES = 150;
	public const int FORTH_VALUES = 300;
	public const int B1_VALUES = 25;
	public const int B2_VALUES = 50;
	public const int B3_VALUES = 75;
	public const int A1_VALUES = 25;
	public const int A2_VALUES = 75;
	public const int A3_VALUES = 150;
	public const int M1_VALUES = 3;
	public const int M2_VALUES = 25;
	public const int M3_VALUES = 100;
	/// <summary>
	/// The MD and T groups hold the same six-step sequence, 75 to 453; editing one group does not
	/// change the other.
	/// </summary>
	public const int MD1_VALUES = 75;
	public const int MD2_VALUES = 150;
	public const int MD3_VALUES = 225;
	public const int MD4_VALUES = 300;
	public const int MD5_VALUES = 375;
	public const int MD6_VALUES = 453;
	public const int G1_VALUES = 5;
	public const int G2_VALUES = 12;
	public const int L1_VALUES = 25;
	public const int L2_VALUES = 50;
	public const int L3_VALUES = 75;
	public const int L4_VALUES = 100;
	public const int L5_VALUES = 151;
	public const int HS1_VALUES = 250;
	public const int HS2_VALUES = 500;
	public const int W1_VALUES = 1;
	public const int W2_VALUES = 50;
	public const int W3_VALUES = 100;
	public const int W4_VALUES = 500;
	public const int W5_VALUES = 100;
	public const int W6_VALUES = 5000;
	/// <summary>
	/// Unlike the integer groups, these three hold TypeOfPost members rather than counts.
	/// </summary>
	public const TypeOfPost P1_VALUES = TypeOfPost.MAJOR;
	public const TypeOfPost P2_VALUES = TypeOfPost.COMMANDO;
	public const TypeOfPost P3_VALUES = TypeOfPost.LUITENENT;
	public const int T1_VALUES = 75;
	public const int T2_VALUES = 150;
	public const int T3_VALUES = 225;
	public const int T4_VALUES = 300;
	public const int T5_VALUES = 375;
	public const int T6_VALUES = 453;
	public const TypeOfHelmet H1_VALUES = TypeOfHelmet.GREEN_HAT;
	public const TypeOfHelmet H2_VALUES = TypeOfHelmet.HELMET_A;
	public const TypeOfHelmet H3_VALUES = TypeOfHelmet.HELMET_B;
	public const TypeOfHelmet H4_VALUES = TypeOfHelmet.HELMET_C;
	public const int S1_VALUES = 25;
	public const int S2_VALUES = 70;
	/// <summary>
	/// BG, the HAWALDAR/NAIAK/COMMANDO group and E each use 75, 150 and 225, but are kept as
	/// separate constants.
	/// </summary>
	public const int BG1_VALUES = 75;
	public const int BG2_VALUES = 150;
	public const int BG3_VALUES = 225;
	public const int HAWALDAR_VALUES = 75;
	public const int NAIAK_VALUES = 150;
	public const int COMMANDO_VALUES = 225;
	public const int E1_VALUES = 75;
	public const int E2_VALUES = 150;
	public const int E3_VALUES = 225;
}
