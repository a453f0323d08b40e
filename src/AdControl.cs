/*
 * Registers itself as the static Instance on Awake and gives the application identifier as its
 * bundle ID.
 */
using UnityEngine;

public class AdControl : MonoBehaviour
{
    public static AdControl Instance;
    public bool IsAmazonBuild;

    void Awake()
    {
        Instance = this;
    }

    public string GetBundleID()
    {
        return Application.identifier;
    }
}
