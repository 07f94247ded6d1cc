/*
 * Counts down effectDuration seconds from each enable, then stops the attached ParticleSystem and
 * its children once and disables a CFX3_Demo_Translate on the same object if there is one.
 */
using UnityEngine;

[RequireComponent(typeof (ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;

	private float step;

	void OnEnable() {
		// Resetting here restarts the countdown every time the object is enabled again.
		step = effectDuration;
	}

	// Update is called once per frame
	void Update()
	{
	    if (step > 0)
	    {
	        step -= Time.deltaTime;
	        if (step <= 0)
	        {
	            GetComponent<ParticleSystem>().Stop(true);

	            var ct = gameObject.GetComponent<CFX3_Demo_Translate>();
                if (ct != null)
                {
                    ct.enabled = false;
                }
	        }
	    }
	}
}
