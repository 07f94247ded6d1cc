using UnityEngine;

/// <summary>
/// Turns to face the camera's x and z at a fixed height of 325.
/// </summary>
public class gui3dlook : MonoBehaviour
{
	Transform trans_;
	Transform trans_2;

	// Start is called before the first frame update
	void Start ()
	{
		trans_2 = transform;
		trans_ = Camera.main.transform;
	}

	// Update is called once per frame
	void Update ()
	{
		trans_2.LookAt (new Vector3 (trans_.position.x, 325, trans_.position.z));
	}
}
