using UnityEngine;

/// <summary>
/// Holds no behaviour; Start and Update are both empty.
/// </summary>
public class Projectile : MonoBehaviour
{

    void Start()
    {		

    }

	// Update is called once per frame
	void Update () {
	}
}
