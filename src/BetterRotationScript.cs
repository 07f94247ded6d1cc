/*
 * Spins the object about its local up axis, frame-rate independently.
 */
using UnityEngine;

public class BetterRotationScript : MonoBehaviour
{
	public float degreesPerSecond = 120f;

	void Start()
	{
		
	}

	void Update()
	{
		transform.Rotate(Vector3.up, degreesPerSecond * Time.deltaTime);
	}
}
