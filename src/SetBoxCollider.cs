using UnityEngine;

/// <summary>
/// ボックスコライダー制御.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class SetBoxCollider : MonoBehaviour
{
	/// <summary>
	/// チーム定義.
	/// </summary>
	public enum eTeamType {
		TEAM_A,		///< チームA.
		TEAM_B,		///< チームB.
	};

	/// <summary>
	/// どのチームの使うECモデルか.
	/// </summary>
	public eTeamType	teamType;

	void Awake(){
		// RequireComponent guarantees a BoxCollider is present here.
		BoxCollider col = GetComponent<BoxCollider>();
		
		//trueにしてる理由は判定を出さないため.
		col.isTrigger = true;
	}
}
