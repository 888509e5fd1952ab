/*
 * Fades an Image to transparent over fade_time seconds, then deactivates the object. The fade
 * advances only while GameCore's running panel is shown and its how-to-play panel is not.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeColorAlpha : MonoBehaviour {

    private Color clr_start;
    private Color clr_end;

    public float fade_time;

    private float perc;
    private float timer;

	// Use this for initialization
	void Start () {
        timer = 0;
        clr_start = GetComponent<Image>().color;
        clr_end = new Color(clr_start.r, clr_start.g, clr_start.b, 0);
	}
	
	// Update is called once per frame
	void Update () {
        if(GameCore.instance.pnl_running.activeSelf && !GameCore.instance.pnl_how_to_play.activeSelf){
            timer += Time.deltaTime;
            // With fade_time 2, one second of play gives perc 0.5 and half the starting alpha.
            perc = timer / fade_time;

            GetComponent<Image>().color = Color.Lerp(clr_start, clr_end, perc);

            // timer is reset only in Start, so re-enabling the object does not restart the fade.
            if (perc > 1)
            {
                gameObject.SetActive(false);
            }
        }
	}
}
