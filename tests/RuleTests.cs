/*
 * These tests set a Level component or a prefab before play, or drop pickups onto the pony. They
 * then check counts of named objects, static counters, sprites and PlayerPrefs against what those
 * settings give. Timings are the seconds passed to wait commands.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: the spawner, the pony, the pony selector, the levels, the digits.
public class RuleTests : GameTest
{
	[Fact]
	public void Spawner_PickupsFollowProbabilityDistanceDelayAndTheTimeCap()
	{
		Menu();
		var level = Find("Level1").GetComponent<Level>();
		// With these settings, six seconds are expected to spawn 6 stars, 2 hearts even at
		// lifeProb 0 with maxlifesBetween 2, 3 super stars with delay multiplier 2, 2 clocks at
		// the maxTimeBonus cap, 1 reward at rewardProb 0 with maxRewardsBetween 5, and 6 clouds.
		level.RespawnTimeDead = 100;
		level.starProb = 100;
		level.lifeProb = 0;
		level.maxlifesBetween = 2;
		level.SuperStarProb = 100;
		level.SuperStarDelayMultiply = 2;
		level.timeProb = 100;
		level.maxTimeBonus = 2;
		level.rewardProb = 0;
		level.maxRewardsBetween = 5;
		Play();
		Pony.SetActive(false);
		Run("wait 6");

		Assert.Equal(6, Count("Star"));
		Assert.Equal(2, Count("Heart"));
		Assert.Equal(3, Count("SuperStar"));
		Assert.Equal(2, Count("Clock"));
		Assert.Equal(1, Count("Reward1"));
		Assert.Equal(6, Count("Cloud"));
	}

	[Fact]
	public void Spawner_HeartsStopAtTheLevelsQuantAndRewardsOnceOneIsCollected()
	{
		Menu();
		var level = Find("Level1").GetComponent<Level>();
		level.lifeProb = 100;
		level.lifeBonusQuant = 1;
		level.rewardProb = 100;
		level.starProb = 100;
		Play();
		// A heart and a reward are collected first. With lifeBonusQuant 1 no further heart spawns,
		// and once a reward has been collected no more rewards spawn, while stars keep coming at 3
		// in 3 s.
		Hit(Spawner.lifePrefab, Spawner.rewardPrefabs[0]);
		Pony.SetActive(false);
		Run("wait 3");

		Assert.Equal(3, Count("Star"));
		Assert.Equal(0, Count("Heart"));
		Assert.Equal(0, Count("Reward1"));
	}

	[Fact]
	public void BonusTime_DoublesAStarAndRunsOut()
	{
		Menu();
		// The prefab's bonusLength is set before Play, so the clock picked up in this run lasts
		// 0.5 s.
		Spawner.timePrefab.GetComponent<TimeMover>().bonusLength = 0.5f;
		Play();
		Hit(Spawner.timePrefab);
		// During the bonus one star counts as 2. After 0.6 s the bonus has run out, so the next
		// star counts as 1, making 3.
		Hit(Spawner.starPrefab);
		Assert.Equal(2, StarSpawner.starsCollected);
		Run("wait 0.6");
		Assert.True(GameController.bonusTime <= 0);
		Hit(Spawner.starPrefab);
		Assert.Equal(3, StarSpawner.starsCollected);
	}

	[Fact]
	public void NewLevel_IsNotSetOffTheFrontierLevel()
	{
		Menu(("Stars", 2));
		// Level1 lies below the frontier Level2, so its stars log nothing and levelToOpen stays 2;
		// the default of 2 also lets a missing key pass.
		Play("Level1");
		Hit(Spawner.starPrefab, Spawner.starPrefab, Spawner.starPrefab);
		Assert.DoesNotContain("NewLevel", Run("wait 0.1"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelToOpen", 2));
	}

	[Fact]
	public void Pony_DiesOnceByADarkCloudOrByFalling()
	{
		Menu();
		Play();
		// Without taps the pony falls and the run ends within 1.5 s, and a further second does not
		// count a second death.
		Run("wait 1.5");
		Assert.True(GameController.GameOver);
		Assert.Equal(Vector3.zero, At("ScoreScreen"));
		Run("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("RezEnd"));

		Menu();
		Play();
		// Two dark clouds at once also cost only one life, so RezEnd is 1 and Life2 still shows a
		// heart.
		Hit(Spawner.obstaclePrefabs[0], Spawner.obstaclePrefabs[0]);
		Run("wait 1.5");
		Assert.Equal(1, PlayerPrefs.GetInt("RezEnd"));
		Assert.Equal("Heart", Shows("Life2"));
	}

	[Fact]
	public void Pony_StaysStillBeforeTheStartAndAfterARestartUntilTap()
	{
		Menu();
		// The pony does not fall on the menu, after a restart or after a level is chosen. It
		// starts only at Tap, and then it drops below 0.
		Run("wait 1");
		Assert.Equal(0f, Pony.transform.position.y);
		Play();
		Hit(Spawner.obstaclePrefabs[0]);
		Run("click RestartScore", "wait 1");
		Assert.Equal(0f, Pony.transform.position.y);
		Run("click ReadyScreen", "click Level1", "wait 1");
		Assert.Equal(0f, Pony.transform.position.y);
		Run("click Tap", "wait 0.2");
		Assert.True(Pony.transform.position.y < 0f);
	}

	[Fact]
	public void Selector_OpensThePoniesUpToTheRecordAndShowsTheirSkill()
	{
		Menu(("Record", 95));
		// Record 95 opens Pony2, which is saved as BirdRestart and shows Skill.
		Run("click ChooseRight", "click ChooseRight");
		Assert.Equal("Pony2", Pony.name);
		Assert.Null(Find("Locked"));
		Assert.NotNull(Find("Skill"));
		Assert.Equal(2, PlayerPrefs.GetInt("BirdRestart"));

		// Pony3 stays locked at 95 and shows StoPointThree and Skill2. It is not saved, so
		// BirdRestart keeps 2.
		Run("click ChooseRight");
		Assert.NotNull(Find("Locked"));
		Assert.NotNull(Find("StoPointThree"));
		Assert.NotNull(Find("Skill2"));
		Assert.Null(Find("Skill"));
		Assert.Equal(2, PlayerPrefs.GetInt("BirdRestart"));
	}

	[Fact]
	public void Levels_BelowTheFrontierAreOpenAndTheFrontierOpensWithItsStars()
	{
		// levelToOpen 3 makes Level2 an open level with all its stars, and Stars 3 fills Level3's
		// stars and lets it be played.
		Menu(("levelToOpen", 3), ("Stars", 3));
		Run("click ReadyScreen");
		Assert.Equal("OneLevel", Find("Level2").GetComponent<UISprite>().spriteName);
		Assert.Equal("LevelStar", Shows("Level2Star3"));
		Assert.Equal("LevelStar", Shows("Level3Star3"));
		Run("click Level3");
		Assert.Equal(Vector3.zero, At("Tap"));
	}

	[Fact]
	public void Digits_ShowTwoPlacesBelowAHundredAndThreeFromIt()
	{
		Menu();
		Play();
		// A score of 99 hides the hundreds digit, while 257 splits into 2, 5 and 7. The star count
		// on the score screen follows the same rule at 99.
		GameController.Scores = 99;
		Engine.Frame();
		Assert.Equal(new[] { "hidden", "9", "9" }, new[] { Shows("MainScoresHundreds"), Shows("MainScoresTens"), Shows("MainScoresOnes") });
		GameController.Scores = 257;
		Engine.Frame();
		Assert.Equal(new[] { "2", "5", "7" }, new[] { Shows("MainScoresHundreds"), Shows("MainScoresTens"), Shows("MainScoresOnes") });

		StarSpawner.starsCollected = 99;
		Hit(Spawner.obstaclePrefabs[0]);
		Assert.Equal(new[] { "hidden", "9", "9" }, new[] { Shows("StarsStarHundreds"), Shows("StarsStarTens"), Shows("StarsStarOnes") });
	}
}
