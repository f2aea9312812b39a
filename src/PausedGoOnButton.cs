using UnityEngine;

/*
 * ʕ•̀ω•́ʔ
 */
public class PausedGoOnButton : MonoBehaviour 
{
	// Ссылка на объект с тегом PausedScreen
	public GameObject PausedScreen;

	// Если пользователь нажимает эту кнопку
	void OnMouseDown()
	{
		// Если игра не восстановлена, то выполняющтся действия ниже
		if (!GameController.paused)
		{
			// Прячем экран паузы обратно
			PausedScreen.transform.position = new Vector3(15f, -5f, 0f);
			// Задаем игровому времени дефолтное значение
			Time.timeScale = 1f;

			GameController.PausedOnGame = false;
		}
	}
}
