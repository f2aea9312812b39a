using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

/*
 * _(┐ ˘_ゝ˘) ヾ(｡゜Д゜｡)ﾉオイオイ 
 */
public class LoginLeaderbordReadyScreen : MonoBehaviour {

	// Наш лидерборд
	public string leaderbord = "LEADERBOARD_ID";
	public int Scores;

	// Выполняется при нажатии кнопки "Лидерборд" 
	void OnMouseDown () 
	{
		// Аналогичен тому, что был в LoginRate.cs
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => 
		{

		    if (success == true) 
			{
		        Debug.Log("You've successfully logged in");

				// Отправляем отчет в лидерборд, когда вход завершён
				Social.ReportScore(Scores, leaderbord, reported => 
				{ 
					if (reported)
					{
						// Показываем UI его значений
						((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderbord);
					}
					else
					{
					}
				});
		    } 
			else 
			{
		        Debug.Log("Login failed for some reason");
		    }
		});

		// Все что далее аналогичн GoogleRate.cs
		Scores = PlayerPrefs.GetInt("Record");
	}
}
