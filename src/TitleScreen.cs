using UnityEngine;

/*
 * The title scene: a tap marks the title and its ad as shown and goes back to the game
 */
public class TitleScreen : MonoBehaviour {

	void OnMouseDown()
	{
		PlayerPrefs.SetInt("adsPlay", 1);
		Application.LoadLevel(0);
	}
}
