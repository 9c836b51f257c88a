/*
 * Runs the game's scenes end to end by passing command strings ("wait", "tap", "hold", "key") to
 * Do, then reads back scene names, texts, sprites, colours, animator triggers, the log and
 * PlayerPrefs. Most tests enter through Menu or Round, or call Host.Start(0) to begin at the
 * opening scene. Restart separates the phases of a test, and the reads after it show which values
 * the game must have saved to PlayerPrefs rather than only kept in GlobalValues. Timings are given
 * as waited seconds, so a check on a fade value or a countdown text depends on the sum of the
 * waits before it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's jobs, G1 to G25, run from the player's scenes with its commands.</summary>
public class GameTests : Play
{
	/// <summary>
	/// At 0.75 s the logo's group alpha is mid-fade, and at 2.0 s its colour alpha is mid-fade. By
	/// 2.6 s the tutorial has loaded and the audio player is still alive. On the second start, with
	/// isPlayedTutorial saved as true, the same 2.6 s reaches the menu instead.
	/// </summary>
	[Fact]
	public void G1_Opening_FadesItsPictureKeepsTheAudioAndGoesToTheTutorialOnceThenTheMenu()
	{
		Host.Start(0);
		Do("wait 0.75");
		Assert.InRange(Get<CanvasGroup>("Logo").alpha, 0.2f, 0.8f);
		Do("wait 1.25");
		Assert.InRange(ColorOf("Logo").a, 0.2f, 0.8f);
		Do("wait 0.6");
		Assert.Equal("tutorial", Scene);
		Assert.True(Obj("AudioPlayer"));
		Assert.True(PlayerPrefs.HasKey("isPlayedTutorial"));

		PlayerPrefsX.SetBool("isPlayedTutorial", true);
		PlayerPrefs.Save();
		Restart();
		Host.Start(0);
		Do("wait 2.6");
		Assert.Equal("menu", Scene);
	}

	/// <summary>
	/// The banner request is read from the log after 0.1 s. With GlobalValues.isTest set before the
	/// restart, the logged Android id must change to the test one.
	/// </summary>
	[Fact]
	public void G2_Banner_AsksForABottomBannerWithTheGameIdsOrInTestModeTheTestIds()
	{
		Host.Start(0);
		Do("wait 0.1");
		Assert.Contains("[banner] SmartBanner at BottomCenter: android YOUR_ADMOB_ANDROID_BANNER_ID, ios YOUR_ADMOB_IOS_BANNER_ID", log.ToString());
		Restart();
		GlobalValues.isTest = true;
		Host.Start(0);
		Do("wait 0.1");
		Assert.Contains("android ca-app-pub-3940256099942544/2934735716", log.ToString());
	}

	/// <summary>
	/// Neither malformed command (a non-numeric wait, a hold with a non-numeric time) stops the
	/// run. Each one logs a commands line, so the log splits into three parts and the count is 2.
	/// Escape is pressed only once the menu is loaded.
	/// </summary>
	[Fact]
	public void G3_Quit_EscapeQuitsInALaterScene()
	{
		Menu();
		Do("wait abc", "hold BtnMute x");
		Assert.Equal(2, log.ToString().Split("[player] commands:").Length - 1);
		Assert.False(Host.quit);
		Do("key escape");
		Assert.True(Host.quit);
	}

	/// <summary>
	/// After 2.6 s the opening has handed over to the tutorial. 4.1 s more lets its clip fire the
	/// three triggers in order, play the click and load the menu. The flag is read after Restart to
	/// show it was saved.
	/// </summary>
	[Fact]
	public void G4_Tutorial_ItsClipPlaysTheAttacksAndASoundSavesTheFlagAndGoesToTheMenu()
	{
		Host.Start(0);
		Do("wait 2.6");
		Animator monster = Anim("TutorialMonster");
		Do("wait 4.1");
		Assert.Equal(new[] { "atk1", "atk2", "die" }, monster.triggers);
		Assert.Contains("[sound] SE: click", log.ToString());
		Assert.Equal("menu", Scene);
		Restart();
		Assert.True(PlayerPrefsX.GetBool("isPlayedTutorial"));
	}

	/// <summary>
	/// The total is the sum of every saved best time: four modes with three levels at the default
	/// 300 s give 4 × 3 × 300 = 3600. The BGM pitch here is 1, against 1.3 during a round (G16).
	/// </summary>
	[Fact]
	public void G5_MenuStart_WritesTheDefaultsShowsTheTotalFadesTheCoverAndPlaysTheMusic()
	{
		Menu();
		Assert.Equal("Total 3600s", TextOf("Total"));
		Assert.Equal("9", TextOf("Energy"));
		Assert.False(Obj("Cover"));
		Assert.True(Get<Button>("BtnLeft").interactable);
		Assert.Contains("[sound] BGM: menu (loop)", log.ToString());
		Assert.Equal(1f, GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().audioCtrl[0].pitch);
		Restart();
		Assert.Equal(9, PlayerPrefs.GetInt("playerActValue"));
		Assert.Equal(0, PlayerPrefs.GetInt("playModeNow"));
		for (int m = 0; m < 4; m++) {
			Assert.Equal(new[] { true, false, false }, PlayerPrefsX.GetBoolArray("playerLV" + m));
			Assert.Equal(new[] { 300, 300, 300 }, PlayerPrefsX.GetIntArray("playerSec" + m));
		}
	}

	/// <summary>
	/// Mode 7 lies past the last mode, and the menu shows Marksman, which is index 3 (G6's wrap
	/// from 1 down twice also lands there). One saved time drops from 300 to 100 and one from 300
	/// to 200, so the total is 3600 − 200 − 100 = 3300.
	/// </summary>
	[Fact]
	public void MenuStart_LoadsSavedProgressAndClampsASavedModeOutOfRange()
	{
		PlayerPrefs.SetInt("playerActValue", 4);
		PlayerPrefs.SetInt("playModeNow", 7);
		PlayerPrefsX.SetIntArray("playerSec3", new[] { 100, 200, 300 });
		Menu();
		Assert.Equal("Marksman", TextOf("ModeName"));
		Assert.Equal("4", TextOf("Energy"));
		Assert.Equal("100 s", TextOf("Level0/LevelTime"));
		Assert.Equal("Total 3300s", TextOf("Total"));
	}

	/// <summary>
	/// Mode 1 has levels 0 and 1 unlocked and a 42 s best on level 0. Level 0, which has a time,
	/// shows white. Level 1 is unlocked, so it is playable, but it is dark. Level 2 stays locked.
	/// Two left taps wrap from 1 through 0 to 3, and one right tap wraps from 3 back to 0.
	/// </summary>
	[Fact]
	public void G6_ChooseMode_StepsThroughTheModesWrappingAtBothEndsShowsTheSlotsAndSaves()
	{
		PlayerPrefsX.SetBoolArray("playerLV1", new[] { true, true, false });
		PlayerPrefsX.SetIntArray("playerSec1", new[] { 42, 300, 300 });
		Menu();
		Do("tap BtnRight");
		Assert.Equal("Zombies Killer", TextOf("ModeName"));
		Assert.Equal("mode1_picture", SpriteOf("ModeImage"));
		Assert.Equal("42 s", TextOf("Level0/LevelTime"));
		Assert.Equal(GlobalValues.WHITE_COLOR, ColorOf("Level0/LevelImage"));
		Assert.Equal(GlobalValues.DARK_COLOR, ColorOf("Level1/LevelImage"));
		Assert.True(Get<Button>("Level1/BtnPlay").interactable);
		Assert.False(Get<Button>("Level2/BtnPlay").interactable);
		Assert.Equal(1, PlayerPrefs.GetInt("playModeNow"));
		Do("tap BtnLeft", "tap BtnLeft");
		Assert.Equal("Marksman", TextOf("ModeName"));
		Do("tap BtnRight");
		Assert.Equal("Number Monster", TextOf("ModeName"));
	}

	/// <summary>
	/// Energy goes from 9 to 8 as the level loads. 300 s of waiting inside the main scene brings it
	/// back to 9.
	/// </summary>
	[Fact]
	public void G7_StartALevel_SpendsOneEnergyStartsTheRefillTimerAndLoadsThatLevel()
	{
		Menu();
		Do("tap Level0/BtnPlay");
		Assert.Equal("main", Scene);
		Assert.Equal(8, PlayerPrefs.GetInt("playerActValue"));
		Assert.Equal(0, GlobalValues.playLVNow);
		Wait(300);
		Assert.Equal(9, GlobalValues.playerActValue);
	}

	[Fact]
	public void StartALevel_WithNoEnergyOpensTheAdObjectInstead()
	{
		PlayerPrefs.SetInt("playerActValue", 0);
		Menu();
		Do("tap Level0/BtnPlay");
		Assert.Equal("menu", Scene);
		Assert.True(Obj("AdObject(Clone)"));
	}

	/// <summary>
	/// The stale 320 s timestamp is replaced, because spending from a full 9 restarts the timer, so
	/// after Restart the menu shows 8 with about 5:00 left. Next, 700 s closed while at 5 covers
	/// two 300 s refills (giving 7) and leaves just under 200 s, shown as 3:1x, and this survives
	/// another Restart. A play tap then takes energy to 6; 190 s later the round has ended in the
	/// result scene still at 6, and 10 s more completes the refill to 7.
	/// </summary>
	[Fact]
	public void G8_EnergyRefill_CountsTheTimeClosedAndGoesOnAcrossScenes()
	{
		Menu();
		PlayerPrefs.SetString("lastAddActTime", DateTime.Now.AddSeconds(-320).ToBinary().ToString());
		Do("tap Level0/BtnPlay");
		PlayerPrefs.Save();
		Restart();
		Menu();
		Assert.Equal("8", TextOf("Energy"));
		Assert.Matches("^(5:00|4:5.)$", TextOf("EnergyTime"));
		Restart();
		PlayerPrefs.SetInt("playerActValue", 5);
		PlayerPrefs.SetString("lastAddActTime", DateTime.Now.AddSeconds(-700).ToBinary().ToString());
		Menu();
		Assert.Equal("7", TextOf("Energy"));
		Assert.StartsWith("3:1", TextOf("EnergyTime"));
		PlayerPrefs.Save();
		Restart();
		Menu();
		Assert.Equal("7", TextOf("Energy"));
		Assert.StartsWith("3:1", TextOf("EnergyTime"));
		Do("tap Level0/BtnPlay");
		Wait(190);
		Assert.Equal("result", Scene);
		Assert.Equal("6", TextOf("Energy"));
		Wait(10);
		Assert.Equal("7", TextOf("Energy"));
	}

	/// <summary>
	/// 1000 s is three refills' worth on top of 8, but energy stops at 9, and at 9 the timer shows
	/// 0:00.
	/// </summary>
	[Fact]
	public void EnergyRefill_TheTimeClosedFillsNoFurtherThanNine()
	{
		PlayerPrefs.SetInt("playerActValue", 8);
		PlayerPrefs.SetString("lastAddActTime", DateTime.Now.AddSeconds(-1000).ToBinary().ToString());
		Menu();
		Assert.Equal("9", TextOf("Energy"));
		Assert.Equal("0:00", TextOf("EnergyTime"));
	}

	/// <summary>
	/// Online, the rewarded video fills energy from 3 to 9 within 2 s and stops the timer. Offline,
	/// a loading panel shows and energy stays at 3 until about 28 s pass. Then the panel closes and
	/// energy fills; a split count of 2 means a single "[ads] show" line was logged. The final tap
	/// spends down to 8, which proves the 9 was saved.
	/// </summary>
	[Fact]
	public void G9_VideoForEnergy_ShowsAnAdThenFillsTheEnergyAndStopsTheTimer()
	{
		PlayerPrefs.SetInt("playerActValue", 3);
		Menu();
		Do("tap BtnVideo", "wait 2");
		Assert.Contains("[ads] show rewardedVideoZone", log.ToString());
		Assert.Equal("9", TextOf("Energy"));
		Assert.Equal("0:00", TextOf("EnergyTime"));
		Assert.Equal(9, PlayerPrefs.GetInt("playerActValue"));
		Restart();
		PlayerPrefs.SetInt("playerActValue", 3);
		Environment.SetEnvironmentVariable("PLAYER_ADS_OFFLINE", "1");
		try {
			Menu();
			Do("tap BtnVideo", "wait 2");
			Assert.True(Obj("LoadingPanel"));
			Assert.Equal("3", TextOf("Energy"));
			Wait(28.1f);
			Assert.False(Obj("LoadingPanel"));
			Assert.Equal("9", TextOf("Energy"));
			Assert.Equal(2, log.ToString().Split("[ads] show").Length);
			Do("tap Level0/BtnPlay");
			Assert.Equal(8, PlayerPrefs.GetInt("playerActValue"));
		} finally {
			// Cleared in finally, so a failed assertion cannot leave later tests offline.
			Environment.SetEnvironmentVariable("PLAYER_ADS_OFFLINE", null);
		}
	}

	/// <summary>
	/// The mute sprite and every channel are checked right after the tap and again after Restart,
	/// so the choice must come back from PlayerPrefs. Unmuting stores the string "0".
	/// </summary>
	[Fact]
	public void G10_Mute_SilencesEveryChannelSavesTheChoiceAndTheNextStartRestoresIt()
	{
		Menu();
		Do("tap BtnMute");
		Assert.Equal("sound_off", SpriteOf("BtnMute"));
		Assert.All(GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().audioCtrl, s => Assert.True(s.mute));
		Restart();
		Menu();
		Assert.Equal("sound_off", SpriteOf("BtnMute"));
		Assert.All(GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().audioCtrl, s => Assert.True(s.mute));
		Do("tap BtnMute");
		Assert.Equal("sound_on", SpriteOf("BtnMute"));
		Assert.All(GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().audioCtrl, s => Assert.False(s.mute));
		Assert.Equal("0", PlayerPrefs.GetString("isAudioMute"));
	}

	/// <summary>
	/// The button's default name resolves through GlobalValues to the click sound. A plain "eat"
	/// set as musicName is played as given. Both play on the SE3 channel.
	/// </summary>
	[Fact]
	public void G11_SoundButton_PlaysTheSoundNamedThroughGlobalValuesOrDirectly()
	{
		Menu();
		Do("tap BtnAudio");
		Assert.Contains("[sound] SE3: click", log.ToString());
		Get<BtnAudio>("BtnAudio").musicName = "eat";
		Do("tap BtnAudio");
		Assert.Contains("[sound] SE3: eat", log.ToString());
	}

	/// <summary>
	/// The reported best, 3600, equals the default total shown in the menu (G5).
	/// </summary>
	[Fact]
	public void G12_Leaderboard_SignsInReportsTheHighScoreAndOpensTheBoard()
	{
		Menu();
		Do("tap BtnSocial");
		Assert.Contains("[play games] signed in", log.ToString());
		Assert.Contains("[play games] report 3600 to YOUR_ANDROID_LEADERBOARD_ID", log.ToString());
		Assert.Contains("[play games] leaderboard YOUR_ANDROID_LEADERBOARD_ID: best 3600", log.ToString());
	}

	/// <summary>
	/// One link comes from a GlobalValues entry (the same one K10 looks up); the other comes from
	/// the works page.
	/// </summary>
	[Fact]
	public void G13_Links_OpenTheLinkNamedThroughGlobalValuesAndTheWorksPage()
	{
		Menu();
		Do("tap BtnOpenUrl", "tap BtnElvevan");
		Assert.Contains("[open url] https://social.example/studio/", log.ToString());
		Assert.Contains("[open url] https://works.example/android", log.ToString());
	}

	/// <summary>
	/// Without isTest, the two test buttons are absent from the menu. With it, clearing data
	/// deletes saved keys such as playModeNow, and the off button removes the test panel.
	/// </summary>
	[Fact]
	public void G14_TestModeButtons_ClearTheDataHideTheirPanelAndOutsideTestModeAreGone()
	{
		Menu();
		Assert.False(Obj("BtnClearData"));
		Assert.False(Obj("BtnSetOff"));
		Restart();
		GlobalValues.isTest = true;
		Menu();
		Do("tap BtnClearData");
		Assert.False(PlayerPrefs.HasKey("playModeNow"));
		Do("tap BtnSetOff");
		Assert.False(Obj("TestPanel"));
	}

	/// <summary>
	/// GameOver plus 1.1 s reaches the result screen. The home button's music is set to menu before
	/// the tap. The cover appears at once, and the scene changes after another 1.1 s.
	/// </summary>
	[Fact]
	public void G15_SceneButton_FadesItsCoverPlaysTheClickAndItsMusicAndLoadsItsScene()
	{
		Round(0, 0);
		GlobalFuncs.GameOver();
		Do("wait 1.1");
		Get<BtnStart>("BtnHome").musicName = "menu";
		Do("tap BtnHome");
		Assert.True(Obj("Result/Cover"));
		Assert.Contains("[sound] SE: click", log.ToString());
		Assert.Contains("[sound] BGM: menu (loop)", log.ToString());
		Do("wait 1.1");
		Assert.Equal("menu", Scene);
		Assert.Equal(8, GlobalValues.playerActValue);
	}

	/// <summary>
	/// The stale 320 s timestamp is written while energy is 9. A retry spending from full must
	/// therefore restart the timer: energy drops to 8 and the saved time lands within 5 s of now.
	/// After a second game over with energy forced to 0, the same button opens the ad object
	/// instead of loading.
	/// </summary>
	[Fact]
	public void SceneButton_WithIsJudgeActSpendsOneEnergyOrWithNoneOpensTheAdObject()
	{
		Round(0, 0);
		GlobalFuncs.GameOver();
		GlobalFuncs.SetplayerActValue(9);
		Do("wait 1.1");
		PlayerPrefs.SetString("lastAddActTime", DateTime.Now.AddSeconds(-320).ToBinary().ToString());
		Do("tap BtnRetry", "wait 1.1");
		Assert.Equal("main", Scene);
		Assert.Equal(8, GlobalValues.playerActValue);
		Assert.InRange(DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("lastAddActTime"))), TimeSpan.Zero, TimeSpan.FromSeconds(5));
		GlobalFuncs.GameOver();
		GlobalFuncs.SetplayerActValue(0);
		Do("wait 1.1", "tap BtnRetry");
		Assert.True(Obj("AdObject(Clone)"));
	}

	/// <summary>
	/// After 1 s only Mode0's panel is active and the countdown reads 2; the panel is gone by 3.1
	/// s. Ten seconds of play leave 50 of 60 s, a slider of 50 / 60 ≈ 0.833, a score near 10 and
	/// the music at pitch 1.3.
	/// </summary>
	[Fact]
	public void G16_RoundStart_ShowsTheModeAndBestCountsReadyThenRunsTheTimerAndScore()
	{
		Menu();
		Do("tap Level0/BtnPlay", "wait 1");
		Assert.True(Obj("PlayMode/Mode0"));
		Assert.False(Obj("PlayMode/Mode1"));
		Assert.Equal("Flower Tiger", TextOf("MonsterLife/Name"));
		Assert.Equal("2", TextOf("ReadyPanel/Number"));
		Do("wait 2.1");
		Assert.False(Obj("ReadyPanel"));
		Do("wait 10");
		Assert.Equal("50s", TextOf("Game/Time"));
		Assert.InRange(Get<Slider>("TimeSlider").normalizedValue, 0.82f, 0.84f);
		Assert.InRange(GlobalValues.score, 9.9f, 10.3f);
		Assert.Equal(1.3f, GlobalValues.audioPlayerObj.GetComponent<AudioPlayer>().audioCtrl[0].pitch);
	}

	/// <summary>
	/// n % 9 + 1 always differs from n within 1 to 9 (9 gives 1, 4 gives 5). Tapping 0 then 2 makes
	/// a wrong pair, and tapping 0 again cancels the pick and returns 2 to normal. Tapping 0 then 1
	/// is a match, counted once in mvpArr. A tap on 0 right after the match is ignored; after 0.6
	/// s, 0 can be picked again with whatever number it now holds.
	/// </summary>
	[Fact]
	public void G17_NumberButtons_SameNumbersMatchAndLockADifferentOneIsWrongTheFirstAgainCancels()
	{
		Round(0, 0);
		int n = Plain;
		Button(0).setNumber(n);
		Button(1).setNumber(n);
		Button(2).setNumber(n % 9 + 1);
		Do("tap Number0", "tap Number2");
		Assert.Equal("wrong", Anim("Number2").triggers.Last());
		Do("tap Number0");
		Assert.Equal("normal", Anim("Number2").triggers.Last());
		Assert.Equal(-1, GlobalValues.firstBtnNumber);
		Do("tap Number0", "tap Number1");
		Assert.Equal("right", Anim("Number0").triggers.Last());
		Assert.Equal("right", Anim("Number1").triggers.Last());
		Assert.Equal(1, GlobalValues.mvpArr[n - 1]);
		Do("tap Number0");
		Assert.Equal(-1, GlobalValues.firstBtnNumber);
		Do("wait 0.6", "tap Number0");
		Assert.Equal(Button(0).getNumber(), GlobalValues.firstBtnNumber);
	}

	/// <summary>
	/// The level-0 monster starts at 300 HP. A plain match hits for 10 (290), and a match on the
	/// multiplier hits for 30 (260, 230, then 200). The sprite is cleared before the fourth match,
	/// so the check proves it is set again from the current multiNumber. The bar then reads 200 /
	/// 300 ≈ 0.667.
	/// </summary>
	[Fact]
	public void G18_NumberMonster_HitsFor10Or30OnTheMultiplierWhichChangesAfterThreeHits()
	{
		Round(0, 0);
		Match(Plain);
		Assert.Equal("290", TextOf("MonsterLife/HP"));
		Assert.Equal("atk1", Anim("Monster0(Clone)").triggers.Last());
		Do("wait 0.6");
		Match(GlobalValues.multiNumber);
		Assert.Equal("260", TextOf("MonsterLife/HP"));
		Assert.Equal("atk2", Anim("Monster0(Clone)").triggers.Last());
		Do("wait 0.6");
		Match(GlobalValues.multiNumber);
		Do("wait 0.6");
		Get<Image>("Mode0/MultiNumber").sprite = null;
		Match(GlobalValues.multiNumber);
		Assert.Equal("200", TextOf("MonsterLife/HP"));
		Assert.Equal("number" + GlobalValues.multiNumber, SpriteOf("Mode0/MultiNumber"));
		Assert.InRange(Get<Slider>("MonsterLife/LifeBar").normalizedValue, 0.66f, 0.67f);
	}

	/// <summary>
	/// Each zombie has three lives, darkened from Life2 down. The third match kills the first
	/// zombie, drops the count from 30 to 29, refills time and relights the lives, while the next
	/// zombie is already present (two children). The dying zombie sits at x between 0 and 200 and
	/// is removed 0.6 s later, leaving Zombie0(Clone).
	/// </summary>
	[Fact]
	public void G19_ZombiesKiller_EachMatchDarkensALifeThenTheZombieDiesAndTheNextComes()
	{
		Round(1, 0);
		Transform zombies = Obj("Zombies").transform;
		RectTransform first = (RectTransform)zombies.GetChild(0);
		Assert.Equal("30/30", TextOf("Mode1/Count"));
		Match(Plain);
		Assert.Equal(GlobalValues.DARK_COLOR, ColorOf("Mode1/MonsterLife/Life2"));
		Assert.Equal("hurt", Anim("ZombieAnime").triggers.Last());
		Do("wait 0.6");
		Match(Plain);
		Do("wait 0.6");
		Match(Plain);
		Assert.Equal("die", first.GetChild(0).GetComponent<Animator>().triggers.Last());
		Assert.Equal("29/30", TextOf("Mode1/Count"));
		Assert.Equal(2, zombies.childCount);
		Assert.Equal(GlobalValues.WHITE_COLOR, ColorOf("Mode1/MonsterLife/Life2"));
		Assert.InRange(Get<Slider>("TimeSlider").normalizedValue, 0.99f, 1f);
		Assert.InRange(first.anchoredPosition.x, 0f, 200f);
		Do("wait 0.6");
		Assert.Equal(1, zombies.childCount);
		Assert.Equal("Zombie0(Clone)", zombies.GetChild(0).name);
	}

	/// <summary>
	/// The plate starts with 50 foods. One match removes the last one, Food49, and the cat plays
	/// one of its two eat triggers.
	/// </summary>
	[Fact]
	public void G20_CompetitiveEater_EachMatchEatsTheLastFoodAndTheCatEats()
	{
		Round(2, 0);
		Match(Plain);
		Assert.Equal(49, Obj("Plate").transform.childCount);
		Assert.False(Obj("Plate/Food49"));
		Assert.Equal("49/50", TextOf("Mode2/Count"));
		Assert.Matches("^eat[12]$", Anim("Cat").triggers.Last());
		Assert.Contains("[sound] SE2: eat", log.ToString());
	}

	/// <summary>
	/// The first hit bursts the shown target (99 left), counts the multiplier in mvpArr and refills
	/// time; 0.6 s later a new target replaces it. A plain match misses. After 3 s the target times
	/// out and costs one life (3 to 2, Life2 dark) without ending the round. The loop then bursts
	/// targets down to 40, each followed by exactly one new target.
	/// </summary>
	[Fact]
	public void G21_Marksman_MatchingTheTargetsNumberBurstsItAnotherMissesATimeOutCostsALife()
	{
		Round(3, 2);
		Transform targets = Obj("Targets").transform;
		int n = GlobalValues.multiNumber;
		MultiNumberCtrl target = Hit(99);
		Assert.Equal(1, GlobalValues.mvpArr[n - 1]);
		Assert.InRange(Get<Slider>("TimeSlider").normalizedValue, 0.95f, 1f);
		Do("wait 0.6");
		Assert.Equal(1, targets.childCount);
		Assert.NotEqual(target, targets.GetChild(0).GetComponent<MultiNumberCtrl>());
		Match(Plain);
		Assert.Equal("miss", Anim("HeartAnime").triggers.Last());
		Assert.Equal("99/100", TextOf("Mode3/Count"));
		Do("wait 3");
		Assert.Equal(2, GlobalValues.playerLifeNow);
		Assert.Equal(GlobalValues.DARK_COLOR, ColorOf("Lives/Life2"));
		Assert.Equal("main", Scene);
		Assert.Equal(1, targets.childCount);
		for (int left = 98; left >= 40; left--) {
			Hit(left);
			Do("wait 0.6");
			Assert.Equal(1, targets.childCount);
		}

		// Taps two buttons that hold the target's number: the target bursts and the count drops.
		MultiNumberCtrl Hit(int left)
		{
			// Only the first two of the twelve buttons holding the number are tapped; if fewer
			// than two hold it, the test fails here rather than as a miss.
			int number = GlobalValues.multiNumber;
			MultiNumberCtrl shown = targets.GetChild(0).GetComponent<MultiNumberCtrl>();
			Assert.Equal(number + "", shown.numberText.GetComponent<Text>().text);
			int[] pair = Enumerable.Range(0, 12).Where(i => Button(i).getNumber() == number).Take(2).ToArray();
			Assert.Equal(2, pair.Length);
			Do("tap Number" + pair[0], "tap Number" + pair[1]);
			Assert.Equal("boom", shown.boomObj.GetComponent<Animator>().triggers.Last());
			Assert.Equal(left + "/100", TextOf("Mode3/Count"));
			return shown;
		}
	}

	/// <summary>
	/// 60.1 s passes the level's 60 s limit, and result 0 marks the loss.
	/// </summary>
	[Fact]
	public void G22_TimeOut_WithNoLifeLeftShowsTheLoss()
	{
		Round(0, 0);
		Wait(60.1f);
		Assert.Equal("result", Scene);
		Assert.Equal(0, GlobalValues.result);
	}

	/// <summary>
	/// With the monster's life set to 10, one plain match (10 damage, as in G18) is the killing
	/// blow. The unlock of level 1 is read after Restart, so it must have been saved.
	/// </summary>
	[Fact]
	public void G23_Win_TheLastMonsterDownUnlocksAndSavesTheNextLevelAndLoadsTheResult()
	{
		Round(0, 0);
		GlobalValues.monsterLifeNow = 10;
		Match(Plain);
		Assert.Equal("result", Scene);
		Assert.Equal(1, GlobalValues.result);
		Restart();
		Assert.Equal(new[] { true, true, false }, PlayerPrefsX.GetBoolArray("playerLV0"));
	}

	/// <summary>
	/// Level 2 is the last of three. The win loads the result, but the array stays three entries
	/// long.
	/// </summary>
	[Fact]
	public void Win_OnTheLastLevelUnlocksNothingAndStillShowsTheWin()
	{
		Round(0, 2);
		GlobalValues.monsterLifeNow = 10;
		Match(Plain);
		Assert.Equal("result", Scene);
		Assert.Equal(new[] { true, true, true }, PlayerPrefsX.GetBoolArray("playerLV0"));
	}

	/// <summary>
	/// Twelve seconds pass before the winning match, so the score shows 12s and, being below the
	/// default 300, becomes level 0's saved best. The MVP names n, the only number matched, and
	/// playLVNow already points at level 1.
	/// </summary>
	[Fact]
	public void G24_Result_AWinShowsTheTimeTheMvpTheNextButtonSavesTheBestAndMovesToTheNextLevel()
	{
		Round(0, 0);
		Wait(12);
		GlobalValues.monsterLifeNow = 10;
		int n = Plain;
		Match(n);
		Do("wait 1.1");
		Assert.Equal("Congratulation !", TextOf("Result/Title"));
		Assert.Equal("12s", TextOf("Result/Score"));
		Assert.Equal("number" + n, SpriteOf("Success/MVP"));
		Assert.True(Obj("BtnNext"));
		Assert.False(Obj("BtnRetry"));
		Assert.Equal(12, PlayerPrefsX.GetIntArray("playerSec0")[0]);
		Assert.Equal(1, GlobalValues.playLVNow);
	}

	/// <summary>
	/// Zombies level 0 is lost by waiting 9.1 s. The leftover 30/30 shows no zombie was killed; no
	/// MVP is shown, the best stays 300 and the level stays 0.
	/// </summary>
	[Fact]
	public void G24_Result_ALossShowsGameOverTheRetryButtonAndTheModesLeftover()
	{
		Round(1, 0);
		Wait(9.1f);
		Assert.Equal("Game Over", TextOf("Result/Title"));
		Assert.Equal("fail....", TextOf("Result/Score"));
		Assert.True(Obj("BtnRetry"));
		Assert.False(Obj("BtnNext"));
		Assert.Equal("30/30", TextOf("Fail1/Title"));
		Assert.False(Obj("MVP"));
		Assert.Equal(300, PlayerPrefsX.GetIntArray("playerSec1")[0]);
		Assert.Equal(0, GlobalValues.playLVNow);
	}

	/// <summary>
	/// The saved best is 5 and the win comes at 8 s, so 5 is kept. mvpArr ties numbers 2 and 4 at
	/// four. The winning match on 1 is a plain 10-damage hit, since the multiplier is 9, and it
	/// adds one to number 1 only. The MVP therefore comes from the tie, and the later number, 4,
	/// wins.
	/// </summary>
	[Fact]
	public void Result_ASlowerWinKeepsTheBestTimeAndTheMvpTiesGoToTheLaterNumber()
	{
		PlayerPrefsX.SetIntArray("playerSec0", new[] { 5, 300, 300 });
		Round(0, 0);
		Wait(8);
		GlobalValues.mvpArr = new[] { 0, 4, 1, 4, 0, 0, 0, 0, 0 };
		GlobalValues.monsterLifeNow = 10;
		GlobalValues.multiNumber = 9;
		Match(1);
		Do("wait 1.1");
		Assert.Equal("5", TextOf("Result/Best"));
		Assert.Equal(5, PlayerPrefsX.GetIntArray("playerSec0")[0]);
		Assert.Equal("number4", SpriteOf("Success/MVP"));
	}

	/// <summary>
	/// The audio player is called directly. After stopAudio, the BGM source keeps its clip name,
	/// loop, volume and pitch, and the log holds both the play line and the stop line.
	/// </summary>
	[Fact]
	public void G25_Audio_PlaysByNameOnItsChannelWithLoopMuteVolumeAndPitch()
	{
		Host.Start(0);
		AudioPlayer audio = Get<AudioPlayer>("AudioPlayer");
		AudioSource bgm = audio.audioCtrl[0];
		audio.playAudio(0, "result", true);
		audio.setVolume(0, 0.5f);
		audio.setPitch(0, 1.3f);
		audio.setMuteAll(true);
		audio.stopAudio(0);
		Assert.Equal("result", bgm.clip.name);
		Assert.True(bgm.loop);
		Assert.Equal(0.5f, bgm.volume);
		Assert.Equal(1.3f, bgm.pitch);
		Assert.All(audio.audioCtrl, s => Assert.True(s.mute));
		Assert.Contains("[sound] BGM: result (loop)", log.ToString());
		Assert.Contains("[sound] BGM: stop", log.ToString());
	}
}
