using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

/*
 *(〜￣▽￣)〜
 */
public class LoginRate : MonoBehaviour {

	public static bool LoginOn = false;
	public GameObject LoginRateVisible;
	public GameObject GoogleRateVisible;

	// Метод, выполняющийся один раз за кадр
	void Update()
	{
		if (LoginOn)
		{
			LoginRateVisible.SetActive(false);
		}
	}

	/*
	 * Если пользователь нажимет на лидерборд, производится запрос на вход в 
	 * google play game service
	 * ┏ ┻ ┳
	 */
	void OnMouseDown () 
	{
		if (!GameController.paused)
		{
			// Задаем платформу 
			PlayGamesPlatform.Activate();
			Social.localUser.Authenticate((bool success) => 
			{
				if (success == true) 
				{
					LoginOn = true;
					GoogleRateVisible.SetActive(true);
				} 
				else
				{
				}
			});
		}
		// После этого в методе Update обнаружится новое значение поля LoginOn и сконфигурируется правильно 
	}
}
