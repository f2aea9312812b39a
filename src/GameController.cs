using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Central menu and game-state controller; most flags are static so other button scripts read and
/// set them without a reference to this object.
/// </summary>
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Set elsewhere; Update consumes it once, bumping "levelToOpen", so it must be cleared after
	/// use or the level would advance every frame.
	/// </summary>
	public static bool newLevel = false;
	public static bool rewardCollected = false;
	public static bool rewardTwoCollected = false;
	public static bool rewardThirdCollected = false;
	public static bool rewardFourCollected = false;
	public static bool rewardFiveCollected = false;
	public static bool rewardSixCollected = false;
	bool rew = false;
	/// <summary>
	/// Static, so it survives scene reloads: only the very first Awake of the process sees true.
	/// </summary>
	public static bool OneStartAds = true;
	public static float bonusTime = 0;

	public StarSpawner spawner;

	public Life LivesScript;

	public GameObject Lives;
	public GameObject Levels;
	public static bool canChoseLevel = false;
	public static int Scores = 0;
	public static int Record = 0;
	public GameObject Tap;
	public GameObject ReadyScreen;
	public GameObject Ground;
	public GameObject[] Ponny;
	public GameObject Player;
	public GameObject PlayerActivator;
	public static int selected = 0;
	public static int startSelected = 0;
	public int[] scoreValues;
	public GameObject Locked;
	public static bool canStart = false;
	public GameObject StoPointOne;
	public GameObject StoPointTwo;
	public GameObject StoPointThree;
	public GameObject StoPointFour;
	private int currentScores;
	public static bool BlockLevelFon;
	public GameObject Skill;
	public GameObject Skill2;
	public GameObject[] Fon;
	public GameObject PlayerFon;
	public static int selectedFon = 0;
	public static int startSelectedFon = 0;
	public GameObject fiftyPointsScreen;

	public static bool PausedOnGame = false;
	public GameObject PausedScreen;
	public GameObject PausedButton;
	public GameObject PausedButtonExit;
	public GameObject RestartScores;
	public GameObject RestartScore;
	public GameObject ExitScreen;
	public static bool paused = false;
	public static bool WaitTapExit = false;

	public static bool GameStarted = false;
	public static bool GameOver = false;

	public ScoresController MainScores;
	public GameObject BestScores;

	public GameObject BackMenuLevelScreen;
	public GameObject GroundRight;
	public static bool NoStartGround = true;
	public GameObject PipeStart;

	public GameObject StrelkaLeft;
	public GameObject StrelkaRight;

	public GameObject LeaderboardStart;

	public GameObject BottomBanner;

	/// <summary>
	/// Death counter read from and written to "RezEnd"; its inspector value is also what Start
	/// writes when the stored count is 0.
	/// </summary>
	public int i;

	public static int proverka;

	public int whatEndgame;
	public int adsPlayOnce;
	/// <summary>
	/// Set when a level opens, so EndGame does not update the stored "Stars" best for that run;
	/// cleared when the scene starts.
	/// </summary>
	public static bool dontCount = false;
	bool sendLevel = false;

    public bool clear = false;

	/// <summary>
	/// Counts only frames of unpaused play; at 200 frames the bottom banner is shown and stays
	/// shown.
	/// </summary>
	public int CounterBanner;

	/*
	 * Метод выполняется до Start, служит для инициализации полей
	 * 🌶✊
	 */
	private void Awake()
	{
		// Задаем портретную ориентацию экрана
		if (Screen.orientation != ScreenOrientation.Portrait
           ) 
		{
			// Forces portrait before any layout below depends on screen orientation.
			Screen.orientation = ScreenOrientation.Portrait;
		}

		// Both keys default to 0 when absent, so a fresh install reads 0 and 0 here.
		whatEndgame = PlayerPrefs.GetInt("RezEnd");
		adsPlayOnce = PlayerPrefs.GetInt("adsPlay");
		// Если игра только что запущена
		// ✭✫
		if (OneStartAds)
	{	
		
			// Больше не считается что она только что запущена
			OneStartAds = false;

			// Грузим уровень с заглавной надписью
			Application.LoadLevel(1);
		}
		else
		{
			// Если пользователь 0 раз умер, то грузим уровень с заглавной надписью
			if (whatEndgame == 0 && adsPlayOnce == 0)
			{
				// Loads scene 1 when both the death counter and the ad flag are 0, which after
				// EndGame happens on every third death.
				Application.LoadLevel(1);
			}
		}
	}

	/*
	 * Метод выполняется перед первым кадром
	 */
	void Start()
	{
        // Очищаем значения до дефолтных при необходимости
        if (clear) {
            // Debug reset to defaults; levelToOpen resets to 2, not 1.
            PlayerPrefs.SetInt("Stars", 0);
		    PlayerPrefs.SetInt("Record", 0);
		    PlayerPrefs.SetInt("levelToOpen", 2);
            PlayerPrefs.SetInt("ReviewOn", 0);
        }

		// Скрываем нужные объекты когда игра только запустилась
		WaitTapExit = false;
		NoStartGround = true;
		dontCount = false;
		// Highest valid index into Ponny; ChooseLeft and ChooseRight wrap selection around this
		// value.
		startSelected = Ponny.Length - 1;
		startSelectedFon = Fon.Length - 1;
		StoPointOne.SetActive(false);
		StoPointTwo.SetActive(false);
		StoPointThree.SetActive(false);
		StoPointFour.SetActive(false);
		PausedButton.SetActive(false);
		canStart = true;
		StrelkaLeft.SetActive(false);
		StrelkaRight.SetActive(false);
		BackMenuLevelScreen.SetActive(false);

		// Устанавливаем счет на ноль
		Scores = 0;
		GameOver = false;

		// Достаем из памяти номер птицы, выбранной пользователем
		int BirdRestart = PlayerPrefs.GetInt("BirdRestart");
		// Присваиваем её полю Player
		Player = Ponny[BirdRestart];
		selected = BirdRestart;
		// Инициализируем
		Instantiate(Player); 
		startSelectedFon = Fon.Length - 1;

		// Достаем из памяти номер фона, выбранный пользователем
		int FonRestart = PlayerPrefs.GetInt("FonRestart");
	
		// Если номер фона не ноль, то проверяем
		if (FonRestart != 0)
		{
			GameObject fon = GameObject.FindGameObjectWithTag("PlayerFon");
			// Если найден объект с тегом PlayerFon, тогда его
			// необходимо уничтожить
			if (fon)
			{
				Destroy(fon);
			}
				// Restores the saved background
				selectedFon = FonRestart;
				SelectorFon();
		}

		// Работаем с интерфейсом
		ReadyScreen.transform.position = Vector3.zero;
		// Fallback lookup by name for scenes where the inspector reference was left empty;
		// ReadyScreen was already used just above, so it must be assigned.
		if (Tap == null)
		{
			Tap = GameObject.Find("Tap");
		}

		if (ReadyScreen == null)
		{
			ReadyScreen = GameObject.Find("ReadyScreen");
		}

		int Review = PlayerPrefs.GetInt("ReviewOn");
	
		// ReviewOn is set to 2 by the Review button; the notice is then hidden for good.
		if (Review == 2)
		{
			fiftyPointsScreen.SetActive(false);
		}

		Tap.SetActive(false);
		Locked.SetActive(false);
		Skill.SetActive(false);
		Skill2.SetActive(false);

		// Устанавливаем рекордный счет
		Record = PlayerPrefs.GetInt("Record");
		MainScores.SetVisible(false);
		// Requires an object tagged "SetRecord" carrying a ScoresController, otherwise this
		// throws.
		GameObject.FindGameObjectWithTag("SetRecord").GetComponent<ScoresController>().SetScores(Record);
		PipeStart.SetActive(false);

		// Достаем из памяти то сколько раз пользователь мог умереть
		int rezEnd = PlayerPrefs.GetInt("RezEnd");
		// Seeds the death counter from the inspector field i when nothing is stored or it was just
		// reset.
		if (rezEnd == 0)
		{
			PlayerPrefs.SetInt("RezEnd", this.i);
		}
	}

	// Задаем правильные значения для полей при нажатии на кнопку "Уровень"
	public void LevelScreen()
	{
		Levels.transform.position = Vector3.zero;
		Levels.SetActive(true);
		canChoseLevel = true;
		Lives.SetActive(true);
		MainScores.SetVisible(true);
		// Keeps the spawned character so waitingTap can show it again; it is hidden while levels
		// are chosen.
		PlayerActivator = GameObject.FindGameObjectWithTag("Player");
		PlayerActivator.SetActive(false);
		BackMenuLevelScreen.SetActive(true);
		LeaderboardStart.SetActive(true);
	}

	/*
	 * Метод, ответственный за обновления игры, выполняется один раз за кадр
	 */
	void Update()
	{
		// Устанавливаем текущий счет в зависимости от того сколько пройдено проблем
		MainScores.SetScores(Scores);

		// Достаем из памяти сколько раз открыли игру (1 или 2)
		int Review = PlayerPrefs.GetInt("ReviewOn");
		// Если 2, то выключаем информационное предупреждение о потере рекорда и седьмого уровня
		if (Review == 2)
		{
			fiftyPointsScreen.SetActive(false);
		}

		// Если игра началась и пауза не включена
		if (GameStarted && !PausedOnGame && !paused)
		{
			CounterBanner ++;
			if (CounterBanner >= 200)
			{
				BottomBanner.SetActive(true);
			}
		}

		// Если нажата кнопка выхода
		if (!PausedOnGame && Input.GetKeyDown(KeyCode.Escape))
		{
			ExitScreen.transform.position = Vector3.zero;
			Levels.SetActive(false);
			paused = true;
			BackMenuLevelScreen.SetActive(false);
			Time.timeScale = 0f;
			RestartScore.SetActive(false);
			RestartScores.SetActive(false);
		}

		// While the pause flag is set, the pause screen is moved into view and time stays frozen
		// every frame.
		if (PausedOnGame)
		{
			PausedScreen.SetActive(true);
			PausedScreen.transform.position = Vector3.zero;
			Time.timeScale = 0f;
			PausedButtonExit.SetActive(true);
		}

		// Если пауза
		if (paused)
		{
			Tap.SetActive(false);
		}
		else if (!paused && !GameStarted)
		{
			Tap.SetActive(true);
		}

		// Если открыт новый уровень
		if (newLevel)
		{
			// Увеличиваем номер доступного уровня
			int currentLevel = PlayerPrefs.GetInt("levelToOpen", 2);
			currentLevel++;
			PlayerPrefs.SetInt("levelToOpen", currentLevel);
			// The star count for the new level starts again from 0.
			PlayerPrefs.SetInt("Stars", 0);
			Debug.Log("NewLevel" + PlayerPrefs.GetInt("levelToOpen", 2));
			newLevel = false;
			dontCount = true;
			sendLevel = true;
		}
	}

	/*
	 * Метод, ответственный за выбор уровня
	 */
	public void waitingTap()
	{
		Levels.SetActive(false);
		BackMenuLevelScreen.SetActive(true);
		PipeStart.SetActive(false);
		Tap.transform.position = Vector3.zero;
		PlayerActivator.SetActive(true);
		Tap.SetActive(true);
		MainScores.SetVisible(true);
		WaitTapExit = true;
		LeaderboardStart.SetActive(true);
	}

	/*
	 * Метод, ответственный за выбор фона
	 */
	public void SelectorFon()
	{
		// Инициализируем выбранный пользователем фон
		PlayerFon = Fon[selectedFon];
		Instantiate(PlayerFon);
		
		// Сохраняем в памяти выбранный номер фона
		PlayerPrefs.SetInt("FonRestart", selectedFon);
	}

	/*
	 * Метод, ответственный за выбор птицы
	 */
	public void Selector()
	{
		// Инициализируем выбранного пользователем птицу
		Player = Ponny[selected];
		Instantiate(Player);

		// Достаем из памяти текущий рекорд пользователя
		currentScores = PlayerPrefs.GetInt("Record",Record);
		// scoreValues must have at least as many entries as Ponny; for example, with a record of
		// 95 a character needing 90 unlocks and one needing 100 stays locked.
		if (currentScores >= scoreValues[selected])
		{
			// Работаем с закрытостью
			canStart = true;
			Locked.SetActive(false);
			StoPointOne.SetActive(false);
			StoPointTwo.SetActive(false);
			StoPointThree.SetActive(false);
			StoPointFour.SetActive(false);
			BlockLevelFon = false;
			Skill.SetActive(false);
			Skill2.SetActive(false);

			// The skill icon depends on the exact thresholds: 60 and 90 show Skill, 100 and 130
			// show Skill2.
			if (scoreValues[selected] == 60 || scoreValues[selected] == 90)
			{
				Skill.SetActive(true);
				Skill2.SetActive(false);
			}

			if (scoreValues[selected] == 100 | scoreValues[selected] == 130)
			{
				Skill.SetActive(false);
				Skill2.SetActive(true);
			}

			// Сохраняем птицу, которую пользователь взял во время выбора
			PlayerPrefs.SetInt("BirdRestart", selected);
		}
		else if (currentScores < scoreValues[selected] && scoreValues[selected] == 60)
		{
			canStart = false;
			Locked.SetActive(true);
			StoPointOne.SetActive(true);
			StoPointTwo.SetActive(false);
			StoPointThree.SetActive(false);
			StoPointFour.SetActive(false);
			BlockLevelFon = true;
			Skill.SetActive(true);
			Skill2.SetActive(false);

		}
		else if (currentScores < scoreValues[selected] && scoreValues[selected] == 90)
		{
			canStart = false;
			Locked.SetActive(true);
			StoPointOne.SetActive(false);
			StoPointTwo.SetActive(true);
			StoPointThree.SetActive(false);
			StoPointFour.SetActive(false);
			BlockLevelFon = true;
			Skill.SetActive(true);
			Skill2.SetActive(false);

		}
		else if (currentScores < scoreValues[selected] && scoreValues[selected] == 100)
		{
			canStart = false;
			Locked.SetActive(true);
			StoPointOne.SetActive(false);
			StoPointTwo.SetActive(false);
			StoPointThree.SetActive(true);
			StoPointFour.SetActive(false);
			BlockLevelFon = true;
			Skill.SetActive(false);
			Skill2.SetActive(true);

		}
		else if (currentScores < scoreValues[selected] && scoreValues[selected] == 130)
		{
			canStart = false;
			Locked.SetActive(true);
			StoPointOne.SetActive(false);
			StoPointTwo.SetActive(false);
			StoPointThree.SetActive(false);
			StoPointFour.SetActive(true);
			BlockLevelFon = true;
			Skill.SetActive(false);
			Skill2.SetActive(true);

		}
	}

	/*
	 * Метод, ответственный за начало игры
	 */
	public void StartGame()
	{
		// Устанавливаем правильные поля 
		GameStarted = true;
		NoStartGround = false;
		StrelkaLeft.SetActive(true);
		StrelkaRight.SetActive(true);
		// Resets the static movement state and the restart flag before spawning begins.
		BirdController.moves = 0f;
		WaitTapExit = false;
		LeaderboardStart.SetActive(false);

		// Показываем кнопку "пауза", скрывавем кнопку "назад"
		PausedButton.SetActive(true);
		BackMenuLevelScreen.SetActive(false);
		BirdController.restarted = false;

		// Destroy on a missing object is skipped by Unity, so a missing GroundStart does not stop
		// the start.
		Destroy(GameObject.Find("GroundStart"));
		spawner.StartSpawnEverything();

		// Requires exactly the spawned character to carry the Player tag and an Animator.
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("Ready");
		MainScores.SetVisible(true);

		// Приводим землю в движение
		Ground.animation.Play("GroundDown");
		PipeStart.SetActive(true);
	}

	/*
	 * Метод, выполняющийся при конце игры
	 * 🆘
	 */
	public void EndGame()
	{	
		// убираем кнопки, уменьшем кол-во жизней
		LivesScript.decreaseLives();
		BackMenuLevelScreen.SetActive(false);
		PausedButton.SetActive(false);
		StrelkaLeft.SetActive(false);
		StrelkaRight.SetActive(false);
		LeaderboardStart.SetActive(false);

		// Остановка генератора облачков и земли
		spawner.StopCloudGenerator();

		// Достаем кол-во смертей пользователя
		i = PlayerPrefs.GetInt("RezEnd");
		i++; // Увеличиваем
		PlayerPrefs.SetInt("RezEnd", i); // Записываем
		PlayerPrefs.Save(); // Сохраняем
		// Достаем обновленное кол-во из памяти
		proverka = PlayerPrefs.GetInt("RezEnd");

		// Каждые три смерти обнуляем счетчик
		if (proverka % 3 == 0)
		{
			PlayerPrefs.SetInt("RezEnd", 0); // Обнуляем 
			PlayerPrefs.Save();
		}

      	// Together with a reset RezEnd, this makes the next Awake reload scene 1.
      	PlayerPrefs.SetInt("adsPlay", 0);

		// The record is only raised, never lowered; equal scores leave it unchanged.
		if (Scores > Record)
		{
			Record = Scores;
			PlayerPrefs.SetInt("Record", Record);
		}
		
		// Ззадаем правильные значения для следующих полей
		GameOver = true;
		GameObject ScoreScreen = GameObject.FindGameObjectWithTag("ScoreScreen");
		ScoreScreen.transform.position = Vector3.zero;
		ScoreScreen.GetComponent<Animator>().enabled = true;
		ScoreScreenMenu ScoreScreenMenuScript = ScoreScreen.GetComponent<ScoreScreenMenu>();

		// И задем счет, заработанный во время игру и рекорд пользователя
		ScoreScreenMenuScript.SetScores(Scores);
		ScoreScreenMenuScript.SetRecord(Record);

		int oldStarsOpen = PlayerPrefs.GetInt("Stars", 0);

		// Если пользователь собрал больше звезд, чем до этого записывалось в память
		if ((StarSpawner.starsCollected > oldStarsOpen) && (!dontCount))
		{
			// Обновляем запись
			PlayerPrefs.SetInt("Stars", StarSpawner.starsCollected);
		}
		ScoreScreenMenuScript.SetStarsAfterLevel(StarSpawner.starsCollected);

		// The reward badge shows if any of the six achievement flags is set.
		if (rewardCollected || rewardTwoCollected || rewardThirdCollected || rewardFourCollected || rewardFiveCollected || rewardSixCollected) 
		{
			rew = true;
		}
		else
		{
			rew = false;
		}

		ScoreScreenMenuScript.SetRewardAfterLevel(rew);
		ScoreScreenMenuScript.SetNewLevel(sendLevel);


		// Отправляем прогресс полученных достижений
		if (rewardCollected) {
			// Each collected achievement is reported as 100 percent complete; the result of the
			// report is ignored.
			Social.ReportProgress("ACHIEVEMENT_ID_1", 100, success => { });
		}

		if (rewardTwoCollected) {
			Social.ReportProgress("ACHIEVEMENT_ID_2", 100, success => { });
		}

		if (rewardThirdCollected) {
			Social.ReportProgress("ACHIEVEMENT_ID_3", 100, success => { });
		}

		if (rewardFourCollected) {
			Social.ReportProgress("ACHIEVEMENT_ID_4", 100, success => { });
		}

		if (rewardFiveCollected) {
			Social.ReportProgress("ACHIEVEMENT_ID_5", 100, success => { });
		}

		if (rewardSixCollected) {
			Social.ReportProgress("ACHIEVEMENT_ID_6", 100, success => { });
		}
	}

}
