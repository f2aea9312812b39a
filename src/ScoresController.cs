using UnityEngine;

/*
 * （✯ᴗ✯）❤
 */
public class ScoresController : MonoBehaviour {

	public SpriteRenderer FirstLetter;
	public SpriteRenderer SecondLetter;
	public SpriteRenderer ThirdLetter;
	public Sprite[] Numbers;

	public SpriteRenderer FirstStarLetter;
	public SpriteRenderer SecondStarLetter;
	public SpriteRenderer ThirdStarLetter;
	public SpriteRenderer Star;

	public SpriteRenderer Reward;
	public SpriteRenderer NewLevel;

	// Задаем правильные значения для некоторых полей при старте
	public void SetVisible(bool value)
	{
		// The first digit is only enabled by SetScores or SetStars once a value reaches three
		// digits, and is never turned back off.
		SecondLetter.enabled = value;
		ThirdLetter.enabled = value;
		SecondStarLetter.enabled = value;
		ThirdStarLetter.enabled = value;
		Star.enabled = value;
	}

	// Метод предназначенный для установки счета игрока
	public void SetScores(int scores)
	{
		// Если игрок набрал 100+ очков, то задаем спрайт со значением 3-х разрядного вида
		if (scores >= 100)
		{
			FirstLetter.enabled = true;
			int allscores = scores;
			int b, c;
			int a = allscores / 100; 
			// Вычисляем десятки
			allscores = allscores - a * 100;
			b = allscores / 10;
			
			// Вычисляем единицы
			allscores = allscores - b * 10;
			// allscores is already below 10 here, so % 10 changes nothing; for 257: a = 2, b = 5,
			// c = 7.
			c = allscores % 10;

			// Задаем разряды
			FirstLetter.sprite = Numbers[a];
			SecondLetter.sprite = Numbers[b];
			ThirdLetter.sprite = Numbers[c];
		}
		else
		{
			int b, c;
			b = scores / 10;
			// For 42: b = 4, c = 2; the hundreds digit keeps its previous state.
			c = scores % 10;
			// Задаем десятки и единицы
			SecondLetter.sprite = Numbers[b];
			ThirdLetter.sprite = Numbers[c];
		}

	}

	// Тоже самое, что и для счета, но в этот раз для звезд игрока
	public void SetStars(int stars)
	{
		// Same split as SetScores, for example 123 stars gives 1, 2, 3.
		if (stars >= 100)
		{
			FirstStarLetter.enabled = true;
			int allstars = stars;
			int b, c;
			int a = allstars / 100;
			allstars = allstars - a * 100;
			b = allstars / 10;
			
			allstars = allstars - b * 10;
			c = allstars % 10;
			
			FirstStarLetter.sprite = Numbers[a];
			SecondStarLetter.sprite = Numbers[b];
			ThirdStarLetter.sprite = Numbers[c];
		}
		else
		{
			int b, c;
			b = stars / 10;
			c = stars % 10;
			
			SecondStarLetter.sprite = Numbers[b];
			ThirdStarLetter.sprite = Numbers[c];
		}
	}

	// Метод для задания награды
	public void SetReward(bool value)
	{
		Reward.enabled = value;
	}

	// Метод для задания new level
	public void SetLevel(bool value)
	{
		NewLevel.enabled = value;
	}
}
