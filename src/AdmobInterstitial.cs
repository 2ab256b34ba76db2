using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {
    [System.NonSerialized]
    static AdmobInterstitial s_Controller;
    [System.NonSerialized]
    static AndroidJavaObject jo;
    [System.NonSerialized]
    public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    [System.NonSerialized]
    static int iTime;
    public bool bol_ = true;	
	public virtual void Awake () {
		s_Controller =this;
        /* setting androidjavaobject for playads class */
        jo = new AndroidJavaObject ("com.example.googleplayplugin.playads");

        /* calling method and passing unit-id*/
		jo.Call ("playintads", InterUnit_Id);
	}	

	public virtual void  Update () {
     /* check interstitial ad data loaded and our condition true then instersitial ad shown*/
		bool bol_v=  jo.Call<bool> ("isInterstitialLoaded");		
        if (bol_v && bol_)
        {
            // Cleared before the display call, so this instance shows the ad at most once.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
}
