using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

/*
 * ──────────────〆(・∀・＠)***✨
 */
public class GoogleRate : MonoBehaviour {

	// Наш лидерборд
	public string leaderbord = "LEADERBOARD_ID";
	public int Scores;
	public GameObject GoogleRateVisible;

	public static bool loginOnPer = true;

	void Update()
	{
		if (!LoginRate.LoginOn)
		{
			GoogleRateVisible.SetActive(false);
		}
	}

	// Если пользователь нажимает на кнопку просмотра лидерборда
	void OnMouseDown () 
	{
		if (!GameController.paused)
		{
			Scores = PlayerPrefs.GetInt("Record");

			// Отправляем отчет в лидерборд
			if (Social.localUser.authenticated == true)
			{
				// The leaderboard UI opens only after the score upload succeeds; if the upload
				// fails, nothing is shown.
				Social.ReportScore(Scores, leaderbord, success => 
				{
					if (success)
					{
						// Показываем UI его значений
						((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderbord);
					}
					else
					{
					}
				}
				);
			}
		}
	}
}
