using UnityEngine;

/*
 * ಥ_ಥ
 */
public class RestartButton : MonoBehaviour {

	// Объекты с одноименными тегами
	public GameObject backButton;
	public GameObject PausedScreen;

	/*
	 * Метод, выполняющийся если пользователь нажимает эту кнопку
	 * _(:зゝ∠)_
	 */
	void OnMouseDown()
	{
		// Если можно выбирать уровень и игра не поставлена на паузу, тогда выполняем
		if (GameController.canChoseLevel && !GameController.paused)
		{
			// Работаем с активностью и не активностью кнопки назад
			backButton.SetActive(true);
		}

		// Скрываем экран паузы, задаем игровому времени номинальное значение
		PausedScreen.transform.position = new Vector3(15f, -5f, 0f);
		// Time must be unfrozen before reloading, since timeScale is static and carries over into
		// the new scene.
		Time.timeScale = 1f; 
		GameController.PausedOnGame = false;

		// Если игра не осталовлена, начинаем ее снова
		if (!GameController.paused)
		{
			Application.LoadLevel(Application.loadedLevel);
			// Set after LoadLevel is requested; the reload happens at the end of the frame, so the
			// static flag is seen by the new scene.
			BirdController.restarted = true;
		}

	}
	
}
