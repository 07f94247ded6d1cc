/*
 * Builds the tower in layers of four blocks. Each Add_Block places one block at the next corner of
 * a 2×2 layer, pays gold and points from the current hammer, block and book levels, and raises
 * GlobalStatic.Taille after the fourth block. Player taps go through Tap, which applies a short
 * cooldown and then adds extra blocks for the moretap levels. AutoBuild keeps adding blocks on a
 * timer once an auto-build level is owned, and Start publishes the audio source and 3D GUI
 * transform to GlobalStatic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Tower : MonoBehaviour
{
    float X;
    float Z;
    int index;
    public GameObject[] PrefabsBlock;
    public Transform Origin;
    public static Vector3 campos;
    int[,] Tower_blocks;

    public RectTransform GUI_3d;
    bool autobuild_init;
    bool wait;
    public AudioSource Audio_source;
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 0;
        GlobalStatic.AudioSource = Audio_source;
        GlobalStatic.GUI3d = GUI_3d;
        if (Tower_blocks == null)
        {
            // Rows are the four corner slots and columns are layer heights, so Add_Block can
            // record a block's type at [index, Taille].
            Tower_blocks = new int[4, 9999999];

        }
    }

    // Update is called once per frame
    void Update()
    {
        // autobuild_init makes the loop start only once; after that, AutoBuild reschedules itself.
        if (GlobalStatic.Current_lvl_AutoBuild != 0 && autobuild_init == false)
        {       
            autobuild_init = true;
            StartCoroutine(AutoBuild());
        }
    }
    public IEnumerator Couldown()
    {
        wait = true;
        // Outside rage mode, taps are blocked for four fixed steps; in rage mode, wait clears at
        // once.
        if (GlobalStatic.Rage == false)
        {
            yield return new WaitForFixedUpdate();
            yield return new WaitForFixedUpdate();
            yield return new WaitForFixedUpdate();
            yield return new WaitForFixedUpdate();
        }
        wait = false;
    }

    public void Tap()
    {
        // While the shop is open, buildallow is ignored.
        if (wait == true || (GlobalStatic.buildallow == false && GlobalStatic.ShopOpen == false))
        {
            return;
        }
        StartCoroutine(Couldown());
        GlobalStatic.Tap_Step++;
        // Example: moretap level 2 with no bonus places one block now and two more, 0.1 s apart.
        if((GlobalStatic.Current_lvl_moretap + GlobalStatic.moretap_B) == 0)
        {
            Add_Block();
        }
        else
        {
            Add_Block();
            StartCoroutine(Double());
        }



    }
    IEnumerator Double()
    {
        for (int i = 0; i < GlobalStatic.Current_lvl_moretap + GlobalStatic.moretap_B; i++)
        {
            yield return new WaitForSeconds(0.1f);
            Add_Block();
        }
    }

    public void Add_Block()
    {
        if (index == 0)
        {
            X = -1;
            Z = 0;
        }
        if (index == 1)
        {
            X = 0;
            Z = 0;
        }
        if (index == 2)
        {
            X = 0;
            Z = -1;
        }
        if (index == 3)
        {
            X = -1;
            Z = -1;
        }
        int current_star_earn_Block = GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer].Bonus_1 + GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks].Bonus_1 + GlobalStatic.Up_Infos_Blook_Pts[GlobalStatic.Current_lvl_Book_PTS].Bonus_1;
        int current_gold_earn_Block = GlobalStatic.Up_Infos_Hammer[(int)GlobalStatic.Current_Hammer].Bonus_2 + GlobalStatic.Up_Infos_Blocks[(int)GlobalStatic.Current_Blocks].Bonus_2 + GlobalStatic.Up_Infos_Blook_Gold[GlobalStatic.Current_lvl_Book_Gold].Bonus_1;

        GlobalStatic.Gold += current_gold_earn_Block;
        GlobalStatic.Gold_Step += current_gold_earn_Block;
        // Only points are doubled; gold was already added unscaled.
        if (GlobalStatic.Double_pts == true)
        {
            current_star_earn_Block *= 2;
        }
        GlobalStatic.Score += current_star_earn_Block;
        GlobalStatic.Pts_Step += current_star_earn_Block;
        Tower_blocks[index, GlobalStatic.Taille] = (int)GlobalStatic.Current_Blocks; // Pour savoir la matiere d'un bloc précis, c'est pour sauvegarder la tour, inutile maintenant.
        GameObject block = Instantiate(PrefabsBlock[(int)GlobalStatic.Current_Blocks]);
        Block bloc = block.GetComponent<Block>();
        bloc.gold = current_gold_earn_Block;
        bloc.score = current_star_earn_Block;
        // Blocks of layer Taille sit at y = Taille - 0.5. Index 0 to 3 maps to (-1,0), (0,0),
        // (0,-1) and (-1,-1).
        block.transform.position = new Vector3(X, (GlobalStatic.Taille) - 0.5f, Z);
        if (index == 3)
        {
            index = 0;        
            GlobalStatic.Taille += 1;
        }
        else
        {
            index += 1;
        }

    }


    IEnumerator AutoBuild()
    {
        if (GlobalStatic.isPause == false)
        {
            Add_Block();
        }
        // The interval is 2.6 - level/10 seconds, for example 2.1 s at level 5. While paused, the
        // loop keeps running but adds nothing.
        yield return new WaitForSeconds(2.6f - (float)GlobalStatic.Current_lvl_AutoBuild/10);
        StartCoroutine(AutoBuild());
    }

}
