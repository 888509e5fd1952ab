/*
 * Two launches in a row count as 2, both in the saved prefs and in GlobalVars, and each launch
 * opens the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void Each_launch_is_counted_and_opens_the_game()
	{
		Play.Launch();
		Play.Relaunch();
		Assert.Equal(2, PlayerPrefs.GetInt("launches"));
		Assert.Equal(2, GlobalVars.launches);
		Assert.Equal("1000000000", GlobalVars.ios_app_id);
		Assert.Equal("game", SceneManager.GetActiveScene().name);
	}
}
