/*
 * Turns touch and button input into FPSController calls each frame: drags on the aim region go to
 * Aim, the move region's direction goes to Move on the x/z plane, and the Jump button goes to
 * Jump.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    private FPSController FPSmotor;
    private TouchScreenVal touchMove, touchAim, touchShoot,touchZoom;


    void Start()
    {
		Application.targetFrameRate = 100;
        touchMove = new TouchScreenVal(new Rect(0,0,0,0));
        // The aim region is the left half of the screen at full height, and its width uses integer
        // division.
        touchAim = new TouchScreenVal(new Rect(0, 0, (Screen.width/2), Screen.height));
        touchShoot = new TouchScreenVal(new Rect(0, 0, 0, 0));
		touchZoom = new TouchScreenVal(new Rect(0, 0, 0, 0));
    }

    void Awake()
    {
        FPSmotor = GetComponent<FPSController>();
    }

    void Update()
    {
        FPSmotor.Aim(touchAim.OnDragDirection(true));


        Vector2 tempMove = touchMove.OnTouchDirection(false);
        FPSmotor.Move(new Vector3(tempMove.x, 0, tempMove.y));
        FPSmotor.Jump(Input.GetButton("Jump"));
    }
}
