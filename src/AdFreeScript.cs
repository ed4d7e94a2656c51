/*
 * Keeps the ad-free state in sync across the scene. On enable it asks both purchase handlers to
 * restore earlier purchases. Every frame it reads the "adFree" PlayerPrefs flag and pushes a true
 * value into the scene manager, interstitial and premium pop-up components.
 */
using UnityEngine;
using Sdkbox;

public class AdFreeScript : MonoBehaviour
{
    public GameObject SceneManager;
    public GameObject UnityAd;
    public GameObject Premium;
    public bool adFree;
    private int adfree;
    public IAP iap;

    void OnEnable()
    {
        iap = FindObjectOfType<Sdkbox.IAP>();
        Restore();
    }

    void Update()
    {
        adfree = PlayerPrefs.GetInt("adFree");
        // The flag only ever moves to true here; a stored 0 never clears it.
        if (adfree == 1)
        {
            adFree = true;
        }

        if (adFree)
        {
            SceneManager.GetComponent<SceneManagerScript>().adFree = true;
            UnityAd.GetComponent<UnityAdInterstitial>().adFree = true;
            Premium.GetComponent<PremiumPopUp>().adFree = true;
        }
    }

    public void Adfree()
    {
        adFree = true;
        PlayerPrefs.SetInt("adFree", 1);
    }

    public void Restore()
    {
        gameObject.GetComponent<PurchaseHandler>().Restore();
        iap.restore();
    }
}
