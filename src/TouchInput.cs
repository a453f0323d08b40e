using UnityEngine;

/// <summary>
/// An on-screen stick. A touch on the stick's half of the screen gives delta, its offset from the
/// stick's centre in pixels over the radius, at most 1 long; no touch there gives zero.
/// </summary>
public class TouchInput : MonoBehaviour
{
    public Vector2 delta;
    public float radius = 100;

    void Update()
    {
        delta = Vector2.zero;
        Vector2 centre = transform.position;
        foreach (Touch touch in Input.touches)
        {
            if (touch.position.x < Screen.width / 2 == centre.x < Screen.width / 2)
            {
                delta = Vector2.ClampMagnitude((touch.position - centre) / radius, 1);
            }
        }
    }
}
