/*
 * Checks the HelperTools formatting, bearing, bit and random-draw helpers, the hint fade,
 * passengers thrown from crashing vehicles, and several small scene behaviours. Objects are built
 * in code and left to run for the frames of Host.Run, so each assert reads the state after the
 * stated number of seconds.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SmallTests
{
	[Fact]
	public void Helpers_format_times_bearings_bits_and_draw_without_repeats()
	{
		// 125.7 seconds reads 02:05, so fractions are dropped. 6000 seconds gives 100:00, with
		// minutes not wrapping into hours.
		Assert.Equal(("02:05", "100:00"), (HelperTools.timeString(125.7f), HelperTools.timeString(6000f)));
		// Zero shows as dashes. 65.437 gives 01:05:43: minutes, seconds and hundredths.
		Assert.Equal(("--:--:--", "01:05:43"), (HelperTools.timeString2(0f), HelperTools.timeString2(65.437f)));
		Assert.Equal(("1", "go", "go"), (HelperTools.timeString3(61f), HelperTools.timeString3(60f), HelperTools.timeString3(0.5f)));
		Assert.Equal("01:02:05", HelperTools.timeStringHMS(3725f));
		// The point (0,-1) gives 270 and (1,0) gives 360 rather than 0. The third case shows that
		// only the difference between the two points counts.
		Assert.Equal(270f, HelperTools.PointPairToBearingDegrees(Vector2.zero, new Vector2(0f, -1f)), 3);
		Assert.Equal(360f, HelperTools.PointPairToBearingDegrees(Vector2.zero, new Vector2(1f, 0f)), 3);
		Assert.Equal(90f, HelperTools.PointPairToBearingDegrees(new Vector2(1f, 1f), new Vector2(1f, 2f)), 3);
		// Setting bits 3 and 0 gives 9. Clearing bit 0 gives 8 and toggling bit 3 gives 1, both
		// starting from 9, so flags is not changed in place.
		byte flags = ((byte)0).SetBit(3).SetBit(0);
		Assert.Equal((9, true, false), (flags, flags.IsBitSet(3), flags.IsBitSet(1)));
		Assert.Equal((8, 1), (flags.UnsetBit(0), flags.ToggleBit(3)));
		// Preparing 3 to 13 allows exactly ten draws, which return 3 to 12 each once and leave the
		// list empty.
		HelperTools.PrepareRandomNumbers(3, 13);
		Assert.Equal(Enumerable.Range(3, 10), Enumerable.Range(0, 10).Select(i => HelperTools.DrawRandomInt()).OrderBy(n => n));
		Assert.Empty(HelperTools.random_list);
	}

	[Fact]
	public void Hints_fade_while_running_then_switch_off()
	{
		GameCore core = Play.Launch();
		core.GameReady();
		Text hint = Play.Find<Text>("hint");
		Image arrow = Play.Find<Image>("hint_arrow");
		// The hint stays fully opaque until GameStart, is at about half alpha one second later,
		// and is switched off by 2.1 seconds.
		Host.Run(1f);
		Assert.Equal(1f, hint.color.a);
		core.GameStart();
		Host.Run(1f);
		Assert.InRange(hint.color.a, 0.45f, 0.55f);
		Assert.InRange(arrow.color.a, 0.45f, 0.55f);
		Host.Run(1.1f);
		Assert.False(hint.gameObject.activeSelf || arrow.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds a passenger under a car, kinematic and with its collider off, which is the state the
	/// crash handlers start from.
	/// </summary>
	static GameObject Passenger(string name, GameObject car)
	{
		var guy = new GameObject(name);
		guy.transform.SetParent(car.transform);
		guy.AddComponent<Rigidbody>().isKinematic = true;
		guy.AddComponent<BoxCollider>().enabled = false;
		return guy;
	}

	[Fact]
	public void Mixer_and_troop_carrier_throw_passengers_on_crash()
	{
		Play.Launch();
		var mixer = new GameObject("mixer_car");
		var drum = new GameObject("drum");
		drum.transform.SetParent(mixer.transform);
		GameObject worker = Passenger("worker", mixer);
		mixer.AddComponent<BetonMixer>().mixer = drum.transform;
		var truck = new GameObject("truck");
		GameObject soldier = Passenger("soldier", truck);
		truck.AddComponent<MilitaryTroopTransport>().guys = new[] { soldier };
		Host.Run(0.5f);
		// The drum turns about 50 degrees in half a second.
		Assert.InRange(drum.transform.localRotation.eulerAngles.z, 49f, 51f);
		mixer.SendMessage("OnCrash");
		truck.SendMessage("OnCrash");
		// After OnCrash, both passengers are unparented, non-kinematic and collidable, and move
		// upward at 5.
		Assert.All(new[] { worker, soldier }, g =>
		{
			Assert.Null(g.transform.parent);
			Assert.True(!g.GetComponent<Rigidbody>().isKinematic && g.GetComponent<BoxCollider>().enabled);
			Assert.Equal(5f, g.GetComponent<Rigidbody>().velocity.y, 3);
		});
	}

	[Fact]
	public void Small_behaviours_hide_spin_render_reset_and_list_models()
	{
		// On launch 1, GameReady shows the hint; on launch 2 it does not.
		Play.Launch(("launches", 1)).GameReady();
		Host.Frame();
		Assert.NotNull(GameObject.Find("hint"));
		GameCore core = Play.Launch(("launches", 2));
		core.scissors_probability = 1f;
		core.snake_length = 4;
		core.SpawnScissors();
		Transform scissors = Object.FindObjectOfType<Scissors>().transform;
		float turn = scissors.rotation.eulerAngles.y;
		var tagged = Enumerable.Range(1, 2).Select(i => new GameObject("car" + i) { tag = "Follower" }).ToArray();
		tagged[1].transform.position = new Vector3(3f, 0f, 3f);
		tagged[0].transform.position = new Vector3(3f, 0f, 3f);
		new GameObject("render").AddComponent<TestRender>();
		Host.Run(0.5f);
		// The scissors turn about 30 degrees in 0.5 seconds.
		Assert.InRange((scissors.rotation.eulerAngles.y - turn + 360f) % 360f, 29f, 31f);
		Host.Run(0.7f);
		// Both Follower-tagged objects start at (3,0,3). By 1.2 seconds the first has moved to the
		// origin, and by 2.2 seconds the second has too.
		Assert.Equal((Vector3.zero, 3f), (tagged[0].transform.position, tagged[1].transform.position.x));
		Host.Run(1f);
		Assert.Equal(Vector3.zero, tagged[1].transform.position);
		core.GameReady();
		Host.Frame();
		Assert.Null(GameObject.Find("hint"));

		PlayerController car = core.player.GetComponent<PlayerController>();
		GameObject[] models = car.models.ToArray();
		foreach (GameObject m in models)
			m.SetActive(true);
		// PopulatePlayerArray refills the emptied array with the same models in the same order.
		car.models = new GameObject[4];
		car.PopulatePlayerArray();
		Assert.Equal(models, car.models);

		core.SaveMoney();
		// ResetPrefs removes the saved money, and one frame later a new GameCore has replaced the
		// old one.
		core.ResetPrefs();
		Assert.False(PlayerPrefs.HasKey("money"));
		Host.Frame();
		Assert.NotSame(core, GameCore.instance);
	}
}
