/*
 * Bridges to an Android Java helper class through AndroidJavaClass. Start initialises that class
 * with the current Unity activity. VerCheck compares the installed app version with the store
 * version and, if the store one is newer, pauses the game behind an update popup. Payment calls a
 * static Java method chosen by product number, and PaymentComplite forwards the completion string
 * to ShopBtn.BuyCash.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PluginManager : MonoBehaviour {
    public GameObject popUp;
    public GameObject companyLogo;

    public ShopBtn shopbtn;
    // Use this for initialization
    void Start () {
        Debug.Log("Init Plugins aar  Start: ");
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");


        AndroidJavaClass javaClass = new AndroidJavaClass("com.quareza.braroto.mylibrary.UnityBinder");

        javaClass.CallStatic("InitPlugin",cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"));
    }

    public void OnInitPlugins(string msg)
    {

    }

    public void VerCheck()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.quareza.braroto.mylibrary.UnityBinder");

        Debug.Log("VerCheck111 : ");

        string v1 = javaClass.CallStatic<string>("getAppVersion");
        string v2 = javaClass.CallStatic<string>("getMarketVersionFast");

        // System.Version compares component by component. For example, store "1.2.10" against
        // installed "1.2.9" is greater, so the popup shows, while equal or older versions only
        // log. A version string that cannot be parsed throws.
        if (new Version(v2).CompareTo(new Version(v1)) > 0)
        {
            companyLogo.SetActive(false);
            // A timeScale of 0 freezes time-scaled gameplay while the popup is up.
            Time.timeScale = 0;
            popUp.SetActive(true);
            popUp.transform.FindChild("ShopIndex").GetComponent<Text>().text = LanguageMng.Instance.GetLanguangString("updateMessage");
            // Only the Update button is left visible, so the Yes and No choices are unavailable.
            popUp.transform.FindChild("Update").gameObject.SetActive(true);
            popUp.transform.FindChild("Yes").gameObject.SetActive(false);
            popUp.transform.FindChild("No").gameObject.SetActive(false);

            Debug.Log("VerCheck222 ");
        }
        else
        {
            Debug.Log("VerCheck333 ");
        }
    }

    public void UpdateOk()
    {
        Application.OpenURL("market://details?id=com.elvitec.bdninja.google.kr");
    }

    public void Payment(int productvalue)
    {
        // For example, productvalue 3 calls the static Java method named "Patment3".
        string productnum = "Patment" + productvalue.ToString();

        AndroidJavaClass javaClass = new AndroidJavaClass("com.quareza.braroto.mylibrary.UnityBinder");

        Debug.Log("PayCheck111 : "+productnum);

        javaClass.CallStatic(productnum);
    }

    public void PaymentComplite(string compliteValue)
    {

        shopbtn.BuyCash(compliteValue);
    }
}
