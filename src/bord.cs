/*
 * At Start, moves its GameObject to a bottom corner of the screen, placed eight units in front of
 * the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public partial class bord : MonoBehaviour
{
    public int type;
    private Camera cam;
    public virtual void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
        // Type 1 uses the bottom-left pixel, type 2 the bottom-right; any other value leaves the
        // position unchanged.
        if (type == 1)
            this.transform.position = cam.ScreenToWorldPoint(new Vector3(0,0,8));
        else if (type == 2)
            this.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width,0,8));
    }
}
