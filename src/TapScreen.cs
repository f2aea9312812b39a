using UnityEngine;

/*
 * ʚƆ ɞ
 */
public class TapScreen : MonoBehaviour {
	/// <summary>
	/// GameController must be named "_GameController" in the scene; the tap prompt hides itself so
	/// StartGame runs once.
	/// </summary>
	void OnMouseDown()
	{
		// Запускаем игру
		GameObject.Find("_GameController").GetComponent<GameController>().StartGame();

		// Убираем Tab с экрана
		gameObject.SetActive(false);
	}

}
