using UnityEngine;

/// <summary>
/// Debug用のDrawRayです
/// MonoBehaviorがあるのはScript Icon表示のためです
///
/// Debug.DrawRay は Editor上でしか動かないので、MonoBehavior側でDebug.DrawRay
/// すると全プラットフォームで同じ演出ができます。
/// </summary>
public class DebugDrawLine : MonoBehaviour {

	/// <summary>
	/// Public fields so the ray can be edited in the Inspector; UpdateLine does not change length
	/// or color.
	/// </summary>
	public Vector3	startPos;
	public Vector3	direction;
	public float		length;
	public Color		color;

	public void UpdateLine(Vector3 start, Vector3 dir)
	{
		this.startPos = start;
		this.direction = dir;
	}

	// Use this for initialization
	void Awake () {

	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Length scales direction, so a non-unit direction changes the drawn length.
		Debug.DrawRay(startPos, direction * length, color);
	}
}
