/*
 * Holds one air strike's effect positions, airplane final position, angle and time. The
 * constructor sets these values and the getters read them back. The string constants are key names
 * that this class never reads itself.
 */
using UnityEngine;

public class AirStrikeJSON  {

	
	public const string EFFECT				= "effect";
	public const string AIR_STRICK			= "air_strick";
	public const string POSITION_ARRAY		= "effect_position";
	public const string POSITION			= "position";
	public const string AIRPLANE_FINAL_POSITION		= "airplane_final_position";
	public const string ANGLE				= "angle";
	public const string TIME				= "time";
	
	private Vector3[] positions;
	private Vector3 airplaneFinalPos;
	private float angle ;
	private float time ;
	
		public AirStrikeJSON (Vector3[] positions, Vector3 airplaneFinalPos, float angle, float time){
		this.positions = positions;
		this.airplaneFinalPos = airplaneFinalPos;
		this.angle = angle;
		this.time = time;
		
	}
	
	/// <summary>
	/// Returns the stored array itself, not a copy.
	/// </summary>
	public Vector3[] GetPosition(){
		return positions;
	}

	public Vector3 GetAirplaneFinalPos(){
		return airplaneFinalPos;
	}
	
	public float GetAngle(){
		return angle;
	}
	
	public float GetTime(){
		return time;
	}
	
	
}
