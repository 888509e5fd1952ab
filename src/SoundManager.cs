/*
 * Collects every AudioSource under this object into a static list at Start, then plays sources by
 * their GameObject name from anywhere. Play works unless the shared sound setting is off, while
 * StartMusic works only when it is music. Start must run before any static call, because sounds
 * starts as null.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    public static ArrayList sounds = null;

	// Use this for initialization
	void Start ()
	{
        sounds = new ArrayList();
        foreach(AudioSource child in GetComponentsInChildren<AudioSource>())
        {
            sounds.Add(child);
        }
    }

    public static void Play(string str)
    {
        if (GlobalVars.sounds != "off")
        {
            foreach (AudioSource child in sounds)
            {
                // Every source with that name plays, not just the first one.
                if (child.gameObject.name == str)
                {
                    child.Play();
                }
            }
        }
    }

    public static void Play(string str, float pitch)
    {
        if (GlobalVars.sounds != "off")
        {
            foreach (AudioSource child in sounds)
            {
                if (child.gameObject.name == str)
                {
                    // The pitch stays on the source, so later calls to Play without a pitch reuse
                    // it.
                    child.pitch = pitch;
                    child.Play();
                }
            }
        }
    }



    public static void StartMusic(string str)
    {
        if (GlobalVars.sounds == "music")
        {
            foreach (AudioSource child in sounds)
            {
                if (child.gameObject.name == str)
                {
                    child.Play();
                }
            }
        }
    }

}
