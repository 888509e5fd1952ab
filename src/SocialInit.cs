/*
 * When social_enabled is set, initializes Google Play Games with a default configuration, turns on
 * its debug logging, makes it the active social platform, then signs in the local user and prints
 * whether that worked.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class SocialInit : MonoBehaviour
{

    public bool social_enabled = false;

    // Use this for initialization
    void Start ()
	{

		if(social_enabled) {

			/// init play games
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();

			/// authenticate
			Social.localUser.Authenticate((bool success) =>
			{
				if (success == true)
				{
					print("***********  ok ************");
				}
				else
				{
					print("***********  bad ************");
				}
			});

		}
	}

}
