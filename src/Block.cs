/*
 * A spawned block plays a sound, grows from zero to full scale over fixed steps and may show
 * floating score and gold labels. It destroys itself once it drops far enough below
 * GlobalStatic.Taille. Labels are throttled through shared static timing, so blocks appearing
 * within DeadTime of each other show only one pair.
 */
using UnityEngine;

public class Block : MonoBehaviour
{

	public GameObject particle;
	public GameObject Pts_txt;
	public GameObject Gold_txt;
	public AudioClip Sound;
    public bool anim = true;
    public int gold, score;
	// Use this for initialization

	void Start ()
	{


        if (anim)
        {
            GlobalStatic.AudioSource.PlayOneShot(Sound, 0.2f);
            // Scale starts at zero so FixedUpdate can grow it; blocks with anim false skip the
            // sound, particle and labels entirely.
            transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            if (particle != null)
            {
                GameObject.Instantiate(particle, this.transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity, this.transform);
            }

            if (Time.time > GlobalStatic.OldTime + GlobalStatic.DeadTime)
            {
                // Updating OldTime makes any later block within DeadTime skip its labels.
                GlobalStatic.OldTime = Time.time;
                if (Pts_txt != null)
                {
                    GameObject ptstxt = GameObject.Instantiate(Pts_txt);
                    RectTransform rectptstxt = ptstxt.GetComponent<RectTransform>();
                    rectptstxt.SetParent(GlobalStatic.GUI3d);
                    rectptstxt.anchoredPosition3D = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                    TXT_3d T3D = rectptstxt.GetComponent<TXT_3d>();
                    T3D.txt.text = score.ToString();
                }
                if (Gold_txt != null)
                {
                    GameObject goldtxt = GameObject.Instantiate(Gold_txt);
                    RectTransform rectgoldtxt = goldtxt.GetComponent<RectTransform>();
                    rectgoldtxt.SetParent(GlobalStatic.GUI3d);
                    // The gold label sits 0.4 above the score label.
                    rectgoldtxt.anchoredPosition3D = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z);
                    TXT_3d T3D = rectgoldtxt.GetComponent<TXT_3d>();
                    T3D.txt.text = gold.ToString();
                }
            }
        }
	}



	void FixedUpdate ()
	{		
        if (anim)
        {
            // Grows 0.12 per fixed step: after eight steps y is about 0.96, the next would reach
            // 1.08, so the ninth step snaps to exactly 1 and ends the animation.
            if ((transform.localScale.y + 0.12f) < 1.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x + 0.12f, transform.localScale.y + 0.12f, transform.localScale.z + 0.12f);
            }
            else
            {

                transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                anim = false;



            }
        }
        // Runs even when not animating, removing the block once it is more than 10 below
        // GlobalStatic.Taille.
        if (transform.position.y + 10f < GlobalStatic.Taille)
        {
            GameObject.Destroy(this.gameObject);
        }
	}


}
