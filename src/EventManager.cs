/*
 * Applies the effect of one board square to the game state held on a StageScene component, which
 * Start finds by tag, so eventParser must not run before Start. Each case writes a Japanese
 * message to eventText and overwrites it with English when MasterData.getLocalizeJP() is false. It
 * then changes coins, stones, life, weapon level, movement or battle fields on that StageScene,
 * refreshes the matching UI text, swaps the event sprite and, in most cases, plays a sound effect.
 * An eventNo with no case changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventManager : MonoBehaviour {

	/// <summary>
	/// Shared game state that every case reads and writes; it stays null until Start has run.
	/// </summary>
	private StageScene stageScene;

	void Start () {
		// Needs a GameObject tagged "StageScene" that carries a StageScene component, or this line
		// throws.
		stageScene = GameObject.FindGameObjectWithTag("StageScene").GetComponent<StageScene>();
	}
	
	void Update () {
	}

	/// <summary>
	/// eventNo picks the square type; eventNum is its amount, read as coins, squares to move, HP,
	/// damage, stones or a battle number depending on the case.
	/// </summary>
	public void eventParser(int eventNo,int eventNum){

		switch (eventNo){

		case 1:
			//強制コインゲットイベント
			stageScene.eventText.text = "コインマス\n" + eventNum.ToString() + "コインゲット!";
			// Every case uses this order: set the Japanese text, then replace it when the game is
			// not in Japanese.
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "CoinEvent\n" + eventNum.ToString() + "Coin!";
			}
			// The skill bonus is added before the cap, so it can never push the total past
			// maxCoinStoneNum; with 5 coins, eventNum 3 and the skill, the total is 9 before the
			// cap is checked.
			stageScene.nowCoinNum += eventNum;
			//コインアップスキルの効果
			if(stageScene.bSkillCoinEffectUp == true){
				stageScene.nowCoinNum += 1;
			}
			//コインの所持上限
			if(stageScene.nowCoinNum >= MasterData.maxCoinStoneNum){
				stageScene.nowCoinNum = MasterData.maxCoinStoneNum;
			}
			//コインライフアップスキルの効果
			if(stageScene.bSkillCoinLife == true){
				// The life gain equals eventNum alone, without the coin bonus, and is capped at
				// playerDefaultLife on its own, independent of the coin cap.
				stageScene.playerLife += eventNum;
				if(stageScene.playerLife > stageScene.playerDefaultLife){
					stageScene.playerLife = stageScene.playerDefaultLife;
				}
				stageScene.playerLifeText.text = stageScene.playerLife.ToString();
			}
			stageScene.getCoinText.text = stageScene.nowCoinNum.ToString();
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint003", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getcoin" );
			break;
		case 2:
			//前進楽ますだよ
			stageScene.eventMoveNum = eventNum;
			stageScene.isEventMoveReturn = false;
			stageScene.eventText.text = "すすむマス\n" + eventNum.ToString() + "マスすすむ";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Move Event\n" + eventNum.ToString() + " Move";
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint006", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "diceroll" );
			break;
		case 3:
			//後退しちゃうますだよ
			stageScene.eventMoveNum = eventNum;
			// Uses the same fields as case 2, with isEventMoveReturn set to true to mark a
			// backward move.
			stageScene.isEventMoveReturn = true;
			stageScene.eventText.text = "もどるマス\n" + eventNum.ToString() + "マスもどる";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Return Event\n" + eventNum.ToString() + " Return";
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint007", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "diceroll" );
			break;
		case 4:
			//バトル遷移だよ
			stageScene.battleNo = eventNum;
			stageScene.eventText.text = "バトルマス\nダイスバトル!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Battle Event\nDice Battle!";
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint004", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "battle" );
			break;
		case 5:
			//武器強化ます
			stageScene.isBlackSmith = true;
			stageScene.eventText.text = "かじやマス\n武器のパワーアップ";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Blacksmith\nWeapon power UP";
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint005", typeof(Sprite)) as Sprite;
			break;
		case 6:
			//回復マスだね
			stageScene.eventText.text = "回復マス\nHP" + eventNum.ToString() + "回復!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "HPUP Event\nHP" + eventNum.ToString() + " UP!";
			}
			// Healing is eventNum plus 1 with the skill, then capped; for example, life 8, default
			// 10, eventNum 3 and the skill gives 12, which becomes 10.
			stageScene.playerLife += eventNum;
			//回復アップスキルの効果
			if(stageScene.bSkillLifeEffectUp == true){
				stageScene.playerLife += 1;
			}
			if(stageScene.playerLife > stageScene.playerDefaultLife){
				stageScene.playerLife = stageScene.playerDefaultLife;
			}
			stageScene.playerLifeText.text = stageScene.playerLife.ToString();
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint009", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getlife" );
			break;
		case 7:
			//ダメージマスだね
			if(stageScene.skillTrapLv >= 1 ){
				//罠無効知識Lv1
				stageScene.eventText.text = "トラップマス(Lv1)\nスキルで回避成功";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv1\nSkill Effect!";
				}
				if(stageScene.skillTrapLv == 2){
					stageScene.playerLife -= 1;
					if(stageScene.playerLife <= 0){
						stageScene.playerLife = 0;
					}
					stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				}
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "buy" );
			}else{
				stageScene.eventText.text = "トラップマス(Lv1)\n落石に当たり、" + eventNum.ToString() + "ダメージ!";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv1\nTrap. " + eventNum.ToString() + " damage!";
				}
				// Life is floored at 0, so damage larger than the current life leaves 0 rather
				// than a negative value.
				stageScene.playerLife -= eventNum;
				if(stageScene.playerLife <= 0){
					stageScene.playerLife = 0;
				}
				stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "trap" );
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint010", typeof(Sprite)) as Sprite;
			break;
		case 8:
			//コインマイナスマスだね
			if(stageScene.skillTrapLv >= 1 ){
				//罠無効知識Lv1
				stageScene.eventText.text = "トラップマス(Lv1)\nスキルで回避成功";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv1\nSkill Effect!";
				}
				if(stageScene.skillTrapLv == 2){
					stageScene.playerLife -= 1;
					if(stageScene.playerLife <= 0){
						stageScene.playerLife = 0;
					}
					stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				}
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "buy" );
			}else{
				stageScene.eventText.text = "トラップマス(Lv1)\nコインを落としてしまい、-" + eventNum.ToString() + "コイン";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv1\nTrap. -" + eventNum.ToString() + " coin";
				}
				// Coins are floored at 0; with 2 coins and eventNum 5 the result is 0.
				stageScene.nowCoinNum -= eventNum;
				if(stageScene.nowCoinNum <= 0){
					stageScene.nowCoinNum = 0;
				}
				stageScene.getCoinText.text = stageScene.nowCoinNum.ToString();
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "trap" );
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint011", typeof(Sprite)) as Sprite;
			break;
		case 9:
			//武器ランクダウンますだね
			if(stageScene.skillTrapLv >= 1 ){
				//罠無効知識Lv1
				stageScene.eventText.text = "トラップマス(Lv1)\nスキルで回避成功";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv1\nSkill Effect!";
				}
				if(stageScene.skillTrapLv == 2){
					stageScene.playerLife -= 1;
					if(stageScene.playerLife <= 0){
						stageScene.playerLife = 0;
					}
					stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				}
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "buy" );
			}else{
				// The level drops by one but never below 1; level 3 becomes 2 and loads
				// "SkillIcon/weapon002", and level 1 stays 1.
				int tmpWepLv = stageScene.myWeaponLv;
				tmpWepLv -= 1;
				if(tmpWepLv <= 1){
					tmpWepLv = 1;
				}
				stageScene.myWeaponLv = tmpWepLv;
				stageScene.eventText.text = "トラップマス(Lv1)\n武器Lvダウン!";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv1\nWeaponLv Down";
				}
				string iconName = "SkillIcon/weapon00" + tmpWepLv.ToString();
				stageScene.weaponButtonImage.sprite = Resources.Load(iconName, typeof(Sprite)) as Sprite;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "trap" );
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint012", typeof(Sprite)) as Sprite;
			break;
		case 10:
			//宝箱マスだね
			stageScene.eventText.text = "宝箱マス\n" + eventNum.ToString() + "コインゲット!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Rare Box\n" + eventNum.ToString() + "Coin!";
			}
			// Treasure coins get no coin-skill bonus, unlike case 1, but share the same cap.
			stageScene.nowCoinNum += eventNum;
			//コインの所持上限
			if(stageScene.nowCoinNum >= MasterData.maxCoinStoneNum){
				stageScene.nowCoinNum = MasterData.maxCoinStoneNum;
			}
			stageScene.getCoinText.text = stageScene.nowCoinNum.ToString();
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint002", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getcoin" );
			break;
		case 11:
			//宝箱マスだね
			stageScene.eventText.text = "宝箱マス\nHP" + eventNum.ToString() + "回復!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Rare Box\nHP" + eventNum.ToString() + " UP!";
			}
			// Same healing rule as case 6, shown with the treasure-box sprite.
			stageScene.playerLife += eventNum;
			//回復アップスキルの効果
			if(stageScene.bSkillLifeEffectUp == true){
				stageScene.playerLife += 1;
			}
			if(stageScene.playerLife > stageScene.playerDefaultLife){
				stageScene.playerLife = stageScene.playerDefaultLife;
			}
			stageScene.playerLifeText.text = stageScene.playerLife.ToString();
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint002", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getlife" );
			break;
		case 12:
			//特殊バトルますだよ
			stageScene.battleNo = eventNum;
			stageScene.eventText.text = "バトルマス\nダイスバトル!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Battle Event\nDice Battle!";
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint013", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "battle" );
			break;
		case 13:
			//エキスパートダメージマスだね
			if(stageScene.skillTrapLv >= 2 ){
				//罠無効知識Lv2
				stageScene.eventText.text = "トラップマス(Lv2)\nスキルで回避成功";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv2\nSkill Effect!";
				}
				stageScene.playerLife -= 1;
				if(stageScene.playerLife <= 0){
					stageScene.playerLife = 0;
				}
				stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "buy" );
			}else{
				stageScene.eventText.text = "トラップマス(Lv2)\n針トラップ!" + eventNum.ToString() + "ダメージ!";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv2\nTrap. " + eventNum.ToString() + " damage!";
				}
				stageScene.playerLife -= eventNum;
				if(stageScene.playerLife <= 0){
					stageScene.playerLife = 0;
				}
				stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "trap" );
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint014", typeof(Sprite)) as Sprite;
			break;
		case 14:
			//宿屋マスだね
			stageScene.eventText.text = "宿屋マス\nHP全回復!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "INN\nHPMAX!";
			}
			// Sets life straight to the maximum; eventNum is ignored.
			stageScene.playerLife = stageScene.playerDefaultLife;
			stageScene.playerLifeText.text = stageScene.playerLife.ToString();
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint015", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getlife" );
			break;
		case 15:
			//コインダメージマスだね
			if(stageScene.skillTrapLv >= 2 ){
				//罠無効知識Lv2
				stageScene.eventText.text = "トラップマス(Lv2)\nスキルで回避成功";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv2\nSkill Effect!";
				}
				stageScene.playerLife -= 1;
				if(stageScene.playerLife <= 0){
					stageScene.playerLife = 0;
				}
				stageScene.playerLifeText.text = stageScene.playerLife.ToString();
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "buy" );
			}else{
				stageScene.eventText.text = "トラップマス(Lv2)\nコインを全て没収";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "TrapLv2\nTrap. nothing coin!";
				}
				stageScene.nowCoinNum = 0;
				stageScene.getCoinText.text = stageScene.nowCoinNum.ToString();
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "trap" );
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint016", typeof(Sprite)) as Sprite;
			break;
		case 16:
			//宝箱バトルマスだね
			stageScene.battleNo = eventNum;
			stageScene.eventText.text = "宝箱マス\n中身はモンスターだった!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Rare Box?\nMonster!";
			}
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint002", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "battle" );
			break;
		case 17:
			//宝箱マスだね
			stageScene.eventText.text = "宝箱マス\n" + eventNum.ToString() + "魔石ゲット!";
			if(MasterData.getLocalizeJP() == false){
				stageScene.eventText.text = "Rare Box\n" + eventNum.ToString() + " Stone!";
			}
			// Stones use the same maxCoinStoneNum limit as coins.
			stageScene.nowStoneNum += eventNum;
			//魔石の所持上限
			if(stageScene.nowStoneNum >= MasterData.maxCoinStoneNum){
				stageScene.nowStoneNum = MasterData.maxCoinStoneNum;
			}
			stageScene.getStoneText.text = stageScene.nowStoneNum.ToString();
			stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint002", typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getcoin" );
			break;
		case 18:
			//アンロック宝箱マスだね
			if(stageScene.bSkillUnLockKey == true){
				//カギ開けスキルの効果
				stageScene.eventText.text = "宝箱マス\n" + eventNum.ToString() + "魔石ゲット!";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "Rare Box\n" + eventNum.ToString() + " Stone!";
				}
				stageScene.nowStoneNum += eventNum;
				//魔石の所持上限
				if(stageScene.nowStoneNum >= MasterData.maxCoinStoneNum){
					stageScene.nowStoneNum = MasterData.maxCoinStoneNum;
				}
				stageScene.getStoneText.text = stageScene.nowStoneNum.ToString();
				stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint002", typeof(Sprite)) as Sprite;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "getcoin" );
			}else{
				stageScene.eventText.text = "宝箱マス\nカギがかかっている";
				if(MasterData.getLocalizeJP() == false){
					stageScene.eventText.text = "Rare Box\nLock!";
				}
				stageScene.eventImage.sprite = Resources.Load("BoardPoint/boardpoint002", typeof(Sprite)) as Sprite;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE( "trap" );
			}
			break;
		}
	}
}
