/*
 * Runs one stage of a dice board game. Awake loads the saved skills and lists and places the stage
 * prefab; Start resets every per-stage value and wires up the UI. After that, player input drives
 * a loop: diceRoll leads through diceJumpEnd and diceRollEnd to set diceNum, and playerJump and
 * playerJumpEnd then hop the player one board key at a time until the steps run out or a goal or
 * branch tile stops them. The stop tile opens an event, a branch choice or the clear screen, and
 * event results can lead on to a battle or the blacksmith. The flags isUserWait, isShowWindow,
 * isSubWindow, isMapCheckMode and isFade act as shared gates that keep button handlers from
 * overlapping. The stage-end methods write progress, lists and achievements back into the shared
 * save data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StageScene : MonoBehaviour
{
	#region OBJECT

	//ダイスフィールドの親オブジェクト
	public GameObject diceFieldParent = null;
	//プレイヤーオブジェクト
	public GameObject playerObject = null;
	//カメラ用のプレイヤー追尾ダミーオブジェクト
	public GameObject cameraMoveObject = null;
	//プレイヤーの立ち絵
	public Sprite playerBasicSprite = null;
	//プレイヤーの勝利立ち絵
	public Sprite playerWinSprite = null;
	//プレイヤーの敗北立ち絵
	public Sprite playerLoseSprite = null;

	//サイコロ移動用のオブジェクト
	public GameObject dice = null;
	//ダイスナンバー用の画像オブジェクト
	public GameObject diceNumPanel = null;
	//ダイスナンバーテキスト
	public Text diceNumValueText = null;

	//背景画像
	public Image backgroundImage = null;

	//マップボタン
	public GameObject mapButton = null;

	//ステージテキスト
	public Text stageText = null;
	//ステータステキスト
	public Text stageLvText = null;
	//HPテキスト
	public Text playerLifeText = null;
	//獲得コインテキスト
	public Text getCoinText = null;
	//獲得レアコインテキスト
	public Text getStoneText = null;
	//イベントテキスト
	public Text eventText = null;
	//イベントに応じたクイズの画像
	public Image eventImage = null;

	//ゲーム開始ロゴパネル
	public GameObject gameStartPanel = null;
	//ステータス確認画面のパネル
	public GameObject statusCheckPanel = null;
	//ステータス詳細画面のパネル
	public GameObject statusDetailPanel = null;
	//マップ確認画面のパネル
	public GameObject mapCheckPanel = null;
	//分岐選択パネル
	public GameObject branchSelectPanel = null;
	//鍛冶屋パネル
	public GameObject blackSmithPanel = null;
	//ステージクリアーパネル
	public GameObject stageClearPanel = null;
	//ゲームオーバーパネル
	public GameObject gameOverPanel = null;

	//分岐上ボタン
	public GameObject branchUpButton = null;
	//分岐下ボタン
	public GameObject branchDownButton = null;
	//分岐右ボタン
	public GameObject branchRightButton = null;

	//スキルボタン２
	public GameObject statusSkillButton2 = null;
	//スキルボタン３
	public GameObject statusSkillButton3 = null;
	//スキルボタンイメージ１
	public Image skillButtonImage1 = null;
	//スキルボタンイメージ２
	public Image skillButtonImage2 = null;
	//スキルボタンイメージ３
	public Image skillButtonImage3 = null;
	//武器ボタンイメージ
	public Image weaponButtonImage = null;

	//ステータス詳細テキスト
	public Text statusMapText = null;
	//ステータス詳細Lvテキスト
	public Text statusMapLvText = null;

	//イベントパネル
	public GameObject eventPanel = null;
	//イベントウインドウ
	public GameObject eventWindow = null;
	//イベントウインドウアニメーター
	private Animator eventWindowAnimator = null;
	//鍛冶屋スクリプト
	private BlackSmithScript blackSmithScript = null;
	//鍛冶屋ウインドウ
	public GameObject blackSmithWindow = null;
	//鍛冶屋ウインドウアニメーター
	private Animator blackSmithAnimator = null;

	//バトルパネル
	public GameObject battlePanel = null;
	//バトルウインドウ
	public GameObject battleWindow = null;
	//勇者画像
	public Image battleHeroImage = null;
	//モンスター画像
	public Image monImage = null;
	//ダイス1
	public GameObject battleDice1 = null;
	//ダイス2
	public GameObject battleDice2 = null;
	//ダイス1吹き出し
	public GameObject battleBalloon1 = null;
	//ダイス2吹き出し
	public GameObject battleBalloon2 = null;
	//ダイス1吹き出しテキスト
	public Text battleBalloonText1 = null;
	//ダイス2吹き出しテキスト
	public Text battleBalloonText2 = null;
	//ダイス1基本パワーテキスト
	public Text battleDicePower1 = null;
	//ダイス2基本パワーテキスト
	public Text battleDicePower2 = null;
	//バトルメッセージ
	public Text battleWindowMessage = null;
	//バトル結果
	public GameObject battleOkButton = null;
	//ダイス移動用のオブジェクト
	private RectTransform battleDiceRect1 = null;
	/// <summary>
	/// Start position of the hero's battle die, captured in Start so showBattle can put the die
	/// back before each fight.
	/// </summary>
	private Vector3 battleDicePosition1;
	private RectTransform battleDiceRect2 = null;
	/// <summary>
	/// Start position of the monster's battle die, restored the same way as the hero's before each
	/// fight.
	/// </summary>
	private Vector3 battleDicePosition2;
	//モンスターアニメーター
	private Animator monAnimator = null;
	//バトルウインドウアニメーター
	private Animator battleWindowAnimator = null;
	//ダイス1アニメーター
	private Animator battleDiceAnimator1 = null;
	//ダイス2アニメーター
	private Animator battleDiceAnimator2 = null;

	/// <summary>
	/// Hero's fixed battle bonus. showBattle rebuilds it from zero through
	/// playerBasicDicePowerUpdate, and heroDiceJumpEnd adds it to each 1–6 roll.
	/// </summary>
	private int battleBasicDicePower1 = 0;
	/// <summary>
	/// Monster's fixed battle bonus, taken from MasterData for the current battleNo and added to
	/// its roll in monsterDiceJumpEnd.
	/// </summary>
	private int battleBasicDicePower2 = 0;

	//ステージクリアー画面OKボタン
	public Image stageClearOkButton = null;
	//ステージクリアー画面RETRYボタン
	public GameObject stageClearRetryButton = null;
	//ステージクリアー画面のコインテキスト
	public Text stageClearCoinText = null;
	//ステージクリアー画面のレアコインテキスト
	public Text stageClearStoneText = null;
	/// <summary>
	/// RectTransforms of the clear-screen coin and stone counters, fetched in Start and animated by
	/// stageClearEffect.
	/// </summary>
	private RectTransform stageClearCoinTextRect = null;
	private RectTransform stageClearStoneTextRect = null;

	//ステージクリアー画面のボタンパネル
	public GameObject stageClearButtonPanel = null;
	//実績獲得画像
	public GameObject stageClearAchieveImage = null;
	//シェアボタン
	public GameObject stageClearShareButton = null;
	//ジャストゴールテキスト
	public Text stageClearJustText = null;
	//実績獲得テキスト
	public Text stageClearAchieveText = null;
	//ムービー広告ボタン
	public GameObject stageClearMovieAdButton = null;
	//ムービー広告画像
	private Image stageClearMovieImage = null;

	//リトライ
	public GameObject retryButton = null;

	//汎用終了確認ボタン
	public GameObject quitPanel = null;
	//汎用終了確認ウィンドウ
	public GameObject quitWindow = null;
	//汎用終了確認ウィンドウアニメーター
	private Animator quitWindowAnimator = null;

	//遊び方ウインドウ
	public GameObject helpWindowPanel = null;
	//遊び方タイトルテキスト
	public Text helpTitleText = null;
	//チュートリアル１
	public GameObject helpPanel1 = null;
	//チュートリアル２
	public GameObject helpPanel2 = null;
	//チュートリアル３
	public GameObject helpPanel3 = null;
	//チュートリアル４
	public GameObject helpPanel4 = null;
	//チュートリアル左ボタン
	public GameObject helpLeftButton = null;
	//チュートリアル右ボタン
	public GameObject helpRightButton = null;

	//ムービー広告ウインドウ
	public GameObject movieAdWindowPanel = null;
	//ムービータイトルテキスト２
	public Text movieTitleText2 = null;

	//ステータス詳細画像
	public Image statusDetailImage = null;
	//ステータス詳細名前テキスト
	public Text statusDetailName = null;
	//ステータス詳細テキスト
	public Text statusDetailText = null;

	#endregion

	#region VARIABLE

	//カメラスクリプト
	private CameraScript cameraScript = null;

	//サイコロ移動用のオブジェクト
	private RectTransform diceRect = null;
	/// <summary>
	/// Die start position captured in Start. diceRoll snaps the die back here before every roll, so
	/// both jumps always begin from the same spot.
	/// </summary>
	private Vector3 dicePosition;
	//サイコロアニメーター
	private Animator diceAnimator = null;
	/// <summary>
	/// Target X of the die's first jump. Nothing assigns it, so it keeps the default 0, while the
	/// second jump lands at X 180; both jumps land at anchored Y 580.
	/// </summary>
	private float diceEndPosX;
	private float diceEndPosY = 580f;
	private float diceEndPosX2 = 180f;
	private float diceEndPosY2 = 580f;
	//ジャンプ時の高さ
	private float diceJumpY = 640f;
	/// <summary>
	/// Heights of the first and second die hops (640 and 600), passed to DOJumpAnchorPos in
	/// diceRoll.
	/// </summary>
	private float diceJumpY2 = 600f;
	//プレイヤージャンプ時の高さオフセット
	private float jumpOffset = 0.3f;

	//イベントマネージャー
	private EventManager eventManager = null;
	//フィールドマネージャー
	private FieldManager fieldManager = null;

	//ダイスフィールドナンバーからのステージ番号取得
	[SerializeField]
	private int stageNo = 1;
	//ダイスフィールドナンバーからのステージタイプ取得
	[SerializeField]
	private int stageLv = 1;
	//サバイバルで持ち帰ったプレイヤーのHP値
	private int survivalPlayerHp = 1;

	//フェードイン・フェードアウト中かどうかをチェック
	private bool isFade = false;
	//チュートリアル中かどうか
	private bool isTutorial = false;
	//ユーザー待機中かどうか
	private bool isUserWait = false;
	//強制ウインドウ表示中かどうか
	private bool isShowWindow = false;
	//各ボタンウインドウサブ表示中かどうか
	private bool isSubWindow = false;
	//マップ確認中かどうか
	private bool isMapCheckMode = false;
	//戦闘開始中かどうか
	private bool isBattle = false;
	//自動戦闘中か
	private bool isAutoBattle = false;
	//ゴールに着いたかどうか
	private bool isGoal = false;
	//ジャストゴールに着いたかどうか
	private bool isJustGoal = false;
	//分岐に着いたかどうか
	private bool isBranch = false;

	//チュートリアルのダイス進行数
	private int tutorialStepNum = 1;
	//チュートリアルの最大進行数
	private int maxTutorialStepNum = 4;

	//プレイヤーの最小ライフ
	private int playerDefaultLifeMin = 3;
	//プレイヤーのデフォルトライフ
	public int playerDefaultLife = 3;
	//サイコロの移動回数
	private int diceNum = 0;

	//プレイヤーライフ
	public int playerLife = 0;
	//獲得コイン数
	public int nowCoinNum = 0;
	//獲得レアコイン数
	public int nowStoneNum = 0;

	//チェックイベント番号
	private int checkEventNo = 0;
	//チェックイベント番手のチェック値
	private int checkEventNum = 0;

	//モンスターバトル番号
	public int battleNo = 0;
	/// <summary>
	/// Monster display name, fetched once in showBattle and reused by the battle messages in
	/// diceBattleStart.
	/// </summary>
	private string battleMonsterName = string.Empty;
	//最大ダイスパワー
	private int maxDicePower = 99;
	//バトルのダイス値１
	private int battleDiceNum1 = 0;
	//バトルのダイス値２
	private int battleDiceNum2 = 0;
	//自身の獲得スキルレベル
	private int mySkillLv = 1;
	//自身の武器レベル
	public int myWeaponLv = 1;
	//最大武器レベル
	private int maxWeaponLv = 5;

	//分岐の上チェック値
	private int checkBranchUp = 0;
	//分岐の下チェック値
	private int checkBranchDown = 0;
	//分岐の右チェック値
	private int checkBranchRight = 0;
	//ステージルート番号
	public int stageRootNo = 0;

	//ボードインデックス
	private int boardIndex = 0;
	//ボード用の地面位置チェック用の値
	private float boardHeight = 0.0f;
	//ボード用の地面位置チェック初期化
	private bool boardHeightInit = false;

	//セットイベントによる移動中かどうか
	public bool isEventMoveReturn = false;
	//セットイベントによる移動の歩数
	public int eventMoveNum = 0;

	//鍛冶屋動作中かどうか
	public bool isBlackSmith = false;

	//強制JUMP時の高さを取得
	private float oldCameraPositionY = 0.0f;

	//装備中のスキルNo
	private int mySettingSkillNo1 = 0;
	//装備中のスキルNo
	private int mySettingSkillNo2 = 0;
	//装備中のスキルNo
	private int mySettingSkillNo3 = 0;
	//スキルボタンイメージの初期設定用
	private bool isSettingSkillNone1 = false;
	//スキルボタンイメージの初期設定用
	private bool isSettingSkillNone2 = false;
	//スキルボタンイメージの初期設定用
	private bool isSettingSkillNone3 = false;
	//狂戦士スキル発動中か
	private bool bSkillBerserker = false;
	//移動値+の獲得レベル
	private int skillMoveLv = 0;
	//トラップの獲得レベル
	public int skillTrapLv = 0;
	//戦闘での勝利後に回復の獲得レベルがあるか
	private bool bSkillBattleLife = false;
	//戦闘での勝利後にコイン獲得増加の獲得レベル
	private int skillBattleCoinLv = 0;
	//ライフ回復エフェクトアップのスキル発動中かどうか
	public bool bSkillLifeEffectUp = false;
	//コインエフェクトアップのスキル発動中かどうか
	public bool bSkillCoinEffectUp = false;
	//鍵開けスキル発動中かどうか
	public bool bSkillUnLockKey = false;
	//高まる緊張感スキル発動中かどうか
	private bool bSkillHighTension = false;
	/*高まる緊張感用の値 1*/
	private int highTensionValue = 0;
	//コイン獲得でライフ回復
	public bool bSkillCoinLife = false;

	#region LIST

	//チュートリアル表示済みのリスト
	private List<int> tutorialList = null;
	//倒したモンスターリスト
	private List<int> monsterList = null;
	//ステージからのジャストゴールリスト
	private List<int> myJustGoalNormalList = null;
	//ステージからのジャストゴールリストHARDモード
	private List<int> myJustGoalHardList = null;

	#endregion

	//ステージスタート時の広告を表示するかどうか
	private bool isShowAd = false;

	#endregion

	#region SINGLETON

	#endregion

	#region INITIALIZE
	/// <summary>
	/// Runs before Start, so the stage number, level and equipped skill numbers set here are ready
	/// when Start derives life, weapon level and skill icons from them. It also places the board
	/// prefab under diceFieldParent and caches the blacksmith component found by tag.
	/// </summary>
	private void Awake()
	{
		//サバイバルモードか
		if (MasterData.isSurvival) {
			//ダイスフィールドの設定ユニットのランダム取得 1-15
			stageNo = UnityEngine.Random.Range(1, 16);
			// Survival always plays level 2 of a random stage. Random.Range with int bounds
			// excludes the upper bound, so stageNo is 1 to 15.
			stageLv = 2;
		}
		else {
			//選択したステージNoと難易度をセット
			stageNo = MasterData.selectStageNo;
			stageLv = MasterData.selectLv;
		}

		//セーブデータロード
		if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
			// The same save object is read here and, in several later methods, changed and written
			// back to the AppSave file.
			SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			mySkillLv = _saveData.settingSkillLv;
			mySettingSkillNo1 = _saveData.settingSkillNo1;
			mySettingSkillNo2 = _saveData.settingSkillNo2;
			mySettingSkillNo3 = _saveData.settingSkillNo3;

			//サバイバルモード
			if (MasterData.isSurvival) {
				 //サバイバルのHP回復値
				survivalPlayerHp = _saveData.survivalPlayerHp;
			}

			//モンスターの倒した値
			if (_saveData.monsterList.Length >= 1) {
				// Each stored list is a serialized string. An empty string means nothing has been
				// stored yet, so a fresh empty list is used instead of deserializing.
				monsterList = ListSerialize.Deserialize<List<int>>(_saveData.monsterList);
			}
			else {
				monsterList = new List<int>();
			}

			//ジャストゴールのステージ
			if (_saveData.justGoalNormalList.Length >= 1) {
				myJustGoalNormalList = ListSerialize.Deserialize<List<int>>(_saveData.justGoalNormalList);
			}
			else {
				myJustGoalNormalList = new List<int>();
			}
			//ジャストゴールのステージ HARDモード
			if (_saveData.justGoalHardList.Length >= 1) {
				myJustGoalHardList = ListSerialize.Deserialize<List<int>>(_saveData.justGoalHardList);
			}
			else {
				myJustGoalHardList = new List<int>();
			}

			//チュートリアル用の値
			if (_saveData.tutorialList.Length >= 1) {
				tutorialList = ListSerialize.Deserialize<List<int>>(_saveData.tutorialList);
			}
			else {
				tutorialList = new List<int>();
			}
			// Tutorial id 2 marks this screen's help as already seen. The first time it is
			// missing, isTutorial is set and the id is saved at once, so the help opens by itself
			// only on the first visit.
			if (tutorialList != null) {
				int _tutorialNo = 2;
				if (!tutorialList.Contains(_tutorialNo)) {
					isTutorial = true;
					tutorialList.Add(_tutorialNo);
					_saveData.tutorialList = ListSerialize.Serialize(tutorialList);
					FileController.Save<SaveData>("AppSave", _saveData);
				}
			}
		}
		else {
			// Without save data the tutorial check above never runs, so isTutorial stays false and
			// the help does not open automatically.
			monsterList = new List<int>();
			myJustGoalNormalList = new List<int>();
			myJustGoalHardList = new List<int>();
		}

		//ダイスフィールドオブジェクトをロードしてシーンに設置
		string _diceFieldString = "Stages/DiceField" + stageNo.ToString () + "_" + stageLv.ToString ();
		// The prefab path is built from stage and level; for example, stage 7 on level 2 loads
		// Stages/DiceField7_2 from Resources. Passing false to SetParent keeps the prefab's local
		// layout under the parent.
		GameObject _diceFieldAsset = Resources.Load(_diceFieldString, typeof(GameObject)) as GameObject;
		GameObject _diceField = (GameObject)Instantiate (_diceFieldAsset);
		_diceField.transform.SetParent (diceFieldParent.transform, false);

		//鍛冶屋情報を取得
		GameObject _blackSmith = GameObject.FindGameObjectWithTag ("BlackSmith");
		blackSmithScript = _blackSmith.GetComponent<BlackSmithScript> ();
	}

	// Use this for initialization
	void Start () {
		// Every per-stage flag is reset here. isUserWait starts true, so no gated button works
		// until hideGameStartLogo clears it after the start logo.
		isFade = false;
		isUserWait = true;
		isShowWindow = false;
		isSubWindow = false;
		isMapCheckMode = false;
		isBattle = false;
		isAutoBattle = false;
		isGoal = false;
		isJustGoal = false;
		isBranch = false;

		isEventMoveReturn = false;
		boardHeightInit = false;
		//装備中スキルのスキルボタンイメージ
		isSettingSkillNone1 = false;
		isSettingSkillNone2 = false;
		isSettingSkillNone3 = false;

		// Skill effects are cleared before startSkillCheck because skillMoveLv and
		// skillBattleCoinLv are built with += and would otherwise add to older values.
		bSkillBerserker = false;
		skillMoveLv = 0;
		skillTrapLv = 0;
		bSkillBattleLife = false;
		skillBattleCoinLv = 0;
		bSkillLifeEffectUp = false;
		bSkillCoinEffectUp = false;
		bSkillUnLockKey = false;
		bSkillHighTension = false;
		highTensionValue = 0;
		bSkillCoinLife = false;
		//ゲーム開始時のスキルチェック
		startSkillCheck();
		//プレイヤーライフ計算
		playerLifeCalculate();

		//説明チュートリアル用値
		tutorialStepNum = 1;

		//走れる数
		diceNum = 0;

		//イベント移動用値
		eventMoveNum = 0;
		//ステージルート値
		stageRootNo = 0;

		//コイン獲得数
		nowCoinNum = 0;
		//レアコイン獲得数
		nowStoneNum = 0;

		//プレイヤーの残りライフ値にセット
		playerLifeText.text = playerLife.ToString();
		//獲得コイン値
		getCoinText.text = nowCoinNum.ToString();
		//獲得レアコイン値
		getStoneText.text = nowStoneNum.ToString();

		//イベントチェック用の番号初期化
		checkEventNo = 0;

		//ボードインデックスを初期化
		boardIndex = 0;

		//コインテキストの情報をセット
		stageClearCoinTextRect = stageClearCoinText.GetComponent<RectTransform> ();
		stageClearStoneTextRect = stageClearStoneText.GetComponent<RectTransform> ();

		//ムービー広告ボタンの画像を取得
		stageClearMovieImage = stageClearMovieAdButton.GetComponent<Image> ();

		//ゲーム開始ロゴ表示
		gameStartPanel.SetActive (true);
		//ダイスナンバーパネルOFF
		diceNumPanel.SetActive (false);
		//ステータスチェックパネルOFF
		statusCheckPanel.SetActive (false);
		//ステータス詳細パネルOFF
		statusDetailPanel.SetActive (false);
		//マップチェックパネルOFF
		mapCheckPanel.SetActive (false);
		//分岐パネルOFF
		branchSelectPanel.SetActive (false);
		//ステージクリアパネルOFF
		stageClearPanel.SetActive (false);
		//ステージクリア実績画像OFF
		stageClearAchieveImage.SetActive (false);
		stageClearAchieveText.text = string.Empty;
		//ステージクリア動画広告ボタンOFF
		stageClearMovieAdButton.SetActive (false);
		//ステージクリアボタンパネルOFF
		stageClearButtonPanel.SetActive (false);
		//ゲームオーバーパネルOFF
		gameOverPanel.SetActive (false);
		//遊び方パネルOFF
		helpWindowPanel.SetActive (false);
		//動画広告ウインドウOFF
		movieAdWindowPanel.SetActive (false);

		//イベントパネルOFF
		eventPanel.SetActive (false);
		//イベントウインドウアニメーター
		eventWindowAnimator = eventWindow.GetComponent<Animator> ();
		//鍛冶屋ウインドウパネルOFF
		blackSmithPanel.SetActive (false);
		//鍛冶屋ウインドウアニメーター
		blackSmithAnimator = blackSmithWindow.GetComponent<Animator> ();

		//バトルパネルOFF
		battlePanel.SetActive (false);
		//モンスターアニメーター
		monAnimator = monImage.GetComponent<Animator> ();
		//バトルウインドウアニメーター
		battleWindowAnimator = battleWindow.GetComponent<Animator> (); 

		//終了確認パネルOFF
		quitPanel.SetActive (false);
		//終了確認ウインドウアニメーター
		quitWindowAnimator = quitWindow.GetComponent<Animator> ();

		//カメラスクリプトを取得
		cameraScript = Camera.main.GetComponent<CameraScript> ();
		//カメラスクリプトをFalseで初期化
		cameraScript.isMapCheck = false;

		//ダイスアニメーター情報取得
		diceAnimator = dice.GetComponent<Animator> ();
		//ダイス移動用のオブジェクト
		diceRect = dice.GetComponent<RectTransform> ();
		//サイコロの移動用の初期化し値保持
		dicePosition = diceRect.localPosition;
		//ダイス非表示
		dice.SetActive (false);

		//ダイス移動用アニメーター情報取得
		battleDiceAnimator1 = battleDice1.GetComponent<Animator> ();
		battleDiceAnimator2 = battleDice2.GetComponent<Animator> ();
		//ダイス移動用のオブジェクト
		battleDiceRect1 = battleDice1.GetComponent<RectTransform> ();
		battleDiceRect2 = battleDice2.GetComponent<RectTransform> ();
		//ダイスの移動用の初期化し値保持
		battleDicePosition1 = battleDiceRect1.localPosition;
		// The battle dice start positions are captured before the dice are hidden, so showBattle
		// can reset them for each fight.
		battleDicePosition2 = battleDiceRect2.localPosition;
		//ダイス１・２共に非表示
		battleDice1.SetActive (false);
		battleDice2.SetActive (false);

		//自身のスキルを更新
		mySkillUpdate ();
		//自身の武器を更新
		myWeaponUpdate ();

		//ステージタイルセット設定
		int _stageTileNo = MasterData.getStageTileNo(stageNo);
		// The tile sprite path is maptile00 plus the tile number from MasterData; for example,
		// tile 3 gives MapTile/maptile003.
		string _tileString = "MapTile/maptile00" + _stageTileNo.ToString();
		Sprite _tileSprite = Resources.Load(_tileString, typeof(Sprite)) as Sprite;
		backgroundImage.sprite = _tileSprite;

		//イベントマネージャー取得
		eventManager = GameObject.FindGameObjectWithTag("EventManager").GetComponent<EventManager>();
		//フィールドマネージャー取得
		fieldManager = GameObject.FindGameObjectWithTag("FieldManager").GetComponent<FieldManager>();

		//ステージ２ならマップボタンを消す
		if (stageLv == 2) {
			// On level 2 (hard, and every survival stage) the map button is hidden, so map check
			// cannot be opened from it.
			mapButton.SetActive (false);
		}

		//ステージ表記をセット
		statusMapText.text = MasterData.getStageName(stageNo);
		//サバイバルモードか
		if (MasterData.isSurvival) {
			stageText.text = MasterData.getStageName(stageNo);
			// Survival labels show the current run count in both the level text and the status
			// window. When getLocalizeJP returns false, the English text replaces the Japanese.
			stageLvText.text = "サバイバル" + MasterData.survivalNum.ToString();
			if (!MasterData.getLocalizeJP()) {
				stageLvText.text = "Survival" + MasterData.survivalNum.ToString();
			}
			statusMapLvText.text = "サバイバル" + MasterData.survivalNum.ToString();
			if (!MasterData.getLocalizeJP()) {
				statusMapLvText.text = "Survival" + MasterData.survivalNum.ToString();
			}
		} else {
			//難易度表記セット
			stageText.text = MasterData.getStageName(stageNo);
			// Level 1 is labelled Normal and any other level Hard, in Japanese or English.
			if (stageLv == 1) {
				stageLvText.text = "ノーマル";
				if (!MasterData.getLocalizeJP()) {
					stageLvText.text = "Normal";
				}
				statusMapLvText.text = "ノーマル";
				if (!MasterData.getLocalizeJP()) {
					statusMapLvText.text = "Normal";
				}
			}
			else {
				stageLvText.text = "オニ";
				if (!MasterData.getLocalizeJP()) {
					stageLvText.text = "Hard";
				}
				statusMapLvText.text = "オニ";
				if (!MasterData.getLocalizeJP()) {
					statusMapLvText.text = "Hard";
				}
			}
		}

		//ゲームスタートロゴ表示後にプレイヤーをクリアゲートへ移動
		Invoke("gameStartLogo", 0.6f);

		//BGM読み込み
		loadStageBgm ();

		//広告を表示するために抽選
		int _getShowAdNum = UnityEngine.Random.Range(1, 11);
		//2以下なら広告リクエスト
		if (_getShowAdNum == 1 || _getShowAdNum == 2) {
			// Random.Range(1, 11) yields 1–10, so values 1 and 2 give a 20% chance to request an
			// interstitial now. It is shown later, at game over or after the clear effect.
			isShowAd = true;
			SingletonMonoBehaviour<AdManager>.Instance.RequestInterstitial();
		}
		else {
			isShowAd = false;
		}
	}

	// Update is called once per frame
	void Update () {

	}

	#endregion

	#region STAGE_FUNCTION

	//すごろく開始
	public void diceRoll()
	{
		// Rolling needs an idle player, map check closed and no window open. Per-turn event,
		// battle and branch state is cleared first so values from the previous stop cannot fire
		// again. isUserWait then blocks the other gated buttons until the move ends.
		if (!isUserWait) {
			if (!isMapCheckMode) {
				if (!isShowWindow) {

					//イベント用の走行数を初期化
					eventMoveNum = 0;

					highTensionValue = 0;

					//バトル値初期化
					battleNo = 0;
					isBattle = false;
					isAutoBattle = false;

					isEventMoveReturn = false;
					isBlackSmith = false;

					isBranch = false;
					checkBranchUp = 0;
					checkBranchDown = 0;
					checkBranchRight = 0;

					isUserWait = true;
					//ダイスオブジェクト表示
					dice.SetActive (true);

					//ダイスの値を初期化
					diceAnimator.SetInteger ("DiceResult", 0);
					//ダイスオブジェクトを初期化位置へ移動
					diceRect.localPosition = dicePosition;
					//飛び跳ねて回転する２度移動ジャンプのダイス
					Vector2 _dicePos = new Vector2 (diceEndPosX, diceEndPosY);
					Vector2 _dicePos2 = new Vector2 (diceEndPosX2, diceEndPosY2);
					// The sequence plays the roll sound and makes two linear jumps of 0.7 s and
					// 0.5 s. diceJumpEnd draws the result at landing, a 0.5 s pause keeps the face
					// visible, and then control passes to diceRollEnd.
					Sequence	diceSequence = DOTween.Sequence();
					diceSequence.AppendCallback(delegate(){ diceJumpStart(); });
					diceSequence.Append(diceRect.DOJumpAnchorPos(_dicePos , diceJumpY , 1, 0.7f).SetEase(Ease.Linear));
					diceSequence.Append(diceRect.DOJumpAnchorPos(_dicePos2 , diceJumpY2 , 1, 0.5f).SetEase(Ease.Linear));
					diceSequence.AppendCallback(delegate(){ diceJumpEnd(); });
					diceSequence.AppendInterval(0.5f);
					//ジャンプ終了後にプレイヤー歩行処理へ移行
					diceSequence.OnComplete(diceRollEnd);
				}
			}
		}
	}

	//ステータスチェックボタン
	public void onStatusCheckButton()
	{
		// Opens the status window as the single modal window; onStatusCheckCancel clears
		// isShowWindow again.
		if (!isUserWait) {
			if (!isMapCheckMode) {
				if (!isShowWindow) {
					isShowWindow = true;
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
					//ステータス確認パネルを表示
					statusCheckPanel.SetActive(true);
				}
			}
		}
	}

	//ステータス詳細ウインドウ表示ボタン
	public void onStatusDetailButton(int no)
	{
		// The detail view needs the status window open and no detail already shown. Slots 1–3 show
		// skills and play an error sound when the slot is empty (the flag is set in
		// mySkillUpdate); 4 shows the weapon and is always allowed.
		if (isShowWindow) {
			if (!isSubWindow) {
				//スキル１
				if (no == 1) {
					//ロックされていなかったら
					if (!isSettingSkillNone1) {
						isSubWindow = true;
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
						//スキル詳細情報ロードして表示
						loadSkillDetail(no);
						//ステータス詳細確認画面を表示
						statusDetailPanel.SetActive(true);
					}
					else {
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
					}
				}
				//スキル２
				else if (no == 2) {
					//ロックされていなかったら
					if (!isSettingSkillNone2) {
						isSubWindow = true;
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
						//スキル詳細情報ロードして表示
						loadSkillDetail(no);
						//ステータス詳細確認画面を表示
						statusDetailPanel.SetActive(true);
					}
					else {
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
					}
				}
				//スキル３
				else if (no == 3) {
					//ロックされていなかったら
					if (!isSettingSkillNone3) {
						isSubWindow = true;
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
						loadSkillDetail(no);
						statusDetailPanel.SetActive(true);
					}
					else {
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
					}
				}
				//武器情報
				else if (no == 4) {
					isSubWindow = true;
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
					//武器詳細情報
					loadWeaponDetail();
					//ステータス詳細確認画面を表示
					statusDetailPanel.SetActive(true);
				}
			}
		}
	}

	//マップ確認ボタン
	public void onMapCheckButton()
	{
		//ユーザー待機中のみ
		if (!isUserWait) {
			//チェック済みで無い事
			if (!isMapCheckMode) {
				if (!isShowWindow) {
					//カメラスクリプトをTrueにしてカメラ移動
					isMapCheckMode = true;
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
					//カメラ移動前のYを取得
					oldCameraPositionY = Camera.main.transform.position.y;
					//カメラを移動
					cameraMoveObject.transform.position = new Vector3(playerObject.transform.position.x, playerObject.transform.position.y, 0f);
					// The follow dummy is placed on the player first, then isMapCheck hands camera
					// movement to the camera script. The Y saved above is restored in
					// onMapCheckCancel.
					cameraScript.isMapCheck = true;
					//マップ確認パネルを表示
					mapCheckPanel.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Opens the reward-video offer on the clear screen as the only open window.
	/// </summary>
	public void onStageClearMovieAdButton()
	{
		if (!isShowWindow) {
			isShowWindow = true;
			movieAdWindowPanel.SetActive(true);
		}
	}

	//ステージクリアのシェアボタン
	public void onStageClearShareButton()
	{
		// Runs as a coroutine because Share waits a second after requesting the screenshot.
		StartCoroutine(Share ());
	}

	//動画広告を見る
	public void onShowMovieButton()
	{
		if (isShowWindow) {
			// The offer closes and the video button hides only when a video can play; otherwise
			// the offer stays open. Both failure callbacks go to onWatchFailed.
			if (SingletonMonoBehaviour<MovieAdManager>.Instance.CanPlay()) {
				isShowWindow = false;
				movieAdWindowPanel.SetActive(false);

				stageClearMovieAdButton.SetActive(false);

				SingletonMonoBehaviour<MovieAdManager>.Instance.Play(onWatchFinished, onWatchFailed, onWatchFailed);
			}
		}
	}

	//動画広告ウインドウを閉じる
	public void onMovieWindowClose()
	{
		if (isShowWindow) {
			isShowWindow = false;
			movieAdWindowPanel.SetActive(false);
		}
	}

	//ステージクリアOKボタン
	public void onStageClearOkButton()
	{
		// isFade stops a second tap from starting another scene load. In survival the run counter
		// rises, capped at maxSurvivalClearNum, and StageScene reloads so Awake picks a new random
		// stage; otherwise the game returns to MainScene.
		if (!isFade) {
			isFade = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//サバイバルモードならクリアした値を+1する
			if (MasterData.isSurvival) {
				MasterData.survivalNum++;
				if (MasterData.survivalNum > MasterData.maxSurvivalClearNum) {
					MasterData.survivalNum = MasterData.maxSurvivalClearNum;
				}
				//和太鼓マジックのロード
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageScene", 0.7f);
			}
			else {
				//和太鼓マジックのロード
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("MainScene", 0.7f);
			}
		}
	}

	//ゲームオーバーOKボタン
	public void onGameOverOkButton()
	{
		if (!isFade) {
			isFade = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//和太鼓マジックのロード
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("MainScene", 0.7f);
		}
	}

	//リトライボタン
	public void onRetryButton()
	{
		// Retry reloads this scene, and Awake reads stageNo and stageLv again from the MasterData
		// selection.
		if (!isFade) {
			isFade = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			//和太鼓マジックのロード
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageScene", 0.7f);
		}
	}

	//セッティング画面へ戻るボタン
	public void onQuitButton()
	{
		// The quit confirmation needs an idle player and no other window; onQuitResultButton
		// handles the answer.
		if (!isUserWait) {
			if (!isShowWindow) {
				isShowWindow = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

				//終了確認パネルON
				quitPanel.SetActive(true);
				//終了確認ウインドウON
				quitWindowAnimator.SetBool ("isShow", true);
			}
		}
	}

	//遊び方ボタン
	public void onHelpButton()
	{
		// Help always reopens on page 1 with the left arrow hidden.
		if (!isUserWait) {
			if (!isShowWindow) {
				isShowWindow = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

				//チュートリアルステップ数初期化
				tutorialStepNum = 1;
				helpInfoUpdate();
				helpLeftButton.SetActive(false);
				helpRightButton.SetActive(true);

				//遊び方パネルON
				helpWindowPanel.SetActive(true);
			}
		}
	}

	//遊び方カーソルボタン
	public void onHelpCursorButton(int no)
	{
		//1押し
		if (no == 1) {
			// Button 1 goes back a page and button 2 goes forward. The page is clamped to
			// 1..maxTutorialStepNum (4), the arrow pointing past an end is hidden, and the
			// opposite arrow is shown again.
			tutorialStepNum--;
			if (tutorialStepNum <= 1) {
				tutorialStepNum = 1;
				helpLeftButton.SetActive(false);
			}
			helpRightButton.SetActive(true);
			helpInfoUpdate ();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		}
		//2押し
		else if (no == 2) {
			tutorialStepNum++;
			if (tutorialStepNum >= maxTutorialStepNum) {
				tutorialStepNum = maxTutorialStepNum;
				helpRightButton.SetActive(false);
			}
			helpLeftButton.SetActive(true);
			helpInfoUpdate ();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		}
	}

	//遊び方OKボタン
	public void onHelpOkButton()
	{
		if (isShowWindow) {
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//遊び方を非表示
			helpWindowPanel.SetActive(false);
		}
	}

	//ジャンプスタート
	void diceJumpStart()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("diceroll");
	}

	//ジャンプ着地
	void diceJumpEnd()
	{
		//歩数を抽選して行動値に加える
		int _diceNumResult = UnityEngine.Random.Range(1, 7);
		// The step count is the 1–6 face plus the move bonus from skills 15 and 16; for example, a
		// 4 with both equipped gives 4 + 1 + 2 = 7 steps. The animator shows only the raw face.
		diceNum = _diceNumResult + skillMoveLv;

		// With the tension skill only faces 1 and 6 are recorded. diceRollEnd applies them, and
		// diceRoll clears the value each turn.
		if (bSkillHighTension) {
			//1か6ならnum保持
			if (_diceNumResult == 1) {
				highTensionValue = 1;
			}
			else if (_diceNumResult == 6) {
				highTensionValue = 6;
			}
		}

		//歩数をダイスフォルダに伝える
		diceAnimator.SetInteger ("DiceResult", _diceNumResult);
	}

	//ダイス終了
	void diceRollEnd()
	{
		//ダイスをリセット
		diceAnimator.SetInteger ("DiceResult", 0);

		//高まる緊張感
		if (bSkillHighTension) {
			//1はダメージ
			if (highTensionValue == 1) {
				// Face 1 costs one life, floored at 0, and face 6 heals one, capped at
				// playerDefaultLife.
				playerLife--;
				if (playerLife <= 0) {
					playerLife = 0;
				}
				playerLifeText.text = playerLife.ToString();
			}
			//6は回復
			else if (highTensionValue == 6) {
				playerLife++;
				if (playerLife >= playerDefaultLife) {
					playerLife = playerDefaultLife;
				}
				playerLifeText.text = playerLife.ToString();
			}
		}

		//ダイスオブジェクトを隠す
		dice.SetActive (false);
		//行動での移動歩数をダイスナンバー表記
		diceNumValueText.text = diceNum.ToString();
		//ダイスナンバーパネル表示
		diceNumPanel.SetActive (true);

		//プレイヤー移動開始
		playerJump();
	}

	//プレイヤー移動
	private void playerJump(bool bReverse = false)
	{
		// Moves one tile forward, or one back when bReverse is set, and tweens the player there.
		// The board key is the index as text, or index_route such as 5_2 while a route is active.
		// If the key is not in fieldData, no tween starts, playerJumpEnd is not called, and the
		// move stops.
		if (fieldManager != null) {
			if (fieldManager.fieldData != null) {

				if (!bReverse) {
					//ボードインデックス加算
					boardIndex++;
					// The index is clamped to 0..fieldData.Count, so stepping past either end
					// stays at the edge value.
					if (boardIndex >= (fieldManager.fieldData.Count)) {
						boardIndex = fieldManager.fieldData.Count;
					}
				} else {
					//ボードインデックス減算
					boardIndex--;
					if (boardIndex <= 0) {
						boardIndex = 0;
					}
				}

				//検索用の文字
				string _searchFieldDataText = boardIndex.ToString();
				//ルートがあるか調べるstage_rootNo
				if (stageRootNo > 0) {
					_searchFieldDataText = boardIndex.ToString () + "_" + stageRootNo.ToString ();
				}
				//ボードインデックスが一致するキーが合ったら
				if (fieldManager.fieldData.ContainsKey (_searchFieldDataText)) {
					//ボードデータ
					BoardPointData _board = fieldManager.fieldData [_searchFieldDataText];

					//ゴールだったらminus1で判定
					if (_board.eventNo == -1) {
						// Event -1 marks the goal and -2 a branch that holds up, down and right
						// route numbers. Either one stops the move in playerJumpEnd even with
						// steps left.
						isGoal = true;
					}
					//分岐だったらminus2で判定
					else if (_board.eventNo == -2) {
						//分岐の場合は上・下・右を保持
						isBranch = true;
						checkBranchUp = _board.branchUpNo;
						checkBranchDown = _board.branchDownNo;
						checkBranchRight = _board.branchRightNo;
					}

					//イベントNoを保持
					checkEventNo = _board.eventNo;
					//イベントに設定されている値
					checkEventNum = _board.eventNum;

					//ボードの位置が変わっているかどうか
					int _boardHeightChange = 0;
					//最初
					if (!boardHeightInit) {
						// The first tile only records its Y. After that, a lower tile gives change
						// 1 and a higher tile gives -1, which shifts the camera 1.25 units down or
						// up before the hop.
						boardHeight = _board.boardPosition.y;
						boardHeightInit = true;
					}
					//上へ上がった
					else if (boardHeight > _board.boardPosition.y) {
						boardHeight = _board.boardPosition.y;
						_boardHeightChange = 1;
					}
					//下へ下がった
					else if (boardHeight < _board.boardPosition.y) {
						boardHeight = _board.boardPosition.y;
						_boardHeightChange = -1;
					}

					//ルート終了の番号かどうか
					if (_board.isRootEnd) {
						// A route-end tile clears the route number and sets the index to
						// rootEndIndex, so the next hop looks up a plain main-path key again.
						stageRootNo = 0;
						boardIndex = _board.rootEndIndex;
					}

					//ジャンプの高さ計算, ５センチ分はねる
					float _jumpHeight = playerObject.transform.position.y + 0.5f;

					// The target is the tile position raised by jumpOffset (0.3) so the sprite
					// stands on the tile. The jump power is the player's current Y plus 0.5, so
					// the arc varies with height on the board.
					Vector3 _playerPos = new Vector3 (_board.boardPosition.x, _board.boardPosition.y + jumpOffset, 0.0f);
					Sequence playerSequence = DOTween.Sequence ();
					playerSequence.AppendCallback(delegate(){ playerJumpStart(); });
					//上下がある場合はカメラを上下させる
					if (_boardHeightChange > 0) {
						//カメラ移動
						Vector3 cameraUpPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 1.25f, Camera.main.transform.position.z);
						playerSequence.Append(Camera.main.transform.DOMove(cameraUpPos, 0.2f, false).SetEase(Ease.Linear));
					} else if (_boardHeightChange < 0) {
						//カメラ移動
						Vector3 cameraUpPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 1.25f, Camera.main.transform.position.z);
						playerSequence.Append(Camera.main.transform.DOMove(cameraUpPos, 0.2f, false).SetEase(Ease.Linear));
					}
					playerSequence.Append(playerObject.transform.DOJump (_playerPos, _jumpHeight, 1, 0.35f).SetEase (Ease.Linear));
					// Each hop starts the next one through playerJumpEnd, so a roll of N becomes N
					// hops in a row.
					playerSequence.OnComplete (playerJumpEnd);
				}
			}
		}
	}

	//プレイヤージャンプスタート
	private void playerJumpStart()
	{
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("jump");
	}

	//プレイヤージャンプ終了
	private void playerJumpEnd()
	{
		//移動値をマイナスさせる
		diceNum--;
			//ダイスナンバー更新
		diceNumValueText.text = diceNum.ToString();

		//歩数が残っていたらユーザー操作を可能に
		if (diceNum <= 0 || isGoal || isBranch) {

			//ダイスナンバーパネル非表示
			diceNumPanel.SetActive (false);

			//イベントでの歩行の場合
			if (isEventMoveReturn) {
				//プレイヤー振り向かせる
				Vector3 _localRotate = new Vector3 (0.0f, -180.0f, 0.0f);
				// Backward event moves turned the player 180° in onEventOkButton; this turns them
				// back once the move ends.
				playerObject.transform.Rotate (_localRotate);
			}

			//ゴールだったら
			if(isGoal) {
				// Goal is checked first, then branch; only a tile that is neither opens its event
				// through loadEvent.
				stageGoal();
			}
			//分岐だったら
			else if (isBranch) {
				loadBranch();
			}
			//イベントNoチェック
			else {
				loadEvent();
			}
		}
		else {
			//戻りイベントなら戻って進む
			if (!isEventMoveReturn) {
				// Steps remain and no stop tile was reached, so the player hops again in the same
				// direction as this move.
				playerJump();
			}
			else {
				playerJump(true);
			}
		}
	}

	//カメラ操作方向ボタン
	public void onMapCursorDown(int no)
	{
		//マウスが押されているかどうか
		if (!Input.GetMouseButton(0)) {
			// A direction counts only while mouse button 0 is held. cursorNo 1–4 selects up, down,
			// right or left for the camera script until onMapCursorUp sets it back to 0.
			return;
		}
		//上
		if (no == 1) {
			cameraScript.cursorNo = 1;
		}
		//下
		else if (no == 2) {
			cameraScript.cursorNo = 2;
		}
		//右
		else if (no == 3) {
			cameraScript.cursorNo = 3;
		}
		//左
		else if (no == 4) {
			cameraScript.cursorNo = 4;
		}
	}

	public void onMapCursorUp()
	{
		cameraScript.cursorNo = 0;
	}

	//ステータスウインドを閉じる
	public void onStatusCheckCancel()
	{
		if (isShowWindow) {
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//ステータス確認パネルを閉じる
			statusCheckPanel.SetActive(false);
		}
	}

	//ステータス詳細ウインドを閉じる
	public void onStatusDetailClose()
	{
		if (isSubWindow) {
			isSubWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//ステータス詳細確認画面を閉じる
			statusDetailPanel.SetActive(false);
		}
	}

	//マップ確認を閉じる
	public void onMapCheckCancel()
	{
		// Puts the camera back beside the player (X + 1.2, the Y saved when map mode opened, Z
		// -10) before returning control to the camera script.
		if (isMapCheckMode) {
			isMapCheckMode = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//元のプレイヤー位置へ戻す
			Camera.main.transform.position = new Vector3(playerObject.transform.position.x + 1.2f , oldCameraPositionY, -10f);
			cameraScript.isMapCheck = false;
			//チェックパネルを非表示
			mapCheckPanel.SetActive(false);
		}
	}

	//分岐セレクトボタン
	public void onBranchSelectButton(int no)
	{
		// Buttons 1–3 pick the up, down or right route number saved from the branch tile. With
		// steps left the walk continues on that route; with none, control returns and the next
		// roll starts on it.
		if (isShowWindow) {
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			if (no == 1) {
				stageRootNo = checkBranchUp;
			} else if (no == 2) {
				stageRootNo = checkBranchDown;
			} else if (no == 3) {
				stageRootNo = checkBranchRight;
			}
			branchSelectPanel.SetActive(false);

			if (diceNum > 0) {
				//ダイスナンバーパネル表示
				diceNumPanel.SetActive (true);
				//分岐を戻す
				isBranch = false;
				//プレイヤー移動開始
				playerJump();
			}
			else {
				isUserWait = false;
			}
		}
	}

	//終了の確認ウインドウのOKボタン
	public void onQuitResultButton(int no)
	{
		// Answer 1 confirms and 2 cancels. Confirming sets isUserWait to block further input while
		// the scene fades to MainScene.
		if (isShowWindow) {
			//OK
			if (no == 1) {
				//フェードイン・アウトを防止
				isUserWait = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
				//汎用終了確認パネルOFF
				quitPanel.SetActive(false);

				//サバイバルモードならHP値記録
				if (MasterData.isSurvival && SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
					SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
					// Quitting a survival run records only the stages already cleared. survivalNum
					// minus one, floored at 0, is saved when it beats the stored best; for
					// example, quitting on run 4 stores 3.
					int _survivalNum = MasterData.survivalNum - 1;
					if (_survivalNum <= 0) {
						_survivalNum = 0;
					}
					if (_survivalNum > _saveData.maxSurvivalNum) {
						_saveData.maxSurvivalNum = _survivalNum;
						FileController.Save<SaveData>("AppSave", _saveData);
					}
				}

				//和太鼓マジックのロード
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("MainScene", 0.7f);
			}
			//キャンセル
			else if (no == 2) {

				isShowWindow = false;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
				//汎用終了確認ウインドウOFF
				quitWindowAnimator.SetBool ("isShow", false);
				//汎用終了確認パネルOFF
				quitPanel.SetActive(false);
			}
		}
	}

	//イベントOKボタン
	public void onEventOkButton()
	{
		// After an event closes, one outcome is chosen in this order: a forced move of
		// eventMoveNum steps, then a battle, then the blacksmith, then the game-over check. This
		// class only ever resets these public fields, so their active values come from outside
		// before OK is pressed.
		if (isShowWindow) {
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			//イベントウインドウアニメーターをOFFに
			eventWindowAnimator.SetBool ("isShow", false);
			//パネルを連続で使っている為
			eventPanel.SetActive (false);

			//移動の有無
			if (eventMoveNum >= 1) {
				//カウント変更
				diceNum = eventMoveNum;
				//カウント初期化
				eventMoveNum = 0;
				//ダイスナンバー更新
				diceNumValueText.text = diceNum.ToString();
				//ダイスナンバーパネル表示
				diceNumPanel.SetActive (true);
				//戻るだったら
				if (!isEventMoveReturn) {
					//プレイヤー移動開始
					playerJump();
				}
				else {
					//１８０度回転
					Vector3 _localRotate = new Vector3 (0.0f, 180.0f, 0.0f);
					// A backward move turns the player first and walks with bReverse;
					// playerJumpEnd turns them back when it finishes.
					playerObject.transform.Rotate (_localRotate);
					//プレイヤー移動開始
					playerJump(true);
				}

			}
			//バトル有無
			else if (battleNo > 0) {
				isBattle = true;
				// isBattle marks the fight as not yet played, which makes onBattleOkButton act as
				// the start button. The battle window opens 0.35 s later.
				Invoke("showBattle", 0.35f);
			}
			//鍛冶屋
			else if (isBlackSmith) {
				Invoke("showBlackSmith", 0.35f);
			}
			else {
				// A plain event may have lowered life. At zero the lose sprite is set and game
				// over appears after 0.85 s; otherwise control returns to the player.
				if (playerLife <= 0) {
					playerObject.GetComponent<SpriteRenderer>().sprite = playerLoseSprite;
					Invoke("showGameOver", 0.85f);
				}
				else {
					isUserWait = false;
				}
			}
		}
	}

	//バトルOKボタン
	public void onBattleOkButton()
	{
		//戦闘終了後のみ OKボタンとして機能する
		if (isShowWindow && !isBattle) {
			// Once battleDiceEnd has cleared isBattle, this button closes the battle and restarts
			// the stage music. It then either shows game over at zero life or returns control.
			isShowWindow = false;
			//BGM再生
			loadStageBgm ();

			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			battleWindowAnimator.SetBool ("isShow", false);
			battlePanel.SetActive (false);

			if (playerLife <= 0) {
				playerObject.GetComponent<SpriteRenderer>().sprite = playerLoseSprite;
				Invoke("showGameOver", 0.85f);
			}
			else {
				isUserWait = false;
			}
		}
		//それ以外は戦闘開始OKボタンとして自動戦闘スタート
		else {
			// Before the fight is played, the button starts the automatic battle once. Setting
			// isAutoBattle and hiding the button stop a second start.
			if (!isAutoBattle) {
				isAutoBattle = true;
				battleOkButton.SetActive(false);
				diceBattleStart();
			}
		}
	}

	//鍛冶屋OKボタン
	public void onBlackSmithOkButton()
	{
		if (isShowWindow) {
			isShowWindow = false;
			//BGM再生
			loadStageBgm ();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			blackSmithAnimator.SetBool ("isShow", false);
			blackSmithPanel.SetActive (false);
			isBlackSmith = false;
			isUserWait = false;

			//武器のレベルを加算
			myWeaponLv++;
			// Closing the blacksmith always raises the weapon one level, capped at maxWeaponLv
			// (5), and refreshes its icon.
			if (myWeaponLv >= maxWeaponLv) {
				myWeaponLv = maxWeaponLv;
			}
			//武器画像を更新
			myWeaponUpdate();
		}
	}

	//ゲームスタートObject表示後隠し、プレイヤーをクリアゲートへ移動
	void gameStartLogo()
	{
		// Jumps the player onto board key 0 with a fixed 2.2 arc, then hides the logo 1 s later.
		// With the 0.6 s delay from Start, input unlocks about 1.6 s after the scene begins.
		string _searchFieldDataText = boardIndex.ToString ();
		if (fieldManager.fieldData.ContainsKey (_searchFieldDataText)) {
			//ボードデータ
			BoardPointData _board = fieldManager.fieldData [_searchFieldDataText];
			Vector3 _playerPos = new Vector3 (_board.boardPosition.x, _board.boardPosition.y + jumpOffset , 0.0f);
			playerObject.transform.DOJump (_playerPos, 2.2f, 1, 0.5f).SetEase (Ease.Linear);
		}
		Invoke("hideGameStartLogo", 1f);
	}

	//ゲームスタートロゴ隠す
	void hideGameStartLogo()
	{
		//ゲームスタートパネルOFF
		gameStartPanel.SetActive(false);
		//ゲームスタートしたのでユーザーの待機状態を解除
		isUserWait = false;
		//説明画面表示
		if (isTutorial) {
			// On a first visit only, help page 1 opens as a modal window; onHelpOkButton closes
			// it.
			isShowWindow = true;
			helpPanel1.SetActive(true);
			helpWindowPanel.SetActive(true);
		}
	}

	//イベント表示
	void showBattle()
	{
		//バトルのモンスターロード情報
		string _spriteString;
		string _animatorString;
		// Monster assets use a three-digit number: battleNo 7 gives Monster/mon007a and mon007con,
		// and battleNo 12 gives mon012a and mon012con.
		if (battleNo >= 10) {
			_spriteString = "Monster/mon0" + battleNo.ToString () + "a";
			_animatorString = "Monster/mon0" + battleNo.ToString () + "con";
		}

		else {
			_spriteString = "Monster/mon00" + battleNo.ToString () + "a";
			_animatorString = "Monster/mon00" + battleNo.ToString () + "con";
		}

		// Power 1 must start at 0 because playerBasicDicePowerUpdate adds to it; rebuilding it
		// each fight also picks up weapon upgrades from the blacksmith.
		battleDiceNum1 = 0;
		battleDiceNum2 = 0;
		//基本値　　＋ （　レアスキル　（＋３）　＋　基本スキル　（＋１）　＋　武器　）
		battleBasicDicePower1 = 0;
		//取得スキルをチェックしてパワーを基本値に加算
		playerBasicDicePowerUpdate();

		//基本値　　＋　ステージ情報（モンスターマスターより）
		battleBasicDicePower2 = 0;
		monsterBasicDicePowerUpdate();

		battleHeroImage.sprite = playerBasicSprite;
		Sprite _monSprite = Resources.Load(_spriteString, typeof(Sprite)) as Sprite;
		//バトル画像セット
		//全キャラ基本倍率は６
		int _imageScaleNum = 6;
		//要素アレンジ
		if (battleNo == 18) {
			// Monster images are drawn at six times their texture size, or eight for monster 18;
			// for example, a 32×32 texture becomes 192×192.
			_imageScaleNum = 8;
		}
		float _battleImageX = _monSprite.texture.width * _imageScaleNum;
		float _battleImageY = _monSprite.texture.height * _imageScaleNum;
		monImage.sprite = _monSprite;
		monImage.rectTransform.sizeDelta = new Vector2 (_battleImageX, _battleImageY);
		monImage.color = new Color (255, 255, 255, 1f);

		//モンスターのアニメータのロード
		monAnimator.runtimeAnimatorController = Resources.Load (_animatorString) as RuntimeAnimatorController;

		//vsメッセージ表示ロード
		//バトルダイスフィールドをScale０で初期化
		battleBalloon1.transform.localScale = new Vector3 (0.0f, 0.0f, 1.0f);
		// The result balloons start at scale 0 so diceBattleStart can grow them to 1, and both
		// dice go back to their saved start positions.
		battleBalloon2.transform.localScale = new Vector3 (0.0f, 0.0f, 1.0f);
		//バトルダイスフィールドを初期化位置へ移動
		battleDiceRect1.localPosition = battleDicePosition1;
		battleDiceRect2.localPosition = battleDicePosition2;

		//バトル名保持
		battleMonsterName = MasterData.getMonsterName(battleNo);
		battleWindowMessage.text = "vs" + battleMonsterName;

		//ウインドウ表示
		battlePanel.SetActive (true);
		//バトルウインドウアニメーターをONに
		battleWindowAnimator.SetBool ("isShow", true);
		isShowWindow = true;
	}

	//自身のダイスパワー情報をセットしてステージ装備中のスキルをチェックして基本値を更新
	void playerBasicDicePowerUpdate()
	{
		//装備中のスキルをチェックして基本値に加算, スキル名現在以下のみ戦闘へ影響を与える
		//「強力なパワー」継続、「パワーアップ」レアスキルに変更「やや強力なパワー」、「超強力なパワー」

		//狂戦士
		if (bSkillBerserker) {
			// Berserker replaces the whole bonus with the cap of 99. Every hero total then clamps
			// to 99, and since ties go to the hero, every fight is won.
			battleBasicDicePower1 = maxDicePower;
		}
		//それ以外
		else {
			//やや強力++
			if (mySettingSkillNo1 == 1 || mySettingSkillNo2 == 1 || mySettingSkillNo3 == 1) {
				// Skills 1–4 add 1, 2, 4 and 8, each counted once however many slots hold it. For
				// example, skills 1 and 3 give 5, plus the weapon's power from MasterData.
				battleBasicDicePower1 += 1;
			}
			//強力++
			if (mySettingSkillNo1 == 2 || mySettingSkillNo2 == 2 || mySettingSkillNo3 == 2) {
				battleBasicDicePower1 += 2;
			}
			//超強力++
			if (mySettingSkillNo1 == 3 || mySettingSkillNo2 == 3 || mySettingSkillNo3 == 3) {
				battleBasicDicePower1 += 4;
			}
			//激強力++
			if (mySettingSkillNo1 == 4 || mySettingSkillNo2 == 4 || mySettingSkillNo3 == 4) {
				battleBasicDicePower1 += 8;
			}

			//武器パワーをプラス
			battleBasicDicePower1 += MasterData.getWeaponDicePower(myWeaponLv);
		}

		battleDicePower1.text = battleBasicDicePower1.ToString();
	}

	//モンスターのダイスパワー情報をセットしてステージ情報を取得
	void monsterBasicDicePowerUpdate()
	{
		battleBasicDicePower2 = MasterData.getMonsterBasicDicePower(battleNo);
		battleDicePower2.text = battleBasicDicePower2.ToString();
	}

	//鍛冶屋表示
	void showBlackSmith()
	{
		//鍛冶屋をリセットして初期化
		blackSmithScript.reset();
		//BGM再生
		SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
		// Stage music stops for the blacksmith sound, and onBlackSmithOkButton restarts it.
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("blacksmith");

		//鍛冶屋パネルをOn
		blackSmithPanel.SetActive (true);
		//鍛冶屋ウインドウアニメーターをONに
		blackSmithAnimator.SetBool ("isShow", true);
		isShowWindow = true;
	}

	//スキル詳細情報ロード
	void loadSkillDetail(int no)
	{
		//スキル１
		if (no == 1) {
			string _iconString = string.Empty;
			// The icon path pads the number to three digits (skill 5 gives SkillIcon/skill005,
			// skill 12 gives skill012). An empty slot (0) loads nothing, and onStatusDetailButton
			// already refuses empty slots.
			if (mySettingSkillNo1 >= 10) {
				_iconString = "SkillIcon/skill0" + mySettingSkillNo1.ToString ();
			} else {
				_iconString = "SkillIcon/skill00" + mySettingSkillNo1.ToString ();
			}
			if (mySettingSkillNo1 > 0) {
				Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
				statusDetailImage.sprite = _skillIcon;
				statusDetailName.text = MasterData.getSkillName (mySettingSkillNo1);
				statusDetailText.text = MasterData.getSkillText (mySettingSkillNo1);
			}
		}
		//スキル２
		else if (no == 2) {
			string _iconString = string.Empty;
			if (mySettingSkillNo2 >= 10) {
				_iconString = "SkillIcon/skill0" + mySettingSkillNo2.ToString ();
			} else {
				_iconString = "SkillIcon/skill00" + mySettingSkillNo2.ToString ();
			}
			if (mySettingSkillNo2 > 0) {
				Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
				statusDetailImage.sprite = _skillIcon;
				statusDetailName.text = MasterData.getSkillName (mySettingSkillNo2);
				statusDetailText.text = MasterData.getSkillText (mySettingSkillNo2);
			}
		}
		//スキル３
		else if (no == 3) {
			string _iconString = string.Empty;
			if (mySettingSkillNo3 >= 10) {
				_iconString = "SkillIcon/skill0" + mySettingSkillNo3.ToString ();
			} else {
				_iconString = "SkillIcon/skill00" + mySettingSkillNo3.ToString ();
			}
			if (mySettingSkillNo3 > 0) {
				Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
				statusDetailImage.sprite = _skillIcon;
				statusDetailName.text = MasterData.getSkillName (mySettingSkillNo3);
				statusDetailText.text = MasterData.getSkillText (mySettingSkillNo3);
			}
		}
	}

	//武器の情報のロード
	void loadWeaponDetail()
	{
		// Weapon icons use a fixed weapon00 prefix, so level 3 loads SkillIcon/weapon003.
		string _iconString = "SkillIcon/weapon00" + myWeaponLv.ToString ();
		statusDetailName.text = "武器Lv" + myWeaponLv.ToString();
		if (!MasterData.getLocalizeJP()) {
			statusDetailName.text = "WeaponLv" + myWeaponLv.ToString();
		}
		Sprite _skillIcon = Resources.Load (_iconString, typeof(Sprite)) as Sprite;
		statusDetailImage.sprite = _skillIcon;
		statusDetailText.text = MasterData.getWeaponDataText (myWeaponLv);
	}

	//イベント処理ロード
	void loadEvent()
	{
		// Event 0 means a plain tile, and the turn ends with the game-over check or a return of
		// control. Any other number opens the event window after handing the tile's event number
		// and value to the event manager.
		if (checkEventNo == 0) {
			if (playerLife <= 0) {
				playerObject.GetComponent<SpriteRenderer>().sprite = playerLoseSprite;
				Invoke("showGameOver", 0.85f);
			}
			//イベントナシならそのまま解除
			else {
				isUserWait = false;
			}
			return;
		}

		isShowWindow = true;

		//イベを読み込んでセットする
		eventManager.eventParser(checkEventNo, checkEventNum);

		//イベントパネル表示
		eventPanel.SetActive (true);
		//イベントウインドウアニメーターをONに
		eventWindowAnimator.SetBool ("isShow", true);
	}

	//分岐処理ボタン表示
	void loadBranch()
	{
		// Only directions with a positive route number get a button; onBranchSelectButton applies
		// the chosen number.
		if (checkBranchUp > 0) {
			branchUpButton.SetActive (true);
		} else {
			branchUpButton.SetActive (false);
		}
		if (checkBranchDown > 0) {
			branchDownButton.SetActive (true);
		} else {
			branchDownButton.SetActive (false);
		}
		if (checkBranchRight > 0) {
			branchRightButton.SetActive (true);
		} else {
			branchRightButton.SetActive (false);
		}

		isShowWindow = true;
		//分岐ボタン表示
		branchSelectPanel.SetActive (true);
	}

	//オート戦闘スタート
	void diceBattleStart()
	{
		battleWindowMessage.text = battleMonsterName + "\nダイスロール!";
		if (!MasterData.getLocalizeJP()) {
			battleWindowMessage.text = battleMonsterName + "\nDiceRoll!";
		}

		//Y位置
		Vector3 _playerPos = new Vector3 (-40.0f, 90f, 1.0f);
		Vector3 _monPos = new Vector3 (40.0f, 90f, 1.0f);
		float _dicePosY = 120f;
		//出現座標
		//ダイス振り開始
		Sequence DiceSequence = DOTween.Sequence ();
		// The monster die appears, jumps for 0.5 s, lands with its roll, holds for 0.8 s, hides,
		// and its balloon grows. The hero die then does the same after a 0.3 s lead-in. The result
		// is applied next, and 0.8 s later battleDiceEnd shows OK again. Total about 6.1 s.
		DiceSequence.AppendInterval(0.3f);
		//モンスターが先行
		DiceSequence.AppendCallback(delegate(){ monsterDiceSetting(); });
		DiceSequence.Append (battleDiceRect2.DOJumpAnchorPos (_monPos, _dicePosY, 1, 0.5f).SetEase (Ease.Linear));
		DiceSequence.AppendCallback(delegate(){ monsterDiceJumpEnd(); });
		//0.8秒停止
		DiceSequence.AppendInterval (0.8f);
		DiceSequence.AppendCallback(delegate(){ monsterDiceEnd(); });
		//吹き出し表示
		DiceSequence.Append (battleBalloon2.transform.DOScale (1f, 0.25f));
		//0.8秒停止
		DiceSequence.AppendInterval (0.8f);
		DiceSequence.AppendCallback(delegate(){ heroDiceSetting(); });
		DiceSequence.AppendInterval(0.3f);
		DiceSequence.Append (battleDiceRect1.DOJumpAnchorPos (_playerPos, _dicePosY, 1, 0.5f).SetEase (Ease.Linear));
		DiceSequence.AppendCallback(delegate(){ heroDiceJumpEnd(); });
		//0.8秒停止
		DiceSequence.AppendInterval (0.8f);
		DiceSequence.AppendCallback(delegate(){ heroDiceEnd(); });
		//吹き出し表示
		DiceSequence.Append (battleBalloon1.transform.DOScale (1f, 0.25f));
		//0.8秒停止
		DiceSequence.AppendInterval (0.8f);
		//勝負結果
		DiceSequence.AppendCallback(delegate(){ battleDiceResult(); });
		//0.8秒停止して終了画面へ
		DiceSequence.AppendInterval (0.8f);
		DiceSequence.AppendCallback(delegate(){ battleDiceEnd(); });
	}

	//モンスターのダイスをセット
	void monsterDiceSetting()
	{
		battleDice2.SetActive (true);
		//音声再生
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("diceroll002");
		//ダイスの値を初期化
		battleDiceAnimator2.SetInteger ("DiceResult", 0);
	}

	//モンスターダイスジャンプ終了
	void monsterDiceJumpEnd()
	{
		//歩数を抽選して行動値に加える
		int _diceNumResult = UnityEngine.Random.Range(1, 7);
		//最大値と最小値をチェック
		battleDiceNum2 = _diceNumResult + battleBasicDicePower2;
		// The total is the 1–6 roll plus the monster bonus, clamped to 0..99; for example, a roll
		// of 4 with bonus 3 shows 7.
		if (battleDiceNum2 >= maxDicePower) {
			battleDiceNum2 = maxDicePower;
		}
		if (battleDiceNum2 <= 0) {
			battleDiceNum2 = 0;
		}
		//歩数をダイスフォルダに伝える
		battleDiceAnimator2.SetInteger ("DiceResult", _diceNumResult);
		battleBalloonText2.text = battleDiceNum2.ToString();
		battleWindowMessage.text = "ダイスパワーとあわせて\n" + battleDiceNum2.ToString() + "!";
		if (!MasterData.getLocalizeJP()) {
			battleWindowMessage.text = "TotalDicePower\n" + battleDiceNum2.ToString() + "!";
		}
	}

	//モンスターダイスの終了
	void monsterDiceEnd()
	{
		battleDiceAnimator2.SetInteger ("DiceResult", 0);
		battleDice2.SetActive (false);
	}

	//3 勇者ダイスをセット
	void heroDiceSetting()
	{
		battleWindowMessage.text = "勇者\nダイスロール!";
		if (!MasterData.getLocalizeJP()) {
			battleWindowMessage.text = "Hero\nDiceRoll!";
		}
		battleDice1.SetActive (true);
		//音声再生
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("diceroll001");
		battleDiceAnimator1.SetInteger ("DiceResult", 0);
	}

	//4 ダイスジャンプ終了
	void heroDiceJumpEnd()
	{
		//歩数を抽選して行動値に加える
		int _diceNumResult = UnityEngine.Random.Range(1, 7);
		//最大値と最小値をチェック
		battleDiceNum1 = _diceNumResult + battleBasicDicePower1;
		// The hero total uses the same clamp: a roll of 2 with bonus 9 shows 11, and under
		// berserker every total becomes 99.
		if (battleDiceNum1 >= maxDicePower) {
			battleDiceNum1 = maxDicePower;
		}
		if (battleDiceNum1 <= 0) {
			battleDiceNum1 = 0;
		}
		//歩数をダイスフォルダに伝える
		battleDiceAnimator1.SetInteger ("DiceResult", _diceNumResult);
		battleBalloonText1.text = battleDiceNum1.ToString();
		battleWindowMessage.text = "ダイスパワーとあわせて\n" + battleDiceNum1.ToString() + "!";
		if (!MasterData.getLocalizeJP()) {
			battleWindowMessage.text = "TotalDicePower\n" + battleDiceNum1.ToString() + "!";
		}
	}

	//5 ダイスの終了
	void heroDiceEnd()
	{
		battleDiceAnimator1.SetInteger ("DiceResult", 0);
		battleDice1.SetActive (false);
	}

	//勝負結果
	void battleDiceResult()
	{
		//勇者の勝利
		if (battleDiceNum1 >= battleDiceNum2) {
			// Ties go to the hero because the test is >=.
			battleHeroImage.sprite = playerWinSprite;
			//モンスターを消える演出入れる
			monImage.color = new Color (255, 0, 0);
			monImage.DOFade(0f, 1f);
			battleWindowMessage.text = "勇者勝利!";
			if (!MasterData.getLocalizeJP()) {
				battleWindowMessage.text = "Hero Win!";
			}

			//回復するかどうか
			bool _isLifeChanged = false;
			//コインゲットするかどうか
			bool _isCoinChanged = false;

			//狂戦士ならライフ-1
			if (bSkillBerserker) {
				// On a win, berserker costs one life and the recovery skill heals one up to
				// playerDefaultLife, so with both equipped they cancel out for any life above 0.
				playerLife--;
				if (playerLife <= 0) {
					playerLife = 0;
				}
				_isLifeChanged = true;
			}

			//戦闘終了後にライフ回復
			if (bSkillBattleLife) {
				playerLife++;
				if (playerLife >= playerDefaultLife) {
					playerLife = playerDefaultLife;
				}
				_isLifeChanged = true;
			}
			//戦闘終了後にコイン回復
			if (skillBattleCoinLv > 0) {
				// Coin skills 18 and 19 add 1 or 2 coins per win (3 with both), capped at
				// MasterData.maxCoinStoneNum.
				nowCoinNum += skillBattleCoinLv;
				if (nowCoinNum >= MasterData.maxCoinStoneNum) {
					nowCoinNum = MasterData.maxCoinStoneNum;
				}
				_isCoinChanged = true;
			}
			if (_isLifeChanged) {
				playerLifeText.text = playerLife.ToString();
			}
			if (_isCoinChanged) {
				getCoinText.text = nowCoinNum.ToString();
			}

			// A monster's first defeat is added to the kill list and saved at once. A list size of
			// 18 later unlocks an achievement at stage end.
			if (monsterList != null) {
				//モンスターリストの値が無かったら
				if (!monsterList.Contains(battleNo)) {
					if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
						SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
						monsterList.Add(battleNo);
						_saveData.monsterList = ListSerialize.Serialize(monsterList);
						FileController.Save<SaveData>("AppSave", _saveData);
					}
				}
			}

			//勝利後のコイン音声
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("getcoin");
		}
		//モンスターの勝利
		else {
			battleHeroImage.sprite = playerLoseSprite;
			battleWindowMessage.text = "勇者敗北!\nHPダウン・・・";
			if (!MasterData.getLocalizeJP()) {
				battleWindowMessage.text = "Hero Lose!\nHPDown...";
			}

			// A loss costs one life, floored at 0. Game over is decided when OK closes the battle
			// window.
			playerLife--;
			if (playerLife <= 0) {
				playerLife = 0;
			}
			playerLifeText.text = playerLife.ToString();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("trap");
		}
	}

	//バトル終了
	void battleDiceEnd()
	{
		//勝敗の値をリセット
		isBattle = false;
		//OKButton表示
		battleOkButton.SetActive (true);
	}

	//自身のスキル情報と武器レベルを設定
	void mySkillUpdate()
	{
		//スキルの取得
		if (mySkillLv >= 2) {
			// Slots 2 and 3 appear at skill levels 2 and 3, which clearing stage 9 on normal and
			// on hard raises.
			statusSkillButton2.SetActive(true);
		}
		else {
			statusSkillButton2.SetActive(false);
		}
		if (mySkillLv >= 3) {
			statusSkillButton3.SetActive(true);
		}
		else {
			statusSkillButton3.SetActive(false);
		}

		//設定したスキルの画像に差し替える
		string _iconString = "SkillIcon/skillnoneicon";

		string _iconString1 = string.Empty;
		if (mySettingSkillNo1 >= 10) {
			_iconString1 = "SkillIcon/skill0" + mySettingSkillNo1.ToString ();
		} else {
			_iconString1 = "SkillIcon/skill00" + mySettingSkillNo1.ToString ();
		}
		if (mySettingSkillNo1 > 0) {
			Sprite _skillIcon1 = Resources.Load(_iconString1, typeof(Sprite)) as Sprite;
			skillButtonImage1.sprite = _skillIcon1;
		}
		else {
			Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
			skillButtonImage1.sprite = _skillIcon;
			// An empty slot gets the placeholder icon and a lock flag, which makes its detail
			// button play the error sound.
			isSettingSkillNone1 = true;
		}

		string _iconString2 = string.Empty;
		if (mySettingSkillNo2 >= 10) {
			_iconString2 = "SkillIcon/skill0" + mySettingSkillNo2.ToString ();
		} else {
			_iconString2 = "SkillIcon/skill00" + mySettingSkillNo2.ToString ();
		}
		if (mySettingSkillNo2 > 0) {
			Sprite _skillIcon2 = Resources.Load(_iconString2, typeof(Sprite)) as Sprite;
			skillButtonImage2.sprite = _skillIcon2;
		}
		else {
			Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
			skillButtonImage2.sprite = _skillIcon;
			isSettingSkillNone2 = true;
		}

		string _iconString3 = string.Empty;
		if (mySettingSkillNo3 >= 10) {
			_iconString3 = "SkillIcon/skill0" + mySettingSkillNo3.ToString ();
		} else {
			_iconString3 = "SkillIcon/skill00" + mySettingSkillNo3.ToString ();
		}
		if (mySettingSkillNo3 > 0) {
			Sprite _skillIcon3 = Resources.Load(_iconString3, typeof(Sprite)) as Sprite;
			skillButtonImage3.sprite = _skillIcon3;
		}
		else {
			Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
			skillButtonImage3.sprite = _skillIcon;
			isSettingSkillNone3 = true;
		}
	}

	//自身の武器を更新
	void myWeaponUpdate()
	{
		// Called at start and after each blacksmith upgrade to keep the weapon button icon in step
		// with myWeaponLv.
		string _iconString = "SkillIcon/weapon00" + myWeaponLv.ToString ();
		Sprite _skillIcon = Resources.Load(_iconString, typeof(Sprite)) as Sprite;
		weaponButtonImage.sprite = _skillIcon;
	}

	//ステージクリアー
	void stageGoal()
	{
		//BGM再生
		SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("gameclear");

		//ジャストゴールチェック
		if (diceNum == 0) {
			// playerJumpEnd already counted the arrival hop, so 0 means the roll ended exactly on
			// the goal. For example, rolling 3 with the goal 3 tiles away is a just goal; rolling
			// 5 leaves 2 and is not.
			isJustGoal = true;
			stageClearJustText.text = "JUST GOAL 達成!";
			if (!MasterData.getLocalizeJP()) {
				stageClearJustText.text = "JUST GOAL !";
			}
		}
		else {
			stageClearJustText.text = "JUST GOAL 未達成";
			if (!MasterData.getLocalizeJP()) {
				stageClearJustText.text = "No JUST GOAL";
			}
		}

		//ジャンプの高さ計算, ５センチ分はねる
		float _jumpHeight = playerObject.transform.position.y + 0.5f;

		//Y位置
		Vector3 _playerPos = new Vector3 (playerObject.transform.position.x, playerObject.transform.position.y, 0.0f);

		//ジャンプ開始
		Sequence stageGoalSequence = DOTween.Sequence ();
		// The player hops in place, switches to the win sprite, waits 1 s, and then stageEnd opens
		// the clear screen.
		stageGoalSequence.Append (playerObject.transform.DOJump (_playerPos, _jumpHeight, 1, 0.5f).SetEase (Ease.Linear));
		stageGoalSequence.AppendCallback(delegate(){ stageJumpEnd(); });
		stageGoalSequence.AppendInterval(1.0f);
		//ジャンプ終了後にステージ終了処理へ移行
		stageGoalSequence.OnComplete (stageEnd);
	}

	//ステージクリアー終了
	void stageJumpEnd()
	{
		playerObject.GetComponent<SpriteRenderer>().sprite = playerWinSprite;
	}

	//ゲームオーバー表示
	void showGameOver()
	{
		//BGM再生
		SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();
		//サバイバルモードか
		if (MasterData.isSurvival) {

			// Survival has no retry, and the best run saved is the number of stages cleared before
			// this one: survivalNum minus one, floored at 0.
			retryButton.SetActive(false);

			if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
				SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				int _survivalNum = MasterData.survivalNum - 1;
				if (_survivalNum <= 0) {
					_survivalNum = 0;
				}
				if (_survivalNum > _saveData.maxSurvivalNum) {
					_saveData.maxSurvivalNum = _survivalNum;
					FileController.Save<SaveData>("AppSave", _saveData);
				}
			}

		}
		//AUDIO再生
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("gameover");
		//ゲームオーバーパネルON
		gameOverPanel.SetActive(true);
		//AD再生
		if (isShowAd) {
			SingletonMonoBehaviour<AdManager>.Instance.showInterstitial();
		}
	}

	//ステージクリアー
	void stageEnd()
	{
		//サバイバルモードか
		if (MasterData.isSurvival) {
			// Survival swaps the video and OK button art and hides share and retry; its video
			// reward is +2 HP instead of doubled coins.
			stageClearMovieImage.sprite = Resources.Load("movieadbutton2", typeof(Sprite)) as Sprite;
			stageClearOkButton.sprite = Resources.Load("nextgobutton", typeof(Sprite)) as Sprite;
			stageClearShareButton.SetActive(false);
			stageClearRetryButton.SetActive(false);
			movieTitleText2.text = "視聴すると\nHP回復+2";
			if (!MasterData.getLocalizeJP()) {
				movieTitleText2.text = "Show AD,\nHPBonus+2";
			}
			//セーブチェック
			stageEndCheckSurvival();
		}
		else {
			movieTitleText2.text = "視聴すると\nコインボーナスx2";
			if (!MasterData.getLocalizeJP()) {
				movieTitleText2.text = "Show AD,\nCoinBonusx2";
			}

			// Progress is saved by mode: survival, normal (level 1) or hard (any other level).
			if (stageLv == 1) {
				//セーブチェック
				stageEndCheckNormal();
			}
			else {
				//セーブチェック
				stageEndCheckHard();
			}
		}

		//ジャストゴール特典広告
		int _movieNum = UnityEngine.Random.Range(1, 11);
		// A random 1–10 of 3 or less gives a 30% chance of the reward-video button. Outside
		// survival it also needs at least one coin, because that reward doubles the coins.
		if (_movieNum <= 3) {
			//サバイバルならコイン0でも表示
			if (MasterData.isSurvival) {
				stageClearMovieAdButton.SetActive ( true);
			}
			else {
				//コイン獲得で表示
				if (nowCoinNum >= 1) {
					stageClearMovieAdButton.SetActive ( true);
				}
			}
		}

		//獲得したコインとレアコイン表示
		stageClearCoinText.text = nowCoinNum.ToString();
		// The counters jump in 0.5 s after the panel opens, and the buttons appear only when that
		// effect ends.
		stageClearStoneText.text = nowStoneNum.ToString();

		//ステージクリアーパネルON
		stageClearPanel.SetActive(true);
		//コインやレアコインを読み込む
		Invoke ("stageClearEffect", 0.5f);
	}

	//ステージクリアーセーブチェック作業 MASTER Normal
	void stageEndCheckNormal()
	{
		//セーブ済み
		if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
			// All changes go into the shared save object and are written once at the end, and only
			// when save data exists.
			SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			//コイン獲得数加算
			_saveData.coinNum += nowCoinNum;
			//レアコイン獲得数加算
			_saveData.rareCoinNum += nowStoneNum;
			//ステージセレクトナンバー保存
			int _normalModeNumSave = 0;
			int _skillLvSave = 0;
			// Clearing stage 15 sets hard progress to at least 1, stage 9 unlocks stage 10 and
			// raises the skill level to 2, and other stages unlock stageNo + 1. Each saved value
			// only rises, so replaying earlier stages never lowers progress.
			if (stageNo == 15) {
				_normalModeNumSave = 1;
				if (_normalModeNumSave > _saveData.stageSelectHardNum) {
					_saveData.stageSelectHardNum = _normalModeNumSave;
				}
			} else if (stageNo == 9) {
				_normalModeNumSave = stageNo + 1;
				if (_normalModeNumSave > _saveData.stageSelectNormalNum) {
					_saveData.stageSelectNormalNum = _normalModeNumSave;
				}
				//ステージ終了毎にスキルが解放される
				_skillLvSave = 2;
				if (_skillLvSave > _saveData.settingSkillLv) {
					_saveData.settingSkillLv = _skillLvSave;
				}
			}
			else {
				_normalModeNumSave = stageNo + 1;
				if (_normalModeNumSave > _saveData.stageSelectNormalNum) {
					_saveData.stageSelectNormalNum = _normalModeNumSave;
				}
			}

			//ジャストゴールのステージ
			if (myJustGoalNormalList != null) {
				// A just goal adds this stage to the normal just-goal list once.
				if (isJustGoal) {
					//リストの値が無かったら
					if (!myJustGoalNormalList.Contains(stageNo)) {
						myJustGoalNormalList.Add(stageNo);
						_saveData.justGoalNormalList = ListSerialize.Serialize(myJustGoalNormalList);
					}
				}
			}

			//実績解除
			List<int> _achieveList = null;
			if (_saveData.achieveList.Length >= 1) {
				_achieveList = ListSerialize.Deserialize<List<int>>(_saveData.achieveList);
			}
			else {
				_achieveList = new List<int>();
			}
			if(_achieveList != null) {
				//実績を獲得したかどうか
				int _achieveGetNum = 0;

				//CLEAR=15
				if (_saveData.stageSelectNormalNum == 15 && _saveData.stageSelectHardNum == 15) {
					// Achievements 1 (both select numbers at 15), 3 (18 monsters) and 5 (15 normal
					// just goals) are each added once. If several unlock in one call, all are
					// saved but only the last one's title is shown.
					int _getAchieveNo = 1;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}
				//全モンスター撃破
				if (monsterList != null && monsterList.Count == 18) {
					int _getAchieveNo = 3;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}
				//NORMAL全ジャストゴール達成
				if (myJustGoalNormalList != null && myJustGoalNormalList.Count == 15) {
					int _getAchieveNo = 5;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}

				//実績を解除したか
				if (_achieveGetNum >= 1) {

					_saveData.achieveList = ListSerialize.Serialize(_achieveList);
					stageClearAchieveImage.SetActive ( true);
					stageClearAchieveText.text = MasterData.getAchieveTitle(_achieveGetNum);
				}

			}

			FileController.Save<SaveData>("AppSave", _saveData);
		}
	}

	//ステージクリアーセーブチェック作業 MASTER Hard
	void stageEndCheckHard()
	{
		//セーブ済み
		if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
			SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			//コイン獲得数加算
			_saveData.coinNum += nowCoinNum;
			//レアコイン獲得数加算
			_saveData.rareCoinNum += nowStoneNum;
			//ステージセレクトナンバー保存
			int _hardModeNumSave = 0;
			int _skillLvSave = 0;
			//StageClear15でサバイバルモード解放
			if (stageNo == 15) {
				// Clearing hard stage 15 unlocks survival mode, stage 9 raises the skill level to
				// 3, and other stages open stageNo + 1 on hard.
				if (!_saveData.isSurvivalUnLock) {
					_saveData.isSurvivalUnLock = true;
				}
			}
			//ステージ終了毎にスキルが解放され
			else if (stageNo == 9) {
				_hardModeNumSave = stageNo + 1;
				if (_hardModeNumSave > _saveData.stageSelectHardNum) {
					_saveData.stageSelectHardNum = _hardModeNumSave;
				}
				_skillLvSave = 3;
				if (_skillLvSave > _saveData.settingSkillLv) {
					_saveData.settingSkillLv = _skillLvSave;
				}
			}
			else {
				_hardModeNumSave = stageNo + 1;
				if (_hardModeNumSave > _saveData.stageSelectHardNum) {
					_saveData.stageSelectHardNum = _hardModeNumSave;
				}
			}

			//ジャストゴールのステージ
			if (myJustGoalHardList != null) {
				if (isJustGoal) {
					//リストの値が無かったら
					if (!myJustGoalHardList.Contains(stageNo)) {
						myJustGoalHardList.Add(stageNo);
						_saveData.justGoalHardList = ListSerialize.Serialize(myJustGoalHardList);
					}
				}
			}

			//実績解除
			List<int> _achieveList = null;
			if (_saveData.achieveList.Length >= 1) {
				_achieveList = ListSerialize.Deserialize<List<int>>(_saveData.achieveList);
			}
			else {
				_achieveList = new List<int>();
			}
			if(_achieveList != null) {
				//実績を獲得したかどうか
				int _achieveGetNum = 0;

				//CLEAR=15
				if (_saveData.stageSelectNormalNum == 15 && _saveData.stageSelectHardNum == 15) {
					int _getAchieveNo = 1;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}
				//全モンスター撃破
				if (monsterList != null && monsterList.Count == 18) {
					int _getAchieveNo = 3;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}
				//HARD全ジャストゴール達成
				if (myJustGoalHardList != null && myJustGoalHardList.Count == 15) {
					// The achievement checks match normal mode, with achievement 6 for 15 hard
					// just goals in place of 5.
					int _getAchieveNo = 6;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}

				//実績を解除したか
				if (_achieveGetNum >= 1) {

					_saveData.achieveList = ListSerialize.Serialize(_achieveList);
					stageClearAchieveImage.SetActive ( true);
					stageClearAchieveText.text = MasterData.getAchieveTitle(_achieveGetNum);
				}
			}

			FileController.Save<SaveData>("AppSave", _saveData);
		}
	}

	//ステージクリアーセーブチェック作業 サバイバルモード 
	void stageEndCheckSurvival()
	{
		//セーブ済み
		if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
			SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			//コイン獲得数加算
			_saveData.coinNum += nowCoinNum;
			//レアコイン獲得数加算
			_saveData.rareCoinNum += nowStoneNum;
			//最大クリアー数かどうか
			if (_saveData.maxSurvivalNum < MasterData.survivalNum) {
				// The best run stores the current survivalNum because this stage was cleared;
				// quitting and game over store one less.
				_saveData.maxSurvivalNum = MasterData.survivalNum;
			}
			//ジャストゴールしたら1回復
			if (isJustGoal) {
				// A just goal heals one life, capped at playerDefaultLife, before the HP is saved
				// for the next survival stage.
				playerLife += 1;
				if (playerLife > playerDefaultLife) {
					playerLife = playerDefaultLife;
				}
			}

			//実績解除
			List<int> _achieveList = null;
			if (_saveData.achieveList.Length >= 1) {
				_achieveList = ListSerialize.Deserialize<List<int>>(_saveData.achieveList);
			}
			else {
				_achieveList = new List<int>();
			}
			if(_achieveList != null) {
				//実績を獲得したかどうか
				int _achieveGetNum = 0;

				//サバイバル5クリア
				if (MasterData.survivalNum >= 5) {
					// Reaching five survival clears unlocks achievement 4.
					int _getAchieveNo = 4;
					if (!_achieveList.Contains(_getAchieveNo)) {
						_achieveList.Add(_getAchieveNo);
						_achieveGetNum = _getAchieveNo;
					}
				}
				//実績を解除したか
				if (_achieveGetNum >= 1) {
					
					_saveData.achieveList = ListSerialize.Serialize(_achieveList);
					stageClearAchieveImage.SetActive ( true);
					stageClearAchieveText.text = MasterData.getAchieveTitle(_achieveGetNum);
				}
			}

			//現在のHPを保存する
			_saveData.survivalPlayerHp = playerLife;

			//ファイル保存
			FileController.Save<SaveData>("AppSave", _saveData);
		}
	}
		
	//コインやレアコインのエフェクトの処理
	void stageClearEffect()
	{
		//プレイヤー上昇位置を保持
		Vector2 _coinEffectPosition = new Vector2 (130f, 690f);
		// The coin counter jumps to (130, 690), then after 0.5 s the stone counter jumps to (390,
		// 690); each jump power is the target Y plus 50.
		Vector2 _stoneEffectPosition = new Vector2 (390f, 690f);
		Sequence EffectSequence = DOTween.Sequence ();
		EffectSequence.Append (stageClearCoinTextRect.DOJumpAnchorPos(_coinEffectPosition , _coinEffectPosition.y + 50f , 1, 0.3f));
		EffectSequence.AppendInterval(0.5f);
		EffectSequence.Append (stageClearStoneTextRect.DOJumpAnchorPos(_stoneEffectPosition , _stoneEffectPosition.y + 50f  ,1,0.3f));
		EffectSequence.OnComplete(stageClearEffectEnd);
	}

	//ステージクリアーエフェクト終了SC
	void stageClearEffectEnd()
	{
		// The interstitial requested in Start is shown here on a clear, as it is at game over, and
		// then the buttons are revealed.
		if (isShowAd) {
			SingletonMonoBehaviour<AdManager>.Instance.showInterstitial();
		}
		stageClearButtonPanel.SetActive (true);
	}

	//一番初めのスキルの効果をチェック
	void startSkillCheck()
	{
		//武器
		myWeaponLv = 1;
		// Weapon level starts at 1, and skills 9, 10 and 11 add 1, 2 and 3, capped at 5. For
		// example, 10 and 11 together give 6, which is capped to 5.
		if (mySettingSkillNo1 == 9 || mySettingSkillNo2 == 9 || mySettingSkillNo3 == 9) {
			myWeaponLv += 1;
		}
		if (mySettingSkillNo1 == 10 || mySettingSkillNo2 == 10 || mySettingSkillNo3 == 10) {
			myWeaponLv += 2;
		}
		if (mySettingSkillNo1 == 11 || mySettingSkillNo2 == 11 || mySettingSkillNo3 == 11) {
			myWeaponLv += 3;
		}
		//狂戦士
		if (mySettingSkillNo1 == 12 || mySettingSkillNo2 == 12 || mySettingSkillNo3 == 12) {
			bSkillBerserker = true;
		}
		//罠回避LV1
		if (mySettingSkillNo1 == 13 || mySettingSkillNo2 == 13 || mySettingSkillNo3 == 13) {
			// If both trap skills are equipped, level 2 wins because it is checked last; the move
			// and battle-coin bonuses add up instead.
			skillTrapLv = 1;
		}
		//罠回避LV2
		if (mySettingSkillNo1 == 14 || mySettingSkillNo2 == 14 || mySettingSkillNo3 == 14) {
			skillTrapLv = 2;
		}
		//移動値+1
		if (mySettingSkillNo1 == 15 || mySettingSkillNo2 == 15 || mySettingSkillNo3 == 15) {
			skillMoveLv += 1;
		}
		//移動値+2
		if (mySettingSkillNo1 == 16 || mySettingSkillNo2 == 16 || mySettingSkillNo3 == 16) {
			skillMoveLv += 2;
		}
		//戦闘終了後に回復
		if (mySettingSkillNo1 == 17 || mySettingSkillNo2 == 17 || mySettingSkillNo3 == 17) {
			bSkillBattleLife = true;
		}
		//戦闘終了後にコイン+1
		if (mySettingSkillNo1 == 18 || mySettingSkillNo2 == 18 || mySettingSkillNo3 == 18) {
			skillBattleCoinLv += 1;
		}
		//戦闘終了後にコイン+2
		if (mySettingSkillNo1 == 19 || mySettingSkillNo2 == 19 || mySettingSkillNo3 == 19) {
			skillBattleCoinLv += 2;
		}
		//ライフ回復エフェクトアップ
		if (mySettingSkillNo1 == 20 || mySettingSkillNo2 == 20 || mySettingSkillNo3 == 20) {
			bSkillLifeEffectUp = true;
		}
		//コインエフェクトアップ
		if (mySettingSkillNo1 == 21 || mySettingSkillNo2 == 21 || mySettingSkillNo3 == 21) {
			bSkillCoinEffectUp = true;
		}
		//鍵かけはずし・改
		if (mySettingSkillNo1 == 22 || mySettingSkillNo2 == 22 || mySettingSkillNo3 == 22) {
			bSkillUnLockKey = true;
		}
		//高まる緊張感
		if (mySettingSkillNo1 == 23 || mySettingSkillNo2 == 23 || mySettingSkillNo3 == 23) {
			bSkillHighTension = true;
		}
		//コイン取得でHP回復
		if (mySettingSkillNo1 == 24 || mySettingSkillNo2 == 24 || mySettingSkillNo3 == 24) {
			bSkillCoinLife = true;
		}

		//武器レベルの最大値チェック
		if (myWeaponLv >= maxWeaponLv) {
			myWeaponLv = maxWeaponLv;
		}
	}

	//現在のスキルからプレイヤー体力を計算
	void playerLifeCalculate()
	{
		// Max life is 3, plus 1, 2, 3 or 4 for skills 5–8; for example, skills 6 and 8 give 3 + 2
		// + 4 = 9.
		playerDefaultLife = playerDefaultLifeMin;
		if (mySettingSkillNo1 == 5 || mySettingSkillNo2 == 5 || mySettingSkillNo3 == 5) {
			playerDefaultLife += 1;
		}
		if (mySettingSkillNo1 == 6 || mySettingSkillNo2 == 6 || mySettingSkillNo3 == 6) {
			playerDefaultLife += 2;
		}
		if (mySettingSkillNo1 == 7 || mySettingSkillNo2 == 7 || mySettingSkillNo3 == 7) {
			playerDefaultLife += 3;
		}
		if (mySettingSkillNo1 == 8 || mySettingSkillNo2 == 8 || mySettingSkillNo3 == 8) {
			playerDefaultLife += 4;
		}

		//セーブ値からそれを取得して適用
		if (MasterData.isSurvival) {
			//1回目はデフォルト値
			if (MasterData.survivalNum == 1) {
				// The first survival stage starts at full life. Later stages carry over the saved
				// HP but never above the current max: saved 7 with max 5 gives 5, and saved 2
				// gives 2.
				playerLife = playerDefaultLife;
			}
			//上がった後はセーブした値を再開
			else {
				//今保持されている値よりスキルで上がった値が低い場合はデフォルトに
				if (playerDefaultLife < survivalPlayerHp) {
					playerLife = playerDefaultLife;
				}
				else {
					playerLife = survivalPlayerHp;
				}
			}
		}
		else {
			playerLife = playerDefaultLife;
		}
	}

	//遊び方画像と値を変更
	void helpInfoUpdate()
	{
		// Shows the one help panel that matches tutorialStepNum and sets its title; any value
		// outside 1–4 changes nothing.
		if (tutorialStepNum == 1) {
			helpTitleText.text = "HOW TO PLAY 1";
			helpPanel1.SetActive(true);
			helpPanel2.SetActive(false);
			helpPanel3.SetActive(false);
			helpPanel4.SetActive(false);
		} else if (tutorialStepNum == 2) {
			helpTitleText.text = "HOW TO PLAY 2";
			helpPanel2.SetActive(true);
			helpPanel1.SetActive(false);
			helpPanel3.SetActive(false);
			helpPanel4.SetActive(false);
		} else if (tutorialStepNum == 3) {
			helpTitleText.text = "HOW TO PLAY 3";
			helpPanel3.SetActive(true);
			helpPanel1.SetActive(false);
			helpPanel2.SetActive(false);
			helpPanel4.SetActive(false);
		} else if (tutorialStepNum == 4) {
			helpTitleText.text = "HOW TO PLAY 4";
			helpPanel4.SetActive(true);
			helpPanel1.SetActive(false);
			helpPanel2.SetActive(false);
			helpPanel3.SetActive(false);
		}
	}

	//ステージ別のBGM読み込む
	void loadStageBgm()
	{
		// Stages share a track in groups of three (1–3 use stage001, 13–15 use stage005); a number
		// outside 1–15 starts no track.
		if (stageNo >= 1 && stageNo <= 3) {
			SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("stage001");
		}
		else if (stageNo >= 4 && stageNo <= 6) {
			SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("stage002");
		}
		else if (stageNo >= 7 && stageNo <= 9) {
			SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("stage003");
		}
		else if (stageNo >= 10 && stageNo <= 12) {
			SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("stage004");
		}
		else if (stageNo >= 13 && stageNo <= 15) {
			SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("stage005");
		}
	}

	/// <summary>
	/// Requests a screenshot named capture2.png and waits 1 s. It then passes the stage message and
	/// the image path under persistentDataPath to the share call.
	/// </summary>
	private IEnumerator Share(){
		string dataText = "Stage " + stageNo.ToString() + " (Lv" + stageLv.ToString() + ") End!\n";
		string url1 = "iOS:https://app.example/ios";
		string url2 = "\nAndroid:https://app.example/android";
		string tweetText = dataText + url1 + url2 + "\n#norakuraDice #indiegame";
		string imagePath = Application.persistentDataPath + "/capture2.png";
		Application.CaptureScreenshot ("capture2.png");
		yield return new WaitForSeconds(1.0f);
		SocialConnector.Share(tweetText, null, imagePath);
	}

	//リワード広告がおわったら
	private void onWatchFinished()
	{
		// In survival the video grants +2 life, capped at max, and saves it as the HP for the next
		// stage.
		if (MasterData.isSurvival) {
			//サバイバルモードか
			if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
				SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				playerLife += 2;
				if (playerLife > playerDefaultLife) {
					playerLife = playerDefaultLife;
				}

				//現在のHPを保存する
				_saveData.survivalPlayerHp = playerLife;

				//ファイル保存
				FileController.Save<SaveData>("AppSave", _saveData);
			}
		}
		else {
			if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
				SaveData _saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				// Stage end already added nowCoinNum to the saved coins, so adding it again
				// doubles the stage's coin reward, matching the doubled counter; for example, 12
				// coins become 24.
				_saveData.coinNum += nowCoinNum;
				stageClearCoinText.text = (nowCoinNum + nowCoinNum).ToString();
				FileController.Save<SaveData>("AppSave", _saveData);
			}
		}
	}

	/// <summary>
	/// Receives both failure callbacks of the video and grants nothing; the video button was
	/// already hidden before playback.
	/// </summary>
	private void onWatchFailed()
	{
	}
	#endregion
}
