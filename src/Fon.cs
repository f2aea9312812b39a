using UnityEngine;

/*
 * (ง ≖‿≖)ง 🍯
 */
public class Fon : MonoBehaviour 
{
	// Звук открытия
	public AudioClip click;

	// Игровой контроллер для управления игрой
	public GameObject Controller;

	// Если пользователь нажинает на Фон
	void OnMouseDown()
	{
		// И игра не поставлена на паузу и фон не заблокирован пользователю
		if (!GameController.paused && !GameController.BlockLevelFon)
		{
			// Проигрываем звук открытия
			AudioSource.PlayClipAtPoint(click, Camera.main.transform.position);

			// Если текущий фон последний в списке
			if (GameController.selectedFon >= GameController.startSelectedFon)
			{
				// То текущим задаем первый
				GameController.selectedFon = 0;
				GameObject fon = GameObject.FindGameObjectWithTag("PlayerFon");

				// Уничтожаем фон из кэша
				if (fon)
				{
					Destroy(fon);
				}

				// И говорим контроллеру, что нужно отобразить новый фон
				Controller.GetComponent<GameController>().SelectorFon();
			}
			else
			{
				// Иначе текущим задаем следующий
				GameController.selectedFon++;

				GameObject fon = GameObject.FindGameObjectWithTag("PlayerFon");
				// Уничтожаем фон из кэша
				if (fon)
				{
					Destroy(fon);
				}

				// И говорим контроллеру, что нужно отобразить новый фон
				Controller.GetComponent<GameController>().SelectorFon();
			}

		}
	}
}
