/*
 * Slides a panel and its open button in turn, each at 40 units per physics step. close lifts the
 * panel to y 350 and then drops the button to -15. open lifts the button to 350 and then drops the
 * panel to -285.
 */
using UnityEngine;
using System.Collections;

public class Close_ : MonoBehaviour
{

    public GameObject Open_btn;
    RectTransform rect;
    RectTransform rect2;

    public void close()
    {
        // Both transforms are fetched on every call, so Open_btn must be assigned before close or
        // open runs.
        rect = GetComponent<RectTransform>();
        rect2 = Open_btn.GetComponent<RectTransform>();
        StartCoroutine(closeanim());
    }

    IEnumerator closeanim()
    {
        Debug.Log(rect.anchoredPosition.y);
        while (rect.anchoredPosition.y < 350)
        {
            yield return new WaitForFixedUpdate();
            rect.anchoredPosition += new Vector2(0, 40);
        }
        // The 40-unit steps overshoot, so the target is set exactly afterwards; from -285 the loop
        // takes 16 steps to 355, then snaps to 350.
        rect.anchoredPosition = new Vector3(rect.anchoredPosition.x, 350);
        while (rect2.anchoredPosition.y > -15)
        {
            yield return new WaitForFixedUpdate();
            rect2.anchoredPosition -= new Vector2(0, 40);
        }
        rect2.anchoredPosition = new Vector3(rect2.anchoredPosition.x, -15);
    }

    /// <summary>
    /// Nothing stops a running closeanim. Calling open during a close lets both coroutines move the
    /// same RectTransforms.
    /// </summary>
    public void open()
    {
        rect = GetComponent<RectTransform>();
        rect2 = Open_btn.GetComponent<RectTransform>();
        StartCoroutine(openanim());
    }

    IEnumerator openanim()
    {
        while (rect2.anchoredPosition.y < 350)
        {
            yield return new WaitForFixedUpdate();
            rect2.anchoredPosition += new Vector2(0, 40);
        }
        rect2.anchoredPosition = new Vector3(rect2.anchoredPosition.x, 350);
        while (rect.anchoredPosition.y > -285)
        {
            yield return new WaitForFixedUpdate();
            rect.anchoredPosition -= new Vector2(0, 40);
        }
        rect.anchoredPosition = new Vector3(rect.anchoredPosition.x, -285);
    }
}
