using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
	public CameraFacingBillboard() {}
	public void Awake()
	{
	}
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		// Each frame the object faces along the main camera's forward direction rather than toward
		// its position, so all billboards stay parallel.
		transform.LookAt ( transform.position + Camera.main.transform.rotation * Vector3.back,
							Camera.main.transform.rotation * Vector3.up);
	
	}
}
