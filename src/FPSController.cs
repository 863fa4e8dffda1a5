using System;
using UnityEngine;

public class FPSController : MonoBehaviour
{
    public float speed = 5, turnSpeed = 2, jumpSpeed = 5, gravity = 10;
    private float verticalSpeed;

    /// <summary>
    /// Turns right by delta.x and looks up by delta.y, times turnSpeed degrees; the pitch stays
    /// within -80 to 80.
    /// </summary>
    public void Aim(Vector2 delta)
    {
        Vector3 angles = transform.eulerAngles;
        angles.y += delta.x * turnSpeed;
        angles.x = Math.Clamp(angles.x - delta.y * turnSpeed, -80f, 80f);
        transform.eulerAngles = angles;
    }

    /// <summary>
    /// Walks along direction (x to the side, z ahead) turned by the player's y angle.
    /// </summary>
    public void Move(Vector3 direction)
    {
        double yaw = transform.eulerAngles.y * Math.PI / 180;
        float step = speed * Time.deltaTime;
        Vector3 position = transform.position;
        position.x += (float)(direction.x * Math.Cos(yaw) + direction.z * Math.Sin(yaw)) * step;
        position.z += (float)(direction.z * Math.Cos(yaw) - direction.x * Math.Sin(yaw)) * step;
        transform.position = position;
    }

    /// <summary>
    /// Starts a rise at jumpSpeed when jump is held on the ground, then lets gravity pull y back
    /// to 0.
    /// </summary>
    public void Jump(bool jump)
    {
        Vector3 position = transform.position;
        if (position.y <= 0)
            verticalSpeed = jump ? jumpSpeed : 0;
        verticalSpeed -= gravity * Time.deltaTime;
        position.y = Math.Max(0, position.y + verticalSpeed * Time.deltaTime);
        transform.position = position;
    }
}
