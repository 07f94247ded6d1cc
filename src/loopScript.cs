/*
 * Repeatedly spawns chosenEffect at this object's position and rotation, keeps each copy for
 * loopTimeLimit seconds, destroys it, then starts a fresh coroutine for the next copy.
 */
using UnityEngine;
using System.Collections;

public class loopScript : MonoBehaviour
{
	public GameObject chosenEffect;
	public float loopTimeLimit = 2f;

	void Start()
	{
		PlayEffect();
	}

	public void PlayEffect()
	{
		StartCoroutine("EffectLoop");
	}

	IEnumerator EffectLoop()
	{
		GameObject effectPlayer = Instantiate(chosenEffect, transform.position, transform.rotation);
		yield return new WaitForSeconds(loopTimeLimit);
		Destroy(effectPlayer);
		PlayEffect();
	}
}
