using UnityEngine;

public class HitDetect : MonoBehaviour
{
    public bool ishit;

    // Water is left to the plane, which crashes only once it is below the surface.
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "Water")
        {
            ishit = true;
        }
    }
}
