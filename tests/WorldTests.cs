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
		core.player.transform.position = new Vector3(3f, 0f, 5f);
		core.player.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Host.Run(0.05f);
		Is.Near(new Vector3(4f, 8f, 0f), cam.transform.position);
		Is.Near(new Vector3(0f, -0.8f, 0.6f), cam.transform.forward);
		Is.Near(new Vector3(3f, 2f, 5f), tracker.transform.position);
		Is.Near(new Vector3(3.5f, 0f, 5f), shadow.transform.position);
		Is.Near(new Vector3(0f, -1f, 0f), projector.transform.forward);

		new GameObject("Plane");
		var holder = new GameObject("holder");
		holder.transform.position = new Vector3(1f, 2f, 1f);
		var quad = new GameObject("quad");
		quad.transform.SetParent(holder.transform, false);
		quad.AddComponent<ShadowQuad>();
		Host.Run(0.05f);
		Assert.Equal(0.01f, quad.transform.position.y, 3);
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
		car.Jump();
		Assert.False(Play.Find<AudioSource>("snd_jump").isPlaying);
		core.player.SendMessage("OnCollisionEnter", new Collision(hex));
		car.Jump();
		Is.Near(new Vector3(0f, -0.5f, 0f), hex_body.velocity);
		Is.Near(car.transform.forward * car.forward_force + Vector3.up * car.up_force, car.rb.velocity);
		Assert.True(Play.Find<AudioSource>("snd_jump").isPlaying);
	}
}
