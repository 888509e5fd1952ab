/*
 * At start, loads the saved sound mode (off, sfx_only or music, with music as the default) into
 * GlobalVars.sounds, marks the matching toggle of the three as pressed, and saves the mode back.
 * Each Option method stores one mode and saves PlayerPrefs. RollIn switches between the in and out
 * animator triggers to show or hide the panel.
 */
using UnityEngine;

public class SoundOptions : MonoBehaviour {

	public SteeringButtonToggle option1;
	public SteeringButtonToggle option2;
	public SteeringButtonToggle option3;

	private Animator animator;
	private bool is_visible = false;

	// Use this for initialization
	void Start () {

		animator = GetComponent<Animator>();

		GlobalVars.sounds = PlayerPrefs.HasKey("sound_options") ? PlayerPrefs.GetString("sound_options") : "music";

		// A saved string that is none of the three matches no branch, so the toggles keep their
		// scene states.
		if(GlobalVars.sounds=="off") {
			option1.Set(true);
			option2.Set(false);
			option3.Set(false);
			Option1();
		}
		if(GlobalVars.sounds=="sfx_only") {
			option1.Set(false);
			option2.Set(true);
			option3.Set(false);
			Option2();
		}
		if(GlobalVars.sounds=="music") {
			option1.Set(false);
			option2.Set(false);
			option3.Set(true);
			Option3();
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Option1() {
		GlobalVars.sounds = "off";
		PlayerPrefs.SetString("sound_options", GlobalVars.sounds);
        PlayerPrefs.Save();
	}
	public void Option2() {
		GlobalVars.sounds = "sfx_only";
		PlayerPrefs.SetString("sound_options", GlobalVars.sounds);
        PlayerPrefs.Save();
	}
	public void Option3() {
		GlobalVars.sounds = "music";
		PlayerPrefs.SetString("sound_options", GlobalVars.sounds);
        PlayerPrefs.Save();
	}

	public void RollIn() {


		// is_visible flips after the trigger, so the first call sends in and the second sends out.
		if(!is_visible) {
			animator.SetTrigger("in");
		}
		if(is_visible) {
			animator.SetTrigger("out");
		}
		is_visible = !is_visible;
	}

}
