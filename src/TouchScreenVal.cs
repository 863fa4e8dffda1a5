using UnityEngine;

/// <summary>
/// Follows the first finger whose touch began inside the area (screen pixels from the bottom left)
/// until that touch ends.
/// </summary>
public class TouchScreenVal
{
    private Rect area;
    private int finger = -1;
    private Vector2 start;

    public TouchScreenVal(Rect area)
    {
        this.area = area;
    }

    /// <summary>
    /// The finger's movement this frame.
    /// </summary>
    public Vector2 OnDragDirection(bool normalized)
    {
        return Direction(normalized, true);
    }

    /// <summary>
    /// The finger's position less the point where it went down.
    /// </summary>
    public Vector2 OnTouchDirection(bool normalized)
    {
        return Direction(normalized, false);
    }

    Vector2 Direction(bool normalized, bool drag)
    {
        Vector2 direction = new Vector2(0, 0);
        foreach (Touch touch in Input.touches)
        {
            if (finger < 0 && touch.phase == TouchPhase.Began && area.Contains(touch.position))
            {
                finger = touch.fingerId;
                start = touch.position;
            }
            if (touch.fingerId != finger)
                continue;
            direction = drag ? touch.deltaPosition : touch.position - start;
            if (touch.phase == TouchPhase.Ended)
                finger = -1;
            break;
        }
        return normalized ? direction.normalized : direction;
    }
}
