using UnityEngine;

/*
 * ①②③
 */
public class ScoreScreenMenu : MonoBehaviour {

	public ScoresController CurrentScore;
	public ScoresController RecordScore;
	public ScoresController StarCurrentScores;

	public Sprite[] MedalSprites;

	// Задаем счет, заработанный за эту сессию
	public void SetScores(int scores)
	{
		CurrentScore.SetScores(scores);
	}

	// Задаем рекордный счет пользователя
	public void SetRecord(int scores)
	{
		RecordScore.SetScores(scores);
	}

	// Устанавливаем звезды пользователя
	public void SetStarsAfterLevel(int stars)
	{
		StarCurrentScores.SetStars(stars);
	}

	// Устанавливаем награду после уровня
	public void SetRewardAfterLevel(bool value)
	{
		StarCurrentScores.SetReward(value);
	}

	// Устанавливаем флаг о том, пройден ли новый level или нет
	public void SetNewLevel(bool value)
	{
		StarCurrentScores.SetLevel(value);
	}
}
