using UnityEngine;

/// <summary>
/// Spins this object about its z axis by SpeedZ degrees each frame.
/// </summary>
public class Rotate : MonoBehaviour
{
    public float SpeedZ;

    void Update()
    {
        transform.Rotate(0, 0, SpeedZ);
    }
}
