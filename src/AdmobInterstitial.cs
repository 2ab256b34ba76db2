using UnityEngine;

public class AdmobInterstitial : MonoBehaviour {
    static AdmobInterstitial s_Controller;
    static AndroidJavaObject jo;
    public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    static int iTime;
    public bool showAd = true;	
	public virtual void Awake () {
		s_Controller =this;
        /* setting androidjavaobject for playads class */
        jo = new AndroidJavaObject ("com.example.googleplayplugin.playads");

        /* calling method and passing unit-id*/
		jo.Call ("playintads", InterUnit_Id);
	}	

	public virtual void  Update () {
     /* check interstitial ad data loaded and our condition true then instersitial ad shown*/
        if (jo.Call<bool> ("isInterstitialLoaded") && showAd)
        {
            // Cleared before the display call, so this instance shows the ad at most once.
            showAd = false;
            jo.Call("displayInterstitial");
        }
    }
}
