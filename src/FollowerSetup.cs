/*
 * Builds a character from a flat set of child parts. SetupCharacter adds an Animator, looks up
 * every named part among the object's children, and then reparents the limbs into chains that end
 * at body. Optional props are then hung on the hands, the body or the head. Every lookup runs
 * before any reparenting, because a lookup by plain name searches only direct children and would
 * miss a part that had already been moved under another.
 */
using UnityEngine;

public class FollowerSetup : MonoBehaviour {

	public void SetupCharacter () {
		gameObject.AddComponent<Animator>();
		Transform body = transform.Find ("body");
		Transform head = transform.Find ("head");
		Transform left_arm = transform.FindChild("left_arm");
		Transform right_arm = transform.FindChild ("right_arm");
		Transform left_hand = transform.FindChild("left_hand");
		Transform right_hand = transform.FindChild ("right_hand");
		Transform left_upper_leg = transform.FindChild ("left_upper_leg");
		Transform right_upper_leg = transform.FindChild ("right_upper_leg");
		Transform left_lower_leg = transform.FindChild ("left_lower_leg");
		Transform right_lower_leg = transform.FindChild ("right_lower_leg");
		Transform left_foot = transform.FindChild ("left_foot");
		Transform right_foot = transform.FindChild ("right_foot");

		// The props from here on are optional, and each is null-checked before it is moved, so a
		// model may carry any subset of them.
		Transform drumstick = transform.FindChild("drumstick");
		Transform drumstick_1 = transform.FindChild("drumstick_1");
		Transform big_drum = transform.FindChild("big_drum");

		Transform small_drumstick = transform.FindChild("small_drumstick");
		Transform small_drumstick_1 = transform.FindChild("small_drumstick_1");
		Transform small_drum = transform.FindChild("small_drum");

		Transform kaszkiet = transform.FindChild("kaszkiet");
		Transform rifle = transform.FindChild ("rifle");
		Transform mace = transform.FindChild ("mace");

		Transform kilt = transform.FindChild ("kilt");
		Transform coat = transform.FindChild ("coat");

		Transform bagpipe = transform.FindChild ("bagpipe");

		// body
		head.SetParent (body,true);
		// The body parts are not null-checked, so every one of them must exist or the call throws.
		// Passing true keeps each part's world position, so the model looks unchanged while foot,
		// lower leg and upper leg now move together under body.
		left_foot.SetParent (left_lower_leg, true);
		left_lower_leg.SetParent (left_upper_leg, true);
		left_upper_leg.SetParent (body, true);
		right_foot.SetParent (right_lower_leg, true);
		right_lower_leg.SetParent (right_upper_leg, true);
		right_upper_leg.SetParent (body, true);
		left_hand.SetParent (left_arm, true);
		left_arm.SetParent (body, true);
		right_hand.SetParent (right_arm, true);
		right_arm.SetParent (body, true);

		// weapons
		if (drumstick != null) { drumstick.SetParent(left_hand, true); }
		// Each plain-named stick goes to left_hand and each _1 stick goes to right_hand.
		if (drumstick_1 != null) { drumstick_1.SetParent(right_hand, true); }
		if (small_drumstick != null) { small_drumstick.SetParent(left_hand, true); }
		if (small_drumstick_1 != null) { small_drumstick_1.SetParent(right_hand, true); }

		// accessories
		if (big_drum != null) { big_drum.SetParent (body, true); }
		if (small_drum != null) { small_drum.SetParent (body, true); }
		if (kilt != null) { kilt.SetParent (body, true); }
		if (coat != null) { coat.SetParent (body, true); }
		if (bagpipe != null) { bagpipe.SetParent (body, true); }
		// rifle and mace both go to right_hand, so a model that has both holds them in the same
		// hand.
		if (rifle != null) { rifle.SetParent (right_hand, true); }
		if (mace != null) { mace.SetParent (right_hand, true); }
		// kaszkiet follows head, which is already under body, so it moves with the whole body.
		if (kaszkiet != null) { kaszkiet.SetParent (head, true); }
	}
}
