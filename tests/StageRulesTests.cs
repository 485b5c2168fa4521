/*
 * Checks StageScene's game rules on boards built by Every and Line or on the real stages. Equipped
 * skills come from Progress, and the tests tap the scene's handlers, then read the shown texts and
 * the save. Random outcomes are pinned by passing Restart a seed that SeedWhere chose with a
 * predicate over a System.Random sequence. Survival runs are set through MasterData's static
 * isSurvival and survivalNum, with 0 passed as both the stage and the level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>StageScene's rules: skills, battles, the goal, unlocks, achievements and survival records.</summary>
public class StageRulesTests : GameTest
{
	[Theory]
	[InlineData(new[] { 9, 11, 5 }, "SkillIcon/weapon005", "4")]
	[InlineData(new[] { 10, 11, 8 }, "SkillIcon/weapon005", "7")]
	[InlineData(new[] { 6, 7, 9 }, "SkillIcon/weapon002", "8")]
	public void WeaponAndLifeSkillsSetTheStartingWeaponAndLife(int[] skills, string weapon, string life)
	{
		// Each row pairs three skills with the weapon icon and starting life they give; for
		// example, skills 9, 11 and 5 give weapon005 and a life of 4.
		Stage(Every(90, "0 0"), 1, Progress(3, skills));
		Assert.Equal((weapon, life), (Sprite("weaponButtonImage"), Text("playerLifeText")));
	}

	[Fact]
	public void BattlePowerAddsThePowerSkillsAndTheWeaponAgainstTheMonstersPower()
	{
		// With skills 2, 3 and 9 against monster 12, the hero's power shows 9 and the monster's
		// shows 6.
		StageScene stage = Stage(Every(90, "4 12"), 1, Progress(3, 2, 3, 9));
		Tap(stage.diceRoll);
		Tap(stage.onEventOkButton);
		Assert.Equal(("9", "6"), (Text("battleDicePower1"), Text("battleDicePower2")));
	}

	[Fact]
	public void BerserkerAlwaysWinsAtTheCappedPowerAndCostsALifeThatBattleSkillsGiveBack()
	{
		// The first two conditions are always true and only use up draws. The seed is chosen so
		// that the third draw, a die from 1 to 6, is 3 or less.
		int seed = SeedWhere(random => random.Next(1, 11) > 0 && random.Next(1, 7) > 0 && random.Next(1, 7) <= 3);
		Restart(seed);
		StageScene stage = Stage(Every(90, "4 1"), 1, Progress(3, 12, 17, 19));
		Tap(stage.diceRoll);
		Tap(stage.onEventOkButton);
		// Skill 12 makes the hero's battle power show 99.
		Assert.Equal("99", Text("battleDicePower1"));
		Tap(stage.onBattleOkButton);
		Assert.Equal(("Hero Win!", "99", "0"), (Text("battleWindowMessage"), Text("battleBalloonText1"), Text("battleBalloonText2")));
		// Life stays at 3 because the battle skills give back the life that skill 12 costs, and
		// the win earns 2 coins.
		Assert.Equal(("3", "2"), (Text("playerLifeText"), Text("getCoinText")));

		Restart(seed);
		// With the same seed, skill 12 alone against monster 18 still wins, but nothing gives the
		// life back, so life drops to 2.
		stage = Stage(Every(91, "4 18"), 1, Progress(1, 12));
		Tap(stage.diceRoll);
		Tap(stage.onEventOkButton);
		Tap(stage.onBattleOkButton);
		Assert.Equal(("Hero Win!", "2"), (Text("battleWindowMessage"), Text("playerLifeText")));
	}

	[Fact]
	public void HighTensionCostsALifeOnAOneAndHealsOneOnASix()
	{
		// The first condition only uses up a draw. The next two draws are dice of 1 and then 6.
		Restart(SeedWhere(random => random.Next(1, 11) > 0 && random.Next(1, 7) == 1 && random.Next(1, 7) == 6));
		StageScene stage = Stage(Every(90, "0 0"), 1, Progress(1, 23));
		Tap(stage.diceRoll);
		// The roll of 1 lands on square 1 and costs a life (3 to 2). The roll of 6 reaches square
		// 7 and heals one back to 3.
		Assert.Equal((1f, "2"), (Square(), Text("playerLifeText")));
		Tap(stage.diceRoll);
		Assert.Equal((7f, "3"), (Square(), Text("playerLifeText")));
	}

	[Theory]
	[InlineData(new int[0], "JUST GOAL !", true)]
	[InlineData(new[] { 15 }, "No JUST GOAL", false)]
	public void AJustGoalNeedsTheLastStepOnTheGoal(int[] skills, string text, bool recorded)
	{
		// On the seven-square board, squares 1 to 5 move forward exactly onto the goal at 6
		// (square 1 by 5, square 5 by 1), so every roll ends with its last step on the goal. Skill
		// 15 adds steps, so on the two-square board the roll overshoots the goal.
		int board = skills.Length == 0 ? Line(90, "0 0", "2 5", "2 4", "2 3", "2 2", "2 1", "-1 0") : Line(91, "0 0", "-1 0");
		StageScene stage = Stage(board, 1, Progress(1, skills));
		PlayToEnd(stage);
		Assert.Equal(text, Text("stageClearJustText"));
		// A just goal is recorded by board number in justGoalNormalList.
		Assert.Equal(recorded, List(Saved.justGoalNormalList).Contains(board));
	}

	/// <summary>
	/// Clearing normal 9 unlocks normal 10 and skill level 2. Clearing normal 15 unlocks hard 1.
	/// Clearing hard 9 unlocks hard 10 and skill level 3. Only clearing hard 15 unlocks survival.
	/// </summary>
	[Theory]
	[InlineData(9, 1, 10, 0, 2, false)]
	[InlineData(15, 1, 15, 1, 1, false)]
	[InlineData(9, 2, 9, 10, 3, false)]
	[InlineData(15, 2, 15, 15, 1, true)]
	public void ClearingAStageUnlocksWhatTheCodeSays(int stageNo, int lv, int normal, int hard, int skillLv, bool survival)
	{
		SaveData data = Progress(1, 4, 11, 8);
		data.stageSelectNormalNum = stageNo;
		// The stage being played is always the latest one unlocked, and hard progress starts at 0
		// on a normal run.
		data.stageSelectHardNum = lv == 2 ? stageNo : 0;
		data.settingSkillLv = 1;
		StageScene stage = Stage(stageNo, lv, data);
		PlayToEnd(stage);
		Assert.True(On("stageClearButtonPanel"));
		SaveData saved = Saved;
		Assert.Equal((normal, hard, skillLv, survival), (saved.stageSelectNormalNum, saved.stageSelectHardNum, saved.settingSkillLv, saved.isSurvivalUnLock));
	}

	[Theory]
	[InlineData(1, "ALL Stage")]
	[InlineData(3, "Monster Record")]
	[InlineData(5, "Just Goal 1")]
	[InlineData(6, "Just Goal 2")]
	public void StageClearsGiveTheirAchievements(int achieve, string title)
	{
		SaveData data = Progress(1, 4);
		int stageNo = 1;
		int lv = 1;
		// Each case sets up the save one step short of the achievement: all 30 stages already
		// unlocked, all 18 monsters already recorded, or 14 just goals at one level. On the
		// always-exact board 90, the clear adds the fifteenth just goal.
		if (achieve == 1)
		{
			data.stageSelectNormalNum = 15;
			data.stageSelectHardNum = 15;
		}
		else if (achieve == 3)
		{
			data.monsterList = ListSerialize.Serialize(Enumerable.Range(1, 18).ToList());
		}
		else
		{
			string fourteen = ListSerialize.Serialize(Enumerable.Range(1, 14).ToList());
			data.justGoalNormalList = achieve == 5 ? fourteen : string.Empty;
			data.justGoalHardList = achieve == 6 ? fourteen : string.Empty;
			stageNo = Line(90, "0 0", "2 5", "2 4", "2 3", "2 2", "2 1", "-1 0");
			lv = achieve == 5 ? 1 : 2;
		}
		StageScene stage = Stage(stageNo, lv, data);
		PlayToEnd(stage);
		Assert.True(On("stageClearAchieveImage"));
		Assert.Equal(title, Text("stageClearAchieveText"));
		// The achievement list starts empty, so it must end up holding only the newly earned
		// achievement.
		Assert.Equal(new List<int> { achieve }, List(Saved.achieveList));
	}

	[Theory]
	[InlineData(true, 4, 2, 3)]
	[InlineData(true, 1, 0, 0)]
	[InlineData(false, 4, 2, 3)]
	[InlineData(false, 4, 5, 5)]
	public void QuittingOrLosingInSurvivalRecordsTheStagesCleared(bool quit, int survivalNum, int best, int recorded)
	{
		SaveData data = Progress();
		data.maxSurvivalNum = best;
		MasterData.isSurvival = true;
		MasterData.survivalNum = survivalNum;
		StageScene stage = Stage(0, 0, data);
		if (quit)
		{
			Tap(stage.onQuitButton);
			Tap(() => stage.onQuitResultButton(1));
			Assert.Equal("MainScene", Engine.CurrentScene);
		}
		else
		{
			// Event 7 with 9 takes the life to 0, as the game-over test in the stage tests shows,
			// so this run ends in a survival game over with no retry button.
			Find<EventManager>().eventParser(7, 9);
			PlayToEnd(stage);
			Assert.True(On("gameOverPanel"));
			Assert.False(On("retryButton"));
		}
		Assert.Equal(recorded, Saved.maxSurvivalNum);
	}

	[Theory]
	[InlineData(1, 2, 3)]
	[InlineData(3, 2, 2)]
	[InlineData(3, 5, 3)]
	public void SurvivalStartsAtFullLifeThenCarriesTheSavedHpUpToTheMaximum(int survivalNum, int savedHp, int life)
	{
		SaveData data = Progress();
		data.survivalPlayerHp = savedHp;
		MasterData.isSurvival = true;
		MasterData.survivalNum = survivalNum;
		Stage(0, 0, data);
		Assert.Equal(life.ToString(), Text("playerLifeText"));
	}

	[Fact]
	public void TheRewardedMovieInSurvivalHealsTwoAndSavesTheHp()
	{
		SaveData data = Progress(3, 4, 8, 14);
		data.survivalPlayerHp = 3;
		MasterData.isSurvival = true;
		MasterData.survivalNum = 2;
		StageScene stage = Stage(0, 0, data);
		PlayToEnd(stage);
		Assert.True(On("stageClearButtonPanel"));
		int life = stage.playerLife;
		Tap(stage.onStageClearMovieAdButton);
		Tap(stage.onShowMovieButton);
		// The expected HP is the life at the clear plus 2, capped at playerDefaultLife; a life of
		// 2 with a maximum of 3 saves 3.
		Assert.Equal(System.Math.Min(life + 2, stage.playerDefaultLife), Saved.survivalPlayerHp);
		Assert.Equal("Show AD,\nHPBonus+2", Text("movieTitleText2"));
	}
}
