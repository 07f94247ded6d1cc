/*
 * Each frame, sets the clouds' height to their starting height plus 0.97 times the camera height,
 * so they nearly track it.
 */
using UnityEngine;

public class Clouds : MonoBehaviour
{
    private Transform trans_;
    private Transform camtrans_;
    private float base_;

    void Start()
    {
        camtrans_ = Camera.main.transform;
        trans_ = transform;
        base_ = trans_.position.y;
    }

    void Update()
    {
        trans_.position = new Vector3(trans_.position.x, base_ + camtrans_.position.y * 0.97f, trans_.position.z);
    }
}
