/*
 * On a left click while the shop is closed, casts a ray from the main camera through the cursor
 * and acts on the first collider hit. Objects tagged "Coffre" run their Coffre.Pick coroutine,
 * while objects tagged "Bonus" run Coffre.Tap and spawn a slash effect.
 */
using UnityEngine;

public class Pickup_bonus : MonoBehaviour
{
    public GameObject[] Slach;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && GlobalStatic.ShopOpen == false)
        {
            RaycastHit hitInfo = new RaycastHit();
            Ray theRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(theRay, out hitInfo))
            {
                if(hitInfo.transform.tag == "Coffre")
                { 
                    StartCoroutine(hitInfo.transform.GetComponent<Coffre>().Pick());                   
                }
                if (hitInfo.transform.tag == "Bonus")
                {
                    // With buildallow off, Tower.Tap ignores taps for as long as the shop stays
                    // closed.
                    GlobalStatic.buildallow = false;
                    StartCoroutine(hitInfo.transform.GetComponent<Coffre>().Tap());
                    // The slash prefab is chosen by sword level and placed one thirteenth of this
                    // object's forward vector back from the hit point.
                    Instantiate(Slach[GlobalStatic.Current_lvl_Sword], hitInfo.point - transform.forward / 13, transform.rotation);
                }
            }
        }
    }
}
