/*
 * Checks the rate award. Using it and rating opens the store page for the app, and the 20 coins
 * are paid only when the app is paused and resumed. They are paid once, and after a relaunch the
 * rate award is gone while the share award remains.
 */
using UnityEngine;
using Xunit;

public class AwardTests
{
	static void LeaveAndComeBack()
	{
		Host.SendAll("OnApplicationPause", true);
		Host.SendAll("OnApplicationPause", false);
	}

	[Fact]
	public void Award_pays_when_the_app_comes_back_and_stays_claimed()
	{
		GlobalVars.award = 0;
		GameCore core = Play.Launch();
		Awards awards = core.GetComponent<Awards>();
		LeaveAndComeBack();
		// Coming back before the award is used pays nothing.
		Assert.Equal(0, core.money);
		Play.Find<Award>("award_rate").UseAward();
		awards.RateForMoney();
		Assert.Equal("market://details?id=" + Application.bundleIdentifier, Application.last_url);
		Assert.Equal(0, core.money);
		LeaveAndComeBack();
		Assert.Equal(20, PlayerPrefs.GetInt("money"));
		Assert.Equal("+ 20", awards.t_award.text);
		LeaveAndComeBack();
		Assert.Equal(20, core.money);
		GameObject confirm = GameObject.Find("Canvas").transform.Find("award_rate").gameObject;
		confirm.SetActive(true);
		Assert.Equal("+ 20", confirm.transform.GetComponentInChildren<UnityEngine.UI.Text>().text);
		Play.Relaunch();
		Assert.Null(GameObject.Find("award_rate"));
		Assert.NotNull(GameObject.Find("award_share"));
	}
}
