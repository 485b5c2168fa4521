/*
 * Boots the game with Boot, optionally from a prepared SaveData, and drives MainScene, CastleScene
 * and CollectionScene through their handlers. The tests check that the save survives Engine.Reset
 * and that the SaveManager, AudioManager and AdManager instances persist across scene changes.
 * They also cover language-dependent texts, music and the mute setting, the first-run tutorial
 * prompt, and stage selection with its wraparound. The remaining checks are skill paging and
 * slots, the records totals, the survival unlock, sharing, and the castle and collection links.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-12: the start, what every scene shares, and the main menu.</summary>
public class StartAndMenuTests : GameTest
{
	[Fact]
	public void StartMovesOnToTheMenuAndProgressSurvivesARestart()
	{
		Boot();
		Assert.Equal("MainScene", Engine.CurrentScene);
		SaveData data = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
		Assert.Equal(1, data.stageSelectNormalNum);
		data.coinNum = 42;
		// The coins only survive the reset because FileController.Save and PlayerPrefs.Save are
		// both called before it.
		FileController.Save("AppSave", data);
		PlayerPrefs.Save();

		Engine.Reset();
		Boot();
		Assert.Equal("42", Text("nowCoinValueText"));
	}

	[Fact]
	public void SceneChangesFadeAndKeepTheSingletons()
	{
		Boot(Progress());
		SaveManager save = Find<SaveManager>();
		AudioManager audio = Find<AudioManager>();
		AdManager ads = Find<AdManager>();
		// Called directly rather than through Tap so the fade can be timed: after 0.5 s the menu
		// is still current, and after 1 s the collection scene is.
		Find<MainScene>().onCollectionButton();
		Engine.Run(0.5f);
		Assert.Equal("MainScene", Engine.CurrentScene);
		Engine.Run(0.5f);
		Assert.Equal("CollectionScene", Engine.CurrentScene);
		Tap(Find<CollectionScene>().onReturnButton);
		Assert.Equal("MainScene", Engine.CurrentScene);
		// The same manager instances remain after the round trip, and exactly one fade object and
		// one movie ad object exist, so reloading MainScene added no duplicates.
		Assert.Same(save, Find<SaveManager>());
		Assert.Same(audio, Find<AudioManager>());
		Assert.Same(ads, Find<AdManager>());
		Assert.Single(Engine.SceneObjects, go => go.GetComponent<FadeManager>() != null);
		Assert.Single(Engine.SceneObjects, go => go.GetComponent<MovieAdManager>() != null);
	}

	[Theory]
	[InlineData("ja-JP", "ノーマル", "城ステージ1", null)]
	[InlineData("en-US", "Normal", "Castle1", "englishSprite")]
	public void TextsAndImagesFollowTheSystemLanguage(string culture, string level, string stage, string startImage)
	{
		// CurrentUICulture selects the language. Under Japanese the start panel has no sprite,
		// while English uses englishSprite.
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
		Boot(Progress());
		Assert.Equal(level, Text("stageSelectLvName"));
		Assert.Equal(stage, Text("stageSelectName"));
		Tap(Find<MainScene>().onCollectionButton);
		Assert.Equal(culture == "ja-JP" ? "モンスターずかん" : "Monster Record", Text("collectionTitleText"));
		Application.LoadLevel("StageScene");
		Engine.Run(0.1f);
		Assert.Equal(startImage, Sprite("gameStartPanel"));
	}

	[Fact]
	public void MusicPlaysPerSceneAndStageAndMuteSilencesIt()
	{
		Boot(Progress());
		Assert.Contains("sound: BGM/home (loop)", Engine.Log);
		MainScene main = Find<MainScene>();
		Tap(main.onDataButton);
		// Each menu tap logs SE/tap. After muting, the same taps log nothing, and after unmuting,
		// starting a stage logs the start sound and then the stage001 music.
		Assert.Equal("sound: SE/tap", Engine.Log.Last());
		Tap(main.onDataWindowClose);
		Tap(main.onSoundButton);
		Engine.Log.Clear();
		Tap(main.onDataButton);
		Tap(main.onDataWindowClose);
		Assert.Empty(Engine.Log);
		Tap(main.onSoundButton);
		Tap(main.onStageSelectStart);
		Assert.Equal(new[] { "sound: SE/start", "sound: BGM/stage001 (loop)" }, Engine.Log);
	}

	[Fact]
	public void FirstRunShowsTheTutorialPromptAndYesGoesToTheKing()
	{
		// On a fresh save the tutorial prompt blocks the stage select until it is answered, and
		// Yes opens the castle with the first tutorial message.
		Boot();
		MainScene main = Find<MainScene>();
		Assert.True(On("tutorialPanel"));
		Tap(main.onStageSelectButton);
		Assert.False(On("stageSelectPanel"));
		Tap(main.onTutorialYesButton);
		Assert.Equal("CastleScene", Engine.CurrentScene);
		Assert.Equal(MasterData.getCastleTutorialMessage(1), Text("talkText"));
	}

	[Fact]
	public void StageSelectBrowsesUnlockedStagesAndStartsTheChosenOne()
	{
		SaveData data = Progress();
		// Normal stages 1 to 3 and hard stages 1 to 2 are unlocked. Stage 2 shows its just-goal
		// mark and the hard button, stage 3 shows neither, and cursor 2 past stage 3 wraps to
		// stage 1.
		data.stageSelectNormalNum = 3;
		data.stageSelectHardNum = 2;
		data.justGoalNormalList = ListSerialize.Serialize(new List<int> { 2 });
		Boot(data);
		MainScene main = Find<MainScene>();
		Tap(main.onStageSelectButton);
		Assert.True(On("stageSelectPanel"));
		Tap(() => main.onStageSelectCursor(2));
		Assert.Equal("Castle2", Text("stageSelectName"));
		Assert.True(On("stageSelectJustGoal"));
		Assert.True(On("stageHardButton"));
		Tap(() => main.onStageSelectCursor(2));
		Assert.Equal("Castle3", Text("stageSelectName"));
		Assert.False(On("stageSelectJustGoal"));
		Assert.False(On("stageHardButton"));
		Tap(() => main.onStageSelectCursor(2));
		Assert.Equal("Castle1", Text("stageSelectName"));
		// From stage 1, cursor 1 wraps back to stage 3 and then steps to stage 2.
		Tap(() => main.onStageSelectCursor(1));
		Tap(() => main.onStageSelectCursor(1));
		Assert.Equal("Castle2", Text("stageSelectName"));
		Tap(main.onStageLvHard);
		Assert.Equal("Hard", Text("stageSelectLvName"));
		Tap(main.onStageSelectStart);

		Assert.Equal("StageScene", Engine.CurrentScene);
		Assert.Equal("Castle2", Text("stageText"));
		Assert.Equal("Hard", Text("stageLvText"));
	}

	[Fact]
	public void SkillsArePagedShownEquippedInOneSlotDroppedAndSavedOnLeaving()
	{
		// Level 2 gives two slots, so setSkillButton2 shows and setSkillButton3 stays hidden. The
		// owned skills 1, 5, 9 and 17 fill three pages, and the detail for skill 2, which is not
		// owned, does not open.
		SaveData data = Progress(2);
		data.mySkillList = ListSerialize.Serialize(new List<int> { 1, 5, 9, 17 });
		Boot(data);
		MainScene main = Find<MainScene>();
		Tap(main.onShowSkillWindow);
		Assert.Equal("SkillIcon/skill001", Sprite("skillListImage1"));
		Assert.Equal("SkillIcon/skillnoneicon", Sprite("skillListImage2"));
		Tap(() => main.onSkillDetailButton(2));
		Assert.False(On("skillDetailPanel"));
		Tap(() => main.onSkillDetailButton(5));
		Assert.Equal("HPUP", Text("skillDetailName"));
		Assert.True(On("setSkillButton2"));
		Assert.False(On("setSkillButton3"));
		Tap(() => main.onSetSkillButton(1));
		// Setting skill 5 into slot 2 after slot 1 moves it there, leaving slot 1 empty.
		Tap(() => main.onSetSkillButton(2));
		Assert.Equal("SkillIcon/skillnoneicon", Sprite("settingSkillImage1"));
		Assert.Equal("SkillIcon/skill005", Sprite("settingSkillImage2"));
		Tap(main.onSkillDetailCloseButton);
		Tap(() => main.onPageCursor(2));
		Assert.Equal("2 / 3", Text("pageText"));
		Assert.Equal("SkillIcon/skill009", Sprite("skillListImage1"));
		Tap(() => main.onSkillDetailButton(1));
		Tap(() => main.onSetSkillButton(1));
		Tap(main.onSkillDetailCloseButton);
		Tap(() => main.onPageCursor(2));
		Assert.Equal("SkillIcon/skill017", Sprite("skillListImage1"));
		// Dropping slot 2 empties it, so leaving saves skill 9 in slot 1 and 0 in slot 2.
		Tap(() => main.onDropSkillButton(2));
		Assert.False(On("dropSkillButton2"));
		Tap(main.onSkillWindowClose);
		Tap(main.onCastleButton);

		Assert.Equal(9, Saved.settingSkillNo1);
		Assert.Equal(0, Saved.settingSkillNo2);
	}

	[Fact]
	public void RecordsWindowShowsTheTotals()
	{
		SaveData data = Progress();
		data.stageSelectNormalNum = 5;
		data.stageSelectHardNum = 2;
		data.justGoalNormalList = ListSerialize.Serialize(new List<int> { 1, 2 });
		data.justGoalHardList = ListSerialize.Serialize(new List<int> { 1 });
		data.mySkillList = ListSerialize.Serialize(new List<int> { 1, 2, 3 });
		data.monsterList = ListSerialize.Serialize(new List<int> { 1, 2, 3, 4 });
		data.achieveList = ListSerialize.Serialize(new List<int> { 2 });
		data.isSurvivalUnLock = true;
		data.maxSurvivalNum = 7;
		Boot(data);
		Tap(Find<MainScene>().onDataButton);
		Assert.True(On("dataPanel"));
		// Expected totals: stages 5 + 2 = 7, just goals 2 + 1 = 3, 3 skills, 4 monsters, 1
		// achievement and a best survival of 7.
		Assert.Equal(new[] { "7", "3", "3", "4", "1", "7" }, new[] { "dataStageTotalValueText", "dataStageJustValueText",
			"dataSkillTotalValueText", "dataMonsterTotalValueText", "dataAchieveTotalValueText", "dataSurvivalTotalValueText" }.Select(Text));
		Assert.True(On("dataSurvivalTotalValueText"));
	}

	[Fact]
	public void OptionsOpenAndTheMuteSettingIsSavedAndAppliedAtTheNextStart()
	{
		Boot(Progress());
		MainScene main = Find<MainScene>();
		Tap(main.onShowOptionButton);
		Assert.True(On("optionWindowPanel"));
		Tap(main.onSoundButton);
		// Muting switches the button to soundonbutton. Closing the options saves isMute, so after
		// the restart the same sprite shows and no sound is logged.
		Assert.Equal("soundonbutton", Sprite("soundButtonImage"));
		Tap(main.onOptionCloseButton);
		Assert.False(On("optionWindowPanel"));
		Assert.True(Saved.isMute);
		PlayerPrefs.Save();

		Engine.Reset();
		Boot();
		Assert.Equal("soundonbutton", Sprite("soundButtonImage"));
		Assert.DoesNotContain(Engine.Log, entry => entry.StartsWith("sound"));
	}

	[Fact]
	public void SurvivalOpensOnceUnlockedAndStartsOnHard()
	{
		Boot(Progress());
		// The survival button stays hidden until isSurvivalUnLock is set. Once unlocked, survival
		// starts at Survival1 with the map button hidden.
		Assert.False(On("survivalButton"));
		Engine.Reset();
		SaveData data = Progress();
		data.isSurvivalUnLock = true;
		Boot(data);
		MainScene main = Find<MainScene>();
		Assert.True(On("survivalButton"));
		Tap(main.onShowSurvivalButton);
		Assert.True(On("survivalPanel"));
		Tap(main.onSurvivalStartButton);
		Assert.Equal("StageScene", Engine.CurrentScene);
		Assert.Equal("Survival1", Text("stageLvText"));
		Assert.False(On("mapButton"));
	}

	[Fact]
	public void ShareSendsAScreenshotAndMoreAppsOpensTheLink()
	{
		Boot(Progress());
		MainScene main = Find<MainScene>();
		Tap(main.onShareButton);
		// The menu share must log a message starting with "share: now data!" and report
		// capture1.png as found. More apps must open an https link.
		string share = Engine.Log.Single(entry => entry.StartsWith("share: now data!"));
		Assert.EndsWith(Path.Combine(Application.persistentDataPath, "capture1.png") + " (image found)", share);
		Tap(main.onMoreMyApps);
		Assert.StartsWith("open link: https://", Engine.Log.Last());
	}

	[Fact]
	public void TheCastleAndTheCollectionOpenFromTheMenu()
	{
		Boot(Progress());
		Tap(Find<MainScene>().onCastleButton);
		Assert.Equal("CastleScene", Engine.CurrentScene);
		Tap(Find<CastleScene>().onReturnButton);
		Tap(Find<MainScene>().onCollectionButton);
		Assert.Equal("CollectionScene", Engine.CurrentScene);
	}
}
