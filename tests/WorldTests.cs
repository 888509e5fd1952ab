/*
 * Checks behaviours that place or move objects in the world: the camera and its followers, the
 * shadow quad, jumping off hexes, the 9-by-9 ground, character rigs that fall apart on crash, and
 * hex spinning, removal and falling. Test objects are built in code beside the launched scene and
 * judged after Host.Run or Host.Frame. The player and the falling sensor come from the launched
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WorldTests
{
	[Fact]
	public void Camera_follows_its_set_target_and_trackers_follow_the_player()
	{
		GameCore core = Play.Launch();
		CameraControl cam = Object.FindObjectOfType<CameraControl>();
		var other = new GameObject("other");
		other.transform.position = new Vector3(4f, 3f, 6f);
		// The camera follows this object rather than the player, while the other followers still
		// track the player.
		cam.SetTarget(other.transform);
		var tracker = new GameObject("tracker");
		tracker.transform.position = new Vector3(0f, 2f, 0f);
		tracker.AddComponent<FollowPlayerXZ>();
		var shadow = new GameObject("shadow");
		shadow.transform.SetParent(core.player.transform);
		shadow.AddComponent<ShadowFollow>().offset = new Vector3(0.5f, 0f, 0f);
		var projector = new GameObject("projector");
		projector.transform.SetParent(core.player.transform, false);
		projector.AddComponent<KeepProjectorDown>();
		// The player is placed at (3,0,5) and turned 90 degrees about y; the expected values below
		// are traced from this pose.
		core.player.transform.position = new Vector3(3f, 0f, 5f);
		core.player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Host.Run(0.05f);
		// A target at (4,3,6) puts the camera at (4,8,0), 5 above the target and 6 back on z. The
		// camera looks down at a fixed pitch whose forward is (0,-0.8,0.6), not straight at the
		// target.
		Is.Near(new Vector3(4f, 8f, 0f), cam.transform.position);
		Is.Near(new Vector3(0f, -0.8f, 0.6f), cam.transform.forward);
		// The tracker takes the player's x and z but keeps its own height of 2.
		Is.Near(new Vector3(3f, 2f, 5f), tracker.transform.position);
		// The offset is applied in world axes, giving (3.5,0,5). Rotating it by the player's
		// 90-degree turn would have moved it onto z instead.
		Is.Near(new Vector3(3.5f, 0f, 5f), shadow.transform.position);
		// The projector points straight down even though its parent is turned.
		Is.Near(new Vector3(0f, -1f, 0f), projector.transform.forward);

		new GameObject("Plane");
		var holder = new GameObject("holder");
		holder.transform.position = new Vector3(1f, 2f, 1f);
		var quad = new GameObject("quad");
		quad.transform.SetParent(holder.transform, false);
		quad.AddComponent<ShadowQuad>();
		// While the holder stands at height 2, the quad is held at a world height of 0.01.
		Host.Run(0.05f);
		Assert.Equal(0.01f, quad.transform.position.y, 3);
		// Once the holder itself drops to 0.01, the quad is destroyed.
		holder.transform.position = new Vector3(1f, 0.01f, 1f);
		Host.Run(0.05f);
		Assert.False(quad);
	}

	[Fact]
	public void Jump_leaves_the_hex_the_car_landed_on()
	{
		GameCore core = Play.Launch();
		PlayerController car = core.player.GetComponent<PlayerController>();
		var hex = new GameObject("hex");
		Rigidbody hex_body = hex.AddComponent<Rigidbody>();
		// Without a prior collision, Jump plays no jump sound.
		car.Jump();
		Assert.False(Play.Find<AudioSource>("snd_jump").isPlaying);
		// Landing on the hex records it. The next Jump pushes that hex down at 0.5 and sets the
		// car's velocity to forward_force along its forward axis plus up_force upward.
		core.player.SendMessage("OnCollisionEnter", new Collision(hex));
		car.Jump();
		Is.Near(new Vector3(0f, -0.5f, 0f), hex_body.velocity);
		Is.Near(car.transform.forward * car.forward_force + Vector3.up * car.up_force, car.rb.velocity);
		Assert.True(Play.Find<AudioSource>("snd_jump").isPlaying);
	}

	[Fact]
	public void Ground_is_9_by_9_tiles_with_asphalt_inside_the_border()
	{
		Play.Launch();
		Tile[] tiles = Object.FindObjectsOfType<Tile>();
		Assert.Equal(81, tiles.Length);
		// Tile centres run from -7 to 9 on x and from -9 to 7 on z, in steps of 2, nine values
		// each, giving 81 tiles.
		Assert.Equal(Enumerable.Range(0, 9).Select(i => -7f + 2 * i), tiles.Select(t => t.transform.position.x).Distinct().OrderBy(x => x));
		Assert.Equal(Enumerable.Range(0, 9).Select(i => -9f + 2 * i), tiles.Select(t => t.transform.position.z).Distinct().OrderBy(z => z));
		Assert.True(tiles.Single(t => t.x == 4 && t.z == 4).tiles[0].activeSelf);
		Assert.All(tiles, t =>
		{
			Assert.Single(t.tiles, g => g.activeSelf);
			// Each tile shows exactly one variant. Only the active first variant of an inner tile
			// is tagged Asphalt, where inner means off the border rows and columns. The centre
			// (4,4) also shows its first variant but is left untagged.
			bool inner = t.x > 0 && t.x < 8 && t.z > 0 && t.z < 8 && !(t.x == 4 && t.z == 4);
			Assert.Equal(inner && t.tiles[0].activeSelf, t.tiles[0].tag == "Asphalt");
			Assert.Equal("Untagged", t.tiles[1].tag);
		});
	}

	/// <summary>
	/// The limb names of a rig; each limb starts as a direct child of the root.
	/// </summary>
	static readonly string[] parts = { "body", "head", "left_arm", "right_arm", "left_hand", "right_hand", "left_upper_leg", "right_upper_leg",
		"left_lower_leg", "right_lower_leg", "left_foot", "right_foot", "rifle", "kaszkiet" };

	static GameObject Rig(string name)
	{
		var root = new GameObject(name);
		foreach (string part in parts)
			new GameObject(part).transform.SetParent(root.transform, false);
		return root;
	}

	static Transform Part(GameObject rig, string name) => rig.GetComponentsInChildren<Transform>().First(t => t.name == name);

	/// <summary>
	/// Lists the parent names of seven limbs, showing how setup turns the flat rig into a
	/// hierarchy.
	/// </summary>
	static string[] Parents(GameObject rig) => new[] { "head", "left_foot", "left_lower_leg", "left_hand", "right_arm", "rifle", "kaszkiet" }
		.Select(p => Part(rig, p).parent.name).ToArray();

	[Fact]
	public void Character_rigs_join_their_parts_and_fall_apart_on_crash()
	{
		Play.Launch();
		GameObject guy = Rig("guy");
		guy.AddComponent<CharacterSetup>().SetupCharacter();
		// Head and right arm hang from body, the left foot from the lower leg, the lower leg from
		// the upper leg, the hand from the arm, the rifle from the right hand and the kaszkiet
		// from the head.
		string[] expected = { "body", "left_lower_leg", "left_upper_leg", "left_arm", "body", "right_hand", "head" };
		Assert.Equal(expected, Parents(guy));
		Assert.Equal("Player", guy.tag);
		Is.Near(new Vector3(0.4f, 0.1f, 0.4f), guy.GetComponent<BoxCollider>().size);
		// Every part starts kinematic with its collider off. Joints appear only after a frame, for
		// example linking the lower leg to the upper leg's rigidbody.
		Assert.All(parts, p => Assert.True(Part(guy, p).GetComponent<Rigidbody>().isKinematic && !Part(guy, p).GetComponent<BoxCollider>().enabled));
		Assert.Null(Part(guy, "body").GetComponent<CharacterJoint>());
		Host.Frame();
		Assert.Same(Part(guy, "left_upper_leg").GetComponent<Rigidbody>(), Part(guy, "left_lower_leg").GetComponent<CharacterJoint>().connectedBody);
		Transform[] limbs = parts.Select(p => Part(guy, p)).ToArray();
		// On crash, the animator stops and body leaves the rig at an upward velocity of 60. Every
		// other limb is re-parented directly under the root, and all parts become non-kinematic
		// and collidable.
		guy.SendMessage("OnCrash");
		Assert.True(guy.GetComponent<Animator>().stopped);
		Assert.Null(limbs[0].parent);
		Is.Near(Vector3.up * 60f, limbs[0].GetComponent<Rigidbody>().velocity);
		Assert.All(limbs.Skip(1), t => Assert.Same(guy.transform, t.parent));
		Assert.All(limbs, t => Assert.True(!t.GetComponent<Rigidbody>().isKinematic && t.GetComponent<BoxCollider>().enabled));

		GameObject follower = Rig("follower");
		// FollowerSetup builds the same hierarchy and leaves an Animator on the rig.
		follower.AddComponent<FollowerSetup>().SetupCharacter();
		Assert.Equal(expected, Parents(follower));
		Assert.NotNull(follower.GetComponent<Animator>());
	}

	[Fact]
	public void Hexes_spin_far_and_fallen_ones_go_and_a_fall_ends_the_round()
	{
		GameCore core = Play.Launch();
		GameObject Hex(float x)
		{
			var h = new GameObject("hex");
			h.transform.position = new Vector3(x, 0f, 0f);
			h.AddComponent<Rigidbody>();
			h.AddComponent<BoxCollider>();
			h.AddComponent<Hex>();
			return h;
		}
		// Creates hexes at x 5 and x 12. The near one spins about y at 0.7 to 2, and checking
		// around the player removes the far one within a frame.
		GameObject near = Hex(5f), far = Hex(12f);
		Host.Run(0.05f);
		Assert.InRange(Mathf.Abs(near.GetComponent<Rigidbody>().angularVelocity.y), 0.7f, 2f);
		Assert.NotEqual(0f, near.transform.rotation.y);
		new GameObject("checker").AddComponent<CheckForHex>().Check(core.player.transform);
		Host.Frame();
		Assert.True(near && !far);
		FallingSensor sensor = Object.FindObjectOfType<FallingSensor>();
		var coin = new GameObject("money_hex");
		// The falling sensor destroys both the falling hex and an object named money_hex within a
		// frame.
		sensor.SendMessage("OnTriggerEnter", near.GetComponent<Collider>());
		sensor.SendMessage("OnTriggerEnter", coin.AddComponent<BoxCollider>());
		Host.Frame();
		Assert.False(near || coin);
		var pickup = new GameObject("pickup");
		var note = new GameObject("note");
		note.transform.SetParent(pickup.transform);
		// Touching the money destroys its parent pickup and adds one coin.
		Play.Touch(note.AddComponent<HexMoney>());
		Assert.False(pickup);
		Assert.Equal(1, core.money);
		// When the player's own collider enters the sensor, the car stops.
		sensor.SendMessage("OnTriggerEnter", Play.Body);
		Assert.True(core.player.GetComponent<PlayerController>().stopped);
	}
}
