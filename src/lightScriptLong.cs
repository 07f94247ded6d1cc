using UnityEngine;

public class lightScriptLong : MonoBehaviour {


	bool Impact;
	public float Sqr;
	void Start () {
		Impact = true;
		this.gameObject.GetComponent<Light> ().intensity = 5;
		// Sqr is intensity squared with its sign kept: 5 gives 25.
		Sqr = this.gameObject.GetComponent<Light> ().intensity * this.gameObject.GetComponent<Light> ().intensity * (this.gameObject.GetComponent<Light> ().intensity < 0 ? -1 : 1);	
	}
	
	// Update is called once per frame
	void Update () {
		if (Impact) {
			// At 60 fps each frame removes 60*25*0.00005 = 0.075, fading in about 67 frames.
			this.gameObject.GetComponent<Light> ().intensity -= (1f / Time.deltaTime) * Sqr * 0.00005f;
			if (this.gameObject.GetComponent<Light> ().intensity <= 0) {				
				GameObject.Destroy (this.gameObject);
			}
		}		
	}
}
