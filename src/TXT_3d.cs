/*
 * Floating UI label that faces the camera every frame and climbs 0.085 in anchored y per fixed
 * step. After 25 steps, its image and text alpha drop by 0.05 per step, and it is destroyed one
 * second after Start. Each run of rise starts the next one, so the climb continues until
 * destruction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TXT_3d : MonoBehaviour
{
    RectTransform trans_;
    public Image img;
    public Text txt;
    Transform camtrans_;
    int steps = 0;

    void Update()
    {
        trans_.LookAt(camtrans_.position);
    }

    void Start()
    {
        camtrans_ = Camera.main.transform;
        trans_ = this.GetComponent<RectTransform>();
        StartCoroutine(rise());
        Destroy(this.gameObject, 1);
    }



    IEnumerator rise()
    {

        trans_.anchoredPosition += new Vector2(0, 0.085f);
        if (steps == 25)
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.05f);
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, txt.color.a - 0.05f);
        }
        else
        {
            steps++;
        }
        yield return new WaitForFixedUpdate();
        StartCoroutine(rise());
    }
}
