using UnityEngine;

/*
 * ¯\_( ͡❛ ͜ʖ ͡❛)_/¯
 */
public class PausedButton : MonoBehaviour {

	// Работает ли пауза или нет
	static public bool On = true;

	// Если пользователь нажимает на кнопку "Пауза"
	void OnMouseDown()
	{
		if (!GameController.paused)
		{
			// Игре задаем значение паузы 
			GameController.PausedOnGame = true;
		}
	}
}
