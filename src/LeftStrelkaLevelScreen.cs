using UnityEngine;

/*
 * (╭☞•́⍛•̀)╭☞
 */
public class LeftStrelkaLevelScreen : MonoBehaviour {

	// Если пользователь нажал на эту стрелочку
	void OnClick()
	{
		// Задаем условиям выполнения соответствующее значение
		LevelRightScreenLevel.LeftOrRight = 1;
	}
}
