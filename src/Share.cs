/*
 * Outside the editor, builds an Android send intent through the Java bridge and starts it from
 * Unity's current activity. The intent carries a PNG stream URI, a message with the current score
 * and game link, and a subject. The image path points at a fixed file name in persistent data
 * storage; this code only builds the path and does not write the file. In the editor nothing
 * happens.
 */
using UnityEngine;
using System.IO ;

public class Share : MonoBehaviour {

    private bool isProcessing = false;
	public string subject_text;
	public string message_text1;
	public string message_text2;
	public string gameurl;
    public string gameurl_ios;

    private string destination;

    public void ShareScreenshot()
    {
        if (!Application.isEditor)
        {
            destination = Path.Combine(Application.persistentDataPath, "carsnakescreenshot.png");

            string s_score = GameCore.instance.score.ToString();

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");

            // The stream is passed as a file-scheme URI built from that absolute path.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message_text1 + " " + s_score + " " + message_text2 + " Get it from: " + gameurl);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject_text);
            // Marks the attached stream as a PNG image.
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
    }
}
