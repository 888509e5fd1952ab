/*
 * Static helpers: clock-style text from seconds, a bearing angle between two points, bit
 * operations on a byte, and a pool of integers drawn without repeats. PrepareRandomNumbers must
 * run before DrawRandomInt, because each draw removes its value from the shared list.
 */
using UnityEngine;
using System;
using System.Collections;


public static class HelperTools {
	
	public static ArrayList random_list;

	public static string timeString (float timer){
		// 125.7 gives minutes 2 and seconds 5, shown as "02:05". Minutes are padded but not
		// capped, so 6000 gives "100:00".
		int mins = (int) Mathf.Floor (timer/60.0f);
		int secs = (int) (timer - (mins * 60));
		
		string mins_str = mins.ToString ();
		string secs_str = secs.ToString ();
		
		if (mins < 10)
			mins_str = "0" + mins_str;
		
		if (secs < 10)
			secs_str = "0" + secs_str;
		
		return mins_str + ":" + secs_str;
	}
	
	public static string timeString2 (float timer){
		// Exactly zero shows a placeholder in place of a time.
		if (timer == 0) {
			return "--:--:--";
		} else {
			int mins = (int)Mathf.Floor (timer / 60.0f);
			int secs = (int)(timer - (mins * 60));
			// Hundredths are truncated, so 65.437 gives "01:05:43".
			int milsecs = (int)((timer - ((mins * 60) + secs)) * 100);
			string mins_str = mins.ToString ();
			string secs_str = secs.ToString ();
			string milsecs_str = milsecs.ToString ();
			if (mins < 10)
				mins_str = "0" + mins_str;
			if (secs < 10)
				secs_str = "0" + secs_str;
			if (milsecs < 10)
				milsecs_str = "0" + milsecs_str;
			return mins_str + ":" + secs_str + ":" + milsecs_str;

		}
	}

	public static string timeString3 (float timer){
		int mins = (int) Mathf.Floor (timer/60.0f);
		int secs = (int) (timer - (mins * 60));

		string mins_str = mins.ToString ();
		string secs_str = secs.ToString ();

		if (mins < 10)
			mins_str = "0" + mins_str;

		// Returns bare whole seconds, or "go" at zero: 3.4 gives "3" and 0.6 gives "go".
		if (secs == 0)
			return "go";

		return secs_str;
	}

	public static string timeStringHMS(float timer)
	{
		int h = Mathf.FloorToInt(timer / 3600);
		int m = Mathf.FloorToInt((timer - (h * 3600)) / 60);
		// 3725 gives h 1, m 2 and s 5, shown as "01:02:05".
		int s = (int)(timer - (((h * 60) + m)*60));

		string h_str = h.ToString ();
		string m_str = m.ToString ();
		string s_str = s.ToString ();

		
		if (h < 10)
			h_str = "0" + h_str;
		
		if (m < 10)
			m_str = "0" + m_str;
		
		if (s < 10)
			s_str = "0" + s_str;

		return h_str + ":" + m_str + ":" + s_str;
	}

	public static float PointPairToBearingDegrees (Vector2 startingPoint, Vector2 endingPoint) {
		Vector2 v2Diff = new Vector2 ((endingPoint.x - startingPoint.x), (endingPoint.y - startingPoint.y));
		float inRadians = Mathf.Atan2 (v2Diff.y, v2Diff.x);
		float result = inRadians*Mathf.Rad2Deg;
		// Atan2 gives -180 to 180 degrees, and adding 360 to the rest moves results into (0, 360].
		// Direction (1,0) gives 360, and (0,-1) gives 270.
		result = result>0 ? result : (360 + result);
		return result;
	}

	public static bool IsBitSet(this byte b, int pos)
	{
		// Bit 0 is the lowest, so 5 (binary 101) has bits 0 and 2 set. The set, unset and toggle
		// helpers return a new byte.
		return (b & (1 << pos)) != 0;
	}
	
	public static byte SetBit(this byte b, int pos)
	{
		return (byte) (b | (1 << pos));
	}
	
	public static byte UnsetBit(this byte b, int pos)
	{
		return (byte) (b & ~(1 << pos));
	}
	
	public static byte ToggleBit(this byte b, int pos)
	{
		return (byte) (b ^ (1 << pos));
	}

	public static void PrepareRandomNumbers(int _from, int _to) {
		random_list = new ArrayList ();
		// _from is included and _to is excluded, so (1, 4) fills 1, 2 and 3.
		for (int i=_from; i<_to; i++) {
			random_list.Add (i);
		}
	}
	
	public static int DrawRandomInt() {
		// Each value comes out once per preparation. Once the list is empty, indexing throws.
		int rand_index = UnityEngine.Random.Range (0, random_list.Count);
		int rand_item = (int)random_list [rand_index];
		random_list.RemoveAt (rand_index);
		return rand_item;
	}
}
