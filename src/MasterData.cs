/*
 * Acts as the game's static lookup table. Each get method takes a 1-based number and runs a switch
 * that returns fixed text or a fixed integer, and a few static fields carry selections between
 * scenes. Text lookups assign the Japanese string first and replace it with the English one
 * whenever getLocalizeJP reports a non-Japanese system language, so the language is checked again
 * on every call. A number that matches no case returns the method's starting value, usually
 * string.Empty or 0. Several tables line up by number: skill names, texts and both unlock prices
 * share skills 1 to 24, monster names, texts and dice powers share 1 to 18, and stages 1 to 15 map
 * in blocks of three onto five tile sets.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet all its data and lookups are static, so callers reach them
/// through the class name and need no instance in the scene.
/// </summary>
public class MasterData : MonoBehaviour
{
	/// <summary>
	/// Static, so a value set in one scene is still there after a scene load; the same holds for
	/// the selection fields below.
	/// </summary>
	public static bool isSurvival;

	/// <summary>
	/// Ceiling for coin and stone counts, kept as a public static so other scripts read it through
	/// MasterData.
	/// </summary>
	public static int maxCoinStoneNum = 99999;
	/// <summary>
	/// 65535 is the largest value an unsigned 16-bit integer can hold.
	/// </summary>
	public static int maxSurvivalClearNum = 65535;
	/// <summary>
	/// Equals the number of skill cases, 1 to 24, handled by getSkillName, getSkillText,
	/// getUnLockSkillCoin and getUnLockSkillStone.
	/// </summary>
	public static int maxSkillNum = 24;

	/// <summary>
	/// Stage number in the 1 to 15 range read by getStageName and getStageTileNo; the starting
	/// value 1 is the first castle stage.
	/// </summary>
	public static int selectStageNo = 1;
	public static int selectLv = 1;//0=restart, 1=normal, 2=hard
	public static int survivalNum = 1;//0=restart, -1=gameoverScene, 1=normal, 2=normalLast, 3=boss, 4=boss2, 5=boss3,

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Returns the king's line for tutorial steps 1 to 8; a step of 0, 9 or any other number leaves
	/// result as string.Empty, so callers get an empty line rather than an exception.
	/// </summary>
	public static string getCastleTutorialMessage(int stepNo)
	{
		string result = string.Empty;

		switch(stepNo)
		{
		case 1:
			result = "きたか、勇者よ。\nおぬしが魔王をたおしたことには感謝しておる。";
			// getLocalizeJP is true only for SystemLanguage.Japanese, so every other language, not
			// only English, receives the English line; the same test repeats in each case of every
			// text method.
			if (getLocalizeJP () == false) {
				result = "Hey hero.\nThank you. The demon king is dead.";
			}
			break;
		case 2:
			result = "しかし、おぬしはというと魔王をたおしてからというものの、少々のらりくらりしすぎではないか?";
			if (getLocalizeJP () == false) {
				result = "But, You are too relaxed!";
			}
			break;
		case 3:
			result = "そこでだ。実はおぬしの力がなまけぬよう、トレーニングもかねたすごろく場を作ったのだ。";
			if (getLocalizeJP () == false) {
				result = "So, we made Dices field!";
			}
			break;
		case 4:
			result = "心を入れ替えたモンスターさんたちにも協力してもらった。";
			if (getLocalizeJP () == false) {
				result = "Also cooperation monsters.";
			}
			break;
		case 5:
			result = "そこでトレーニングがてら遊ぶのだ。\n逃げたらゆるさんぞ!";
			if (getLocalizeJP () == false) {
				result = "It is training.";
			}
			break;
		case 6:
			result = "また、すごろく場を進めていくときに便利なスキルをワシが販売しておる。";
			if (getLocalizeJP () == false) {
				result = "And, I am selling skills.";
			}
			break;
		case 7:
			result = "すごろく場に行きづまったらコインで買うのだ。";
			if (getLocalizeJP () == false) {
				result = "Please pass me the coin.";
			}
			break;
		case 8:
			result = "よいな!\nさぁ、ゆけ!";
			if (getLocalizeJP () == false) {
				result = "OK!? Go Go Go !";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Returns one of ten tips chosen at random on each call; nothing remembers the last pick, so
	/// two calls in a row can give the same tip.
	/// </summary>
	public static string getCastleMessage()
	{
		// Every draw below matches a case, so this starting value is always overwritten before the
		// return.
		string result = "ワシがはなすことは、tipsとよばれるもの。・・・いらん?";
		// The int overload of Random.Range excludes its upper bound, so the draw is 1 to 10, one
		// value per case; adding an eleventh tip means raising 11 to 12 as well.
		int random = Random.Range(1, 11);

		switch(random)
		{
		case 1:
			result = "ワシがはなすことは、tipsとよばれるもの。・・・いらん?";
			if (getLocalizeJP () == false) {
				result = "My Talk is tips...ok?";
			}
			break;
		case 2:
			result = "・・・王妃がこちらをにらんでいる・・・。";
			if (getLocalizeJP () == false) {
				result = "...Queen are looking at here";
			}
			break;
		case 3:
			result = "すごろく場でずいぶん城のお金も使ってしまってな。え?聞いてない?";
			if (getLocalizeJP () == false) {
				result = "Oh...We used a lot of money by dice field";
			}
			break;
		case 4:
			result = "ジャストゴールはそうそう狙ってできるものではない。おまけなのだ。";
			if (getLocalizeJP () == false) {
				result = "Just goal is difficult";
			}
			break;
		case 5:
			result = "ステージを進めていくと、スキルをセットできる数も最大3つまで増えるぞ。";
			if (getLocalizeJP () == false) {
				result = "Set can skill is increased up to 3";
			}
			break;
		case 6:
			result = "スキルはセットしないと効果はないぞ。";
			if (getLocalizeJP () == false) {
				result = "If you do not set, Skills are pointless";
			}
			break;
		case 7:
			result = "モンスターバトルは引き分け以上でOKだ。勝てばデータ記録されるぞ!";
			if (getLocalizeJP () == false) {
				result = "OK, It is a draw in the battle";
			}
			break;
		case 8:
			result = "コインより高価なアイテムもあるそうな。";
			if (getLocalizeJP () == false) {
				result = "There are expensive items than coins";
			}
			break;
		case 9:
			result = "すべてのステージをクリアしたとき、さらなるステージもあるそうだ。";
			if (getLocalizeJP () == false) {
				result = "When completed all of the stage, show next stage";
			}
			break;
		case 10:
			result = "宝箱には高価なものが入っているようだ。";
			if (getLocalizeJP () == false) {
				result = "Treasure box is rare";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Titles 1 to 5 follow the area order of getStageTileNo (castle, grassland, sky, cave, dark)
	/// and 6 to 10 are general talks; each title goes with the getSubKingTalk text of the same
	/// number.
	/// </summary>
	public static string getSubKingTalkTitle(int no)
	{
		// A number outside 1 to 10 returns this Japanese title of talk 1 whatever the system
		// language, whereas getSubKingTalk returns string.Empty for the same number.
		string result = "城ステージについて";

		switch(no)
		{
		case 1:
			result = "城ステージについて";
			if (getLocalizeJP () == false) {
				result = "about stage 1";
			}
			break;
		case 2:
			result = "草原ステージについて";
			if (getLocalizeJP () == false) {
				result = "about stage 2";
			}
			break;
		case 3:
			result = "天空ステージについて";
			if (getLocalizeJP () == false) {
				result = "about stage 3";
			}
			break;
		case 4:
			result = "洞窟ステージについて";
			if (getLocalizeJP () == false) {
				result = "about stage 4";
			}
			break;
		case 5:
			result = "暗闇ステージについて";
			if (getLocalizeJP () == false) {
				result = "about stage 5";
			}
			break;
		case 6:
			result = "王様トーク1";
			if (getLocalizeJP () == false) {
				result = "king talk 1";
			}
			break;
		case 7:
			result = "王様トーク2";
			if (getLocalizeJP () == false) {
				result = "king talk 2";
			}
			break;
		case 8:
			result = "王様トーク3";
			if (getLocalizeJP () == false) {
				result = "king talk 3";
			}
			break;
		case 9:
			result = "王様トーク4";
			if (getLocalizeJP () == false) {
				result = "king talk 4";
			}
			break;
		case 10:
			result = "王様トーク5";
			if (getLocalizeJP () == false) {
				result = "king talk 5";
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Body text shown for the getSubKingTalkTitle entry with the same number, so both switches
	/// must keep the same 1 to 10 numbering; numbers outside that range return string.Empty.
	/// </summary>
	public static string getSubKingTalk(int no)
	{
		string result = string.Empty;

		switch(no)
		{
		case 1:
			result = "城ステージはワシの資産。丁重にな！";
			if (getLocalizeJP () == false) {
				result = "Castle is my asset!";
			}
			break;
		case 2:
			result = "草原はいいぞ。歌でも1つ歌いたいようなイイ気分だ。";
			if (getLocalizeJP () == false) {
				result = "Grassland mood is good";
			}
			break;
		case 3:
			result = "・・・残念ながら、竜巻男はおらんぞ。";
			if (getLocalizeJP () == false) {
				result = "Unfortunately, tornado man is not";
			}
			break;
		case 4:
			result = "まだ見つけていないお宝もあるのだ。見つけたら山分けだぞ!";
			if (getLocalizeJP () == false) {
				result = "There is a treasure box";
			}
			break;
		case 5:
			result = "実は結構危険なば・・・いやいや何でもないぞ!";
			if (getLocalizeJP () == false) {
				result = "It is a dangerous place";
			}
			break;
		case 6:
			result = "オニの暗闇ステージの最後のマス近くには・・・。ワハハハ。";
			if (getLocalizeJP () == false) {
				result = "LvHard,There last something to the dark stage";
			}
			break;
		case 7:
			result = "実はな、モンスターさんたちとの交渉は力技だ。苦労したんだぞ!";
			if (getLocalizeJP () == false) {
				result = "Actually, negotiations with the monster had a hard time";
			}
			break;
		case 8:
			result = "むむむ・・城のお金回りが悪くなってから、ずっと王妃の機嫌が悪くてな・・・。はぁ。";
			if (getLocalizeJP () == false) {
				result = "Mood of the queen is bad,oh...";
			}
			break;
		case 9:
			result = "世界を救ったと思ったらこんなふぬけになりおって。(いやはや勇者よ、ありがとう!)";
			if (getLocalizeJP () == false) {
				result = "I am mad at you (Thank you hero!)";
			}
			break;
		case 10:
			result = "見よ、勇者!この新しい杖。え?預かったお金から?ちちち、違うぞ!";
			if (getLocalizeJP () == false) {
				result = "This is a new cane. From deposit? no!no!";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Skill numbers fall into families: 1-4 power, 5-8 life, 9-11 weapon, 13-14 trap, 15-16 runner
	/// and 18-19 battle coin, with single skills at 12, 17 and 20-24. The same number indexes
	/// getSkillText and both unlock-price methods, so a new skill needs a case in all four and a
	/// larger maxSkillNum.
	/// </summary>
	public static string getSkillName(int no)
	{
		string result = string.Empty;

		switch(no)
		{
		case 1:
			result = "パワー";
			if (getLocalizeJP () == false) {
				result = "Power";
			}
			break;
		case 2:
			result = "パワー+";
			if (getLocalizeJP () == false) {
				result = "Power+";
			}
			break;
		case 3:
			result = "パワー++";
			if (getLocalizeJP () == false) {
				result = "Power++";
			}
			break;
		case 4:
			result = "パワー+++";
			if (getLocalizeJP () == false) {
				result = "Power+++";
			}
			break;
		case 5:
			result = "ライフ";
			if (getLocalizeJP () == false) {
				result = "HPUP";
			}
			break;
		case 6:
			result = "ライフ+";
			if (getLocalizeJP () == false) {
				result = "HPUP+";
			}
			break;
		case 7:
			result = "ライフ++";
			if (getLocalizeJP () == false) {
				result = "HPUP++";
			}
			break;
		case 8:
			result = "ライフ+++";
			if (getLocalizeJP () == false) {
				result = "HPUP+++";
			}
			break;
		case 9:
			result = "ウェポン";
			if (getLocalizeJP () == false) {
				result = "Weapon";
			}
			break;
		case 10:
			result = "ウェポン+";
			if (getLocalizeJP () == false) {
				result = "Weapon+";
			}
			break;
		case 11:
			result = "ウェポン++";
			if (getLocalizeJP () == false) {
				result = "Weapon++";
			}
			break;
		case 12:
			result = "バーサーカー";
			if (getLocalizeJP () == false) {
				result = "Berserk";
			}
			break;
		case 13:
			result = "トラップマスター";
			if (getLocalizeJP () == false) {
				result = "Trap Master";
			}
			break;
		case 14:
			result = "トラップマスター+";
			if (getLocalizeJP () == false) {
				result = "Trap Master+";
			}
			break;
		case 15:
			result = "ランナー";
			if (getLocalizeJP () == false) {
				result = "Runner";
			}
			break;
		case 16:
			result = "ランナー+";
			if (getLocalizeJP () == false) {
				result = "Runner+";
			}
			break;
		case 17:
			result = "バトルライフ";
			if (getLocalizeJP () == false) {
				result = "BattleHp";
			}
			break;
		case 18:
			result = "バトルコイン";
			if (getLocalizeJP () == false) {
				result = "BattleCoin";
			}
			break;
		case 19:
			result = "バトルコイン+";
			if (getLocalizeJP () == false) {
				result = "BattleCoin+";
			}
			break;
		case 20:
			result = "ヒールマスター";
			if (getLocalizeJP () == false) {
				result = "Heal Master";
			}
			break;
		case 21:
			result = "コインマスター";
			if (getLocalizeJP () == false) {
				result = "Coin Master";
			}
			break;
		case 22:
			result = "キーマスター";
			if (getLocalizeJP () == false) {
				result = "Key Master";
			}
			break;
		case 23:
			result = "ハイテンション";
			if (getLocalizeJP () == false) {
				result = "Tension UP";
			}
			break;
		case 24:
			result = "チェンジ";
			if (getLocalizeJP () == false) {
				result = "Change";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Describes the effect of the same skill number; the power steps double (+1, +2, +4, +8) while
	/// the life steps rise by one (+1 to +4) and the weapon steps by one (+1 to +3).
	/// </summary>
	public static string getSkillText(int no)
	{
		string result = string.Empty;

		switch(no)
		{
		case 1:
			result = "バトル時、ダイスパワー+1";
			if (getLocalizeJP () == false) {
				result = "DicePower+1";
			}
			break;
		case 2:
			result = "バトル時、ダイスパワー+2";
			if (getLocalizeJP () == false) {
				result = "DicePower+2";
			}
			break;
		case 3:
			result = "バトル時、ダイスパワー+4";
			if (getLocalizeJP () == false) {
				result = "DicePower+4";
			}
			break;
		case 4:
			result = "バトル時、ダイスパワー+8";
			if (getLocalizeJP () == false) {
				result = "DicePower+8";
			}
			break;
		case 5:
			result = "最大HP+1";
			if (getLocalizeJP () == false) {
				result = "MaxHP+1";
			}
			break;
		case 6:
			result = "最大HP+2";
			if (getLocalizeJP () == false) {
				result = "MaxHP+2";
			}
			break;
		case 7:
			result = "最大HP+3";
			if (getLocalizeJP () == false) {
				result = "MaxHP+3";
			}
			break;
		case 8:
			result = "最大HP+4";
			if (getLocalizeJP () == false) {
				result = "MaxHP+4";
			}
			break;
		case 9:
			result = "スタートから武器性能+1";
			if (getLocalizeJP () == false) {
				result = "When start, Weapon+1";
			}
			break;
		case 10:
			result = "スタートから武器性能+2";
			if (getLocalizeJP () == false) {
				result = "When start, Weapon+2";
			}
			break;
		case 11:
			result = "スタートから武器性能+3";
			if (getLocalizeJP () == false) {
				result = "When start, Weapon+3";
			}
			break;
		case 12:
			// The Japanese text breaks onto a second line with \n where the English text uses a
			// comma, so the two languages wrap differently.
			result = "バトル時、ダイスパワー99\n勝利時HP-1";
			if (getLocalizeJP () == false) {
				result = "DicePower99! When battle win, HP-1";
			}
			break;
		case 13:
			result = "トラップLv1を回避";
			if (getLocalizeJP () == false) {
				result = "TrapLv1 to disable";
			}
			break;
		case 14:
			result = "すべてのトラップを回避\n回避時HP-1";
			if (getLocalizeJP () == false) {
				result = "ALL Trap to disable, But HP-1";
			}
			break;
		case 15:
			result = "出た目+1移動";
			if (getLocalizeJP () == false) {
				result = "DiceMove+1";
			}
			break;
		case 16:
			result = "出た目+2移動";
			if (getLocalizeJP () == false) {
				result = "DiceMove+2";
			}
			break;
		case 17:
			result = "バトル勝利時、HP+1";
			if (getLocalizeJP () == false) {
				result = "When battle Win, HP+1";
			}
			break;
		case 18:
			result = "バトル勝利時、コイン+1";
			if (getLocalizeJP () == false) {
				result = "When battle win, Coin+1";
			}
			break;
		case 19:
			result = "バトル勝利時、コイン+2";
			if (getLocalizeJP () == false) {
				result = "When battle win, Coin+2";
			}
			break;
		case 20:
			result = "回復マスでの効果+1";
			if (getLocalizeJP () == false) {
				result = "When HP event, HPeffect+1";
			}
			break;
		case 21:
			result = "コインマスでの効果+1";
			if (getLocalizeJP () == false) {
				result = "When Coin event, Coineffect+1";
			}
			break;
		case 22:
			result = "カギのかかった宝箱を解除";
			if (getLocalizeJP () == false) {
				result = "Open locked box";
			}
			break;
		case 23:
			result = "移動時、出目が1の時HP-1\n6の時HP+1";
			if (getLocalizeJP () == false) {
				result = "When DiceRoll, 1 = HP-1, 6 = HP+1";
			}
			break;
		case 24:
			result = "コインマスでコインゲット時、ゲット分HP回復";
			if (getLocalizeJP () == false) {
				result = "When Coin event, Copy HP+value";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Fifteen stage names, three per area; for example selectNo 8 gives the second sky stage, and
	/// getStageTileNo(8) returns 3, the sky tile set, for the same number. Other numbers return
	/// string.Empty.
	/// </summary>
	public static string getStageName(int selectNo)
	{
		string result = string.Empty;

		switch(selectNo)
		{
		case 1:
			result = "城ステージ1";
			if (getLocalizeJP () == false) {
				result = "Castle1";
			}
			break;
		case 2:
			result = "城ステージ2";
			if (getLocalizeJP () == false) {
				result = "Castle2";
			}
			break;
		case 3:
			result = "城ステージ3";
			if (getLocalizeJP () == false) {
				result = "Castle3";
			}
			break;
		case 4:
			result = "草原ステージ1";
			if (getLocalizeJP () == false) {
				result = "Grassland1";
			}
			break;
		case 5:
			result = "草原ステージ2";
			if (getLocalizeJP () == false) {
				result = "Grassland2";
			}
			break;
		case 6:
			result = "草原ステージ3";
			if (getLocalizeJP () == false) {
				result = "Grassland3";
			}
			break;
		case 7:
			result = "天空ステージ1";
			if (getLocalizeJP () == false) {
				result = "Sky1";
			}
			break;
		case 8:
			result = "天空ステージ2";
			if (getLocalizeJP () == false) {
				result = "Sky2";
			}
			break;
		case 9:
			result = "天空ステージ3";
			if (getLocalizeJP () == false) {
				result = "Sky3";
			}
			break;
		case 10:
			result = "洞窟ステージ1";
			if (getLocalizeJP () == false) {
				result = "Dungeon1";
			}
			break;
		case 11:
			result = "洞窟ステージ2";
			if (getLocalizeJP () == false) {
				result = "Dungeon2";
			}
			break;
		case 12:
			result = "洞窟ステージ3";
			if (getLocalizeJP () == false) {
				result = "Dungeon3";
			}
			break;
		case 13:
			result = "暗闇ステージ1";
			if (getLocalizeJP () == false) {
				result = "Dark1";
			}
			break;
		case 14:
			result = "暗闇ステージ2";
			if (getLocalizeJP () == false) {
				result = "Dark2";
			}
			break;
		case 15:
			result = "暗闇ステージ3";
			if (getLocalizeJP () == false) {
				result = "Dark3";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Maps a stage number to its area's tile set in blocks of three. Example: stageNo 11 fails the
	/// 1-3, 4-6 and 7-9 tests, passes 10-12 and returns 4, the cave set.
	/// </summary>
	public static int getStageTileNo(int stageNo)
	{
		//城=1 草原=2 空=3 洞窟=4 暗黒=5
		int result = 1;

		// Bounds are inclusive on both ends, so 3 still maps to 1 and 4 starts the next block.
		if(stageNo >= 1 && stageNo <= 3)
		{
			result = 1;
		}
		else if(stageNo >= 4 && stageNo <= 6)
		{
			result = 2;
		}
		else if(stageNo >= 7 && stageNo <= 9)
		{
			result = 3;
		}
		else if(stageNo >= 10 && stageNo <= 12)
		{
			result = 4;
		}
		else if(stageNo >= 13 && stageNo <= 15)
		{
			result = 5;
		}

		// A number outside 1 to 15, including 0 and negatives, passes no test and returns the
		// starting 1, the castle tile set, with no error.
		return result;
	}

	/// <summary>
	/// Coin price to unlock a skill. Paired with getUnLockSkillStone, every skill 1 to 24 has
	/// exactly one nonzero price: the skills priced 0 here (12, 14, 17, 18, 19, 23, 24) are exactly
	/// those with a stone price, and all others cost 0 stones.
	/// </summary>
	public static int getUnLockSkillCoin(int skillNo)
	{
		// A number outside 1 to 24 returns 0 here and 0 from getUnLockSkillStone, so it reads as
		// costing nothing in either currency.
		int result = 0;
		
		switch(skillNo)
		{
		// Within each family the price rises with strength, for example 8, 12, 18, 30 coins for
		// power skills 1 to 4 and 10, 30, 40 for weapon skills 9 to 11.
		case 1:
			result = 8;
			break;
		case 2:
			result = 12;
			break;
		case 3:
			result = 18;
			break;
		case 4:
			result = 30;
			break;
		case 5:
			result = 10;
			break;
		case 6:
			result = 15;
			break;
		case 7:
			result = 20;
			break;
		case 8:
			result = 25;
			break;
		case 9:
			result = 10;
			break;
		case 10:
			result = 30;
			break;
		case 11:
			result = 40;
			break;
		case 12:
			result = 0;
			break;
		case 13:
			result = 30;
			break;
		case 14:
			result = 0;
			break;
		case 15:
			result = 15;
			break;
		case 16:
			result = 30;
			break;
		case 17:
			result = 0;
			break;
		case 18:
			result = 0;
			break;
		case 19:
			result = 0;
			break;
		case 20:
			result = 15;
			break;
		case 21:
			result = 30;
			break;
		case 22:
			result = 15;
			break;
		case 23:
			result = 0;
			break;
		case 24:
			result = 0;
			break;
		}

		return result;
	}

	/// <summary>
	/// Stone price to unlock a skill, from 1 to 3: skills 14 and 17 cost 3, skill 19 costs 2, and
	/// skills 12, 18, 23 and 24 cost 1.
	/// </summary>
	public static int getUnLockSkillStone(int skillNo)
	{
		int result = 0;
		
		switch(skillNo)
		{
		case 1:
			result = 0;
			break;
		case 2:
			result = 0;
			break;
		case 3:
			result = 0;
			break;
		case 4:
			result = 0;
			break;
		case 5:
			result = 0;
			break;
		case 6:
			result = 0;
			break;
		case 7:
			result = 0;
			break;
		case 8:
			result = 0;
			break;
		case 9:
			result = 0;
			break;
		case 10:
			result = 0;
			break;
		case 11:
			result = 0;
			break;
		case 12:
			result = 1;
			break;
		case 13:
			result = 0;
			break;
		case 14:
			result = 3;
			break;
		case 15:
			result = 0;
			break;
		case 16:
			result = 0;
			break;
		case 17:
			result = 3;
			break;
		case 18:
			result = 1;
			break;
		case 19:
			result = 2;
			break;
		case 20:
			result = 0;
			break;
		case 21:
			result = 0;
			break;
		case 22:
			result = 0;
			break;
		case 23:
			result = 1;
			break;
		case 24:
			result = 1;
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Text for weapon levels 1 to 5 quoting the same bonuses getWeaponDicePower returns, so a
	/// changed number in one needs the same change in the other.
	/// </summary>
	public static string getWeaponDataText(int weaponLv)
	{
		string result = string.Empty;

		switch(weaponLv)
		{
		case 1:
			result = "効果なし";
			if (getLocalizeJP () == false) {
				result = "None";
			}
			break;
		case 2:
			result = "バトル時、ダイスパワー+3";
			if (getLocalizeJP () == false) {
				result = "DicePower+3";
			}
			break;
		case 3:
			result = "バトル時、ダイスパワー+6";
			if (getLocalizeJP () == false) {
				result = "DicePower+6";
			}
			break;
		case 4:
			result = "バトル時、ダイスパワー+10";
			if (getLocalizeJP () == false) {
				result = "DicePower+10";
			}
			break;
		case 5:
			result = "バトル時、ダイスパワー+15";
			if (getLocalizeJP () == false) {
				result = "DicePower+15";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Bonus grows 0, 3, 6, 10, 15 with weapon level; a level outside 1 to 5 returns 0, the same as
	/// level 1.
	/// </summary>
	public static int getWeaponDicePower(int weaponLv)
	{
		int result = 0;

		switch(weaponLv)
		{
		case 1:
			result = 0;
			break;
		case 2:
			result = 3;
			break;
		case 3:
			result = 6;
			break;
		case 4:
			result = 10;
			break;
		case 5:
			result = 15;
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Names for monsters 1 to 18, the same numbering used by getMonsterText and
	/// getMonsterBasicDicePower; other numbers return string.Empty.
	/// </summary>
	public static string getMonsterName(int monsterNo)
	{
		string result = string.Empty;

		switch(monsterNo)
		{
		case 1:
			result = "スライム";
			if (getLocalizeJP () == false) {
				result = "Slime";
			}
			break;
		case 2:
			result = "ヒーボ";
			if (getLocalizeJP () == false) {
				result = "Fire";
			}
			break;
		case 3:
			result = "ポックル";
			if (getLocalizeJP () == false) {
				result = "Tree fairy";
			}
			break;
		case 4:
			result = "ダークアイ";
			if (getLocalizeJP () == false) {
				result = "Dark eye";
			}
			break;
		case 5:
			result = "シャドー";
			if (getLocalizeJP () == false) {
				result = "Shadow";
			}
			break;
		case 6:
			result = "がいこつ戦士";
			if (getLocalizeJP () == false) {
				result = "Bone man";
			}
			break;
		case 7:
			result = "チビドラ";
			if (getLocalizeJP () == false) {
				result = "Mini dragon";
			}
			break;
		case 8:
			result = "モフモフン";
			if (getLocalizeJP () == false) {
				result = "Mofun";
			}
			break;
		case 9:
			result = "ウッドマン";
			if (getLocalizeJP () == false) {
				result = "Tree man";
			}
			break;
		case 10:
			result = "王宮兵士";
			if (getLocalizeJP () == false) {
				result = "Soldier";
			}
			break;
		case 11:
			result = "クラウダー";
			if (getLocalizeJP () == false) {
				result = "Clouder";
			}
			break;
		case 12:
			result = "エレキダー";
			if (getLocalizeJP () == false) {
				result = "Thunder";
			}
			break;
		case 13:
			result = "ウィザード";
			if (getLocalizeJP () == false) {
				result = "Wizard";
			}
			break;
		case 14:
			result = "ミミック";
			if (getLocalizeJP () == false) {
				result = "Shadow hand";
			}
			break;
		case 15:
			result = "ガードくん";
			if (getLocalizeJP () == false) {
				result = "Guardkun";
			}
			break;
		case 16:
			result = "リーフカノン";
			if (getLocalizeJP () == false) {
				result = "Leaf Cannon";
			}
			break;
		case 17:
			result = "がいこつキング";
			if (getLocalizeJP () == false) {
				result = "Bone king";
			}
			break;
		case 18:
			result = "キングマスク";
			if (getLocalizeJP () == false) {
				result = "Mask king";
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Short flavour text for the monster with the same number as in getMonsterName; numbers
	/// outside 1 to 18 return string.Empty.
	/// </summary>
	public static string getMonsterText(int monsterNo)
	{
		string result = string.Empty;

		switch(monsterNo)
		{
		case 1:
			result = "典型的なザコキャラ。";
			if (getLocalizeJP () == false) {
				result = "Very frail";
			}
			break;
		case 2:
			result = "見た目より、実は熱くないようだ。";
			if (getLocalizeJP () == false) {
				result = "His heart is not hot";
			}
			break;
		case 3:
			result = "草の妖精。ビクビクしている。";
			if (getLocalizeJP () == false) {
				result = "Very timid";
			}
			break;
		case 4:
			result = "目からビームはでない。";
			if (getLocalizeJP () == false) {
				result = "No beam from the eye";
			}
			break;
		case 5:
			result = "相手によって形を変えるそうだ。";
			if (getLocalizeJP () == false) {
				result = "Changing the appearance!";
			}
			break;
		case 6:
			result = "ホネになっても戦いますヨ。";
			if (getLocalizeJP () == false) {
				result = "Cold!Only bone...";
			}
			break;
		case 7:
			result = "成長するとさらに強い。";
			if (getLocalizeJP () == false) {
				result = "When growth, Strong!";
			}
			break;
		case 8:
			result = "もふもふの謎の生物。";
			if (getLocalizeJP () == false) {
				result = "Strange Creature";
			}
			break;
		case 9:
			result = "木に栄養とられました。";
			if (getLocalizeJP () == false) {
				result = "Deprived of life by tree";
			}
			break;
		case 10:
			result = "城の警備はおまかせ。";
			if (getLocalizeJP () == false) {
				result = "There is Very Guard";
			}
			break;
		case 11:
			result = "わたあめのようだが、甘くはない。";
			if (getLocalizeJP () == false) {
				result = "Very soft";
			}
			break;
		case 12:
			result = "怒ると、雷をはなつ。ビビビビ。";
			if (getLocalizeJP () == false) {
				result = "When Angry, Thunder Shot!";
			}
			break;
		case 13:
			result = "なんと、ローブと一体化している。";
			if (getLocalizeJP () == false) {
				result = "Assimilation to clothes";
			}
			break;
		case 14:
			result = "開けてくれないと、とてもさびしい。";
			if (getLocalizeJP () == false) {
				result = "If you do not open, Very sad";
			}
			break;
		case 15:
			result = "見張りをするよ。すごいやつだよ。";
			if (getLocalizeJP () == false) {
				result = "GuardKun is Super Robot!";
			}
			break;
		case 16:
			result = "ロボットか、生物か。";
			if (getLocalizeJP () == false) {
				result = "Robot or Creature?";
			}
			break;
		case 17:
			result = "ホネになってもエライ。";
			if (getLocalizeJP () == false) {
				result = "Bone king is great";
			}
			break;
		case 18:
			// The Japanese text holds a \n line break that the English text does not.
			result = "・・・いったい、\n何王なんだ・・・";
			if (getLocalizeJP () == false) {
				result = "Who am i?";
			}
			break;
		}

		return result;
	}

	/// <summary>
	/// Base dice modifier for each monster, rising from -4 for monster 1 to 20 for monster 18; it
	/// never drops as the number rises, with 7 and 8 both at 2 and 10 and 11 both at 5.
	/// </summary>
	public static int getMonsterBasicDicePower(int monsterNo)
	{
		// An unknown number returns 0, the same as monster 5, so the result alone cannot show that
		// the number was out of range.
		int result = 0;

		switch(monsterNo)
		{
		case 1:
			result = -4;
			break;
		case 2:
			result = -3;
			break;
		case 3:
			result = -2;
			break;
		case 4:
			result = -1;
			break;
		case 5:
			result = 0;
			break;
		case 6:
			result = 1;
			break;
		case 7:
			result = 2;
			break;
		case 8:
			result = 2;
			break;
		case 9:
			result = 4;
			break;
		case 10:
			result = 5;
			break;
		case 11:
			result = 5;
			break;
		case 12:
			result = 6;
			break;
		case 13:
			result = 7;
			break;
		case 14:
			result = 8;
			break;
		case 15:
			result = 9;
			break;
		case 16:
			result = 10;
			break;
		case 17:
			result = 11;
			break;
		case 18:
			result = 20;
			break;
		}

		return result;
	}

	/// <summary>
	/// Titles for achievements 1 to 6, paired by number with the conditions from getAchieveHint;
	/// other numbers return string.Empty.
	/// </summary>
	public static string getAchieveTitle(int achieveNo)
	{
		string result = string.Empty;
		
		switch(achieveNo)
		{
		case 1:
			result = "オールステージ";
			if (getLocalizeJP () == false) {
				result = "ALL Stage";
			}
			break;
		case 2:
			result = "スキルマスター";
			if (getLocalizeJP () == false) {
				result = "Skill Master";
			}
			break;
		case 3:
			result = "モンスターコレクター";
			if (getLocalizeJP () == false) {
				result = "Monster Record";
			}
			break;
		case 4:
			result = "サバイバー";
			if (getLocalizeJP () == false) {
				result = "Survivor";
			}
			break;
		case 5:
			result = "ジャストゴール1";
			if (getLocalizeJP () == false) {
				result = "Just Goal 1";
			}
			break;
		case 6:
			result = "ジャストゴール2";
			if (getLocalizeJP () == false) {
				result = "Just Goal 2";
			}
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Condition text for each achievement; hint 4 states a threshold of five survival clears, and
	/// hints 5 and 6 ask for every just goal on the normal and hard levels. This method only
	/// returns text and checks no condition.
	/// </summary>
	public static string getAchieveHint(int achieveNo)
	{
		string result = string.Empty;
		
		switch(achieveNo)
		{
		case 1:
			result = "全ステージ開放";
			if (getLocalizeJP () == false) {
				result = "ALL Stage Unlock";
			}
			break;
		case 2:
			result = "全スキル所持";
			if (getLocalizeJP () == false) {
				result = "Get ALL Skill";
			}
			break;
		case 3:
			result = "全モンスターをたおす";
			if (getLocalizeJP () == false) {
				result = "ALL Monster Unlock";
			}
			break;
		case 4:
			result = "サバイバルクリア数5以上";
			if (getLocalizeJP () == false) {
				result = "Max Survival 5 more";
			}
			break;
		case 5:
			result = "Lvノーマルで全てジャストゴールする";
			if (getLocalizeJP () == false) {
				result = "LvNormal, ALL just goal";
			}
			break;
		case 6:
			result = "Lvオニで全てジャストゴールする";
			if (getLocalizeJP () == false) {
				result = "LvHard, ALL just goal";
			}
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Nothing is cached; each call reads Application.systemLanguage again, and only
	/// SystemLanguage.Japanese yields true, so Unknown or any other language selects the English
	/// strings.
	/// </summary>
	public static bool getLocalizeJP()
	{
		bool result = true;

		if (Application.systemLanguage != SystemLanguage.Japanese) {
			result = false;
		}

		return result;
	}
}
