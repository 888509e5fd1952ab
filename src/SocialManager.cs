/*
 * Keeps a static instance and turns game events into Google Play Games calls: posting scores,
 * unlocking or incrementing achievements, and opening the leaderboard and achievement screens.
 * Start fills five achievement slots and the leaderboard id from GPGSids, so achievements must
 * have at least five entries. At game over, if social_enabled is set, it posts GameCore's score
 * and unlocks only the highest score tier reached.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames;

public class SocialManager : MonoBehaviour
{

    #region Android section

    public static SocialManager instance;

    public string[] achievements;
    public string leaderboard;

    public bool social_enabled = false;

    // Use this for initialization
    void Start()
    {


        instance = this;

        // ShopItemButton reports this slot when an item is unlocked.
        achievements[0] = GPGSids.achievement_unlock_a_character;
        achievements[1] = GPGSids.achievement_beginner;
        achievements[2] = GPGSids.achievement_veteran;
        achievements[3] = GPGSids.achievement_champion;
        achievements[4] = GPGSids.achievement_unbelievable;
        leaderboard = GPGSids.leaderboard_high_score;

        // Makes Game Center show its own banner when an achievement is completed.
        GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);

    }

    public void PostScore(int score)
    {
        // Scores are sent only for an authenticated local user; otherwise nothing happens.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboard, (bool success) =>
            {
                if (success == true)
                {
                }
                else
                {
                    print("***********  bad ************");
                }
            });
        }
        else
        {
        }
    }

    public void UnlockAchievement(string ach_id)
    {
        // Progress 100 marks the achievement as complete; the result passed to the callback is
        // ignored.
        PlayGamesPlatform.Instance.ReportProgress(ach_id, 100.0f, (bool success) => { });
    }

    public void IncrementAchievement(string id)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(id, 1, (bool success) =>
        {
        });
    }

    public void ShowLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void ManageGameOver()
    {

        if (social_enabled)
        {

            PostScore(GameCore.instance.score);

            // Example: a score of 55 fails the 100 check and meets 50, so only achievements[3]
            // unlocks, not the lower tiers; below 10 nothing unlocks.
            if (GameCore.instance.score >= 100)
            {
                UnlockAchievement(achievements[4]);
            }
            else
            if (GameCore.instance.score >= 50)
            {
                UnlockAchievement(achievements[3]);
            }
            else
            if (GameCore.instance.score >= 20)
            {
                UnlockAchievement(achievements[2]);
            }
            else
            if (GameCore.instance.score >= 10)
            {
                UnlockAchievement(achievements[1]);
            }

        }
    }


    #endregion Andriod
}
