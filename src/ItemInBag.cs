/*
 * Each fixed step lowers the icon's alpha and scale by 0.03 and slides it 11 units right. It is
 * destroyed once scale falls below 0.01, which takes about 34 steps from unit scale.
 */
using UnityEngine.UI;
using UnityEngine;

public class ItemInBag : MonoBehaviour
{
    public Image img;

    public Sprite sprite;


    void FixedUpdate()
    {
        img.color -= new Color(0f, 0f, 0f, 0.03f);
        transform.localScale -= new Vector3(0.03f, 0.03f, 0.03f);
        this.GetComponent<RectTransform>().anchoredPosition += new Vector2(11,0);
        if (this.transform.localScale.x < 0.01f)
        {
            Destroy(this.gameObject);
        }


    }
}
