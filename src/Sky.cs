/*
 * Keeps the sky at a fixed vertical offset from the main camera. Once tower height passes 3850, it
 * scrolls the sky texture and fades in the moon, stars and planets as the height grows. The
 * celestial renderers are touched only when moon is assigned.
 */
using UnityEngine;

public class Sky : MonoBehaviour
{
    private Transform trans_;
    private Transform camtrans_;
    private float base_;
    public Renderer rend;

    public Renderer moon;
    public Renderer Star01;
    public Renderer Star02;
    public Renderer Planet01;
    public Renderer Planet02;


    void Start()
    {
        camtrans_ = Camera.main.transform;
        trans_ = transform;
        // base_ is the starting y. Each frame, y becomes base_ plus the camera's y, so the sky
        // keeps its offset as the camera climbs.
        base_ = trans_.position.y;
        if (moon != null)
        {
            // Planets start fully transparent. The moon and stars keep their material alpha until
            // height passes 3850.
            Planet01.material.color = new Color(1f, 1f, 1f, 0f);
            Planet02.material.color = new Color(1f, 1f, 1f, 0f);
        }
    }

    void Update()
    {

        trans_.position = new Vector3(trans_.position.x, base_ + camtrans_.position.y, trans_.position.z);
        if (GlobalStatic.Taille > 3850)
        {
            // The offset is -(height - 3850)/10000, clamped at -0.5. Height 5850 gives -0.2, and
            // 8850 or more gives -0.5.
            if(-((GlobalStatic.Taille - 3850) / 10000f) > -0.5f)
                {rend.material.mainTextureOffset = new Vector2(0 - ((GlobalStatic.Taille - 3850) / 10000f), 0); }
            else
            {
                rend.material.mainTextureOffset = new Vector2(-0.5f,0);
            }
            if (moon != null)
            {
                // Alpha uses the same ratio and reaches 1 at height 13850; for example, height
                // 6350 gives alpha 0.25.
                if ((GlobalStatic.Taille - 3850) / 10000f < 1)
                {
                    moon.material.color = new Color(1f, 1f, 1f, (GlobalStatic.Taille - 3850) / 10000f);
                    Star01.material.color = new Color(1f, 1f, 1f, (GlobalStatic.Taille - 3850) / 10000f);
                    Star02.material.color = new Color(1f, 1f, 1f, (GlobalStatic.Taille - 3850) / 10000f);
                    Planet01.material.color = new Color(1f, 1f, 1f, (GlobalStatic.Taille - 3850) / 10000f);
                    Planet02.material.color = new Color(1f, 1f, 1f, (GlobalStatic.Taille - 3850) / 10000f);
                }
                else
                {
                    moon.material.color = new Color(1f, 1f, 1f,1);
                    Star01.material.color = new Color(1f, 1f, 1f, 1);
                    Star02.material.color = new Color(1f, 1f, 1f, 1);
                    Planet01.material.color = new Color(1f, 1f, 1f, 1);
                    Planet02.material.color = new Color(1f, 1f, 1f, 1);
                }
            }
        }
    }
}
