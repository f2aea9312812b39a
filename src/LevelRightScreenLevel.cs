using UnityEngine;

/*
 * (﹏﹏﹏ʕっ•ᴥ•)づ
 */
public class LevelRightScreenLevel : MonoBehaviour {

	/// <summary>
	/// Mailbox set by the arrow scripts: 1 means left, 2 means right; Update consumes it and resets
	/// it to 0 so each press fires one trigger.
	/// </summary>
	public static int LeftOrRight = 0;

	void Update()
	{
		// Если пользователь нажал на левую стрелку
		if (LeftOrRight == 1)
		{
			// Запускаем соответствующую анимацию
			GetComponent<Animator>().SetTrigger("Left");

			// Возвращаем 0 в положение
			LeftOrRight = 0;
		}

		// Если пользователь нажал на правую стрелку
		if (LeftOrRight == 2)
		{
			// Запуск аниации
			GetComponent<Animator>().SetTrigger("Right");

			// Возвращение положения
			LeftOrRight = 0;
		}
	}
}
