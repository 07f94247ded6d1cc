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
			// Each second removes 3600*25*0.00005 = 4.5, fading in about 1.1 s at any frame rate.
			this.gameObject.GetComponent<Light> ().intensity -= Time.deltaTime * 3600f * Sqr * 0.00005f;
			if (this.gameObject.GetComponent<Light> ().intensity <= 0) {				
				GameObject.Destroy (this.gameObject);
			}
		}		
	}
}
