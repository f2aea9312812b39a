using UnityEngine;

/*
 * べっこう飴
 */
public class ChooseRight : MonoBehaviour {
	public AudioClip click;
	public GameObject Controller;


	/*
	 * Метод, выполняющийся при кнопки Право
	 * ✪ ‿ ✪
	 */
	void OnMouseDown()
	{
		if (!GameController.paused)
		{
			AudioSource.PlayClipAtPoint(click, Camera.main.transform.position);

			// Если текущая птица последняя в списке
			if (GameController.selected >= GameController.startSelected)
			{
				// То выбираем первую
				GameController.selected = 0;

				// Если есть объект с тегом Player
				GameObject PlayerKiller = GameObject.FindGameObjectWithTag("Player");
				if (PlayerKiller)
				{
					// То убиваем его
					Destroy(PlayerKiller);
				}
				// Определяем, доступна ли выбранная птица к игре
				Controller.GetComponent<GameController>().Selector();
			}
			else
			{
				// Иначе
				GameController.selected++;

				GameObject PlayerKiller = GameObject.FindGameObjectWithTag("Player");
				if (PlayerKiller)
				{
					Destroy(PlayerKiller);
				}

				// Определяем, доступна ли выбранная птица к игре
				Controller.GetComponent<GameController>().Selector();
			}

		}
	}
}
