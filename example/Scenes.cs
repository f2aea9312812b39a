// Scene 0 (the game) and scene 1 (the title), built from the project's classes and wired as the
// Unity scenes wire them. Missing art is a blank sprite with a name. Screens that the scripts
// move in wait off screen at (15, -5).
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.Scene(0, Game);
		Engine.Scene(1, Title);
	}

	static void Title()
	{
		Make("Main Camera", 0, 0, null, "MainCamera").AddComponent<Camera>();
		Make("Title", 0, 0).AddComponent<TitleScreen>();
	}

	static void Game()
	{
		Make("Main Camera", 0, 0, null, "MainCamera").AddComponent<Camera>();
		var music = Make("Music", 0, 0);
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>();
		var click = new AudioClip { name = "click" };
		var got = new AudioClip { name = "pickup" };

		var c = Make("_GameController", 0, 0).AddComponent<GameController>();
		c.i = 0;
		c.scoreValues = new int[] { 0, 60, 90, 100, 130 };
		c.Ponny = new GameObject[5];
		for (int k = 0; k < 5; k++)
		{
			var pony = Make("Pony" + k, 0, 0, null, "Player");
			Sprite(pony, "Pony" + k);
			pony.AddComponent<Animator>();
			pony.AddComponent<BirdController>();
			pony.AddComponent<Collider2D>();
			pony.AddComponent<Rigidbody2D>();
			c.Ponny[k] = Engine.Prefab(pony);
		}
		c.Fon = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			c.Fon[k] = Engine.Prefab(Make("Background" + k, 0, 0, null, "PlayerFon"));
			Sprite(c.Fon[k], "Background" + k);
		}
		Object.Instantiate(c.Fon[0]);

		// Clouds and pickups fall at speed 2 (the movers turn their direction round)
		var down = new Vector2(0f, -1f);
		var generator = Make("Spawner", 0, 0).AddComponent<PipeGenerator>();
		generator.SpreadDead = 2.5f;
		var cloud = Falling("Cloud", "Pipe").AddComponent<Pipe>();
		cloud.Speed = 2f;
		cloud.direction = down;
		generator.PipePrefab = cloud.gameObject;
		var dark = Falling("DarkCloud", "Dead").AddComponent<Pipe>();
		dark.Speed = 2f;
		dark.direction = down;
		var spawner = generator.gameObject.AddComponent<StarSpawner>();
		spawner.pipeGenerator = generator;
		spawner.obstaclePrefabs = new GameObject[] { dark.gameObject };
		spawner.starPrefab = Pickup<StarMover>("Star", got).gameObject;
		spawner.lifePrefab = Pickup<LifeMover>("Heart", got).gameObject;
		spawner.superStarPrefab = Pickup<MultiScoreMover>("SuperStar", got).gameObject;
		spawner.timePrefab = Pickup<TimeMover>("Clock", got).gameObject;
		spawner.rewardPrefabs = new GameObject[6];
		for (int k = 0; k < 6; k++)
		{
			var reward = Pickup<RewardMover>("Reward" + (k + 1), got);
			reward.rewardNumber = k + 1;
			spawner.rewardPrefabs[k] = reward.gameObject;
		}
		c.spawner = spawner;

		c.Lives = Make("Lives", 2f, 4.5f, null, "Life");
		for (int k = 1; k <= 3; k++)
		{
			Sprite(Make("Life" + k, k * 0.3f, 0f, c.Lives), "Heart");
		}
		c.LivesScript = c.Lives.AddComponent<Life>();
		c.Lives.SetActive(false);

		c.MainScores = Digits("MainScores", 0f, 4f, null);
		Digits("SetRecord", 0f, 3f, null).gameObject.tag = "SetRecord";

		var paused = Make("PausedScreen", 15f, -5f);
		c.PausedScreen = paused;
		var back = Make("BackMenuLevelScreen", -2f, 4.5f);
		c.BackMenuLevelScreen = back;
		Restart(back, back, paused);
		Make("PausedGoOnButton", 0f, 0f, paused).AddComponent<PausedGoOnButton>().PausedScreen = paused;
		c.PausedButtonExit = Restart(Make("PausedButtonExit", 0f, -1f, paused), back, paused);
		c.PausedButton = Make("PausedButton", 2.5f, 4.5f);
		c.PausedButton.AddComponent<PausedButton>();

		var scoreScreen = Make("ScoreScreen", 15f, -5f, null, "ScoreScreen");
		scoreScreen.AddComponent<Animator>().enabled = false;
		var menu = scoreScreen.AddComponent<ScoreScreenMenu>();
		menu.CurrentScore = Digits("Score", 0f, 1f, scoreScreen);
		menu.RecordScore = Digits("Best", 0f, 0f, scoreScreen);
		menu.StarCurrentScores = Digits("Stars", 0f, -1f, scoreScreen);
		c.RestartScore = Restart(Make("RestartScore", -1f, -2f, scoreScreen), back, paused);
		c.RestartScores = Restart(Make("RestartScores", 1f, -2f, scoreScreen), back, paused);

		// The level screen: level 1 is open, a few stars open level 2, level 3 lies beyond
		c.Levels = Make("Levels", 15f, -5f);
		c.Levels.AddComponent<Animator>();
		c.Levels.AddComponent<LevelRightScreenLevel>();
		var first = AddLevel(c, 1, 0, 1.5f);
		first.starProb = 50;
		first.timeProb = 30;
		first.rewardProb = 30;
		first.RespawnTimeDead = 3;
		var second = AddLevel(c, 2, 2, 0f);
		second.starsToGather = 3;
		second.starProb = 80;
		second.RespawnTimeDead = 4;
		AddLevel(c, 3, 3, -1.5f).starsToGather = 4;
		Make("LeftStrelka", -2f, -3f, c.Levels).AddComponent<LeftStrelkaLevelScreen>();
		Make("RightStrelka", 2f, -3f, c.Levels).AddComponent<StrelkaRightLevelScreen>();

		c.Tap = Make("Tap", 15f, -5f);
		c.Tap.AddComponent<TapScreen>();
		c.ReadyScreen = Make("ReadyScreen", 15f, -5f);
		c.ReadyScreen.AddComponent<ReadyScreen>().PausedScreen = paused;
		c.Ground = Make("Ground", 0f, -4.5f);
		c.Ground.AddComponent<Animation>();
		Make("GroundStart", 0f, -4f);
		c.PipeStart = Make("PipeStart", 0f, 2.5f);
		c.Locked = Make("Locked", 0f, 0.5f);
		c.StoPointOne = Make("StoPointOne", 0f, -0.5f);
		c.StoPointTwo = Make("StoPointTwo", 0f, -0.5f);
		c.StoPointThree = Make("StoPointThree", 0f, -0.5f);
		c.StoPointFour = Make("StoPointFour", 0f, -0.5f);
		c.Skill = Make("Skill", 1f, 0.5f);
		c.Skill2 = Make("Skill2", 1f, 0.5f);
		c.fiftyPointsScreen = Make("fiftyPointsScreen", 0f, -3.5f);
		c.ExitScreen = Make("ExitScreen", 15f, -5f);
		c.LeaderboardStart = Make("LeaderboardStart", 2f, -4f);
		c.LeaderboardStart.AddComponent<LoginLeaderbordReadyScreen>();
		c.StrelkaLeft = Make("StrelkaLeft", -2.5f, -4f);
		c.StrelkaRight = Make("StrelkaRight", 2.5f, -4f);
		c.BottomBanner = Make("BottomBanner", 0f, -5f);
		c.BottomBanner.SetActive(false);

		// The menu's buttons
		var left = Make("ChooseLeft", -2f, 0f).AddComponent<ChooseLeft>();
		left.click = click;
		left.Controller = c.gameObject;
		var right = Make("ChooseRight", 2f, 0f).AddComponent<ChooseRight>();
		right.click = click;
		right.Controller = c.gameObject;
		var fon = Make("Fon", 2f, -3f).AddComponent<Fon>();
		fon.click = click;
		fon.Controller = c.gameObject;
		var musicButton = Make("MusicOnButton", -2f, -3f);
		musicButton.AddComponent<SpriteRenderer>();
		musicButton.AddComponent<MusicOnButton>().sprites = new Sprite[] { Art("MusicOn"), Art("MusicOff") };
		Make("MorePonies", -1f, -4f).AddComponent<MorePonies>();
		Make("Review", 1f, -4f).AddComponent<Review>();
		var loginRate = Make("LoginRate", -2f, 3f).AddComponent<LoginRate>();
		var googleRate = Make("GoogleRate", -2f, 3f).AddComponent<GoogleRate>();
		loginRate.LoginRateVisible = loginRate.gameObject;
		loginRate.GoogleRateVisible = googleRate.gameObject;
		googleRate.GoogleRateVisible = googleRate.gameObject;
	}

	// A level button with its three star icons; its spawn settings keep Level's defaults
	static Level AddLevel(GameController c, int number, int starsToOpen, float y)
	{
		var button = Make("Level" + number, 0f, y, c.Levels);
		button.AddComponent<UISprite>().spriteName = "ClosedLevel";
		var level = button.AddComponent<Level>();
		level.gameController = c;
		level.starSpawner = c.spawner;
		level.thisLevel = number;
		level.starsToOpen = starsToOpen;
		for (int k = 1; k <= 3; k++)
		{
			var star = Make(button.name + "Star" + k, k * 0.5f, 0f, button);
			Sprite(star, "LevelStar").enabled = false;
			level.Stars.Add(star.transform);
		}
		return level;
	}

	// A score display: hundreds, tens and ones, the same for stars, and the star, reward and
	// new-level badges; the digits are blank sprites named by their digit
	static ScoresController Digits(string name, float x, float y, GameObject parent)
	{
		var scores = Make(name, x, y, parent).AddComponent<ScoresController>();
		scores.Numbers = new Sprite[10];
		for (int d = 0; d < 10; d++)
		{
			scores.Numbers[d] = Art(d.ToString());
		}
		SpriteRenderer Part(string part, bool shown)
		{
			var renderer = Sprite(Make(name + part, 0f, 0f, scores.gameObject), part.EndsWith("Badge") ? part : "0");
			renderer.enabled = shown;
			return renderer;
		}
		scores.FirstLetter = Part("Hundreds", false);
		scores.SecondLetter = Part("Tens", true);
		scores.ThirdLetter = Part("Ones", true);
		scores.FirstStarLetter = Part("StarHundreds", false);
		scores.SecondStarLetter = Part("StarTens", true);
		scores.ThirdStarLetter = Part("StarOnes", true);
		scores.Star = Part("StarBadge", true);
		scores.Reward = Part("RewardBadge", false);
		scores.NewLevel = Part("NewLevelBadge", false);
		return scores;
	}

	static GameObject Restart(GameObject button, GameObject back, GameObject paused)
	{
		var restart = button.AddComponent<RestartButton>();
		restart.backButton = back;
		restart.PausedScreen = paused;
		return button;
	}

	// A prefab that falls: a sprite and a collider
	static GameObject Falling(string name, string tag)
	{
		var o = Engine.Prefab(Make(name, 0f, 0f, null, tag));
		Sprite(o, name);
		o.AddComponent<Collider2D>();
		return o;
	}

	// A falling pickup: its mover's speed, direction and sound set as the inspector sets them
	static T Pickup<T>(string name, AudioClip got) where T : Component, new()
	{
		var mover = Falling(name, "Untagged").AddComponent<T>();
		typeof(T).GetField("speed").SetValue(mover, 2f);
		typeof(T).GetField("direction").SetValue(mover, new Vector2(0f, 1f));
		typeof(T).GetField("Poluchili").SetValue(mover, got);
		return mover;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		var at = new Vector3(x, y, 0f);
		if (parent != null)
		{
			o.transform.parent = parent.transform;
			at = parent.transform.position + at;
		}
		o.transform.position = at;
		return o;
	}

	static SpriteRenderer Sprite(GameObject o, string sprite)
	{
		var renderer = o.AddComponent<SpriteRenderer>();
		renderer.sprite = Art(sprite);
		return renderer;
	}

	static Sprite Art(string name) => new Sprite { name = name };
}
