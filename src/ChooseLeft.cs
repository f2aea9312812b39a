using UnityEngine;


/*
 * (￣ー￣; 🍯
 */
public class ChooseLeft : MonoBehaviour {
	public AudioClip click;
	public GameObject Controller;

	void Start () {
	
	}
	
	// То, что происходит при нажатии кнопки Лево
	void OnMouseDown()
	{
		if (!GameController.paused)
		{ 
			AudioSource.PlayClipAtPoint(click, Camera.main.transform.position);

			// Если текущая птица первая в списке
			if (GameController.selected <= 0)
			{
				// То выбираем последнюю
				GameController.selected = GameController.startSelected;

				// Находим объект с тегом Player
				GameObject PlayerKiller = GameObject.FindGameObjectWithTag("Player");

				// Уничтожаем
				Destroy(PlayerKiller);

				// Регистрируем новую птицу в игровом контроллере
				Controller.GetComponent<GameController>().Selector();
			}
			else
			{
				// Иначе
				GameController.selected--;
				
				GameObject PlayerKiller = GameObject.FindGameObjectWithTag("Player");
				Destroy(PlayerKiller);
				Controller.GetComponent<GameController>().Selector();

				
			}
		}


	}
}
