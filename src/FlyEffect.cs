/*
 * Plays or stops the particle system on the same object, and records in isStop whether it was last
 * stopped.
 */
using UnityEngine;

public class FlyEffect : MonoBehaviour
{
    public bool isStop = true;

    public void ShowEffect()
    {
        GetComponent<ParticleSystem>().Play();
        isStop = false;
    }

    public void stopEffect()
    {
        GetComponent<ParticleSystem>().Stop();
        isStop = true;
    }
}
