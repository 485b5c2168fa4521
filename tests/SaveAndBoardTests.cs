/*
 * Checks the save round trip and the boards of all 15 stages at both levels. The save tests cover
 * a missing save, a save written by FileController and read back after Engine.Reset and Boot, a
 * serialized payload of the wrong type being refused, and ListSerialize round trips. One test
 * checks that leaving the skill menu writes to the save only after a skill slot changed. The board
 * test loads each stage and level and checks that the main path has every key from 0 to the goal.
 * Walks then searches every (index, route) position, using Walk for each step count, and asserts
 * that each square reached exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The save (FileController, SaveManager, ListSerialize, skillSave) and the 30 boards.</summary>
public class SaveAndBoardTests : GameTest
{
	[Fact]
	public void WithoutASaveANewOneIsMadeAndFileControllerFindsNothing()
	{
		// With nothing stored, both FileController lookups return null, so Boot has to create a
		// fresh save.
		Assert.Null(FileController.Load<SaveData>("AppSave"));
		Assert.Null(new GameObject("files").AddComponent<FileController>().load());
		Boot();
		SaveData data = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
		// The fresh save has normal stage 1 unlocked, no hard stage, skill level 1, survival HP 3
		// and an empty skill list string.
		Assert.Equal((1, 0, 1, 3, ""), (data.stageSelectNormalNum, data.stageSelectHardNum, data.settingSkillLv, data.survivalPlayerHp, data.mySkillList));
	}

	[Fact]
	public void ASaveIsWrittenToTheDataFolderAndReadBackByTheNextStart()
	{
		// The save carries skill level 2 and skill 7 in slot 1, and both must come back unchanged
		// after the restart.
		SaveData data = Progress(2, 7);
		data.monsterList = ListSerialize.Serialize(new List<int> { 3, 1, 2 });
		data.rareCoinNum = 12;
		// The save must end up in PlayerPrefs.json under persistentDataPath, because the restarted
		// engine can only get it from there.
		new GameObject("files").AddComponent<FileController>().save(data);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));

		// Engine.Reset drops the running game, so Boot can only find these values by reading the
		// file.
		Engine.Reset();
		Boot();
		SaveData loaded = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
		Assert.Equal((2, 7, 12), (loaded.settingSkillLv, loaded.settingSkillNo1, loaded.rareCoinNum));
		Assert.Equal(new List<int> { 3, 1, 2 }, List(loaded.monsterList));
		// The rare coin count read from the file is also shown on the menu.
		Assert.Equal("12", Text("nowStoneValueText"));
	}

	/// <summary>
	/// A serializable type whose OnDeserialized callback sets a static flag, so the test can tell
	/// whether any reader actually built an instance.
	/// </summary>
	[System.Serializable]
	private class NotASave
	{
		public static bool made;

		[System.Runtime.Serialization.OnDeserialized]
		private void Made(System.Runtime.Serialization.StreamingContext context)
		{
			made = true;
		}
	}

	[Fact]
	public void ASaveOrListHoldingAnotherTypeIsRefusedWithoutMakingIt()
	{
		// The payload holds a NotASave, not a SaveData or a List<int>. Both readers must throw,
		// and the flag must stay false, so neither reader may finish building the foreign object
		// before refusing it.
		string other = ListSerialize.Serialize(new NotASave());
		PlayerPrefs.SetString("AppSave", other);
		Assert.ThrowsAny<System.Exception>(() => FileController.Load<SaveData>("AppSave"));
		Assert.ThrowsAny<System.Exception>(() => ListSerialize.Deserialize<List<int>>(other));
		Assert.False(NotASave.made);
	}

	[Fact]
	public void ListSerializeGivesBackTheSameList()
	{
		// The list runs from 100 down to 1, so a reader that sorted or reordered the values would
		// fail. An empty list must also come back empty.
		List<int> list = Enumerable.Range(1, 100).Reverse().ToList();
		Assert.Equal(list, ListSerialize.Deserialize<List<int>>(ListSerialize.Serialize(list)));
		Assert.Empty(ListSerialize.Deserialize<List<int>>(ListSerialize.Serialize(new List<int>())));
	}

	[Fact]
	public void LeavingTheMenuSavesTheSkillSlotsOnlyWhenOneChanged()
	{
		SaveData data = Progress(1, 5);
		data.mySkillList = ListSerialize.Serialize(new List<int> { 5, 6 });
		Boot(data);
		// The coin count changes only in memory. Going to the castle without touching a slot
		// leaves the saved coin count at 0, which shows that nothing was written.
		SingletonMonoBehaviour<SaveManager>.Instance.saveData.coinNum = 9;
		Tap(Find<MainScene>().onCastleButton);
		Assert.Equal(0, Saved.coinNum);

		Tap(Find<CastleScene>().onReturnButton);
		MainScene main = Find<MainScene>();
		Tap(main.onShowSkillWindow);
		Tap(() => main.onSkillDetailButton(6));
		// Putting the opened skill into slot 1 replaces skill 5. Starting the stage then saves,
		// writing both the new slot value 6 and the coin count of 9 changed earlier.
		Tap(() => main.onSetSkillButton(1));
		Tap(main.onSkillDetailCloseButton);
		Tap(main.onSkillWindowClose);
		Tap(main.onStageSelectStart);
		Assert.Equal((6, 9), (Saved.settingSkillNo1, Saved.coinNum));
	}

	[Fact]
	public void EveryBoardHasAGaplessMainPathAndEveryWalkReachesOnlySquaresThatExist()
	{
		HashSet<int> events = new HashSet<int>();
		Dictionary<int, string> monsters = new Dictionary<int, string>();
		// Stages 1 to 15 at levels 1 and 2 make up the 30 boards.
		for (int stageNo = 1; stageNo <= 15; stageNo++)
		{
			foreach (int lv in new[] { 1, 2 })
			{
				Restart();
				Stage(stageNo, lv);
				Dictionary<string, BoardPointData> squares = Find<FieldManager>().fieldData;
				string name = stageNo + "_" + lv;
				// The goal is the square with eventNo -1. Single requires exactly one goal, and
				// int.Parse requires its key to be a plain main-path index.
				int goal = squares.Where(s => s.Value.eventNo == -1).Select(s => int.Parse(s.Key)).Single();
				// Gapless means every key from "0" to the goal index exists; a goal at 20 needs
				// keys "0" through "20".
				Assert.True(Enumerable.Range(0, goal + 1).All(i => squares.ContainsKey(i.ToString())), name);
				Assert.Equal(0, squares["0"].eventNo);
				Walks(squares, name);
				foreach (BoardPointData square in squares.Values)
				{
					events.Add(square.eventNo);
					// Events 4, 12 and 16 keep a monster number in eventNum. Each number is mapped
					// to the last board that uses it.
					if (square.eventNo == 4 || square.eventNo == 12 || square.eventNo == 16)
					{
						monsters[square.eventNum] = name;
					}
				}
				if (name == "15_2")
				{
					// On stage 15 hard, the square just before the goal holds the number 18.
					Assert.Equal(18, squares[(goal - 1).ToString()].eventNum);
				}
			}
		}
		// Superset requires every event number from 1 to 18 to appear on at least one board,
		// alongside 0, -1 and -2.
		Assert.Superset(new HashSet<int>(Enumerable.Range(1, 18)), events);
		// The monster numbers found must be exactly 1 to 18, with none missing and none extra.
		Assert.Equal(Enumerable.Range(1, 18), monsters.Keys.OrderBy(m => m));
	}

	// Follows StageScene.playerJump from every square a walk can stop on: dice steps (up to 6
	// plus 3 from the move skills), branch choices, route ends and the move squares.
	private static void Walks(Dictionary<string, BoardPointData> squares, string board)
	{
		// Each state is (index, route), where route 0 is the main path. The seen set skips states
		// already walked, so routes that rejoin the main path cannot make the search loop forever.
		Queue<(int, int)> todo = new Queue<(int, int)>();
		HashSet<(int, int)> seen = new HashSet<(int, int)>();
		todo.Enqueue((0, 0));
		while (todo.Count > 0)
		{
			(int index, int root) from = todo.Dequeue();
			if (!seen.Add(from))
			{
				continue;
			}
			// Nine steps covers a die of 6 plus the 3 extra steps that the move skills can add.
			for (int steps = 1; steps <= 9; steps++)
			{
				(int index, int root, BoardPointData square) at = Walk(squares, from.index, from.root, steps, false, board);
				// Event 2 moves forward and event 3 moves back by eventNum squares, and a landing
				// can chain into another move. Ten chained moves are treated as a cycle.
				for (int moves = 0; at.square.eventNo == 2 || at.square.eventNo == 3; moves++)
				{
					Assert.True(moves < 10, board + ": move squares loop");
					bool back = at.square.eventNo == 3;
					at = Walk(squares, at.index, at.root, at.square.eventNum, back, board);
				}
				// A branch (-2) queues each route number above 0 from its up, down and right
				// fields, starting from the branch index. The goal ends that walk, and any other
				// stop is queued to walk on from.
				if (at.square.eventNo == -2)
				{
					foreach (int route in new[] { at.square.branchUpNo, at.square.branchDownNo, at.square.branchRightNo }.Where(r => r > 0))
					{
						todo.Enqueue((at.index, route));
					}
				}
				else if (at.square.eventNo != -1)
				{
					todo.Enqueue((at.index, at.root));
				}
			}
		}
	}

	/// <summary>
	/// Steps one square at a time. A key is "index_route" on a route and the plain index on the
	/// main path, and a walk back stops at 0. A route end switches to the main path at
	/// rootEndIndex. For example, from index 7 on route 1, two steps reach "8_1", a route end with
	/// rootEndIndex 8, and then "9". Any negative event ends the walk early, and a walk back must
	/// never reach one.
	/// </summary>
	private static (int, int, BoardPointData) Walk(Dictionary<string, BoardPointData> squares, int index, int root, int steps, bool back, string board)
	{
		BoardPointData square = null;
		for (int step = 0; step < steps; step++)
		{
			index = back ? System.Math.Max(index - 1, 0) : index + 1;
			string key = root > 0 ? index + "_" + root : index.ToString();
			Assert.True(squares.TryGetValue(key, out square), board + ": no square " + key);
			if (square.isRootEnd)
			{
				root = 0;
				index = square.rootEndIndex;
			}
			if (square.eventNo < 0)
			{
				Assert.False(back, board + ": a walk back stops at " + key);
				break;
			}
		}
		// Returns the last square stepped on, together with the index and route that apply after
		// any route end.
		return (index, root, square);
	}
}
