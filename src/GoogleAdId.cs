/*
 * Gets and caches the device advertising ID from a static Java method on Android. GetId returns a
 * cached non-empty value at once; otherwise it makes sure a persistent GameObject hosts this
 * component, calls the Java getter, and logs and stores the result. An exception leaves the cache
 * null, so the next call tries again.
 */
using System.Diagnostics;
using UnityEngine;

public class GoogleAdId : MonoBehaviour
{
    public GoogleAdId()
    {
    }

    /// <summary>
    /// Created in the static initializer on first use of this type.
    /// </summary>
    static AndroidJavaClass javaClass = new AndroidJavaClass("com.dalderio.fcmclient.FCMManager");
    static internal string adId = null;
    static GoogleAdId instance = null;

    public static string GetId()
    {
        if (!string.IsNullOrEmpty(adId))
        {
            return adId;
        }
        if (instance == null)
        {
            GoogleAdId.Init();
        }

        UnityEngine.Debug.Log("Retrieving Google Advertising ID");
        string newAdId = null;
        try
        {
            newAdId = javaClass.CallStatic<string>("getAdvertisingId");
            UnityEngine.Debug.Log("Recieved Google Advertising ID: " + newAdId);
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogWarning("Failed to get Advertising ID: " + e);
        }

        adId = newAdId;
        return adId;
    }

    /// <summary>
    /// Creates the host object only once and keeps it across scene loads.
    /// </summary>
    private static void Init()
    {
        if (instance != null)
        {
            return;
        }
        GameObject go = new GameObject("GoogleAdId");
        DontDestroyOnLoad(go);
        instance = go.AddComponent<GoogleAdId>();
    }
}
