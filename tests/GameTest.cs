using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine afresh with the host's scene table, its own data folder, English
/// and a fixed Random seed, and plays through the scripts as the host does.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "dice-game-tests", Guid.NewGuid().ToString("N"));
	private readonly List<string> boards = new List<string>();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable(Application.DataFolderVariable, folder);
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
		Engine.Reset();
		SceneTable.Register();
		UnityEngine.Random.InitState(3);
		MasterData.isSurvival = false;
		MasterData.selectStageNo = 1;
		MasterData.selectLv = 1;
		MasterData.survivalNum = 1;
	}

	public void Dispose()
	{
		Engine.Reset();
		boards.ForEach(File.Delete);
		if (Directory.Exists(folder))
		{
			Directory.Delete(folder, true);
		}
	}

	/// <summary>A save made before the game starts; both tutorials are marked as seen.</summary>
	protected static SaveData Progress(int settingSkillLv = 1, params int[] equipped)
	{
		SaveData data = new SaveData();
		data.tutorialList = ListSerialize.Serialize(new List<int> { 1, 2 });
		data.settingSkillLv = settingSkillLv;
		data.settingSkillNo1 = equipped.Length > 0 ? equipped[0] : 0;
		data.settingSkillNo2 = equipped.Length > 1 ? equipped[1] : 0;
		data.settingSkillNo3 = equipped.Length > 2 ? equipped[2] : 0;
		return data;
	}

	/// <summary>Starts as the host does and runs until the main menu is up.</summary>
	protected void Boot(SaveData save = null)
	{
		if (save != null)
		{
			FileController.Save("AppSave", save);
		}
		Engine.LoadScene("InitScene");
		Engine.Run(1f);
	}

	/// <summary>Boots and goes straight to a stage, as the stage select does, until the board is ready.</summary>
	protected StageScene Stage(int stageNo, int lv, SaveData save = null)
	{
		Boot(save ?? Progress());
		MasterData.selectStageNo = stageNo;
		MasterData.selectLv = lv;
		Application.LoadLevel("StageScene");
		Engine.Run(2f);
		return Find<StageScene>();
	}

	/// <summary>Writes a test board as Stages/DiceField{no}_1 and _2; each row: x y boardNo eventNo eventNum rootNo up down right isRootEnd rootEndIndex.</summary>
	protected int Board(int no, params string[] rows)
	{
		foreach (int lv in new[] { 1, 2 })
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Stages", "DiceField" + no + "_" + lv + ".txt");
			File.WriteAllLines(file, new[] { "DiceBoardPoint", "x y boardNo eventNo eventNum rootNo branchUpNo branchDownNo branchRightNo isRootEnd rootEndIndex" }.Concat(rows));
			boards.Add(file);
		}
		return no;
	}

	/// <summary>A straight test board: square i at x = 1.5 i, with the given "eventNo eventNum" from square 0.</summary>
	protected int Line(int no, params string[] events)
	{
		return Board(no, events.Select((e, i) => (1.5f * i).ToString(CultureInfo.InvariantCulture) + " 0 " + i + " " + e + " 0 0 0 0 false 0").ToArray());
	}

	/// <summary>Squares 1-20 all hold the given event; the goal is square 21.</summary>
	protected int Every(int no, string square)
	{
		return Line(no, new[] { "0 0" }.Concat(Enumerable.Repeat(square, 20)).Append("-1 0").ToArray());
	}

	/// <summary>Squares 1-6 give 5 coins, squares 7-12 move on exactly to the goal at 13.</summary>
	protected int CoinsThenGoal(int no)
	{
		return Line(no, new[] { "0 0" }.Concat(Enumerable.Repeat("1 5", 6)).Concat(Enumerable.Range(7, 6).Select(i => "2 " + (13 - i))).Append("-1 0").ToArray());
	}

	/// <summary>A seed whose first Random draw is the given ad lottery result (1-10) at the stage start.</summary>
	protected static int SeedWhere(Func<System.Random, bool> draws)
	{
		int seed = 0;
		while (!draws(new System.Random(seed)))
		{
			seed++;
		}
		return seed;
	}

	protected static void Restart(int seed = 3)
	{
		Engine.Reset();
		UnityEngine.Random.InitState(seed);
	}

	protected static string Place(string name)
	{
		return Obj(name).transform.position.ToString();
	}

	protected static float Square()
	{
		return (float)Math.Round(Obj("playerObject").transform.position.x / 1.5f, 2);
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	protected static GameObject Obj(string name)
	{
		return Engine.SceneObjects.Last(go => go.name == name);
	}

	protected static string Text(string name)
	{
		return Obj(name).GetComponent<Text>().text;
	}

	protected static string Sprite(string name)
	{
		return Obj(name).GetComponent<Image>().sprite?.name;
	}

	protected static bool On(string name)
	{
		return Obj(name).activeSelf;
	}

	/// <summary>A tap, then the host's 10 seconds of game time.</summary>
	protected static void Tap(Action tap)
	{
		Engine.PointerDown = true;
		tap();
		Engine.PointerDown = false;
		Engine.Run(10f);
	}

	protected static SaveData Saved
	{
		get { return FileController.Load<SaveData>("AppSave"); }
	}

	protected static List<int> List(string serialized)
	{
		return serialized.Length == 0 ? new List<int>() : ListSerialize.Deserialize<List<int>>(serialized);
	}

	/// <summary>Plays the stage as a player would until the clear screen or game over is up.</summary>
	protected static void PlayToEnd(StageScene stage, int rootChoice = 1)
	{
		for (int taps = 0; taps < 200 && !On("stageClearButtonPanel") && !On("gameOverPanel"); taps++)
		{
			if (On("branchSelectPanel"))
			{
				Tap(() => stage.onBranchSelectButton(rootChoice));
			}
			else if (On("battlePanel"))
			{
				Tap(stage.onBattleOkButton);
				Tap(stage.onBattleOkButton);
			}
			else if (On("blackSmithPanel"))
			{
				Tap(stage.onBlackSmithOkButton);
			}
			else if (On("eventPanel"))
			{
				Tap(stage.onEventOkButton);
			}
			else if (On("helpWindowPanel"))
			{
				Tap(stage.onHelpOkButton);
			}
			else
			{
				Tap(stage.diceRoll);
			}
		}
	}
}
