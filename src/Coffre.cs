/*
 * Drives one falling pickup, which FixedUpdate sinks, spins and pulses while anim is true. Start
 * sets its amount from Chest_Type and the score, and schedules the parent's destruction after 30
 * seconds. Tap wears Vie down with a squash animation or, once Vie is spent or the sword level
 * reaches 4, runs Pick. Pick applies the type's effect to GlobalStatic, the bag or the camera's
 * Gen_bonus, shows a floating amount, stops the fall and shrinks the item to nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Coffre : MonoBehaviour
{
    public GameObject Pick_Particle;
    public Transform trans_;
    private int phase;

    public GameObject Gold_txt;
    public GameObject pts_txt;
    public GameObject malus_txt;

    /// <summary>
    /// FixedUpdate moves and pulses the item only while this is true; Pick clears it before
    /// shrinking.
    /// </summary>
    public bool anim = true;
    public float speed_anim = 0.005f;
    public GameObject particle;

    public AudioClip sound;
    public AudioClip sound_Glass;
    public AudioClip sound_tap;
    public Item_ Chest_Type;

    public int Diamonds;
    /// <summary>
    /// Holds gold for Gold_B, points for pts_B, and a negative score penalty for every other type,
    /// set in Start.
    /// </summary>
    public int Gold;
    /// <summary>
    /// Hit points; each Tap removes 1 plus the sword level, and maxvie keeps the starting value for
    /// picking the damage texture.
    /// </summary>
    public int Vie = 4;
    private int maxvie;
    public Texture[] aie;

    private Gen_bonus gen;
    private GameObject dad;
    /// <summary>
    /// Direction of the pulse: false while growing toward 1.1, true while shrinking back to 1.
    /// </summary>
    private bool Scale_Down;

    void Start()
    {
        // gen is fetched only for the four potion types, and Pick calls it only for those same
        // types.
        if (Chest_Type == Item_.Potion_Rain_Gold || Chest_Type == Item_.Potion_Rage || Chest_Type == Item_.Potion_double_pts || Chest_Type == Item_.Potion_double_tap)
        {
            gen = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Gen_bonus>();
        }
        maxvie = Vie;
        trans_ = transform;
        dad = transform.parent.gameObject;
        // The parent is destroyed 30 seconds after spawning whether or not the item is picked, so
        // a parent transform is required.
        Destroy(dad, 30);

        int Min = 0;
        int Max = 0;
        if (Chest_Type == Item_.Gold_B)
        {
            // Score 1800 gives Min 100 and Max 230; the integer Random.Range excludes Max, so the
            // gold is 100 to 229, halved while gold rain is active.
            Min = 90 + ((int)GlobalStatic.Score / 180);
            Max = 220 + ((int)GlobalStatic.Score / 180);
            Gold = Random.Range(Min, Max);
            if (GlobalStatic.RainGold)
            {
                Gold = Gold / 2;
            }
        }
        else if (Chest_Type == Item_.pts_B)
        {
            // Score 1600 gives a points range of 130 up to, but not including, 510.
            Min = 120 + ((int)GlobalStatic.Score / 160);
            Max = 500 + ((int)GlobalStatic.Score / 160);
            Gold = Random.Range(Min, Max);
        }
        else
        {
            // The cast truncates, so a score of 2550 gives a penalty of -25.
            Gold = -(int)(GlobalStatic.Score * 0.01f);
        }
    }

    public IEnumerator Tap()
    {
        // At sword level 4 or more the first tap picks the item.
        if (Vie <= 0 || GlobalStatic.Current_lvl_Sword >= 4)
        {
            StartCoroutine(Pick());
        }
        else
        {
            // The texture index grows with damage: at sword level 0 and Vie 4, taps show indices
            // 0, 1, 2 and 3; with level 1 they show 1 and then 3.
            GetComponent<MeshRenderer>().material.mainTexture = aie[maxvie - (Vie - GlobalStatic.Current_lvl_Sword)];
            GlobalStatic.AudioSource.PlayOneShot(sound_tap, 1);
            // Squash from 1 in 0.085 steps: 0.915, then 0.83, snapped to 0.85; the growth goes
            // 0.935, then 1.02, snapped to 1.
            while (trans_.localScale.x > 0.85f)
            {
                yield return new WaitForFixedUpdate();
                trans_.localScale -= new Vector3(0.085f, 0.085f, 0.085f);
            }
            trans_.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            while (trans_.localScale.x < 1)
            {
                yield return new WaitForFixedUpdate();
                trans_.localScale += new Vector3(0.085f, 0.085f, 0.085f);
            }
            trans_.localScale = new Vector3(1, 1, 1);
            // Damage is applied only after the bounce finishes, so a second tap during it still
            // sees the old Vie.
            Vie -= 1 + GlobalStatic.Current_lvl_Sword;
        }
        // On the Pick path, StartCoroutine returns at Pick's first yield, so this runs before the
        // item has finished shrinking.
        GlobalStatic.buildallow = true;
    }

    public IEnumerator Pick()
    {
        // Clearing the tag keeps tag lookups such as FindGameObjectWithTag from returning the item
        // while it shrinks.
        gameObject.tag = "Untagged";
        if (Chest_Type == Item_.Diamonds_B)
        {
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.Diamond += Diamonds;
            GlobalStatic.server.SetDiamonds_(true);
        }
        if (Chest_Type == Item_.Gold_B)
        {
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
            GlobalStatic.Gold += Gold;
            GlobalStatic.Gold_Step += Gold;
            if (Gold_txt != null)
            {
                GameObject txt = Instantiate(Gold_txt);
                RectTransform rec = txt.GetComponent<RectTransform>();
                rec.SetParent(GlobalStatic.GUI3d);
                // The label sits 0.4 units above the item's world position under the GUI3d parent.
                rec.anchoredPosition3D = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z);
                TXT_3d tx = rec.GetComponent<TXT_3d>();
                tx.txt.text = Gold.ToString();
            }
        }
        if (Chest_Type == Item_.pts_B)
        {
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
            GlobalStatic.Score += Gold;
            GlobalStatic.Pts_Step += Gold;
            if (pts_txt != null)
            {
                GameObject txt = Instantiate(pts_txt);
                RectTransform rec = txt.GetComponent<RectTransform>();
                rec.SetParent(GlobalStatic.GUI3d);
                rec.anchoredPosition3D = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z);
                TXT_3d tx = rec.GetComponent<TXT_3d>();
                tx.txt.text = Gold.ToString();
            }
        }
        if (Chest_Type == Item_.TNT)
        {
            Handheld.Vibrate();
            GlobalStatic.AudioSource.PlayOneShot(sound, 0.5f);
            if (GlobalStatic.Armor == 1)
            {
                // Integer division halves toward zero, so -25 becomes -12.
                Gold = Gold / 2;
            }
            // The score loses what the label shows.
            GlobalStatic.Score += Gold;
            if (malus_txt != null)
            {
                GameObject txt = Instantiate(malus_txt);
                RectTransform rec = txt.GetComponent<RectTransform>();
                rec.SetParent(GlobalStatic.GUI3d);
                rec.anchoredPosition3D = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z);
                TXT_3d tx = rec.GetComponent<TXT_3d>();
                tx.txt.text = Gold.ToString();
            }
        }
        if (Chest_Type == Item_.Potion_Rain_Gold)
        {
            Pick_Particle.SetActive(true);
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
            // These coroutines run on the camera's Gen_bonus, so they outlive this item.
            gen.StartCoroutine(gen.GoldRain());
        }
        if (Chest_Type == Item_.Potion_Rage)
        {
            Pick_Particle.SetActive(true);
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
            gen.StartCoroutine(gen.Rage());
        }
        if (Chest_Type == Item_.Potion_double_pts)
        {
            Pick_Particle.SetActive(true);
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
            gen.StartCoroutine(gen.Double_pts());
        }
        if (Chest_Type == Item_.Potion_double_tap)
        {
            Pick_Particle.SetActive(true);
            GlobalStatic.AudioSource.PlayOneShot(sound_Glass, 1);
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
            gen.StartCoroutine(gen.Double_tape());
        }
        if (Chest_Type == Item_.TNT)
        {
            Pick_Particle.SetActive(true);
        }
        if (Chest_Type == Item_.wooden_chest)
        {
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
        }
        if (Chest_Type == Item_.Iron_chest)
        {
            GlobalStatic.AudioSource.PlayOneShot(sound, 1);
        }
        if (Chest_Type == Item_.wooden_chest || Chest_Type == Item_.Iron_chest || Chest_Type == Item_.Gold_chest || Chest_Type == Item_.Diamond_chest)
        {
            // The four chest types go into the bag through the Gui animation instead of changing a
            // total here.
            Gui.gui.StartCoroutine(Gui.gui.AddIteminbag_anim(Chest_Type));
        }
        // Stops the fall and pulse so FixedUpdate does not fight the shrink below.
        anim = false;
        if (particle != null)
        {
            // Only emission is turned off, so particles already emitted can finish their lifetime.
            ParticleSystem[] particles = particle.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; i++)
            {
                ParticleSystem.EmissionModule emission = particles[i].emission;
                emission.enabled = false;
            }
        }
        // From scale 1 this takes 23 steps, ending at -0.035, which is then clamped to 0.
        while (trans_.localScale.x > 0)
        {
            yield return new WaitForFixedUpdate();
            trans_.localScale -= new Vector3(0.045f, 0.045f, 0.045f);
        }
        trans_.localScale = new Vector3(0, 0, 0);
        // Potions are not destroyed here, so the 30-second Destroy from Start removes their
        // parent.
        if (Chest_Type != Item_.Potion_Rain_Gold && Chest_Type != Item_.Potion_Rage && Chest_Type != Item_.Potion_double_pts && Chest_Type != Item_.Potion_double_tap)
        {
            Destroy(dad, 2);
        }
    }

    void FixedUpdate()
    {
        if (anim)
        {
            trans_.position -= new Vector3(0, 0.04f, 0);
            // With the default speed_anim of 0.005, the item turns 1.55 degrees on each axis per
            // physics step.
            trans_.Rotate(speed_anim * 310, speed_anim * 310, speed_anim * 310);
            if (phase == 0)
            {
                // The pulse grows by speed_anim up to 1.1, snaps and flips Scale_Down, then
                // shrinks back to 1 and flips again; at 0.005 each half takes about 20 steps.
                if (trans_.localScale.y < 1.1f && !Scale_Down)
                {
                    trans_.localScale = new Vector3(trans_.localScale.x + speed_anim, trans_.localScale.y + speed_anim, trans_.localScale.z + speed_anim);
                }
                else if (!Scale_Down)
                {
                    transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                    Scale_Down = true;
                }

                if (trans_.localScale.y > 1f && Scale_Down)
                {
                    trans_.localScale = new Vector3(trans_.localScale.x - speed_anim, trans_.localScale.y - speed_anim, trans_.localScale.z - speed_anim);
                }
                else if (Scale_Down)
                {
                    trans_.localScale = new Vector3(1f, 1f, 1f);
                    Scale_Down = false;
                }
            }
        }
    }
}
