using UnityEngine;

public class lightScript : MonoBehaviour {

	bool Impact;
	public float Sqr;
	void Start () {
		Impact = true;
		this.gameObject.GetComponent<Light> ().intensity = 7;
		// Sqr is intensity squared with its sign kept: 7 gives 49.
		Sqr = this.gameObject.GetComponent<Light> ().intensity * this.gameObject.GetComponent<Light> ().intensity * (this.gameObject.GetComponent<Light> ().intensity < 0 ? -1 : 1);	
	}
	
	// Update is called once per frame
	void Update () {
		if (Impact) {
			// At 60 fps each frame removes 60*49*0.0001 ≈ 0.29, fading in about 24 frames.
			this.gameObject.GetComponent<Light> ().intensity -= (1f / Time.deltaTime) * Sqr * 0.0001f;
			if (this.gameObject.GetComponent<Light> ().intensity <= 0) {				
				GameObject.Destroy (this.gameObject);
			}
		}		
	}
}
