using UnityEngine;

/*
 * (งツ)ว
 */
public class ReadyScreen : MonoBehaviour {

	// Объект с тегом PausedScreen
	public GameObject PausedScreen;


	void Start ()
	{
		// PausedScreen is hidden at start here; GameController reactivates it when pausing.
		PausedScreen.SetActive(false);
	}

	// Если пользователь нажимает на кнопку 
	void OnMouseDown()
	{
		// И игра не запущена
		if (GameController.canStart && !GameController.paused)
		{
			// То запускаем
			GameObject.Find("_GameController").GetComponent<GameController>().LevelScreen();
			// Hides the ready screen so it cannot be tapped twice; it only responds while canStart
			// is true, which Selector clears for locked characters.
			gameObject.SetActive(false);
		}
		
	}
}
