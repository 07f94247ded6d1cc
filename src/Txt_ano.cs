/*
 * Floating text that turns toward the camera once, climbs 0.085 in local y per fixed step, and is
 * destroyed two seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Txt_ano : MonoBehaviour {

	private Transform trans_;

	void Start () {
		trans_ = this.transform;
		StartCoroutine(rise());
		Destroy(this.gameObject,2f);
		transform.LookAt(Camera.main.transform);
	}

	IEnumerator rise () {


		trans_.localPosition += new Vector3(0f,0.085f,0f);
		yield return new WaitForFixedUpdate();
		StartCoroutine(rise());
		}
}
