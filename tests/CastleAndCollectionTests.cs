using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 13-19: the castle and the collection, and the castle's rules.</summary>
public class CastleAndCollectionTests : GameTest
{
	private CastleScene Castle(SaveData data)
	{
		Boot(data);
		Tap(Find<MainScene>().onCastleButton);
		return Find<CastleScene>();
	}

	[Fact]
	public void TheKingsTutorialIsTappedThroughAndRecordedOnce()
	{
		Boot();
		Tap(Find<MainScene>().onTutorialYesButton);
		CastleScene castle = Find<CastleScene>();
		Assert.False(On("kingTalkButton"));
		for (int step = 2; step <= 8; step++)
		{
			Tap(castle.onTutorialMessage);
			Assert.Equal(MasterData.getCastleTutorialMessage(step), Text("talkText"));
		}
		Assert.True(On("returnButton"));
		Tap(castle.onTutorialMessage);
		Assert.Equal(new List<int> { 1 }, List(Saved.tutorialList));

		Tap(castle.onReturnButton);
		Assert.False(On("tutorialPanel"));
		Tap(Find<MainScene>().onCastleButton);
		Assert.True(On("kingTalkButton"));
		Assert.False(On("talkTapText"));
	}

	[Fact]
	public void TheKingGivesATipAndTalksUnlockedByProgressAndBank()
	{
		SaveData data = Progress();
		data.stageSelectNormalNum = 4;
		data.bankCoinNum = 40;
		CastleScene castle = Castle(data);
		List<string> tips = new List<string>();
		for (int i = 0; i < 200; i++)
		{
			tips.Add(MasterData.getCastleMessage());
		}
		Assert.Contains(Text("talkText"), tips);

		Tap(castle.onKingTalkButton);
		Assert.Equal(new[] { "about stage 1", "about stage 2", "????", "????", "????" }, Titles());
		Assert.False(On("kingTalkSetButton3"));
		Tap(() => castle.onKingTalkPageCursor(2));
		Assert.Equal(new[] { "king talk 1", "king talk 2", "????", "????", "????" }, Titles());
		Tap(() => castle.onKingTalkSelectButton(2));
		Assert.Equal(MasterData.getSubKingTalk(7), Text("talkText"));
		Assert.False(On("kingTalkWindowPanel"));
	}

	[Theory]
	[InlineData(13, 99, 5)]
	[InlineData(12, 100, 4)]
	public void KingTalksUnlockAtEachThreshold(int stage, int bank, int open)
	{
		SaveData data = Progress();
		data.stageSelectNormalNum = stage;
		data.bankCoinNum = bank;
		CastleScene castle = Castle(data);
		Tap(castle.onKingTalkButton);
		Assert.Equal(open, Titles().Count(title => title != "????"));
		Tap(() => castle.onKingTalkPageCursor(1));
		Assert.Equal(9 - open, Titles().Count(title => title != "????"));
	}

	private static string[] Titles()
	{
		return Enumerable.Range(1, 5).Select(i => Text("kingTalkTitle" + i)).ToArray();
	}

	[Fact]
	public void TheBankTakesEveryCoinAndAnEmptyPurseGivesTheErrorSound()
	{
		SaveData data = Progress();
		data.coinNum = 30;
		data.bankCoinNum = 5;
		CastleScene castle = Castle(data);
		Tap(castle.onBankButton);
		Assert.True(On("bankWindowPanel"));
		Tap(castle.onBankDoneButton);
		Assert.Equal("0", Text("coinValueText"));
		Assert.Equal("35", Text("bankCoinText"));
		Assert.Equal((0, 35), (Saved.coinNum, Saved.bankCoinNum));
		Tap(castle.onBankDoneButton);
		Assert.Equal("sound: SE/error", Engine.Log.Last());
	}

	[Fact]
	public void TheBankIsCappedAndTheCoinsOverTheCapAreLost()
	{
		SaveData data = Progress();
		data.coinNum = 20;
		data.bankCoinNum = MasterData.maxCoinStoneNum - 5;
		CastleScene castle = Castle(data);
		Tap(castle.onBankButton);
		Tap(castle.onBankDoneButton);
		Assert.Equal((0, MasterData.maxCoinStoneNum), (Saved.coinNum, Saved.bankCoinNum));
	}

	[Fact]
	public void TheShopSellsSkillsForCoinsOrStonesAndShowsOwnedOnes()
	{
		SaveData data = Progress();
		data.coinNum = 20;
		data.rareCoinNum = 2;
		CastleScene castle = Castle(data);
		Tap(castle.onUnLockListButton);
		Tap(() => castle.onUnLockDetailCheck(1));
		Assert.Equal(("8", "----"), (Text("unLockDetailCoinText"), Text("unLockDetailStoneText")));
		Assert.True(On("unlockDetailButton"));
		Tap(castle.onUnLockDoneButton);
		Assert.Equal("12", Text("coinValueText"));
		Assert.True(On("unlockDetailExistText"));
		Assert.False(On("unlockDetailButton"));
		Tap(castle.onUnLockDoneButton);
		Assert.Equal(12, Saved.coinNum);
		Assert.Equal(new List<int> { 1 }, List(Saved.mySkillList));
		Tap(castle.onUnLockCloseDetailClose);

		Tap(() => castle.onUnLockPageCursor(2));
		Tap(() => castle.onUnLockPageCursor(2));
		Assert.Equal("SkillIcon/skill013", Sprite("unLockButtonImage1"));
		Tap(() => castle.onUnLockDetailCheck(2));
		Assert.Equal(("----", "3"), (Text("unLockDetailCoinText"), Text("unLockDetailStoneText")));
		Tap(castle.onUnLockDoneButton);
		Assert.Equal("sound: SE/error", Engine.Log.Last());
		Assert.Equal("2", Text("stoneValueText"));
		Tap(castle.onUnLockCloseDetailClose);
		Tap(() => castle.onUnLockDetailCheck(6));
		Tap(castle.onUnLockDoneButton);
		Assert.Equal(("12", "1"), (Text("coinValueText"), Text("stoneValueText")));
		Assert.Equal(1, Saved.rareCoinNum);
		Assert.Equal(new List<int> { 1, 18 }, List(Saved.mySkillList));
	}

	[Fact]
	public void TooFewCoinsGiveTheErrorAndShakeTheBuyButton()
	{
		SaveData data = Progress();
		data.coinNum = 7;
		CastleScene castle = Castle(data);
		Tap(castle.onUnLockListButton);
		Tap(() => castle.onUnLockDetailCheck(1));
		Vector2 place = Obj("unlockDetailButton").transform.anchoredPosition;
		castle.onUnLockDoneButton();
		Engine.Run(0.2f);
		Assert.NotEqual(place, Obj("unlockDetailButton").transform.anchoredPosition);
		Engine.Run(1f);
		Assert.Equal(place, Obj("unlockDetailButton").transform.anchoredPosition);
		Assert.Equal("sound: SE/error", Engine.Log.Last());
		Assert.Equal((7, ""), (Saved.coinNum, Saved.mySkillList));
	}

	[Fact]
	public void BuyingTheLastSkillGivesAchievementTwo()
	{
		SaveData data = Progress();
		data.rareCoinNum = 1;
		data.mySkillList = ListSerialize.Serialize(Enumerable.Range(1, 23).ToList());
		CastleScene castle = Castle(data);
		Tap(castle.onUnLockListButton);
		Tap(() => castle.onUnLockPageCursor(1));
		Tap(() => castle.onUnLockDetailCheck(6));
		Tap(castle.onUnLockDoneButton);
		Assert.Equal(new List<int> { 2 }, List(Saved.achieveList));
		Assert.Equal(24, List(Saved.mySkillList).Count);
	}

	[Fact]
	public void TheCastleReturnsToTheMenuOnlyWithNoWindowOpen()
	{
		CastleScene castle = Castle(Progress());
		Tap(castle.onBankButton);
		Tap(castle.onReturnButton);
		Assert.Equal("CastleScene", Engine.CurrentScene);
		Tap(castle.onBankCloseButton);
		Tap(castle.onReturnButton);
		Assert.Equal("MainScene", Engine.CurrentScene);
	}

	[Fact]
	public void TheMonsterRecordShowsBeatenMonstersAndOnlyTheirDetail()
	{
		SaveData data = Progress();
		data.monsterList = ListSerialize.Serialize(new List<int> { 1, 8 });
		Boot(data);
		Tap(Find<MainScene>().onCollectionButton);
		CollectionScene collection = Find<CollectionScene>();
		Assert.Equal(("Monster/mon001a", "Monster/monnone"), (Sprite("monsterImage1"), Sprite("monsterImage2")));
		Tap(() => collection.onMonsterDetailCheck(2));
		Assert.False(On("monsterDetailPanel"));
		Tap(() => collection.onMonsterDetailCheck(1));
		Assert.True(On("monsterDetailPanel"));
		Assert.Equal("Slime", Text("monsterDetailName"));
		Tap(collection.onMonsterDetailClose);
		Tap(() => collection.onMonsterPageCursor(2));
		Assert.Equal(("2 / 3", "Monster/mon008a"), (Text("monsterPageText"), Sprite("monsterImage2")));
		Tap(() => collection.onMonsterDetailCheck(2));
		Assert.Equal(MasterData.getMonsterName(8), Text("monsterDetailName"));
	}

	[Fact]
	public void TheAchievementsTabShowsEarnedTitlesAndOtherHints()
	{
		SaveData data = Progress();
		data.achieveList = ListSerialize.Serialize(new List<int> { 2, 4 });
		Boot(data);
		Tap(Find<MainScene>().onCollectionButton);
		CollectionScene collection = Find<CollectionScene>();
		Tap(collection.onAchieveTabButton);
		Assert.Equal("Achieve", Text("collectionTitleText"));
		Assert.True(On("achieveCollectionPanel"));
		Assert.False(On("monsterCollectionPanel"));
		Assert.Equal(("?????", "ALL Stage Unlock", "Skill Master"), (Text("achieveTitle1"), Text("achieveText1"), Text("achieveTitle2")));
		Tap(() => collection.onAchievePageCursor(2));
		Assert.Equal(("Survivor", "achieveon", "achieveoff"), (Text("achieveTitle1"), Sprite("achieveIconImage1"), Sprite("achieveIconImage2")));
	}
}
