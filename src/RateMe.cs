/*
 * Opens store pages and an Android share sheet for the app, picking links by the Store field set
 * in the Inspector. Start caches the bundle identifier and company name, so the button handlers
 * must run after Start. Awake exposes the component through the static instance.
 */
using UnityEngine;

public class RateMe : MonoBehaviour
{
    public string privacyPolicy;

    private string bundleIdentifier, emailSubject, channelName;

    public static RateMe instance;

    public enum SelectStore { Google_Play, Amazon_Store, App_Store};

    public SelectStore Store;
    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        bundleIdentifier = Application.identifier;
        channelName = Application.companyName;

    }


    public void OnButton_Rate()
    {
        if(Store == SelectStore.Google_Play)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleIdentifier);
        }
        else if(Store == SelectStore.Amazon_Store)
        {
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + bundleIdentifier);
        }
    }

    public void OnButton_MoreApps()
    {
        // Spaces become '+' so the company name fits a query string; the result is stored back in
        // the field, so later calls find no spaces left.
        channelName = channelName.Replace(" ", "+");
        if(Store == SelectStore.Google_Play)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=" + channelName);
        }
        else if (Store == SelectStore.Amazon_Store)
        {
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + bundleIdentifier + "&showAll=1");
        }
    }

    public void OnButton_Share()
    {
        string title = Application.productName;
        string message = string.Empty;

        // The share text is the same store link that OnButton_Rate opens for the chosen store.
        if (Store == SelectStore.Google_Play)
        {
            message = "https://play.google.com/store/apps/details?id=" + bundleIdentifier;
        }
        else if (Store == SelectStore.Amazon_Store)
        {
            message = "http://www.amazon.com/gp/mas/dl/android?p=" + bundleIdentifier;
        }




        // Builds an ACTION_SEND intent with the product name as subject and the link as text, then
        // starts it from Unity's current activity; these Java calls only work when the game runs
        // on Android.
        AndroidJavaClass intentObject = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>("ACTION_SEND"));
        intent.Call<AndroidJavaObject>("setType", "text/plain");
        intent.Call<AndroidJavaObject>("putExtra", intentObject.GetStatic<string>("EXTRA_SUBJECT"), title);
        intent.Call<AndroidJavaObject>("putExtra", intentObject.GetStatic<string>("EXTRA_TEXT"), message);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intent);
    }

    public void PrivacyPolicy()
    {
        // privacyPolicy is set in the Inspector and opened exactly as given.
        Application.OpenURL(privacyPolicy);
    }
    
}
