using UnityEngine;
using Xunit;

/// <summary>EventManager's squares with the skills that change them and their caps.</summary>
public class EventRulesTests : GameTest
{
	private StageScene stage;
	private EventManager events;

	private void Play(params int[] skills)
	{
		stage = Stage(Every(90, "0 0"), 1, Progress(3, skills));
		events = Find<EventManager>();
	}

	[Theory]
	[InlineData(new int[0], 3, 1)]
	[InlineData(new[] { 21, 24 }, 4, 3)]
	public void CoinSquaresAddTheCoinUpBonusAndHealWithTheCoinLifeSkill(int[] skills, int coins, int life)
	{
		Play(skills);
		stage.playerLife = 1;
		events.eventParser(1, 3);
		Assert.Equal(("CoinEvent\n3Coin!", coins.ToString()), (Text("eventText"), Text("getCoinText")));
		Assert.Equal(life, stage.playerLife);
		events.eventParser(10, 8);
		Assert.Equal(coins + 8, stage.nowCoinNum);
	}

	[Fact]
	public void CoinsAndStonesStopAtTheCap()
	{
		Play(21, 22);
		stage.nowCoinNum = MasterData.maxCoinStoneNum - 1;
		events.eventParser(1, 5);
		Assert.Equal(MasterData.maxCoinStoneNum, stage.nowCoinNum);
		events.eventParser(10, 10);
		Assert.Equal(MasterData.maxCoinStoneNum, stage.nowCoinNum);
		stage.nowStoneNum = MasterData.maxCoinStoneNum - 1;
		events.eventParser(17, 2);
		Assert.Equal(MasterData.maxCoinStoneNum, stage.nowStoneNum);
		stage.nowStoneNum = MasterData.maxCoinStoneNum;
		events.eventParser(18, 3);
		Assert.Equal(MasterData.maxCoinStoneNum.ToString(), Text("getStoneText"));
	}

	[Theory]
	[InlineData(new int[0], 2, 3)]
	[InlineData(new[] { 20 }, 3, 3)]
	public void HealsAddTheHealUpBonusAndStopAtFullLifeWhileTheInnFillsIt(int[] skills, int afterHeal, int afterBox)
	{
		Play(skills);
		stage.playerLife = 1;
		events.eventParser(6, 1);
		Assert.Equal(afterHeal.ToString(), Text("playerLifeText"));
		events.eventParser(11, 2);
		Assert.Equal(afterBox, stage.playerLife);
		stage.playerLife = 1;
		events.eventParser(14, 0);
		Assert.Equal(("INN\nHPMAX!", "3"), (Text("eventText"), Text("playerLifeText")));
	}

	[Theory]
	[InlineData(new[] { 10 }, 5, 0, "SkillIcon/weapon002")]
	[InlineData(new[] { 10, 13 }, 7, 0, "SkillIcon/weapon003")]
	[InlineData(new[] { 10, 14 }, 4, 20, "SkillIcon/weapon003")]
	public void TrapsHurtUnlessTheTrapSkillIsHighEnoughWhichCostsOneHpAtLevelTwo(int[] skills, int life, int coins, string weapon)
	{
		Play(skills);
		stage.playerLife = 9;
		stage.nowCoinNum = 20;
		events.eventParser(7, 2);
		events.eventParser(8, 5);
		events.eventParser(9, 0);
		events.eventParser(13, 2);
		events.eventParser(15, 0);
		Assert.Equal((life, coins), (stage.playerLife, stage.nowCoinNum));
		Assert.Equal(weapon, Sprite("weaponButtonImage"));
	}

	[Fact]
	public void TrapsStopAtZeroLifeNoCoinsAndWeaponLevelOne()
	{
		Play();
		stage.nowCoinNum = 2;
		events.eventParser(8, 5);
		events.eventParser(9, 0);
		events.eventParser(7, 9);
		Assert.Equal(("0", "0"), (Text("playerLifeText"), Text("getCoinText")));
		Assert.Equal(("TrapLv1\nTrap. 9 damage!", "SkillIcon/weapon001"), (Text("eventText"), Sprite("weaponButtonImage")));
	}

	[Theory]
	[InlineData(new int[0], "Rare Box\nLock!", "0")]
	[InlineData(new[] { 22 }, "Rare Box\n2 Stone!", "2")]
	public void ALockedBoxOpensOnlyWithTheKeySkill(int[] skills, string text, string stones)
	{
		Play(skills);
		events.eventParser(18, 2);
		Assert.Equal((text, stones), (Text("eventText"), Text("getStoneText")));
	}

	[Fact]
	public void BattleSquaresSetTheMonsterAndStopTheMusicWhileOtherNumbersDoNothing()
	{
		Play();
		foreach (int square in new[] { 4, 12, 16 })
		{
			stage.battleNo = 0;
			Find<AudioManager>().PlayBGM("stage001");
			Engine.Log.Clear();
			events.eventParser(square, 7);
			Assert.Equal(7, stage.battleNo);
			Assert.Equal(new[] { "sound stopped: BGM/stage001", "sound: SE/battle" }, Engine.Log);
		}
		Assert.Equal("Rare Box?\nMonster!", Text("eventText"));
		events.eventParser(19, 5);
		Assert.Equal("Rare Box?\nMonster!", Text("eventText"));
	}

	[Fact]
	public void AMoveBackSquareWalksThePlayerBackTurnedAroundThenFacingForward()
	{
		StageScene stage = Stage(Line(90, "0 0", "3 1", "3 2", "3 3", "3 4", "3 5", "3 6", "0 0", "-1 0"), 1);
		Tap(stage.diceRoll);
		int roll = (int)Square();
		Assert.Equal("Return Event\n" + roll + " Return", Text("eventText"));
		Assert.True(stage.isEventMoveReturn);
		stage.onEventOkButton();
		Engine.Run(0.1f);
		Assert.Equal(180f, Obj("playerObject").transform.eulerAngles.y);
		Engine.Run(10f);
		Assert.Equal("(0, 0.3, 0)", Place("playerObject"));
		Assert.Equal(0f, Obj("playerObject").transform.eulerAngles.y);
		Assert.False(On("eventPanel"));
	}

	[Fact]
	public void AMoveOnSquareWalksOnAndTheNextSquaresEventFollows()
	{
		StageScene stage = Stage(Line(90, "0 0", "2 6", "2 5", "2 4", "2 3", "2 2", "2 1", "1 7", "-1 0"), 1);
		Tap(stage.diceRoll);
		Assert.False(stage.isEventMoveReturn);
		Tap(stage.onEventOkButton);
		Assert.Equal(7f, Square());
		Assert.Equal(("CoinEvent\n7Coin!", "7"), (Text("eventText"), Text("getCoinText")));
	}
}
