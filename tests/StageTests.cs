/*
 * Plays StageScene through its tap handlers on real stages and on boards from Every, Line, Board
 * and CoinsThenGoal. The tests check panels, texts, sprites, the camera and player positions, the
 * engine's log of sounds, ads and shares, and the save. Stage loads the scene for each test. Tests
 * that need a second run call Restart, passing a seed when the dice result matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 20-35: the stage, played through its taps on the real boards and on test boards.</summary>
public class StageTests : GameTest
{
	[Fact]
	public void StageStartLoadsTheBoardShowsNameAndLevelAndOpensTheHelpOnTheFirstStageOnly()
	{
		SaveData data = new SaveData();
		// Tutorial 1 is already seen. Starting the first stage opens the help and adds tutorial 2,
		// so a reload of the stage must not open the help again.
		data.tutorialList = ListSerialize.Serialize(new List<int> { 1 });
		Boot(data);
		Tap(Find<MainScene>().onStageSelectButton);
		Tap(Find<MainScene>().onStageSelectStart);
		// Stage 1 normal has 21 squares, and the player starts at (0, 0.3, 0).
		Assert.Equal(21, Find<FieldManager>().fieldData.Count);
		Assert.Equal(("Castle1", "Normal"), (Text("stageText"), Text("stageLvText")));
		Assert.Equal("(0, 0.3, 0)", Place("playerObject"));
		Assert.False(On("gameStartPanel"));
		Assert.True(On("helpWindowPanel"));
		Assert.Contains(2, List(Saved.tutorialList));

		Application.LoadLevel("StageScene");
		Engine.Run(3f);
		Assert.False(On("helpWindowPanel"));
	}

	[Fact]
	public void TheDiceMoveThePlayerAndTheMoveSkillsAddSteps()
	{
		// Start, 14 plain squares, then the goal at 15, so even a roll of 9 cannot reach the goal.
		int board = Line(90, new[] { "0 0" }.Concat(Enumerable.Repeat("0 0", 14)).Append("-1 0").ToArray());
		StageScene stage = Stage(board, 1);
		Tap(stage.diceRoll);
		float roll = Square();
		Assert.InRange(roll, 1f, 6f);
		Assert.Equal("0", Text("diceNumValueText"));

		Restart();
		// The same roll is expected after Restart, so skills 15 and 16 together must add exactly 3
		// squares to it.
		stage = Stage(board, 1, Progress(2, 15, 16));
		Tap(stage.diceRoll);
		Assert.Equal(roll + 3f, Square());
	}

	[Fact]
	public void LandingOnAnEventSquareOpensItsWindowAndAppliesIt()
	{
		// Every square is a coin event worth 5, so the coin count is 5 after the first landing and
		// 10 after the second.
		StageScene stage = Stage(Every(90, "1 5"), 1);
		Tap(stage.diceRoll);
		Assert.True(On("eventPanel"));
		Assert.Equal("CoinEvent\n5Coin!", Text("eventText"));
		Assert.Equal(("5", "BoardPoint/boardpoint003"), (Text("getCoinText"), Sprite("eventImage")));
		Assert.Contains("sound: SE/getcoin", Engine.Log);
		Tap(stage.onEventOkButton);
		Assert.False(On("eventPanel"));
		Tap(stage.diceRoll);
		Assert.Equal("10", Text("getCoinText"));
	}

	[Fact]
	public void ABranchOffersItsRoutesAndTheChosenOneRejoinsTheMainPath()
	{
		// Square 1 branches up to route 1 (y 1.25) and down to route 2 (y -1.25), with no right
		// route. Both routes cover indexes 2 to 8 beside the main path and end at 8, where they
		// rejoin it. The goal is at index 20.
		List<string> rows = new List<string> { "0 0 0 0 0 0 0 0 0 false 0", "1.5 0 1 -2 0 0 1 2 0 false 0" };
		for (int i = 2; i <= 8; i++)
		{
			string x = (1.5 * i).ToString(System.Globalization.CultureInfo.InvariantCulture);
			rows.Add(x + " 0 " + i + " 0 0 0 0 0 0 false 0");
			rows.Add(x + " 1.25 " + i + " 0 0 1 0 0 0 " + (i == 8 ? "true 8" : "false 0"));
			rows.Add(x + " -1.25 " + i + " 0 0 2 0 0 0 " + (i == 8 ? "true 8" : "false 0"));
		}
		for (int i = 9; i <= 20; i++)
		{
			rows.Add((1.5 * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0 " + i + (i == 20 ? " -1" : " 0") + " 0 0 0 0 0 false 0");
		}
		StageScene stage = Stage(Board(90, rows.ToArray()), 1);
		Tap(stage.diceRoll);
		Assert.Equal(1f, Square());
		Assert.True(On("branchSelectPanel"));
		Assert.Equal((true, true, false), (On("branchUpButton"), On("branchDownButton"), On("branchRightButton")));
		// While the branch choice is open, rolling again must leave the player on square 1.
		Tap(stage.diceRoll);
		Assert.Equal(1f, Square());

		Tap(() => stage.onBranchSelectButton(1));
		Assert.False(On("branchSelectPanel"));
		bool onRoute = false;
		while (Square() <= 8f)
		{
			// A y of 1.55 is route 1's 1.25 plus the same 0.3 offset the player has on the main
			// path at y 0.3.
			onRoute |= Place("playerObject").Contains(", 1.55,");
			Tap(stage.diceRoll);
		}
		Assert.True(onRoute);
		// Once the walk passes index 8, the player is back on route 0 at main-path height.
		Assert.Equal(0, stage.stageRootNo);
		Assert.Contains(", 0.3,", Place("playerObject"));
	}

	[Fact]
	public void ADiceBattleWinRecordsTheMonsterAndALossCostsHp()
	{
		// With skill 4 against monster 1, the hero's power shows 8 and the monster's shows -4. The
		// win records monster 1, and a second OK closes the battle.
		StageScene stage = Stage(Every(90, "4 1"), 1, Progress(1, 4));
		Tap(stage.diceRoll);
		Assert.Equal("Battle Event\nDice Battle!", Text("eventText"));
		Tap(stage.onEventOkButton);
		Assert.True(On("battlePanel"));
		Assert.Equal(("vsSlime", "8", "-4"), (Text("battleWindowMessage"), Text("battleDicePower1"), Text("battleDicePower2")));
		Tap(stage.onBattleOkButton);
		Assert.Equal("Hero Win!", Text("battleWindowMessage"));
		Assert.Equal(new List<int> { 1 }, List(Saved.monsterList));
		Tap(stage.onBattleOkButton);
		Assert.False(On("battlePanel"));

		Restart();
		// Without skills against monster 18 on board 91, the loss costs one life (3 to 2) and
		// monsterList stays an empty string.
		stage = Stage(Every(91, "4 18"), 1);
		Tap(stage.diceRoll);
		Tap(stage.onEventOkButton);
		Tap(stage.onBattleOkButton);
		Assert.Equal("Hero Lose!\nHPDown...", Text("battleWindowMessage"));
		Assert.Equal("2", Text("playerLifeText"));
		Assert.Equal("", Saved.monsterList);
	}

	[Fact]
	public void TheBlacksmithRaisesTheWeaponUpToLevelFive()
	{
		// Skill 10 starts the weapon at level 3. Each blacksmith visit raises it one level, to 4
		// and then 5, and the third visit leaves it at 5.
		StageScene stage = Stage(Every(90, "5 0"), 1, Progress(1, 10));
		Assert.Equal("SkillIcon/weapon003", Sprite("weaponButtonImage"));
		for (int visit = 4; visit <= 6; visit++)
		{
			Tap(stage.diceRoll);
			Assert.Equal("Blacksmith\nWeapon power UP", Text("eventText"));
			Tap(stage.onEventOkButton);
			Assert.True(On("blackSmithPanel"));
			Assert.Contains("sound: SE/blacksmith", Engine.Log);
			Tap(stage.onBlackSmithOkButton);
			Assert.Equal("SkillIcon/weapon00" + Math.Min(visit, 5), Sprite("weaponButtonImage"));
		}
	}

	[Fact]
	public void TheGoalSavesCoinsUnlocksTheNextStageAndOkGoesBackToTheMenu()
	{
		// Playing stage 1 normal to the goal saves exactly the coins collected and unlocks normal
		// stage 2, which the stage select then shows as Castle2.
		StageScene stage = Stage(1, 1, Progress(1, 4));
		PlayToEnd(stage);
		Assert.True(On("stageClearPanel"));
		Assert.Equal(stage.nowCoinNum.ToString(), Text("stageClearCoinText"));
		Assert.Equal((stage.nowCoinNum, 2), (Saved.coinNum, Saved.stageSelectNormalNum));
		Assert.Contains("sound: SE/gameclear", Engine.Log);
		Tap(stage.onStageClearOkButton);
		Assert.Equal("MainScene", Engine.CurrentScene);
		Tap(Find<MainScene>().onStageSelectButton);
		Tap(() => Find<MainScene>().onStageSelectCursor(2));
		Assert.Equal("Castle2", Text("stageSelectName"));
	}

	[Fact]
	public void HpZeroIsGameOverAndRetryStartsTheStageAgain()
	{
		// Event 7 with 9 takes life from 3 to 0 on the first landing. The game over only appears
		// once the event window is dismissed.
		StageScene stage = Stage(Every(90, "7 9"), 1);
		Tap(stage.diceRoll);
		Assert.Equal("0", Text("playerLifeText"));
		Tap(stage.onEventOkButton);
		Assert.True(On("gameOverPanel"));
		Assert.Equal("playerLoseSprite", Obj("playerObject").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("sound: SE/gameover", Engine.Log);
		Tap(stage.onRetryButton);
		Assert.Equal("StageScene", Engine.CurrentScene);
		// Retry reloads the stage at the full life of 3.
		Assert.Equal("3", Text("playerLifeText"));
		Assert.False(On("gameOverPanel"));
	}

	[Fact]
	public void TheStatusWindowShowsSkillAndWeaponDetails()
	{
		// Only slot 1 holds a skill (skill 5, HPUP), so the slot 2 button is hidden. Asking for
		// slot 2's detail plays the error sound instead of opening it, and button 4 shows the
		// weapon at level 1.
		StageScene stage = Stage(Every(90, "0 0"), 1, Progress(1, 5));
		Assert.False(On("statusSkillButton2"));
		Tap(stage.onStatusCheckButton);
		Assert.True(On("statusCheckPanel"));
		Tap(() => stage.onStatusDetailButton(1));
		Assert.Equal(("HPUP", "SkillIcon/skill005"), (Text("statusDetailName"), Sprite("statusDetailImage")));
		Tap(stage.onStatusDetailClose);
		Tap(() => stage.onStatusDetailButton(2));
		Assert.False(On("statusDetailPanel"));
		Assert.Equal("sound: SE/error", Engine.Log.Last());
		Tap(() => stage.onStatusDetailButton(4));
		Assert.Equal(("WeaponLv1", "None"), (Text("statusDetailName"), Text("statusDetailText")));
		Tap(stage.onStatusDetailClose);
		Tap(stage.onStatusCheckCancel);
		Assert.False(On("statusCheckPanel"));
	}

	[Fact]
	public void MapCheckMovesTheCameraWithTheCursorAndCancelPutsItBack()
	{
		StageScene stage = Stage(Every(90, "0 0"), 1);
		Tap(stage.onMapCheckButton);
		Assert.True(On("mapCheckPanel"));
		// Without PointerDown the cursor does not move the camera. Holding cursor 3 moves it to x
		// 5, and cursor 1 moves it to y 50. Cancel puts it at (1.2, 0, -10) rather than the
		// position it had when the map opened.
		stage.onMapCursorDown(3);
		Engine.Run(1f);
		Assert.Equal("(0, 0, -10)", Place("Main Camera"));
		Engine.PointerDown = true;
		stage.onMapCursorDown(3);
		Engine.PointerDown = false;
		Engine.Run(1f);
		stage.onMapCursorUp();
		Engine.Run(1f);
		Assert.Equal("(5, 0, -10)", Place("Main Camera"));
		Tap(() => stage.onMapCursorDown(1));
		Tap(stage.onMapCursorUp);
		Assert.Equal("(5, 50, -10)", Place("Main Camera"));
		Tap(stage.onMapCheckCancel);
		Assert.Equal("(1.2, 0, -10)", Place("Main Camera"));
		Assert.False(On("mapCheckPanel"));
	}

	[Fact]
	public void TheHelpPagesGoFromOneToFour()
	{
		StageScene stage = Stage(Every(90, "0 0"), 1);
		Tap(stage.onHelpButton);
		Assert.Equal((true, true, false), (On("helpWindowPanel"), On("helpPanel1"), On("helpLeftButton")));
		// Cursor 2 turns a page forward: three taps go from page 1 to page 4, where the right
		// button hides, and cursor 1 turns back. Reopening the help starts again at page 1.
		for (int page = 2; page <= 4; page++)
		{
			Tap(() => stage.onHelpCursorButton(2));
			Assert.Equal("HOW TO PLAY " + page, Text("helpTitleText"));
		}
		Assert.Equal((true, false, false), (On("helpPanel4"), On("helpPanel1"), On("helpRightButton")));
		Tap(() => stage.onHelpCursorButton(1));
		Assert.Equal(("HOW TO PLAY 3", true), (Text("helpTitleText"), On("helpPanel3")));
		Tap(() => stage.onHelpCursorButton(2));
		Tap(stage.onHelpOkButton);
		Assert.False(On("helpWindowPanel"));
		Tap(stage.onHelpButton);
		Assert.Equal(("HOW TO PLAY 1", false, true), (Text("helpTitleText"), On("helpLeftButton"), On("helpRightButton")));
	}

	[Fact]
	public void QuitAsksFirstThenGoesBackToTheMenu()
	{
		StageScene stage = Stage(Every(90, "0 0"), 1);
		Tap(stage.onQuitButton);
		Assert.True(On("quitPanel"));
		// Result 2 closes the prompt and stays on the stage, while result 1 leaves for MainScene.
		Tap(() => stage.onQuitResultButton(2));
		Assert.False(On("quitPanel"));
		Tap(stage.onQuitButton);
		Tap(() => stage.onQuitResultButton(1));
		Assert.Equal("MainScene", Engine.CurrentScene);
	}

	[Fact]
	public void SurvivalPlaysHardStagesCarriesHpAndRecordsTheBest()
	{
		// Survival 5 uses the saved HP of 2, hides the map button and shows weapon004. The clear
		// saves 5 as the best, saves the remaining life and awards achievement 4. OK then loads
		// Survival6 at the saved HP.
		SaveData data = Progress(3, 4, 11, 14);
		data.survivalPlayerHp = 2;
		MasterData.isSurvival = true;
		MasterData.survivalNum = 5;
		StageScene stage = Stage(0, 0, data);
		Assert.Equal(("Survival5", "2", false), (Text("stageLvText"), Text("playerLifeText"), On("mapButton")));
		Assert.Equal("SkillIcon/weapon004", Sprite("weaponButtonImage"));
		PlayToEnd(stage);
		Assert.True(On("stageClearButtonPanel"));
		Assert.Equal(5, Saved.maxSurvivalNum);
		Assert.Equal(stage.playerLife, Saved.survivalPlayerHp);
		Assert.Contains(4, List(Saved.achieveList));
		Assert.Equal("Survivor", Text("stageClearAchieveText"));
		Tap(stage.onStageClearOkButton);
		Assert.Equal(("StageScene", "Survival6"), (Engine.CurrentScene, Text("stageLvText")));
		Assert.Equal(Saved.survivalPlayerHp.ToString(), Text("playerLifeText"));
	}

	[Fact]
	public void TheRewardedMovieAfterAClearDoublesTheCoins()
	{
		// CoinsThenGoal gives at least 5 coins, so doubling them makes a visible change in both
		// the shown count and the saved count.
		StageScene stage = Stage(CoinsThenGoal(90), 1);
		PlayToEnd(stage);
		int coins = stage.nowCoinNum;
		Assert.True(coins >= 5);
		Tap(stage.onStageClearMovieAdButton);
		Assert.True(On("movieAdWindowPanel"));
		Tap(stage.onShowMovieButton);
		Assert.Equal("ad shown: movie", Engine.Log.Last());
		Assert.Equal(((coins * 2).ToString(), coins * 2), (Text("stageClearCoinText"), Saved.coinNum));
		Assert.False(On("movieAdWindowPanel"));
	}

	[Fact]
	public void AnInterstitialShowsAtGameOverAndClearWhenTheStageRequestedOne()
	{
		// The seed is chosen by its first draw from 1 to 10. A draw of 1 or 2 leads to one
		// interstitial at game over and one at a clear, and a higher draw leads to none.
		int lucky = SeedWhere(random => random.Next(1, 11) <= 2);
		Restart(lucky);
		StageScene stage = Stage(Every(90, "7 9"), 1);
		Tap(stage.diceRoll);
		Tap(stage.onEventOkButton);
		Assert.Single(Engine.Log, "ad shown: interstitial");

		Restart(lucky);
		// Board 91 holds only the start and the goal, so any roll ends the stage.
		stage = Stage(Line(91, "0 0", "-1 0"), 1);
		Tap(stage.diceRoll);
		Assert.Single(Engine.Log, "ad shown: interstitial");

		Restart(SeedWhere(random => random.Next(1, 11) > 2));
		stage = Stage(Line(92, "0 0", "-1 0"), 1);
		Tap(stage.diceRoll);
		Assert.True(On("stageClearButtonPanel"));
		Assert.DoesNotContain("ad shown: interstitial", Engine.Log);
	}

	[Fact]
	public void TheStageResultIsSharedWithAScreenshot()
	{
		StageScene stage = Stage(Line(90, "0 0", "-1 0"), 1);
		Tap(stage.diceRoll);
		Tap(stage.onStageClearShareButton);
		string share = Engine.Log.Single(entry => entry.StartsWith("share: "));
		Assert.StartsWith("share: Stage 90 (Lv1) End! / iOS:", share);
		// The share text names the board number and level, and the log must report capture2.png as
		// found in persistentDataPath.
		Assert.EndsWith(Path.Combine(Application.persistentDataPath, "capture2.png") + " (image found)", share);
	}
}
