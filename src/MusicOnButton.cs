using UnityEngine;

/*
 * (。◕‿‿◕。)
 */
public class MusicOnButton : MonoBehaviour {
	public Sprite[] sprites;
	// Компонент отвечающий за отображение спрайта кнопки
	private SpriteRenderer SR;

	// Выполняется перед первым кадром игры, инициализирует нужные поля
	void Start () {
		SR = gameObject.GetComponent<SpriteRenderer>();

		// Если музыка на паузе
		if (Music.paused)
		{
			SR.sprite = sprites[1];
		}
		else
		{
			SR.sprite = sprites[0];
		}
	}

	/// <summary>
	/// Toggles the music state; the current sprite itself serves as the state, so sprites[0] must
	/// mean music on.
	/// </summary>
	void OnMouseDown()
	{
		if (SR.sprite == sprites[0])
		{
			SR.sprite = sprites[1];
			Music.paused = true;
		}
		else
		{
			SR.sprite = sprites[0];
			Music.paused = false;
		}
	}
}
