using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Floating text that faces the camera, rises, and is destroyed one second after Start.
/// </summary>
public class TXT_3d : MonoBehaviour
{
    RectTransform trans_;
    public Image img;
    public Text txt;
    Transform trans_2;
    int popo = 0;

    void Update()
    {
        trans_.LookAt(new Vector3(trans_2.position.x, trans_2.position.y, trans_2.position.z));
    }

    void Start()
    {
        trans_2 = Camera.main.transform;
        trans_ = this.GetComponent<RectTransform>();
        StartCoroutine(yolo());
        Destroy(this.gameObject, 1);
    }



    /// <summary>
    /// Each physics step rises 0.085, and after 25 steps it also loses 0.05 alpha per step. The
    /// coroutine restarts itself until the object is destroyed.
    /// </summary>
    IEnumerator yolo()
    {

        trans_.anchoredPosition += new Vector2(0, 0.085f);
        if (popo == 25)
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, img.color.a - 0.05f);
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, txt.color.a - 0.05f);
        }
        else
        {
            popo++;
        }
        yield return new WaitForFixedUpdate();
        StartCoroutine(yolo());
    }
}
