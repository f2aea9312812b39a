using UnityEngine;

/*
 * (＾▽＾)
 */
public class Review : MonoBehaviour {

	// Если пользователь нажимает на кнопку review
	void OnMouseDown()
	{
		// Передаем ссылку на магазин
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.BRIREZA.LittleJumpingPony");
		// Marks the review as done; GameController hides the notice while this key equals 2.
		PlayerPrefs.SetInt("ReviewOn", 2);
	}
}
