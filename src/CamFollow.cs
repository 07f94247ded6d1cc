/*
 * Lifts the camera toward a height just above GlobalStatic.Taille by closing a tenth of the gap
 * each physics step. The orbit pivot temp is dragged up behind it. While valeur is nonzero the
 * camera orbits that pivot, and Start spins it this way for 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class CamFollow : MonoBehaviour
{
    public Tower tower;
    private Transform trans_;
    public Vector3 temp;
    private float last;
    private int valeur;

    void Start()
    {
        trans_ = transform;
        temp = new Vector3(-0.5f, 0, -0.5f);
        StartCoroutine(Init());
    }

    IEnumerator Init()
    {
        Rotate(-1);
        yield return new WaitForSeconds(0.8f);
        Rotate(0);
    }

    void FixedUpdate()
    {
        float taille = GlobalStatic.Taille + 0.3f;
        // With taille 5.3 and the camera at 4.3, step is 0.1; above taille step turns negative and
        // the else branch snaps down instead.
        float step = (taille - transform.position.y) / 10f;

        if (trans_.position.y < taille)
        {
            trans_.position = new Vector3(trans_.position.x, trans_.position.y + step, trans_.position.z);
        }
        else
        {
            trans_.position = new Vector3(trans_.position.x, taille, trans_.position.z);
        }

        if (temp.y < transform.position.y)
        {
            temp.y += step;
        }
        else
        {
            temp.y = transform.position.y;
        }

        if (valeur != 0)
        {
            // valeur times 3 degrees per physics step, so Rotate(-1) turns 3 degrees the other
            // way.
            trans_.RotateAround(temp, Vector3.up, valeur * 3);
            transform.LookAt(temp);
        }
    }

    void Update()
    {
    }

    public void Rotate(int value)
    {
        valeur = value;
    }
}
