/*
 * Spawns falling items at x and z -0.5, nine units above GlobalStatic.Taille, from coroutines that
 * restart themselves by name. Init starts the common spawns and first, which adds rare spawns
 * after 8 seconds and the TNT cycle 20 seconds later, and StopAll halts these by name. The four
 * timed bonuses each raise a GlobalStatic flag or counter and fill a timer image in 0.1-second
 * ticks. They then play the end animation for a second and hide the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Gen_bonus : MonoBehaviour
{
    /// <summary>
    /// Spawn interval bounds in seconds, each lowered by the luck level.
    /// </summary>
    private int random_min = 20;
    private int random_max = 33;
    private int random_min_R = 42;
    private int random_max_R = 52;

    private float random_min_TNT;
    /// <summary>
    /// Shared by both phases of the TNT cycle: TNT_Rain sets them to the 45–75 second pause, then
    /// to the 0.45–0.65 second spacing used by Spawn_malus.
    /// </summary>
    private float random_max_TNT;

    public GameObject[] Items;
    public GameObject[] Rare_Items;
    public GameObject[] Malus_Items;

    public Animator anim;
    public Image bonusimg;
    public Color Color_Gold_Rain;
    public Color Color_Rage;
    public Color Color_double;
    public Color Color_tap;

    public GameObject Timer_R;
    public Image Timer_R_2;
    public Animator anim_R;

    public GameObject Timer_D;
    public Image Timer_D_2;
    public Animator anim_D;

    public GameObject Timer_G_R;
    public Image Timer_G_R_2;
    public Animator anim_G_R;

    public GameObject Timer_T;
    public Image Timer_T_2;
    public Animator anim_T;

    public void StopAll()
    {
        // Stopping by name reaches only coroutines started by name, which is why every spawner is
        // started with a string; the bonus timers are started from an IEnumerator and keep
        // running.
        StopCoroutine("Spawn_bonus");
        StopCoroutine("Spawn_malus");
        StopCoroutine("Spawn_bonus_R");
        StopCoroutine("first");
        StopCoroutine("TNT_Rain");
    }

    public void Init()
    {
        StartCoroutine("Spawn_bonus");
        StartCoroutine("first");
    }

    IEnumerator first()
    {
        yield return new WaitForSeconds(8);
        StartCoroutine("Spawn_bonus_R");
        yield return new WaitForSeconds(20);
        StartCoroutine("TNT_Rain");
    }

    public IEnumerator GoldRain()
    {
        Timer_G_R.SetActive(true);
        bonusimg.color = Color_Gold_Rain;
        bonusimg.gameObject.SetActive(true);
        GlobalStatic.RainGold = true;
        // Restarting replaces the pending 20–33 second wait with the short rain spacing at once.
        StopCoroutine("Spawn_bonus");
        StartCoroutine("Spawn_bonus");
        // MoreTime level 2 gives 100 ticks of 0.1 seconds, about 10 seconds; max is a float, so i
        // / max is not integer division.
        float max = 80 + GlobalStatic.Current_lvl_MoreTime * 10;
        int i = 0;
        while (i < max)
        {
            yield return new WaitForSeconds(0.1f);
            Timer_G_R_2.fillAmount = i / max;
            i++;
        }
        anim.SetBool("end", true);
        anim_G_R.SetBool("end", true);
        Timer_G_R_2.fillAmount = 1;
        // The flag clears before the one-second end animation, so spawning returns to normal while
        // the timer still shows.
        GlobalStatic.RainGold = false;
        yield return new WaitForSeconds(1);
        anim.SetBool("end", false);
        anim_G_R.SetBool("end", false);
        Timer_G_R.SetActive(false);
        bonusimg.gameObject.SetActive(false);
    }

    public IEnumerator TNT_Rain()
    {
        random_min_TNT = 45f;
        random_max_TNT = 75f;
        // One cycle is a 45–75 second pause, then 85 ticks (about 8.5 seconds) of TNT, then a
        // restart by name so StopAll can still reach it.
        float temps = Random.Range(random_min_TNT, random_max_TNT);
        yield return new WaitForSeconds(temps);
        random_min_TNT = 0.45f;
        random_max_TNT = 0.65f;
        StartCoroutine("Spawn_malus");
        float max = 85f;
        int i = 0;
        while (i < max)
        {
            yield return new WaitForSeconds(0.1f);
            i++;
        }
        // Stopping by name also cancels the pending wait inside Spawn_malus, so no TNT drops after
        // the rain window.
        StopCoroutine("Spawn_malus");
        StartCoroutine("TNT_Rain");
    }

    public IEnumerator Double_tape()
    {
        Timer_T.SetActive(true);
        bonusimg.color = Color_tap;
        bonusimg.gameObject.SetActive(true);
        // This is a counter rather than a flag, so overlapping double-tap bonuses stack and each
        // one removes only its own share.
        GlobalStatic.moretap_B++;
        float max = 70 + GlobalStatic.Current_lvl_MoreTime * 10;
        int i = 0;
        while (i < max)
        {
            yield return new WaitForSeconds(0.1f);
            Timer_T_2.fillAmount = i / max;
            i++;
        }
        anim.SetBool("end", true);
        anim_T.SetBool("end", true);
        Timer_T_2.fillAmount = 1;
        GlobalStatic.moretap_B--;
        yield return new WaitForSeconds(1);
        anim.SetBool("end", false);
        anim_T.SetBool("end", false);
        Timer_T.SetActive(false);
        bonusimg.gameObject.SetActive(false);
    }

    public IEnumerator Rage()
    {
        Timer_R.SetActive(true);
        bonusimg.color = Color_Rage;
        bonusimg.gameObject.SetActive(true);
        GlobalStatic.Rage = true;
        float max = 80 + GlobalStatic.Current_lvl_MoreTime * 10;
        int i = 0;
        while (i < max)
        {
            yield return new WaitForSeconds(0.1f);
            Timer_R_2.fillAmount = i / max;
            i++;
        }
        anim.SetBool("end", true);
        anim_R.SetBool("end", true);
        Timer_R_2.fillAmount = 1;
        GlobalStatic.Rage = false;
        yield return new WaitForSeconds(1);
        anim.SetBool("end", false);
        anim_R.SetBool("end", false);
        Timer_R.SetActive(false);
        bonusimg.gameObject.SetActive(false);
    }

    public IEnumerator Double_pts()
    {
        Timer_D.SetActive(true);
        bonusimg.color = Color_double;
        bonusimg.gameObject.SetActive(true);
        GlobalStatic.Double_pts = true;
        float max = 80 + GlobalStatic.Current_lvl_MoreTime * 10;
        int i = 0;
        while (i < max)
        {
            yield return new WaitForSeconds(0.1f);
            Timer_D_2.fillAmount = i / max;
            i++;
        }
        anim.SetBool("end", true);
        anim_D.SetBool("end", true);
        Timer_D_2.fillAmount = 1;
        GlobalStatic.Double_pts = false;
        yield return new WaitForSeconds(1);
        anim.SetBool("end", false);
        anim_D.SetBool("end", false);
        Timer_D.SetActive(false);
        bonusimg.gameObject.SetActive(false);
    }

    IEnumerator Spawn_malus()
    {
        float temps = Random.Range(random_min_TNT, random_max_TNT);
        yield return new WaitForSeconds(temps);
        Quaternion rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
        Instantiate(Malus_Items[0], new Vector3(-0.5f, GlobalStatic.Taille + 9, -0.5f), rotation);
        // Each spawn starts a fresh coroutine by name, so a stop by name catches the one currently
        // waiting.
        StartCoroutine("Spawn_malus");
    }

    IEnumerator Spawn_bonus()
    {
        // At luck level 3 the wait is roughly 17 to 30 seconds, or 0.4 to 0.9 seconds while gold
        // rain is active.
        float temps = Random.Range(random_min - GlobalStatic.Current_lvl_luck, random_max - GlobalStatic.Current_lvl_luck);
        if (GlobalStatic.RainGold)
        {
            temps = Random.Range(0.4f, 0.9f);
        }
        yield return new WaitForSeconds(temps);
        Quaternion rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
        // The flag is checked again after the wait, so a rain that ended meanwhile gets a random
        // item.
        if (GlobalStatic.RainGold)
        {
            Instantiate(Items[0], new Vector3(-0.5f, GlobalStatic.Taille + 9, -0.5f), rotation);
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so every index of Items can be
            // chosen and none is out of range.
            Instantiate(Items[Random.Range(0, Items.Length)], new Vector3(-0.5f, GlobalStatic.Taille + 9, -0.5f), rotation);
        }
        StartCoroutine("Spawn_bonus");
    }

    IEnumerator Spawn_bonus_R()
    {
        // At luck level 3 rare items come roughly every 39 to 49 seconds.
        float temps = Random.Range(random_min_R - GlobalStatic.Current_lvl_luck, random_max_R - GlobalStatic.Current_lvl_luck);
        yield return new WaitForSeconds(temps);
        Quaternion rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
        Instantiate(Rare_Items[Random.Range(0, Rare_Items.Length)], new Vector3(-0.5f, GlobalStatic.Taille + 9, -0.5f), rotation);
        StartCoroutine("Spawn_bonus_R");
    }
}
