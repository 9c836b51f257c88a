/*
 * Builds each of the game's scenes in code with the Build helpers and sets the public fields of
 * the game's scripts to the objects made for them. Register fixes the build order, so the scene
 * that Program starts by default is the opening. Objects that are only copied at run time, such as
 * monsters, zombies, targets, list units and the ad object, are marked with Host.Prefab so they
 * stay out of the scene. Objects that scripts show later are built hidden or deactivated, and
 * nothing under an inactive parent wakes until a script activates it.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The game's scenes, built from its own scripts with the objects that they reference, as the
/// Unity player loads them. Build index 0 is the opening; the others load by name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order here is the index order of AudioPlayer.tempPool, because each name loads the clip
	/// of the same name into the same slot. For example, slot 3 holds "audioBGMGame".
	/// </summary>
	public static readonly string[] AudioNames = {
		"menu", "click", "result", "audioBGMGame", "shoot_target", "shoot_laser", "eat", "atkmonster", "atkmonster2", "shoot_miss"
	};

	/// <summary>
	/// Registration order sets the build indices: opening 0, tutorial 1, menu 2, main 3, result 4,
	/// kit 5. Other scenes load by these names.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("opening", Opening);
		Host.AddScene("tutorial", Tutorial);
		Host.AddScene("menu", Menu);
		Host.AddScene("main", MainGame);
		Host.AddScene("result", Result);
		Host.AddScene("kit", Kit.Scene);
	}

	static void Opening()
	{
		GameObject audio = new GameObject("AudioPlayer");
		AudioPlayer player = audio.AddComponent<AudioPlayer>();
		audio.AddComponent<DontDestroy>();
		player.tempPool = Each(AudioNames.Length, i => (AudioClip)Resources.Load(AudioNames[i], typeof(AudioClip)));
		string[] channels = { "BGM", "SE", "SE2", "SE3" };
		// Four AudioSources go on children named BGM, SE, SE2 and SE3, in that order in audioCtrl.
		// The channels array must have at least as many names as the count of 4.
		player.audioCtrl = Each(4, i => Obj(channels[i], audio).AddComponent<AudioSource>());

		new GameObject("AlwaysBeHere").AddComponent<AlwaysBeHere>();
		new GameObject("ADBanner").AddComponent<ADBanner>();

		GameObject op = Obj("Opening", null);
		OpAnimeCtrl ctrl = op.AddComponent<OpAnimeCtrl>();
		GameObject logo = Img("Logo", op, "studio_logo");
		// The logo starts at alpha 0 and is the only entry in OpAnimeCtrl.animes.
		logo.AddComponent<CanvasGroup>().alpha = 0;
		ctrl.animes = new GameObject[] { logo };
		ctrl.audioPlayerObj = audio;
	}

	static void Tutorial()
	{
		GameObject monster = Img("TutorialMonster", null, "tutorial_monster");
		monster.AddComponent<Animator>();
		GameObject tutorial = Obj("Tutorial", null);
		tutorial.AddComponent<AnimeScriptCtrl>().tutorialMonster = monster;
		// The Animator wakes with the scene and plays this entry clip. Each event is sent by name
		// to the Tutorial object at 0.5, 1, 2, 3, 3.5 and 4 seconds.
		// "GlobalValues.AUDIO_SND_CLICK" is passed as that literal text, and the last event passes
		// "menu".
		tutorial.AddComponent<Animator>().entryClip = Clip("tutorial",
			0.5f, "audioPlay", "GlobalValues.AUDIO_SND_CLICK",
			1f, "tAtk1", null,
			2f, "tAtk2", null,
			3f, "tDie", null,
			3.5f, "isPlayedTutorial", null,
			4f, "changeScene", "menu");
	}

	static void Menu()
	{
		GameObject actTime = new GameObject("PlayerActTime");
		// PlayerActTime is a separate root object. Its transform goes to
		// PlayerInit.playerActTimeTra further down.
		actTime.AddComponent<PlayerActTimeCtrl>();

		GameObject menu = Obj("Menu", null);
		PlayerInit init = menu.AddComponent<PlayerInit>();
		menu.AddComponent<MenuImgSprPool>().MenuImgSprArr = Each(4, i => Spr("mode" + i + "_picture"));
		SceneFadeIn fade = menu.AddComponent<SceneFadeIn>();

		GameObject modeImage = Img("ModeImage", menu, "mode0_picture");
		GameObject modeName = Txt("ModeName", menu);
		BtnChooseMode left = Btn<BtnChooseMode>("BtnLeft", menu, "arrow_left");
		BtnChooseMode right = Btn<BtnChooseMode>("BtnRight", menu, "arrow_right");
		// Each arrow holds the other arrow's object.
		left.otherBtnObj = right.gameObject;
		right.otherBtnObj = left.gameObject;
		// Both arrows start non-interactable, and Host.Click ignores a non-interactable button, so
		// tapping them does nothing until a script turns them on.
		left.GetComponent<Button>().interactable = false;
		right.GetComponent<Button>().interactable = false;

		GameObject levels = Obj("LevelGroup", menu);
		// This loop builds three slots, Level0 to Level2, each with a BtnPlay whose lv is the slot
		// index. Program.Find matches path endings, so "tap Level1/BtnPlay" picks the second
		// button. A bare "tap BtnPlay" picks Level0's button, which comes first depth-first.
		for (int i = 0; i < 3; i++) {
			GameObject slot = Obj("Level" + i, levels);
			Img("LevelImage", slot, "level" + i + "_picture");
			Txt("LevelTime", slot);
			Btn<BtnChooseLV>("BtnPlay", slot, "play_button").lv = i;
		}

		GameObject energy = Txt("Energy", menu);
		GameObject energyTime = Txt("EnergyTime", menu);
		GameObject total = Txt("Total", menu);

		GameObject mute = Btn<BtnMute>("BtnMute", menu, "sound_on").gameObject;
		// The mute button shows sound_on, and sound_off is set as its pressed sprite.
		mute.GetComponent<Button>().spriteState = new SpriteState { pressedSprite = Spr("sound_off") };
		Btn<BtnVideo>("BtnVideo", menu, "video_button");
		Btn<BtnSocial>("BtnSocial", menu, "leaderboard_button");
		// url and musicName get the literal texts "GlobalValues.FBUrl" and
		// "GlobalValues.AUDIO_SND_CLICK", not the values of those fields.
		Btn<BtnOpenUrl>("BtnOpenUrl", menu, "fan_page_button").url = "GlobalValues.FBUrl";
		Btn<BtnElvevan>("BtnElvevan", menu, "works_button");
		Btn<BtnAudio>("BtnAudio", menu, "sound_test_button").musicName = "GlobalValues.AUDIO_SND_CLICK";
		GameObject testPanel = Img("TestPanel", menu, "test_panel");
		Btn<BtnClearData>("BtnClearData", testPanel, "clear_data_button");
		Btn<BtnSetOff>("BtnSetOff", testPanel, "close_button");

		GameObject loading = Img("LoadingPanel", menu, "loading_panel");
		loading.SetActive(false);
		GameObject cover = Img("Cover", menu, "black_cover");

		// AdObject is a prefab, so its UnityAdsForNextLevel never wakes in this scene. PlayerInit
		// gets it as adObj.
		GameObject ad = Host.Prefab(new GameObject("AdObject"));
		ad.AddComponent<UnityAdsForNextLevel>();

		fade.fadePanel = cover;
		// The fade's start and store buttons are the left and right mode arrows.
		fade.startBtn = left.gameObject;
		fade.storeBtn = right.gameObject;
		fade.musicName = "GlobalValues.AUDIO_BGM_MENU";

		init.menuChooseImgTra = modeImage.transform;
		init.menuChooseTextTra = modeName.transform;
		init.menuChooseBtnLeftTra = left.transform;
		init.menuChooseBtnRightTra = right.transform;
		init.menuChooseBtnLVGroupTra = levels.transform;
		init.playerActTimeTra = actTime.transform;
		init.actValueTextTra = energy.transform;
		init.actTimeTextTra = energyTime.transform;
		init.adObj = ad;
		init.loadingPanel = loading;
		init.scoreText = total;
	}

	static void MainGame()
	{
		GameObject game = Obj("Game", null);
		// Sprites number1 to number9 fill slots 0 to 8, because Each passes i and the name uses i
		// + 1.
		game.AddComponent<BtnNumberSprPool>().BtnNumberSprArr = Each(9, i => Spr("number" + (i + 1)));
		// Each passes lv 0, 1 and 2, so this builds Monster0 to Monster2 with sprites
		// flower_tiger0 to flower_tiger2. The zombies and targets follow the same pattern.
		game.AddComponent<MonsterType1Pool>().MonsterType1ObjArr = Each(3, MonsterPrefab);
		game.AddComponent<MonsterType2Pool>().MonsterType2ObjArr = Each(3, ZombiePrefab);
		game.AddComponent<MultiNumberPool>().multiNumberArr = Each(2, TargetPrefab);
		game.AddComponent<MonsterSprPool>().monsterSprArr = Each(3, i => Spr("monster" + i));
		GameInit init = game.AddComponent<GameInit>();
		SceneFadeIn fade = game.AddComponent<SceneFadeIn>();
		// "audioBGMGame" is one of the AudioNames, AudioNames[3].
		fade.musicName = "audioBGMGame";

		GameObject modes = Obj("PlayMode", game);
		init.playModeTra = modes.transform;
		init.monsterTra = modes.transform;
		// These four-slot arrays are indexed by mode 0 to 3. Each mode below fills only the slots
		// it uses, and the rest stay null; for example, monsterObj[3] and playerLifeTra[0] are
		// never set.
		init.monsterLifeObj = new GameObject[4];
		init.multiNumberObj = new GameObject[4];
		init.monsterObj = new GameObject[4];
		init.monsterLeftObj = new GameObject[4];
		init.playerLifeTra = new Transform[4];

		// Every mode root is built hidden, so nothing under it wakes until a script activates that
		// mode.
		GameObject mode0 = Hidden("Mode0", modes);
		GameObject life = Obj("MonsterLife", mode0);
		MonsterLifeCtrl lifeCtrl = life.AddComponent<MonsterLifeCtrl>();
		lifeCtrl.nameText = Txt("Name", life);
		lifeCtrl.hpText = Txt("HP", life);
		lifeCtrl.slider = Bar("LifeBar", life).gameObject;
		init.monsterLifeObj[0] = life;
		init.multiNumberObj[0] = Img("MultiNumber", mode0, "number1");
		GameObject monster = Obj("Monster", mode0);
		// Mode 0 animates a separate AnimeParent child. Mode 1 uses the Zombies object itself, and
		// mode 2 uses the Plate.
		monster.AddComponent<MonsterTraScript>().monsterAnimeParent = Obj("AnimeParent", monster);
		init.monsterObj[0] = monster;

		GameObject mode1 = Hidden("Mode1", modes);
		GameObject icons = Obj("MonsterLife", mode1);
		for (int i = 0; i < 3; i++) Img("Life" + i, icons, "zombie_life");
		init.monsterLifeObj[1] = icons;
		GameObject zombies = Obj("Zombies", mode1);
		zombies.AddComponent<MonsterTraScript>().monsterAnimeParent = zombies;
		init.monsterObj[1] = zombies;
		init.monsterLeftObj[1] = Txt("Count", mode1);
		GameObject digit = Img("Digit", mode1, "laser_gun");
		digit.AddComponent<Animator>();
		init.digitAnimeTra = digit.transform;

		GameObject mode2 = Hidden("Mode2", modes);
		GameObject eater = Obj("Eater", mode2);
		GameObject plate = Img("Plate", eater, "plate");
		for (int i = 0; i < 50; i++) Img("Food" + i, plate, "food");
		eater.AddComponent<MonsterTraScript>().monsterAnimeParent = plate;
		init.monsterObj[2] = eater;
		init.monsterLeftObj[2] = Txt("Count", mode2);
		GameObject cat = Img("Cat", mode2, "cat");
		cat.AddComponent<Animator>();
		init.catAnimeTra = cat.transform;

		GameObject mode3 = Hidden("Mode3", modes);
		// In mode 3, multiNumberObj is an empty Targets container. In mode 0 it is the MultiNumber
		// image.
		init.multiNumberObj[3] = Obj("Targets", mode3);
		init.monsterLeftObj[3] = Txt("Count", mode3);
		GameObject lives = Obj("Lives", mode3);
		for (int i = 0; i < 3; i++) Img("Life" + i, lives, "player_life");
		init.playerLifeTra[3] = lives.transform;
		GameObject heart = Obj("Heart", mode3);
		Img("HeartAnime", heart, "heart").AddComponent<Animator>();
		init.heartTra = heart.transform;

		GameObject list = Obj("NumberList", game);
		AllSetNormal allNormal = list.AddComponent<AllSetNormal>();
		init.BtnNumberListTra = list.transform;
		// One clip is shared by all twelve buttons. At 0.5 s it sends setNumberRandom and then
		// setTouch2 with the int 1, both in the same frame in the order listed. CreateMultiNumber
		// follows at 0.55 s.
		AnimationClip right = Clip("right", 0.5f, "setNumberRandom", null, 0.5f, "setTouch2", 1, 0.55f, "CreateMultiNumber", null);
		for (int i = 0; i < 12; i++) {
			GameObject button = Btn("Number" + i, list, "number_button");
			Anim(button, "right", right);
			BtnNumberCtrlAttack number = button.AddComponent<BtnNumberCtrlAttack>();
			number.imageNumberObj = Img("Number", button, "number1");
			number.listBtnTra = button.transform;
			// setAllNormal is added before the button's own onBtn, so each click resets the whole
			// list first and then runs the pressed button's handler.
			OnClick(button, allNormal.setAllNormal);
			OnClick(button, number.onBtn);
		}

		GameObject ready = Img("ReadyPanel", game, "ready_panel");
		// The Number text is a child of the panel and goes to ReadyCount. The panel is deactivated
		// only after that, so neither wakes until a script shows the panel.
		ready.AddComponent<ReadyCount>().numberObj = Txt("Number", ready);
		ready.SetActive(false);
		init.readyPanelObj = ready;

		GameObject timer = Obj("TimeSlider", game);
		timer.AddComponent<Slider>();
		// The slider and its GameTimeSlider share one object, and timeSlider points back at that
		// object.
		timer.AddComponent<GameTimeSlider>().timeSlider = timer;
		init.gameTimeSlider = timer;
		init.leftTimeText = Txt("Time", game);
		init.thisModeBestScoreTextObj = Txt("Best", game);
		init.stopPanel = Hidden("StopPanel", game);
		init.loadingPanel = Hidden("LoadingPanel", game);
		fade.fadePanel = Img("Cover", game, "black_cover");
	}

	static GameObject MonsterPrefab(int lv)
	{
		GameObject monster = Host.Prefab(Img("Monster" + lv, null, "flower_tiger" + lv));
		monster.AddComponent<Animator>();
		return monster;
	}

	/// <summary>A zombie that walks with ZombieMove; its "die" clip ends with destroy.</summary>
	static GameObject ZombiePrefab(int lv)
	{
		GameObject zombie = Host.Prefab(Obj("Zombie" + lv, null));
		// Each zombie starts at an anchored x of 250.
		zombie.GetComponent<RectTransform>().anchoredPosition = new Vector2(250, 0);
		zombie.AddComponent<ZombieMove>();
		GameObject anime = Img("ZombieAnime", zombie, "zombie" + lv);
		// The destroy target is the zombie root, not this child. When the prefab is copied,
		// Host.Instantiate remaps destroyObj to the copy's root, so the "die" event destroys only
		// that copy.
		anime.AddComponent<AnimeScriptCtrl>().destroyObj = zombie;
		Anim(anime, "die", Clip("die", 0.5f, "destroy", null));
		return zombie;
	}

	/// <summary>A marksman target: child 0 flies with the number for 3 s, child 1 bursts; both clips end by destroying it.</summary>
	static GameObject TargetPrefab(int i)
	{
		GameObject target = Host.Prefab(Obj("Target" + i, null));
		// Target1 is mirrored by a negative x scale. Target0 keeps the normal orientation.
		if (i == 1) target.transform.localScale = new Vector3(-1, 1, 1);
		MultiNumberCtrl ctrl = target.AddComponent<MultiNumberCtrl>();
		GameObject fly = Img("Fly", target, "target");
		fly.GetComponent<RectTransform>().anchoredPosition = new Vector2(120, 150);
		fly.AddComponent<AnimeScriptCtrl>().destroyObj = target;
		// The fly clip destroys the target after 3 s, and the boom clip destroys it after 0.3 s.
		Anim(fly, "fly", Clip("fly", 3f, "destroy", null));
		ctrl.flyObj = fly;
		ctrl.numberText = Txt("Number", fly);
		GameObject boom = Obj("Boom", target);
		boom.AddComponent<AnimeScriptCtrl>().destroyObj = target;
		Anim(boom, "boom", Clip("boom", 0.3f, "destroy", null));
		ctrl.boomObj = boom;
		return target;
	}

	static void Result()
	{
		GameObject result = Obj("Result", null);
		ResultInit init = result.AddComponent<ResultInit>();
		SceneFadeIn fade = result.AddComponent<SceneFadeIn>();

		init.failMode = new GameObject[4];
		init.failModeTitle = new GameObject[4];
		// This loop builds four hidden fail panels. Mode 0's title is a name, HP and life-bar
		// group driven by MonsterLifeCtrl, and modes 1 to 3 get a plain Text.
		for (int i = 0; i < 4; i++) {
			init.failMode[i] = Hidden("Fail" + i, result);
			Img("FailPicture", init.failMode[i], "fail_mode" + i);
			if (i == 0) {
				GameObject title = Obj("Title", init.failMode[i]);
				MonsterLifeCtrl life = title.AddComponent<MonsterLifeCtrl>();
				life.nameText = Txt("Name", title);
				life.hpText = Txt("HP", title);
				life.slider = Bar("LifeBar", title).gameObject;
				init.failModeTitle[i] = title;
			} else init.failModeTitle[i] = Txt("Title", init.failMode[i]);
		}
		init.successMode = Hidden("Success", result);
		Img("SuccessPicture", init.successMode, "success");
		init.titleText = Txt("Title", result);
		init.scoreText = Txt("Score", result);
		init.bestText = Txt("Best", result);
		init.mvpObj = Img("MVP", init.successMode, "number1");
		init.actValueTextTra = Txt("Energy", result).transform;
		init.actTimeTextTra = Txt("EnergyTime", result).transform;
		init.loadingPanel = Hidden("LoadingPanel", result);
		GameObject cover = Img("Cover", result, "black_cover");
		fade.fadePanel = cover;

		// Retry and Next go to "main" with isJudgeAct true, and Menu goes to "menu" with it false.
		// These three start hidden. BtnHome stays visible and is not stored in ResultInit.
		init.failBtn = SceneButton("BtnRetry", result, cover, "main", true);
		init.successBtn1 = SceneButton("BtnNext", result, cover, "main", true);
		init.successBtn2 = SceneButton("BtnMenu", result, cover, "menu", false);
		init.failBtn.SetActive(false);
		init.successBtn1.SetActive(false);
		init.successBtn2.SetActive(false);
		SceneButton("BtnHome", result, cover, "menu", false);
	}

	/// <summary>
	/// Builds a BtnStart button and returns its object. The sprite is the lower-cased button name;
	/// for example, "BtnRetry" uses "btnretry". All these buttons share the same Cover as their
	/// fade panel.
	/// </summary>
	static GameObject SceneButton(string name, GameObject parent, GameObject cover, string scene, bool isJudgeAct)
	{
		BtnStart start = Btn<BtnStart>(name, parent, name.ToLowerInvariant());
		start.fadePanel = cover;
		start.scene = scene;
		start.isJudgeAct = isJudgeAct;
		return start.gameObject;
	}
}
