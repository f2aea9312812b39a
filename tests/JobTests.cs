/*
 * Each test reaches a screen through GameTest's helpers, gives click, key, tap and wait commands,
 * and then checks printed engine lines, which objects exist, which sprite each shows, where
 * screens sit and what PlayerPrefs hold. The assertions treat Vector3.zero as a screen in view and
 * (15, -5, 0) as one put aside. Values stored with PlayerPrefs.SetInt before a Run act as saved
 * progress. A later Launch or Menu starts again from fresh static state.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, through the example's scenes.
public class JobTests : GameTest
{
	[Fact]
	public void Launch_ShowsTheTitleThenTheMenuWithTheSavedPonyBackgroundAndRecord()
	{
		// A real file is needed so that Launch reads these lines through PlayerPrefs.Load, which
		// splits each one at '=' into a key and an int.
		var file = Path.GetTempFileName();
		File.WriteAllLines(file, new[] { "BirdRestart=2", "FonRestart=2", "Record=95" });

		// Launch returns only the output printed during the start: the orientation the stub Screen
		// prints, and lastly scene 1, which holds the title.
		var start = Launch(file);
		Assert.Contains("screen Portrait", start);
		// Carriage returns are stripped so that the check holds whichever line ending the writer
		// uses.
		Assert.EndsWith("scene 1 loaded\n", start.Replace("\r", ""));
		Run("click Title");

		// Tapping the title loads scene 0, the menu, where the saved choices below appear.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("Pony2", Pony.name);
		Assert.NotNull(Find("Background2"));
		Assert.Null(Find("Background0"));
		Assert.Equal(2, PlayerPrefs.GetInt("FonRestart"));
		// Record 95 splits into a tens digit 9 and a ones digit 5.
		Assert.Equal(new[] { "9", "5" }, new[] { Shows("SetRecordTens"), Shows("SetRecordOnes") });
		// The notice is present because Review has not been clicked yet, and the links test shows
		// Review removing it.
		Assert.NotNull(Find("fiftyPointsScreen"));
		// One step right from the saved Pony2 gives Pony3, even though the selector rule test
		// shows that Pony3 is still locked at 95.
		Run("click ChooseRight");
		Assert.Equal("Pony3", Pony.name);
	}

	[Fact]
	public void ChoosePony_CyclesWithWrapAroundAndLocksPoniesAboveTheRecord()
	{
		// Nothing is saved, so Record reads 0 and Pony1 comes up locked.
		Menu();
		// A step right plays the click sound and brings Pony1 with the Locked, StoPointOne and
		// Skill objects.
		Assert.Contains("sound click", Run("click ChooseRight"));
		Assert.Equal("Pony1", Pony.name);
		Assert.NotNull(Find("Locked"));
		Assert.NotNull(Find("StoPointOne"));
		Assert.NotNull(Find("Skill"));
		// With a locked pony, ReadyScreen leaves the level list put aside instead of bringing it
		// to zero.
		Run("click ReadyScreen");
		Assert.Equal(new Vector3(15f, -5f, 0f), At("Levels"));

		// Two steps left from Pony1 pass Pony0 and wrap to Pony4, which comes with StoPointFour
		// and Skill2 instead.
		Run("click ChooseLeft", "click ChooseLeft");
		Assert.Equal("Pony4", Pony.name);
		Assert.NotNull(Find("StoPointFour"));
		Assert.NotNull(Find("Skill2"));
		// One step right from Pony4 wraps to Pony0, which is not locked.
		Run("click ChooseRight");
		Assert.Equal("Pony0", Pony.name);
		Assert.Null(Find("Locked"));
		// The -1 default tells a stored 0 apart from a missing key, which proves Pony0 was saved
		// as BirdRestart 0.
		Assert.Equal(0, PlayerPrefs.GetInt("BirdRestart", -1));

		// While the exit screen is up, the selector makes no sound and keeps Pony0.
		Run("key Escape");
		Assert.DoesNotContain("sound", Run("click ChooseLeft"));
		Assert.Equal("Pony0", Pony.name);
	}

	[Fact]
	public void ChooseBackground_CyclesIsRefusedForALockedPonyAndIsRestoredAtTheNextStart()
	{
		// A named file makes the stub's Save write the prefs, so the second Launch can read them
		// back.
		var file = Path.GetTempFileName();
		Launch(file);
		// Starting from Background0, three Fon clicks go to 1, then 2, then wrap to 0.
		Run("click Title", "click Fon");
		Assert.NotNull(Find("Background1"));
		Run("click Fon", "click Fon");
		Assert.NotNull(Find("Background0"));
		// Two more clicks reach Background2, which is saved as FonRestart 2.
		Run("click Fon", "click Fon");
		Assert.Equal(2, PlayerPrefs.GetInt("FonRestart"));
		// On the locked Pony1, Fon is refused and Background2 stays.
		Run("click ChooseRight", "click Fon");
		Assert.NotNull(Find("Background2"));
		PlayerPrefs.Save();

		// Launch resets every static field, including PlayerPrefs' dictionary, and then reloads it
		// from the file, so Background2 here comes from the saved FonRestart.
		Launch(file);
		Run("click Title");
		Assert.NotNull(Find("Background2"));
		// The next Fon click wraps from 2 to 0, so the cycle continues from the restored choice.
		Run("click Fon");
		Assert.NotNull(Find("Background0"));
	}

	[Fact]
	public void LevelScreen_ShowsEachLevelsStateFromTheSavedProgressAndPages()
	{
		// levelToOpen is not set, and Level2 acts as the frontier that shows this saved Stars
		// count.
		Menu(("Stars", 1));
		Run("click ReadyScreen");

		// ReadyScreen with the open Pony0 brings the level list to zero along with its lives, back
		// and leaderboard buttons, and the pony is gone.
		Assert.Equal(Vector3.zero, At("Levels"));
		Assert.NotNull(Find("Lives"));
		Assert.NotNull(Find("BackMenuLevelScreen"));
		Assert.NotNull(Find("LeaderboardStart"));
		Assert.Null(Pony);
		// Level1 lies below the frontier and shows OneLevel with all three stars. Level2 shows one
		// star for Stars 1. Level3 lies past the frontier and shows NoLevel with no stars.
		Assert.Equal("OneLevel", Find("Level1").GetComponent<UISprite>().spriteName);
		Assert.Equal("LevelStar", Shows("Level1Star3"));
		Assert.Equal("LevelStar", Shows("Level2Star1"));
		Assert.Equal("hidden", Shows("Level2Star2"));
		Assert.Equal("NoLevel", Find("Level3").GetComponent<UISprite>().spriteName);
		Assert.Equal("hidden", Shows("Level3Star1"));
		// Paging is checked through the Levels animator lines that the arrows print, Right and
		// then Left.
		Assert.Contains("Levels animator: Right", Run("click RightStrelka"));
		Assert.Contains("Levels animator: Left", Run("click LeftStrelka"));
	}

	[Fact]
	public void ChooseLevel_AnOpenLevelHandsItsSettingsOnAndShowsTap()
	{
		Menu();
		// With no saved stars the frontier Level2 does not open, so Tap stays put aside.
		Run("click ReadyScreen", "click Level2");
		Assert.Equal(new Vector3(15f, -5f, 0f), At("Tap"));

		// Level1 opens: Tap comes to zero and Pony0 appears. The pipe generator receives
		// RespawnTimeDead 3, and its PipePrefabDead becomes the spawner's first obstacle prefab.
		Run("click Level1");
		Assert.Equal(Vector3.zero, At("Tap"));
		Assert.Equal("Pony0", Pony.name);
		Assert.Equal(3f, Spawner.pipeGenerator.RespawnTimeDead);
		Assert.Same(Spawner.obstaclePrefabs[0], Spawner.pipeGenerator.PipePrefabDead);
	}

	[Fact]
	public void Play_CloudsAndPickupsFallTheyScoreAndTheBannerShows()
	{
		Menu();
		// Reaching the level sets the pony's animator to Ready and plays GroundDown on the ground.
		var start = Play();
		Assert.Contains("Pony0 animator: Ready", start);
		Assert.Contains("Ground plays GroundDown", start);
		// A tap lifts the pony above 0.5 within 0.2 s.
		Run("tap", "wait 0.2");
		Assert.True(Pony.transform.position.y > 0.5f);
		// A second tap keeps the pony flying for about 3.2 s in all, long enough for a cloud and a
		// star to spawn, whereas an untapped pony dies within 1.5 s.
		Run("wait 0.8", "tap", "wait 1.2");
		Assert.False(GameController.GameOver);
		Assert.NotNull(Find("Cloud"));
		Assert.NotNull(Find("Star"));

		// Scores are counted from this point: a pipe adds 1 and a super star adds 10. Starting
		// from 0 the total is 11, so after one more frame the ones digit shows 1.
		int scores = GameController.Scores;
		Hit(Spawner.pipeGenerator.PipePrefab);
		Assert.Equal(scores + 1, GameController.Scores);
		Hit(Spawner.superStarPrefab);
		Assert.Equal(scores + 11, GameController.Scores);
		Engine.Frame();
		Assert.Equal((scores + 11) % 10 + "", Shows("MainScoresOnes"));
		// A star adds 1 to starsCollected, and the third reward prefab sets rewardThirdCollected.
		int stars = StarSpawner.starsCollected;
		Hit(Spawner.starPrefab, Spawner.rewardPrefabs[2]);
		Assert.Equal(stars + 1, StarSpawner.starsCollected);
		Assert.True(GameController.rewardThirdCollected);
		// The comparison rounds both values to one decimal, so a bonusTime of 4.97 would still
		// equal 5.
		Hit(Spawner.timePrefab);
		Assert.Equal(5f, GameController.bonusTime, 1);

		// The bottom banner is not up yet, and it appears within the next 3 s of play.
		Assert.Null(Find("BottomBanner"));
		Run("wait 3");
		Assert.NotNull(Find("BottomBanner"));
	}

	[Fact]
	public void LevelCompletion_OnTheFrontierLevelOpensTheNextLevel()
	{
		// Stars 2 is the saved count on the frontier, Level2.
		Menu(("Stars", 2));
		Play("Level2");
		// Three stars land, and within a short wait the game logs NewLevel3.
		Hit(Spawner.starPrefab, Spawner.starPrefab, Spawner.starPrefab);
		Assert.Contains("log: NewLevel3", Run("wait 0.04"));
		// Three more stars do not log it again. By now levelToOpen is 3 and Stars has gone back to
		// 0.
		Hit(Spawner.starPrefab, Spawner.starPrefab, Spawner.starPrefab);
		Assert.DoesNotContain("NewLevel", Run("wait 0.04"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelToOpen"));
		Assert.Equal(0, PlayerPrefs.GetInt("Stars"));
		// Dying then shows the new-level badge on the score screen, and Stars stays 0.
		Hit(Spawner.obstaclePrefabs[0]);
		Assert.Equal("NewLevelBadge", Shows("StarsNewLevelBadge"));
		Assert.Equal(0, PlayerPrefs.GetInt("Stars"));

		// The next level opens in the same session once its stars are gathered
		Run("click RestartScore", "click ReadyScreen");
		// Level3 shows no stars yet, because its count starts from 0.
		Assert.Equal("hidden", Shows("Level3Star1"));
		// Replaying Level2, which is now below the frontier, saves three stars as Stars 3 at
		// death, and that opens Level3.
		Play("Level2");
		Hit(Spawner.starPrefab, Spawner.starPrefab, Spawner.starPrefab);
		Hit(Spawner.obstaclePrefabs[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("Stars"));
		Run("click RestartScore", "click ReadyScreen", "click Level3");
		Assert.Equal(Vector3.zero, At("Tap"));
	}

	[Fact]
	public void GameOver_ShowsTheScoreScreenSavesTheBestsAndReportsAchievements()
	{
		// Record 3 is below the coming score. Signing in first lets the run report achievements.
		Menu(("Record", 3));
		Run("click LoginRate");
		Play();
		// Scores is set to 7 directly, then a star and the first reward land before a dark cloud
		// ends the run.
		GameController.Scores = 7;
		Hit(Spawner.starPrefab, Spawner.rewardPrefabs[0]);
		var end = Hit(Spawner.obstaclePrefabs[0]);

		// The expected end state: one life icon is gone, and the score screen is in view with
		// score and best 7, one star, the reward badge and no new-level badge. Record 7 and Stars
		// 1 are saved. Achievement 1 is reported complete, and achievement 2 is not reported.
		Assert.True(GameController.GameOver);
		Assert.Equal("hidden", Shows("Life1"));
		Assert.Equal(Vector3.zero, At("ScoreScreen"));
		Assert.Equal("7", Shows("ScoreOnes"));
		Assert.Equal("7", Shows("BestOnes"));
		Assert.Equal("1", Shows("StarsStarOnes"));
		Assert.Equal("RewardBadge", Shows("StarsRewardBadge"));
		Assert.Equal("hidden", Shows("StarsNewLevelBadge"));
		Assert.Equal(7, PlayerPrefs.GetInt("Record"));
		Assert.Equal(1, PlayerPrefs.GetInt("Stars"));
		Assert.Contains("achievement ACHIEVEMENT_ID_1 at 100%", end);
		Assert.DoesNotContain("ACHIEVEMENT_ID_2", end);
	}

	[Fact]
	public void PauseAndResume_FreezeTimeAndRunItAgain()
	{
		Menu();
		Play();
		// Pausing brings the paused screen to zero and sets timeScale to 0, so a second of waiting
		// leaves the pony's height unchanged.
		Run("click PausedButton");
		Assert.Equal(Vector3.zero, At("PausedScreen"));
		Assert.Equal(0f, Time.timeScale);
		var y = Pony.transform.position.y;
		Run("wait 1");
		Assert.Equal(y, Pony.transform.position.y);

		// Resuming puts the screen aside and sets timeScale back to 1, and after 0.1 s the
		// untapped pony has dropped.
		Run("click PausedGoOnButton", "wait 0.1");
		Assert.Equal(new Vector3(15f, -5f, 0f), At("PausedScreen"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Pony.transform.position.y < y);
	}

	[Fact]
	public void BackKey_ShowsTheExitScreenAndStopsThePausedChecks()
	{
		Menu();
		// Escape from the level screen shows the exit screen, removes the level list and its back
		// button, and stops time.
		Run("click ReadyScreen", "key Escape");

		Assert.Equal(Vector3.zero, At("ExitScreen"));
		Assert.Null(Find("Levels"));
		Assert.Null(Find("BackMenuLevelScreen"));
		Assert.Equal(0f, Time.timeScale);
		// None of these buttons react while the exit screen is up: there is no sound, no link and
		// no sign-in, and the pause button leaves PausedOnGame false.
		var clicks = Run("click ChooseRight", "click Fon", "click MorePonies", "click LoginRate", "click PausedButton");
		Assert.DoesNotContain("sound", clicks);
		Assert.DoesNotContain("open", clicks);
		Assert.DoesNotContain("signed in", clicks);
		Assert.False(GameController.PausedOnGame);
	}

	[Fact]
	public void Restart_ReloadsTheSceneAndKeepsRecordChoicesAndProgress()
	{
		// Record 70 unlocks Pony1, and Stars 1 stands for saved progress. Both must survive the
		// reloads below.
		Menu(("Record", 70), ("Stars", 1));
		// Pony1 and Background1 are chosen, and the level screen's back button reloads scene 0
		// with both kept and the record still showing tens 7.
		Run("click ChooseRight", "click Fon", "click ReadyScreen");
		Assert.Contains("scene 0 loaded", Run("click BackMenuLevelScreen"));
		Assert.Equal("Pony1", Pony.name);
		Assert.NotNull(Find("Background1"));
		Assert.Equal("7", Shows("SetRecordTens"));

		Play();
		// Exiting from pause reloads scene 0, restores timeScale to 1 and leaves Stars and the
		// pony choice as they were.
		Run("click PausedButton");
		Assert.Contains("scene 0 loaded", Run("click PausedButtonExit"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Stars"));
		Assert.Equal("Pony1", Pony.name);
	}

	[Fact]
	public void Music_MutesUnmutesAndOneMusicSurvivesSceneLoads()
	{
		Menu();
		var music = Find("Music").GetComponent<AudioSource>();
		// The music button mutes the Music source and changes its own sprite to MusicOff.
		Run("click MusicOnButton");
		Assert.True(music.mute);
		Assert.Equal("MusicOff", Shows("MusicOnButton"));

		// Going to the level screen and back reloads scene 0, yet the music does not start again
		// and is not duplicated. The same AudioSource remains, and the button still shows it
		// muted.
		Assert.DoesNotContain("Music plays", Run("click ReadyScreen", "click BackMenuLevelScreen"));
		Assert.Equal(1, Count("Music"));
		Assert.Same(music, Find("Music").GetComponent<AudioSource>());
		Assert.Equal("MusicOff", Shows("MusicOnButton"));
		Run("click MusicOnButton");
		Assert.False(music.mute);
	}

	[Fact]
	public void Leaderboard_SignInShowsTheButtonThatUploadsTheRecordAndShowsTheBoard()
	{
		Menu(("Record", 42));
		// GoogleRate is absent until sign-in, which then removes LoginRate.
		Assert.Null(Find("GoogleRate"));
		Assert.Contains("signed in as Player", Run("click LoginRate"));
		Assert.Null(Find("LoginRate"));

		// GoogleRate uploads the saved Record to LEADERBOARD_ID and then shows the board with it.
		var board = Run("click GoogleRate");
		Assert.Contains("score 42 reported to LEADERBOARD_ID", board);
		Assert.Contains("leaderboard LEADERBOARD_ID: Player 42", board);
		// The record is read at each click, so the newly stored 50 is what LeaderboardStart
		// reports.
		PlayerPrefs.SetInt("Record", 50);
		Assert.Contains("leaderboard LEADERBOARD_ID: Player 50", Run("click ReadyScreen", "click LeaderboardStart"));

		// Not signed in yet: the level screen's button signs in, then uploads and shows the board.
		Menu(("Record", 7));
		Assert.Contains("leaderboard LEADERBOARD_ID: Player 7", Run("click ReadyScreen", "click LeaderboardStart"));
	}

	[Fact]
	public void Links_OpenTheDeveloperAndStorePagesAndReviewHidesTheNotice()
	{
		Menu();
		// Only the start of each link is checked: MorePonies opens the developer page and Review
		// opens the app's store page.
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", Run("click MorePonies"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=", Run("click Review"));
		// Review also removes the notice, and the notice stays gone after scene 0 reloads.
		Assert.Null(Find("fiftyPointsScreen"));
		Run("click ReadyScreen", "click BackMenuLevelScreen");
		Assert.Null(Find("fiftyPointsScreen"));
	}

	[Fact]
	public void Lives_OneIconGoesADeathAllComeBackAndAHeartRestoresOne()
	{
		Menu();
		// Each of three deaths in a row hides the next icon: Life1, then Life2, then Life3. RezEnd
		// counts deaths modulo 3, giving 1, 2, then 0.
		for (int death = 1; death <= 3; death++)
		{
			Play();
			Hit(Spawner.obstaclePrefabs[0]);
			Assert.Equal("hidden", Shows("Life" + death));
			Assert.Equal(death == 3 ? "hidden" : "Heart", Shows("Life3"));
			Assert.Equal(death % 3, PlayerPrefs.GetInt("RezEnd"));
			// Restart goes back to the menu, scene 0, after deaths 1 and 2, but to the title,
			// scene 1, after the third, which then needs a tap on Title.
			Run("click RestartScore");
			Assert.Equal(death == 3 ? 1 : 0, Application.loadedLevel);
			if (death == 3) Run("click Title");
		}
		// After the third death all icons return, so Life1 shows Heart again.
		Run("click ReadyScreen");
		Assert.Equal("Heart", Shows("Life1"));

		// One more death hides Life1, and a heart pickup then brings it back and adds 1 to
		// lifesCollected.
		Run("click Level1", "click Tap");
		Hit(Spawner.obstaclePrefabs[0]);
		Run("click RestartScore", "click ReadyScreen", "click Level1", "click Tap");
		Assert.Equal("hidden", Shows("Life1"));
		Hit(Spawner.lifePrefab);
		Assert.Equal("Heart", Shows("Life1"));
		Assert.Equal(1, StarSpawner.lifesCollected);
	}
}
