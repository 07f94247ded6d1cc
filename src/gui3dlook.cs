using UnityEngine;

/// <summary>
/// Turns to face the camera's x and z at a fixed height of 325.
/// </summary>
public class gui3dlook : MonoBehaviour
{
	Transform camtrans_;
	Transform trans_;

	// Start is called before the first frame update
	void Start ()
	{
		trans_ = transform;
		camtrans_ = Camera.main.transform;
	}

	// Update is called once per frame
	void Update ()
	{
		trans_.LookAt (new Vector3 (camtrans_.position.x, 325, camtrans_.position.z));
	}
}
