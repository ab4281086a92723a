/*
 * Each frame, clamps this object's Euler X and Y rotation between the 右_ limits when 右回り is true,
 * or the 左_ limits otherwise; Z is left alone.
 */
using UnityEngine;

public class ConstrainTransform : MonoBehaviour
{
	public bool		右回り;
	public Vector3	右_回転最小値;
	public Vector3	右_回転最大値;
	public Vector3	左_回転最小値;
	public Vector3	左_回転最大値;

	public void Update ()
	{
		// eulerAngles reads back in the range 0 to 360, so the limits must be given in that range;
		// for example, a tilt of -30 reads as 330.
		Vector3 pos = transform.eulerAngles;

		if(右回り){
			if(pos.x < 右_回転最小値.x)
			{
				transform.eulerAngles = new Vector3 (右_回転最小値.x , pos.y , pos.z );
			}else if(右_回転最大値.x < pos.x){
				transform.eulerAngles = new Vector3 (右_回転最大値.x , pos.y , pos.z );
			}
			if(pos.y < 右_回転最小値.y)
			{
				transform.eulerAngles = new Vector3 (pos.x , 右_回転最小値.y , pos.z );
			}else if(右_回転最大値.y < pos.y){
				transform.eulerAngles = new Vector3 (pos.x , 右_回転最大値.y , pos.z );
			}
		}else{
			if(pos.x < 左_回転最小値.x)
			{
				transform.eulerAngles = new Vector3 (左_回転最小値.x , pos.y , pos.z );
			}else if(左_回転最大値.x < pos.x){
				transform.eulerAngles = new Vector3 (左_回転最大値.x , pos.y , pos.z );
			}
			if(pos.y < 左_回転最小値.y)
			{
				transform.eulerAngles = new Vector3 (pos.x , 左_回転最小値.y , pos.z );
			}else if(左_回転最大値.y < pos.y){
				transform.eulerAngles = new Vector3 (pos.x , 左_回転最大値.y , pos.z );
			}
		}
	}
}
