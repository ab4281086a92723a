/*
 * Holds scene-assigned Transforms for each team's placement points and explosion points, and moves
 * worldCenter to a point between the two teams.
 */
using UnityEngine;

/// <summary>
/// ユニットの配置場所制御.
/// </summary>
public class SetUnitPoint : MonoBehaviour
{
	[System.Serializable]
	public class pointParam{
		public Transform point;				///< 座標.
		public bool squatFlag;				///< しゃがみフラグ.
	}
	
	public Transform worldCenter;			///< 座標.
	public pointParam[] teamA;				///< 	TeamAパラメータ.
	public pointParam[] teamASub;			///< 	TeamAパラメータ.
	public pointParam[] teamB;				///< 	TeamBパラメータ.
	public pointParam[] teamBSub;			///< 	TeamBパラメータ.
	
	public Transform[] explosionA;
	public Transform[] explosionB;
	
	public Transform[] explossionBBs01_00;
	public Transform[] explossionBBs01_01;
	public Transform[] explossionBBs01_02;
	public Transform[] explossionBBs01_03;
	
	public Transform GetCenter(){
		Vector3 left 	= teamA[0].point.position;
		Vector3 right 	= teamB[0].point.position;
		// This is the midpoint of the first point of each team. For example, left (0,0,0) and
		// right (10,0,4) give (5,0,2). Both teamA and teamB need at least one entry.
		worldCenter.position = left + ((right - left) * 0.5f);
		return worldCenter;
	}
}
