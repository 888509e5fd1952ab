/*
 * Turns a character whose parts are flat, named children into a ragdoll-ready rig. It adds an
 * Animator, a low box collider at the root, a GameCharacter and the Player tag. It then gives
 * every descendant a disabled BoxCollider and a kinematic Rigidbody, adds CharacterJoints to the
 * head and limbs, and reparents the parts into a tree rooted at the body, with optional props on
 * the hands, body or head. GameCharacter later connects each joint to its parent's Rigidbody, so
 * the tree built here decides how the ragdoll holds together.
 */
using UnityEngine;

public class CharacterSetup : MonoBehaviour
{

    public void SetupCharacter()
    {
        // Animator and GameCharacter are added here, so the prefab needs neither beforehand.
        gameObject.AddComponent<Animator>();
        BoxCollider bc = gameObject.AddComponent<BoxCollider>();
        bc.center = new Vector3(0, 0.05f, 0);
        bc.size = new Vector3(0.4f, 0.1f, 0.4f);
        gameObject.AddComponent<GameCharacter>();

        // Other components find the player by this tag, such as the triggers in FallingSensor and
        // FollowerController.
        gameObject.tag = "Player";

        /* searching for body parts */
        Transform tBody = transform.Find("body");
        // The head, arms, hands, legs and feet are used below without null checks, so each must
        // exist as a direct child; the props further down are optional.
        Transform tHead = transform.Find("head");
        Transform left_arm = transform.FindChild("left_arm");
        Transform right_arm = transform.FindChild("right_arm");
        Transform left_hand = transform.FindChild("left_hand");
        Transform right_hand = transform.FindChild("right_hand");
        Transform left_upper_leg = transform.FindChild("left_upper_leg");
        Transform right_upper_leg = transform.FindChild("right_upper_leg");
        Transform left_lower_leg = transform.FindChild("left_lower_leg");
        Transform right_lower_leg = transform.FindChild("right_lower_leg");
        Transform left_foot = transform.FindChild("left_foot");
        Transform right_foot = transform.FindChild("right_foot");

        Transform drumstick = transform.FindChild("drumstick");
        Transform drumstick_1 = transform.FindChild("drumstick_1");
        Transform big_drum = transform.FindChild("big_drum");

        Transform small_drumstick = transform.FindChild("small_drumstick");
        Transform small_drumstick_1 = transform.FindChild("small_drumstick_1");
        Transform small_drum = transform.FindChild("small_drum");

        Transform kaszkiet = transform.FindChild("kaszkiet");

        Transform rifle = transform.FindChild("rifle");
        Transform mace = transform.FindChild("mace");

        Transform kilt = transform.FindChild("kilt");
        Transform coat = transform.FindChild("coat");
        Transform bagpipe = transform.FindChild("bagpipe");

        /* add rigidbodies, colliders */
        foreach (Transform t in gameObject.GetComponentsInChildren<Transform>())
        {
            // Every descendant except the root gets physics parts; the root keeps only the
            // collider added above.
            if (t != transform)
            {
                BoxCollider col = t.gameObject.AddComponent<BoxCollider>();
                // Colliders stay off and bodies stay kinematic so the animation drives the parts
                // until GameCharacter's crash handler turns physics on.
                col.enabled = false;
                Rigidbody rb = t.gameObject.AddComponent<Rigidbody>();
                rb.isKinematic = true;
            }
        }

        // There are eleven joints, on the head and on each limb segment. The body gets none and
        // becomes the root of the ragdoll, because each joint is linked to its parent's Rigidbody.
        tHead.gameObject.AddComponent<CharacterJoint>();
        left_arm.gameObject.AddComponent<CharacterJoint>();
        right_arm.gameObject.AddComponent<CharacterJoint>();
        left_hand.gameObject.AddComponent<CharacterJoint>();
        right_hand.gameObject.AddComponent<CharacterJoint>();
        left_upper_leg.gameObject.AddComponent<CharacterJoint>();
        left_lower_leg.gameObject.AddComponent<CharacterJoint>();
        left_foot.gameObject.AddComponent<CharacterJoint>();
        right_upper_leg.gameObject.AddComponent<CharacterJoint>();
        right_lower_leg.gameObject.AddComponent<CharacterJoint>();
        right_foot.gameObject.AddComponent<CharacterJoint>();

        /* arange hierarchy */
        tHead.SetParent(tBody, true);

        // Passing true keeps each part's world position, so reparenting moves nothing on screen.
        // The chains are foot to lower leg to upper leg to body, and hand to arm to body.
        left_foot.SetParent(left_lower_leg, true);
        left_lower_leg.SetParent(left_upper_leg, true);
        left_upper_leg.SetParent(tBody, true);

        right_foot.SetParent(right_lower_leg, true);
        right_lower_leg.SetParent(right_upper_leg, true);
        right_upper_leg.SetParent(tBody, true);

        left_hand.SetParent(left_arm, true);
        left_arm.SetParent(tBody, true);

        right_hand.SetParent(right_arm, true);
        right_arm.SetParent(tBody, true);

        // Props are attached only if present, so one setup serves characters with different
        // equipment.
        if (drumstick != null)
        {
            drumstick.SetParent(left_hand, true);
        }
        if (drumstick_1 != null)
        {
            drumstick_1.SetParent(right_hand, true);
        }

        if (small_drumstick != null)
        {
            small_drumstick.SetParent(left_hand, true);
        }
        if (small_drumstick_1 != null)
        {
            small_drumstick_1.SetParent(right_hand, true);
        }
        if (big_drum != null)
        {
            big_drum.SetParent(tBody, true);
        }
        if (small_drum != null)
        {
            small_drum.SetParent(tBody, true);
        }
        if (kilt != null)
        {
            kilt.SetParent(tBody, true);
        }
        if (coat != null)
        {
            coat.SetParent(tBody, true);
        }
        if (bagpipe != null)
        {
            bagpipe.SetParent(tBody, true);
        }


        if (rifle != null)
        {
            rifle.SetParent(right_hand, true);
        }
        if (mace != null)
        {
            mace.SetParent(right_hand, true);
        }

        if (kaszkiet != null)
        {
            kaszkiet.SetParent(tHead, true);
        }
    }
}
