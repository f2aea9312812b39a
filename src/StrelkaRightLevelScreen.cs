using UnityEngine;

/*
 * (」゜ロ゜)」
 */
public class StrelkaRightLevelScreen : MonoBehaviour {

	// Если пользователь нажал на правую стрелочку
	void OnClick()
	{
		// То задаем условиям выполнения соответствующее значение
		LevelRightScreenLevel.LeftOrRight = 2;
	}
}
