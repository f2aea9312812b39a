using UnityEngine;

/*
 * ❀◕ ‿ ◕❀
 */
public class MorePonies : MonoBehaviour {

	// Если пользователь нажимает на кнопку т
	void OnMouseDown()
	{
		if (!GameController.paused)
		{
			// То производим переход по ссылке
			Application.OpenURL("https://play.google.com/store/apps/developer?id=BRIREZA%20Game");
		}
	}
}
