/*
 * Sets GlobalStatic.Taille to 500 and the stage to 99, destroys r and hides the game GUI, then
 * after three seconds adds fifty tower blocks, 0.3 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ad_poseidon : MonoBehaviour
{
    public Tower tower;
    public Gui Gui;
    public GameObject r;

    public void go()
    {
        GlobalStatic.Taille = 500;
        GlobalStatic.LEVEL_Stage = 99;
        Destroy(this.r);
        this.Gui.Hide_Game_Gui();
        StartCoroutine(build());
    }
  IEnumerator build()
    {
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.3f);
            tower.Add_Block();
        }
    }
}
