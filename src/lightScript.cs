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
			// Each second removes 3600*49*0.0001 ≈ 17.6, fading in about 0.4 s at any frame rate.
			this.gameObject.GetComponent<Light> ().intensity -= Time.deltaTime * 3600f * Sqr * 0.0001f;
			if (this.gameObject.GetComponent<Light> ().intensity <= 0) {				
				GameObject.Destroy (this.gameObject);
			}
		}		
	}
}
