using UnityEngine;

public class Share : MonoBehaviour {
    static AndroidJavaObject jo;
    public static string Store_Url = "https://play.google.com/store/apps/details?id=com.example.gunship.battle";
	public virtual void Awake () {
        /* setting androidjavaobject for share class */
        jo = new AndroidJavaObject ("com.example.googleplayplugin.share");
	}

	public virtual void CallSharePlug () {
        /* calling method and passing the game's store link */
		jo.Call ("sharetext", Store_Url);
	}
}
