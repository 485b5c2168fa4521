/*
 * Runs the home menu: Start copies the shared save data into local counters, lists and three
 * equipped-skill slots, fills the UI, hides every panel and starts the home music. The button
 * handlers open one modal window at a time, tracked by isShowWindow. The skill detail popup sits
 * on top of the skill window and is tracked by isShowSubWindow. Once a scene load begins, isFade
 * blocks any further load. Equipping skills changes only the in-memory slot numbers; skillSave
 * compares them with the values loaded in Start and writes the save file before the castle,
 * collection, stage and survival transitions. The stage and level choice is written into
 * MasterData static fields just before the stage scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MainScene : MonoBehaviour
{
	public GameObject heroImage;
	public Text nowCoinValueText;
	public Text nowStoneValueText;
	public GameObject tutorialPanel;
	public GameObject skillPanel;
	public GameObject skillDetailPanel;
	public GameObject skillWindow;
	public GameObject dataPanel;
	public GameObject dataWindow;
	public GameObject stageSelectPanel;
	public GameObject stageSelectWindow;
	public GameObject survivalButton;
	public GameObject survivalPanel;
	public GameObject survivalWindow;
	public GameObject setSkillPanel2;
	public GameObject setSkillPanel3;
	/// <summary>
	/// The rect and its starting local position are captured in Start so that closing the skill
	/// window can put it back where the open animation began.
	/// </summary>
	private RectTransform skillWindowRect;
	private Vector3 skillWindowPosition;
	private Animator skillWindowAnimator;

	private RectTransform dataWindowRect;
	private Vector3 dataWindowPosition;
	private Animator dataWindowAnimator;

	private RectTransform stageSelectWindowRect;
	private Vector3 stageSelectWindowPosition;
	private Animator stageSelectWindowAnimator;

	/// <summary>
	/// The survival window keeps only its animator; closing it resets no position.
	/// </summary>
	private Animator survivalWindowAnimator;

	public Image soundButtonImage;

	public GameObject optionWindowPanel;
	public GameObject optionWindow;
	private Animator optionWindowAnimator;

	public Image settingSkillImage1;
	public Image settingSkillImage2;
	public Image settingSkillImage3;
	public Image skillListImage1;
	public Image skillListImage2;
	public Image skillListImage3;
	public Image skillListImage4;
	public Image skillListImage5;
	public Image skillListImage6;
	public Image skillListImage7;
	public Image skillListImage8;
	public Text skillDetailName;
	public Image skillDetailImage;
	public Text skillDetailDataText;
	public GameObject skillLockIcon2;
	public GameObject skillLockIcon3;
	public GameObject dropSkillButton1;
	public GameObject dropSkillButton2;
	public GameObject dropSkillButton3;
	public GameObject setSkillButton1;
	public GameObject setSkillButton2;
	public GameObject setSkillButton3;
	public GameObject stageSelectLeftButton;
	public GameObject stageSelectRightButton;
	public GameObject stageNormalButton;
	public GameObject stageHardButton;

	public Text dataStageTotalValueText;
	public Text dataStageJustValueText;
	public Text dataSkillTotalValueText;
	public Text dataMonsterTotalValueText;
	public Text dataAchieveTotalValueText;

	public Text dataSurvivalTotalText;
	public Text dataSurvivalTotalValueText;

	public Image stageSelectStageIcon;
	public Text stageSelectName;
	public Text stageSelectLvName;
	public GameObject stageSelectJustGoal;
	public RectTransform stageSelectLvIconRect;
	public Text pageText;

	/// <summary>
	/// Set to true when a scene load starts and never cleared in this class, so every later
	/// scene-load tap is ignored.
	/// </summary>
	private bool isFade;
	/// <summary>
	/// One flag shared by the stage select, option, survival, skill, data and tutorial windows. Any
	/// close handler clears it, and the castle and collection buttons refuse to act while it is
	/// set.
	/// </summary>
	private bool isShowWindow;
	/// <summary>
	/// True while the skill detail popup is open over the skill window; the popup can only open
	/// while isShowWindow is also set.
	/// </summary>
	private bool isShowSubWindow;
	/// <summary>
	/// The skill list pages run from 1 to pageMaxIndex with pageItemNum cells each, so three pages
	/// of eight cover skill numbers 1 to 24.
	/// </summary>
	private int pageIndex				= 1;
	private int pageMaxIndex			= 3;
	private int pageItemNum				= 8;
	/// <summary>
	/// Number of unlocked equip slots. Slot 2 appears at 2 or more and slot 3 at 3 or more.
	/// </summary>
	private int setSkillLv				= 1;
	/// <summary>
	/// Equipped skill number per slot, where 0 means the slot is empty. onSetSkillButton empties
	/// any other slot that holds the same number, so a skill is never equipped in two slots at
	/// once.
	/// </summary>
	private int mySettingSkillNo1		= 0;
	private int mySettingSkillNo2		= 0;
	private int mySettingSkillNo3		= 0;
	/// <summary>
	/// Snapshot of the slots as loaded in Start; skillSave compares against these to decide whether
	/// a write is needed.
	/// </summary>
	private int mySettingSkillNo1Old	= 0;
	private int mySettingSkillNo2Old	= 0;
	private int mySettingSkillNo3Old	= 0;
	/// <summary>
	/// Absolute skill number last opened from the skill list; onSetSkillButton equips this value.
	/// </summary>
	private int selectSkillNo			= 1;
	private int nowCoinNum;
	private int nowStoneNum;
	/// <summary>
	/// Current stage, kept in 1..selectStageMaxIndex by wrapping in onStageSelectCursor.
	/// </summary>
	private int selectStageIndex		= 1;
	/// <summary>
	/// Level of the current stage: 1 for normal, 2 for hard.
	/// </summary>
	private int selectStageIndexSub		= 1;
	private int selectStageMaxIndex		= 1;
	/// <summary>
	/// Hard mode is offered only for stages whose index is at most this count.
	/// </summary>
	private int stageSelectHardNum		 = 0;
	private float stageSelectLvIconNormalPosX = -220.0f;
	private float stageSelectLvIconHardPosX = 20.0f;
	/// <summary>
	/// One flag per list cell, set by skillPageUpdate to true when the skill shown in that cell is
	/// not owned; detailSkillNoneCheck reads them to refuse the detail popup.
	/// </summary>
	private bool bSkillNone1			= false;
	private bool bSkillNone2			= false;
	private bool bSkillNone3			= false;
	private bool bSkillNone4			= false;
	private bool bSkillNone5			= false;
	private bool bSkillNone6			= false;
	private bool bSkillNone7			= false;
	private bool bSkillNone8			= false;
	private List<int> tutorialList;
	private List<int> mySkillList;
	private List<int> myJustGoalNormalList;
	private List<int> myJustGoalHardList;
	/// <summary>
	/// Totals shown in the data window, filled in Start and written out by totalDataUpdate.
	/// </summary>
	private int totalStageNum			= 0;
	private int totalJustNum			= 0;
	private int totalSkillNum			= 0;
	private int totalMonsterNum			= 0;
	private int totalAchieveNum			= 0;
	private int totalSurvivalNum		= 0;
	private bool isSurvival				= false;
	private bool isMute					= false;
	private bool isTutorial				= false;

	private void Start()
	{
		isFade								= false;
		isTutorial							= false;
		isShowWindow						= false;
		isShowSubWindow						= false;
		selectStageIndex					= 1;
		selectStageIndexSub					= 1;

		// Without save data, every count keeps its default and the else branch below only creates
		// empty lists.
		if(SingletonMonoBehaviour<SaveManager>.Instance.saveData!=null)
		{
			SaveData saveData					= SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			selectStageMaxIndex					= saveData.stageSelectNormalNum;
			stageSelectHardNum					= saveData.stageSelectHardNum;
			// Normal and hard unlock counts are added together, so 5 normal plus 2 hard shows 7
			// stages.
			totalStageNum						= saveData.stageSelectNormalNum + saveData.stageSelectHardNum;
			totalSurvivalNum					= saveData.maxSurvivalNum;
			isSurvival							= saveData.isSurvivalUnLock;
			nowCoinNum							= saveData.coinNum;
			nowStoneNum							= saveData.rareCoinNum;
			setSkillLv							= saveData.settingSkillLv;
			mySettingSkillNo1					= saveData.settingSkillNo1;
			mySettingSkillNo2					= saveData.settingSkillNo2;
			mySettingSkillNo3					= saveData.settingSkillNo3;
			// Snapshot taken before any edit so skillSave can detect changes.
			mySettingSkillNo1Old				= mySettingSkillNo1;
			mySettingSkillNo2Old				= mySettingSkillNo2;
			mySettingSkillNo3Old				= mySettingSkillNo3;

			// Only non-empty serialized text is deserialized; otherwise an empty list stands in.
			if(saveData.tutorialList.Length >= 1)
			{
				tutorialList						= ListSerialize.Deserialize<List<int>>(saveData.tutorialList);
			}
			else
			{
				tutorialList						= new List<int>();
			}
			// The tutorial is flagged when entry 1 is absent from the list. If deserialization
			// returned null, isTutorial stays false.
			if(tutorialList!=null)
			{
				int tutorialNo						= 1;
				if(!tutorialList.Contains(tutorialNo))
				{
					isTutorial							= true;
				}
			}

			if(saveData.mySkillList.Length >= 1)
			{
				mySkillList							= ListSerialize.Deserialize<List<int>>(saveData.mySkillList);
				if(mySkillList!=null)
				{
					totalSkillNum						= mySkillList.Count;
				}
			}
			else
			{
				mySkillList							= new List<int>();
				totalSkillNum						= 0;
			}

			// The normal and hard just-goal counts are summed, so 3 normal and 2 hard entries
			// display 5.
			totalJustNum						= 0;
			if(saveData.justGoalNormalList.Length >= 1)
			{
				myJustGoalNormalList			= ListSerialize.Deserialize<List<int>>(saveData.justGoalNormalList);
				if(myJustGoalNormalList!=null)
				{
					totalJustNum					+= myJustGoalNormalList.Count;
				}
			}
			else
			{
				myJustGoalNormalList			= new List<int>();
			}
			if(saveData.justGoalHardList.Length>= 1)
			{
				myJustGoalHardList				= ListSerialize.Deserialize<List<int>>(saveData.justGoalHardList);
				if(myJustGoalHardList!=null)
				{
					totalJustNum					+= myJustGoalHardList.Count;
				}
			}
			else
			{
				myJustGoalHardList				= new List<int>();
			}

			totalMonsterNum						= 0;
			totalAchieveNum						= 0;
			// The monster and achievement lists are only counted for the data window and are not
			// kept.
			if(saveData.monsterList.Length >= 1)
			{
				List<int> monsterList			= ListSerialize.Deserialize<List<int>>(saveData.monsterList);
				if(monsterList!=null)
				{
					totalMonsterNum					= monsterList.Count;
				}
			}
			if(saveData.achieveList.Length >= 1)
			{
				List<int> achieveList			= ListSerialize.Deserialize<List<int>>(saveData.achieveList);
				if(achieveList!=null)
				{
					totalAchieveNum					= achieveList.Count;
				}
			}

			isMute								= saveData.isMute;

		}
		else
		{
			tutorialList						= new List<int>();
			mySkillList							= new List<int>();
			myJustGoalNormalList				= new List<int>();
			myJustGoalHardList					= new List<int>();
		}

		// With one or no unlocked stage there is nothing to cycle through, so both arrows are
		// hidden.
		if(selectStageMaxIndex <= 1)
		{
			stageSelectLeftButton.SetActive(false);
			stageSelectRightButton.SetActive(false);
		}

		if(stageSelectHardNum <= 0)
		{
			stageHardButton.SetActive(false);
		}

		// Start sets only the name and the just-goal marker for stage 1. stageSelectUpdate, which
		// also sets the icon, level label and hard button, runs only from the cursor handler.
		stageSelectName.text				= MasterData.getStageName(selectStageIndex);

		if(myJustGoalNormalList != null)
		{
			if(myJustGoalNormalList.Contains(selectStageIndex))
			{
				stageSelectJustGoal.SetActive(true);
			}
			else
			{
				stageSelectJustGoal.SetActive(false);
			}
		}

		nowCoinValueText.text				= nowCoinNum.ToString();
		nowStoneValueText.text				= nowStoneNum.ToString();

		pageIndex							= 1;
		// For example, the label reads "1 / 3" on the first page.
		pageText.text						= pageIndex.ToString() + " / " + pageMaxIndex.ToString();

		skillWindowAnimator					= skillWindow.GetComponent<Animator>();
		skillWindowRect						= skillWindow.GetComponent<RectTransform>();
		// Captured before any open animation has run, so this is the resting position that the
		// close handlers restore.
		skillWindowPosition					= skillWindowRect.localPosition;

		dataWindowAnimator					= dataWindow.GetComponent<Animator>();
		dataWindowRect						= dataWindow.GetComponent<RectTransform>();
		dataWindowPosition					= dataWindowRect.localPosition;

		stageSelectWindowAnimator			= stageSelectWindow.GetComponent<Animator>();
		stageSelectWindowRect				= stageSelectWindow.GetComponent<RectTransform>();
		stageSelectWindowPosition			= stageSelectWindowRect.localPosition;

		survivalWindowAnimator				= survivalWindow.GetComponent<Animator>();

		optionWindowAnimator				= optionWindow.GetComponent<Animator>();

		// All panels start hidden; each show handler turns its own panel back on.
		skillDetailPanel.SetActive(false);
		skillPanel.SetActive(false);
		dataPanel.SetActive(false);
		stageSelectPanel.SetActive(false);
		survivalPanel.SetActive(false);
		optionWindowPanel.SetActive(false);

		if(!isSurvival)
		{
			survivalButton.SetActive(false);
		}

		// When muted, the sound button uses the same sprite that onSoundButton sets when muting,
		// and the audio is muted to match.
		if(isMute)
		{
			soundButtonImage.sprite				= Resources.Load("soundonbutton",typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.MuteSound(true);
		}

		// These calls need the slot numbers and mySkillList assigned above; skillPageUpdate also
		// needs pageIndex reset to 1 first.
		settingSkillUpdate();
		skillPageUpdate();
		totalDataUpdate();

		// Locked slots hide their panel and set button and show a lock icon instead.
		if(setSkillLv >= 2)
		{
			setSkillPanel2.SetActive(true);
			setSkillButton2.SetActive(true);
			skillLockIcon2.SetActive(false);
		}
		else
		{
			setSkillPanel2.SetActive(false);
			setSkillButton2.SetActive(false);
			skillLockIcon2.SetActive(true);
		}
		if(setSkillLv >= 3)
		{
			setSkillPanel3.SetActive(true);
			setSkillButton3.SetActive(true);
			skillLockIcon3.SetActive(false);
		}
		else
		{
			setSkillPanel3.SetActive(false);
			setSkillButton3.SetActive(false);
			skillLockIcon3.SetActive(true);
		}

		// Marking a window as shown keeps the other menu buttons inert while the tutorial panel is
		// up.
		if(isTutorial)
		{
			isShowWindow					= true;
			tutorialPanel.SetActive(true);
		}

		SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("home");
	}

	private void Update()
	{
	}

	public void onTutorialYesButton()
	{
		// The isFade guard makes repeated taps start only one scene load.
		if(!isFade)
		{
			isFade = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("start");
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("CastleScene",0.7f);
		}
	}

	public void onStageSelectButton()
	{
		if(!isShowWindow)
		{
			isShowWindow = true;
			stageSelectPanel.SetActive(true);
			heroImage.SetActive(false);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			stageSelectWindowAnimator.SetBool("isAnime",true);
		}
	}

	public void onCastleButton()
	{
		// Leaving is refused while any window is open.
		if(isShowWindow)
		{
			return;
		}


		if(!isFade)
		{
			isFade = true;
			// Pending equip changes are written before the scene changes, because the slot numbers
			// live only in this component.
			skillSave();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("CastleScene",0.7f);
		}
	}

	public void onCollectionButton()
	{
		if(isShowWindow)
		{
			return;
		}


		if(!isFade)
		{
			isFade = true;
			skillSave();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("CollectionScene",0.7f);
		}
	}

	public void onStageSelectClose()
	{
		if(isShowWindow)
		{
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

			stageSelectWindowAnimator.SetBool("isAnime",false);
			stageSelectWindowRect.localPosition			= stageSelectWindowPosition;
			stageSelectPanel.SetActive(false);
			heroImage.SetActive(true);
		}
	}

	/// <summary>
	/// Unlike the show handlers, this one checks only isFade.
	/// </summary>
	public void onStageSelectStart()
	{
		if(!isFade)
		{
			isFade = true;

			skillSave();

			// The stage scene reads these static fields. isSurvival false separates a normal run
			// from the survival mode that onSurvivalStartButton starts.
			MasterData.isSurvival	= false;
			MasterData.selectStageNo= selectStageIndex;
			MasterData.selectLv		= selectStageIndexSub;

			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("start");
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageScene",0.7f);
		}
	}

	public void onShowOptionButton()
	{
		if(!isShowWindow)
		{
			isShowWindow = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

			optionWindowPanel.SetActive(true);
			optionWindowAnimator.SetBool("isShow",true);
		}
	}
	
	public void onOptionCloseButton()
	{
		if(isShowWindow)
		{
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

			optionWindowAnimator.SetBool("isShow",false);
			optionWindowPanel.SetActive(false);
		}
	}

	public void onShowSurvivalButton()
	{
		if(!isShowWindow)
		{
			isShowWindow = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			survivalPanel.SetActive(true);
			survivalWindowAnimator.SetBool("isShow",true);
		}
	}
	
	public void onSurvivalCloseButton()
	{
		if(isShowWindow)
		{
			isShowWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			survivalWindowAnimator.SetBool("isShow",false);
			survivalPanel.SetActive(false);
		}
	}

	public void onShowSkillWindow()
	{
		if(!isShowWindow)
		{
			isShowWindow = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			skillPanel.SetActive(true);
			skillWindowAnimator.SetBool("isAnime",true);
		}
	}

	public void onSkillWindowClose()
	{
		if(isShowWindow)
		{
			isShowWindow			= false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			skillWindowAnimator.SetBool("isAnime",false);
			skillWindowRect.localPosition			= skillWindowPosition;
			skillPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Works only while a window is open and no popup is showing. An empty slot (number 0) or an
	/// unknown button number plays the error sound instead. The slot's skill number is passed with
	/// isDetail false, so the popup hides the set buttons.
	/// </summary>
	public void onShowSettingSkillButton(int buttonNo)
	{
		if(!isShowSubWindow && isShowWindow)
		{
			if(buttonNo == 1 && mySettingSkillNo1 != 0)
			{
				isShowSubWindow = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
				skillDetailUpdate(mySettingSkillNo1,false);
				skillDetailPanel.SetActive(true);
			}
			else if(buttonNo == 2 && mySettingSkillNo2 != 0)
			{
				isShowSubWindow = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
				skillDetailUpdate(mySettingSkillNo2,false);
				skillDetailPanel.SetActive(true);
			}
			else if(buttonNo == 3 && mySettingSkillNo3 != 0)
			{
				isShowSubWindow = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
				skillDetailUpdate(mySettingSkillNo3,false);
				skillDetailPanel.SetActive(true);
			}
			else
			{
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
			}
		}
	}

	/// <summary>
	/// buttonNo is a cell from 1 to 8 on the current page. On page 2, cell 3 gives selectSkillNo =
	/// (2-1)*8+3 = 11, and skillDetailUpdate recomputes the same number from the cell.
	/// </summary>
	public void onSkillDetailButton(int buttonNo)
	{
		if(!isShowSubWindow && isShowWindow)
		{
			// Cells flagged empty by the last skillPageUpdate play the error sound and open
			// nothing.
			bool isSkillNone		= detailSkillNoneCheck(buttonNo);
			if(!isSkillNone)
			{
				isShowSubWindow = true;
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
				selectSkillNo								= ((pageIndex-1)*pageItemNum) + buttonNo;
				skillDetailUpdate(buttonNo,true);
				skillDetailPanel.SetActive(true);
			}
			else
			{
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
			}
		}
	}

	/// <summary>
	/// Closes only the popup; isShowWindow stays set, so the skill window remains modal.
	/// </summary>
	public void onSkillDetailCloseButton()
	{
		if(isShowSubWindow)
		{
			isShowSubWindow = false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			skillDetailPanel.SetActive(false);
		}
	}

	public void onDataButton()
	{
		if(!isShowWindow)
		{
			isShowWindow = true;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			dataPanel.SetActive(true);
			dataWindowAnimator.SetBool("isAnime",true);
		}
	}

	public void onDataWindowClose()
	{
		if(isShowWindow)
		{
			isShowWindow				= false;
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			dataWindowAnimator.SetBool("isAnime",false);
			dataWindowRect.localPosition			= dataWindowPosition;
			dataPanel.SetActive(false);
		}
	}

	/// <summary>
	/// survivalNum is reset to 1 and survival mode is flagged before the shared stage scene loads.
	/// </summary>
	public void onSurvivalStartButton()
	{
		if(!isFade)
		{
			isFade = true;

			skillSave();

			MasterData.survivalNum		= 1;
			MasterData.isSurvival		= true;

			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("start");
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageScene",0.7f);
		}
	}

	/// <summary>
	/// Toggles mute, writes the new value into the save data and saves the file at once, then swaps
	/// the button sprite and tells the audio manager.
	/// </summary>
	public void onSoundButton()
	{
		if(isMute)
		{
			isMute						= false;
			if(SingletonMonoBehaviour<SaveManager>.Instance.saveData!=null)
			{
				SaveData saveData					= SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				saveData.isMute						= isMute;
				FileController.Save<SaveData>("AppSave", saveData);
			}
			soundButtonImage.sprite					= Resources.Load("soundoffbutton",typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.MuteSound(false);
		}
		else
		{
			isMute						= true;
			if(SingletonMonoBehaviour<SaveManager>.Instance.saveData!=null)
			{
				SaveData saveData					= SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				saveData.isMute						= isMute;
				FileController.Save<SaveData>("AppSave", saveData);
			}
			soundButtonImage.sprite							= Resources.Load("soundonbutton",typeof(Sprite)) as Sprite;
			SingletonMonoBehaviour<AudioManager>.Instance.MuteSound(true);
		}
	}


	/// <summary>
	/// Opens an external store page in the system browser.
	/// </summary>
	public void onMoreMyApps()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void onShareButton()
	{
		StartCoroutine(Share());
	}

	/// <summary>
	/// Equips selectSkillNo into the chosen slot, loads its icon, shows that slot's drop button and
	/// empties any other slot holding the same skill. For example, with slot 1 = 5 and slot 2 = 11,
	/// setting skill 5 into slot 2 makes slot 2 = 5 and clears slot 1 to 0. Changes stay in memory
	/// until skillSave runs.
	/// </summary>
	public void onSetSkillButton(int buttonNo)
	{
		string noIconFileName	= "SkillIcon/skillnoneicon";
		if(buttonNo == 1)
		{
			if(mySettingSkillNo1 != selectSkillNo)
			{
				mySettingSkillNo1		= selectSkillNo;
				string noFileName		= string.Empty;
				// Icon paths are zero-padded, so skill 7 becomes "SkillIcon/skill007" and skill 12
				// becomes "SkillIcon/skill012".
				if(mySettingSkillNo1 >= 10)
				{
					noFileName			= "SkillIcon/skill0" + mySettingSkillNo1.ToString();
				}
				else
				{
					noFileName			= "SkillIcon/skill00" + mySettingSkillNo1.ToString();
				}
				settingSkillImage1.sprite		= Resources.Load(noFileName,typeof(Sprite)) as Sprite;
				dropSkillButton1.SetActive(true);
				if(mySettingSkillNo1 == mySettingSkillNo2)
				{
					mySettingSkillNo2						= 0;
					settingSkillImage2.sprite				= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
					dropSkillButton2.SetActive(false);
				}
				if(mySettingSkillNo1 == mySettingSkillNo3)
				{
					mySettingSkillNo3						= 0;
					settingSkillImage3.sprite				= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
					dropSkillButton3.SetActive(false);
				}

				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
			else
			{
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
		}
		else if(buttonNo == 2)
		{
			if(mySettingSkillNo2 != selectSkillNo)
			{
				mySettingSkillNo2		= selectSkillNo;
				string noFileName		= string.Empty;
				if(mySettingSkillNo2 >= 10)
				{
					noFileName			= "SkillIcon/skill0" + mySettingSkillNo2.ToString();
				}
				else
				{
					noFileName			= "SkillIcon/skill00" + mySettingSkillNo2.ToString();
				}
				settingSkillImage2.sprite		= Resources.Load(noFileName,typeof(Sprite)) as Sprite;
				dropSkillButton2.SetActive(true);
				if(mySettingSkillNo2 == mySettingSkillNo1)
				{
					mySettingSkillNo1						= 0;
					settingSkillImage1.sprite				= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
					dropSkillButton1.SetActive(false);
				}
				if(mySettingSkillNo2 == mySettingSkillNo3)
				{
					mySettingSkillNo3						= 0;
					settingSkillImage3.sprite				= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
					dropSkillButton3.SetActive(false);
				}

				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
			else
			{
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
		}
		else if(buttonNo == 3)
		{
			if(mySettingSkillNo3 != selectSkillNo)
			{
				mySettingSkillNo3		= selectSkillNo;
				string noFileName		= string.Empty;
				if(mySettingSkillNo3 >= 10)
				{
					noFileName			= "SkillIcon/skill0" + mySettingSkillNo3.ToString();
				}
				else
				{
					noFileName			= "SkillIcon/skill00" + mySettingSkillNo3.ToString();
				}
				settingSkillImage3.sprite		= Resources.Load(noFileName,typeof(Sprite)) as Sprite;
				dropSkillButton3.SetActive(true);
				if(mySettingSkillNo3 == mySettingSkillNo1)
				{
					mySettingSkillNo1						= 0;
					settingSkillImage1.sprite				= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
					dropSkillButton1.SetActive(false);
				}
				if(mySettingSkillNo3 == mySettingSkillNo2)
				{
					mySettingSkillNo2						= 0;
					settingSkillImage2.sprite				= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
					dropSkillButton2.SetActive(false);
				}

				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
			else
			{
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
		}
	}

	/// <summary>
	/// Empties one slot, shows the empty icon and hides that slot's drop button. Button numbers
	/// other than 1 to 3 do nothing.
	/// </summary>
	public void onDropSkillButton(int buttonNo)
	{
		string noIconFileName	= "SkillIcon/skillnoneicon";
		if(buttonNo == 1)
		{
			mySettingSkillNo1			= 0;
			settingSkillImage1.sprite	= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			dropSkillButton1.SetActive(false);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
		}
		else if(buttonNo == 2)
		{
			mySettingSkillNo2			= 0;
			settingSkillImage2.sprite	= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			dropSkillButton2.SetActive(false);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
		}
		else if(buttonNo == 3)
		{
			mySettingSkillNo3			= 0;
			settingSkillImage3.sprite	= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			dropSkillButton3.SetActive(false);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
		}
	}

	/// <summary>
	/// 1 moves back and 2 moves forward, wrapping at the ends: going back from page 1 lands on page
	/// 3, and going forward from page 3 lands on page 1. Other values are ignored.
	/// </summary>
	public void onPageCursor(int no)
	{
		if(no == 1)
		{
			pageIndex--;
			if(pageIndex<=0)
			{
				pageIndex = pageMaxIndex;
			}
			pageText.text			= pageIndex.ToString() + " / " + pageMaxIndex.ToString();
			skillPageUpdate();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		}
		else if(no == 2)
		{
			pageIndex++;
			if(pageIndex>pageMaxIndex)
			{
				pageIndex = 1;
			}
			pageText.text			= pageIndex.ToString() + " / " + pageMaxIndex.ToString();
			skillPageUpdate();
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		}
	}

	/// <summary>
	/// 1 moves to the previous stage and any other value moves to the next, wrapping within
	/// 1..selectStageMaxIndex. Each move resets the level to normal.
	/// </summary>
	public void onStageSelectCursor(int no)
	{
		Vector2 iconJumpPosition= new Vector2(-140.0f,360.0f);
		float jumpPower			= 380.0f;

		if(no == 1)
		{
			selectStageIndex--;
			if(selectStageIndex<=0)
			{
				selectStageIndex = selectStageMaxIndex;
			}
			selectStageIndexSub	= 1;
			stageSelectUpdate();
			// A DOTween jump of the stage icon's anchored position to (-140, 360): one jump with
			// power 380 over 0.5 seconds, using linear easing.
			stageSelectStageIcon.rectTransform.DOJumpAnchorPos(iconJumpPosition,jumpPower,1,0.5f).SetEase(Ease.Linear);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		}
		else
		{
			selectStageIndex++;
			if(selectStageIndex>selectStageMaxIndex)
			{
				selectStageIndex = 1;
			}
			selectStageIndexSub	= 1;
			stageSelectUpdate();
			stageSelectStageIcon.rectTransform.DOJumpAnchorPos(iconJumpPosition,jumpPower,1,0.5f).SetEase(Ease.Linear);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		}
	}

	/// <summary>
	/// Selects normal level 1, shows the just-goal marker from the normal list and slides the level
	/// marker to x = -220.
	/// </summary>
	public void onStageLvNormal()
	{
		stageSelectLvName.text				="ノーマル";
		if(MasterData.getLocalizeJP() == false)
		{
			stageSelectLvName.text				="Normal";
		}
		selectStageIndexSub					= 1;

		if(myJustGoalNormalList != null)
		{
			if(myJustGoalNormalList.Contains(selectStageIndex))
			{
				stageSelectJustGoal.SetActive(true);
			}
			else
			{
				stageSelectJustGoal.SetActive(false);
			}
		}

		Vector3 iconPos						= stageSelectLvIconRect.localPosition;
		iconPos.x							= stageSelectLvIconNormalPosX;
		stageSelectLvIconRect.localPosition	= iconPos;
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
	}
	
	/// <summary>
	/// Selects hard level 2, shows the just-goal marker from the hard list and slides the level
	/// marker to x = 20.
	/// </summary>
	public void onStageLvHard()
	{
		stageSelectLvName.text				="オニ";
		if(MasterData.getLocalizeJP() == false)
		{
			stageSelectLvName.text				="Hard";
		}
		selectStageIndexSub					= 2;

		if(myJustGoalHardList != null)
		{
			if(myJustGoalHardList.Contains(selectStageIndex))
			{
				stageSelectJustGoal.SetActive(true);
			}
			else
			{
				stageSelectJustGoal.SetActive(false);
			}
		}

		Vector3 iconPos						= stageSelectLvIconRect.localPosition;
		iconPos.x							= stageSelectLvIconHardPosX;
		stageSelectLvIconRect.localPosition	= iconPos;
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
	}

	/// <summary>
	/// Shows each slot's icon from its skill number. The path is built for every slot but used only
	/// when the number is above 0. An empty slot gets the empty icon and a hidden drop button,
	/// while a filled slot leaves its drop button as it was.
	/// </summary>
	private void settingSkillUpdate()
	{
		string noIconFileName	= "SkillIcon/skillnoneicon";
		string noFileName1		= string.Empty;
		if(mySettingSkillNo1 >= 10)
		{
			noFileName1			= "SkillIcon/skill0" + mySettingSkillNo1.ToString();
		}
		else
		{
			noFileName1			= "SkillIcon/skill00" + mySettingSkillNo1.ToString();
		}
		if(mySettingSkillNo1 > 0)
		{
			settingSkillImage1.sprite		= Resources.Load(noFileName1,typeof(Sprite)) as Sprite;
		}
		else
		{
			settingSkillImage1.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			dropSkillButton1.SetActive(false);
		}
		string noFileName2		= string.Empty;
		if(mySettingSkillNo2 >= 10)
		{
			noFileName2			= "SkillIcon/skill0" + mySettingSkillNo2.ToString();
		}
		else
		{
			noFileName2			= "SkillIcon/skill00" + mySettingSkillNo2.ToString();
		}
		if(mySettingSkillNo2 > 0)
		{
			settingSkillImage2.sprite		= Resources.Load(noFileName2,typeof(Sprite)) as Sprite;
		}
		else
		{
			settingSkillImage2.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			dropSkillButton2.SetActive(false);
		}
		string noFileName3		= string.Empty;
		if(mySettingSkillNo3 >= 10)
		{
			noFileName3			= "SkillIcon/skill0" + mySettingSkillNo3.ToString();
		}
		else
		{
			noFileName3			= "SkillIcon/skill00" + mySettingSkillNo3.ToString();
		}
		if(mySettingSkillNo3 > 0)
		{
			settingSkillImage3.sprite		= Resources.Load(noFileName3,typeof(Sprite)) as Sprite;
		}
		else
		{
			settingSkillImage3.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			dropSkillButton3.SetActive(false);
		}
	}

	/// <summary>
	/// Cell k on page p shows skill (p-1)*8+k, so page 3 covers skills 17 to 24. Owned skills get
	/// their icon and a cleared empty flag; missing skills get the empty icon and a set flag.
	/// </summary>
	private void skillPageUpdate()
	{
		int skillNo1		= ((pageIndex-1)* pageItemNum) + 1;
		int skillNo2		= ((pageIndex-1)* pageItemNum) + 2;
		int skillNo3		= ((pageIndex-1)* pageItemNum) + 3;
		int skillNo4		= ((pageIndex-1)* pageItemNum) + 4;
		int skillNo5		= ((pageIndex-1)* pageItemNum) + 5;
		int skillNo6		= ((pageIndex-1)* pageItemNum) + 6;
		int skillNo7		= ((pageIndex-1)* pageItemNum) + 7;
		int skillNo8		= ((pageIndex-1)* pageItemNum) + 8;
		string noIconFileName	= "SkillIcon/skillnoneicon";
		string noFileName1		= string.Empty;
		if(skillNo1 >= 10)
		{
			noFileName1			= "SkillIcon/skill0" + skillNo1.ToString();
		}
		else
		{
			noFileName1			= "SkillIcon/skill00" + skillNo1.ToString();
		}
		if(mySkillList.Contains(skillNo1))
		{
			skillListImage1.sprite		= Resources.Load(noFileName1,typeof(Sprite)) as Sprite;
			bSkillNone1					= false;
		}
		else
		{
			skillListImage1.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone1					= true;
		}
		string noFileName2		= string.Empty;
		if(skillNo2 >= 10)
		{
			noFileName2			= "SkillIcon/skill0" + skillNo2.ToString();
		}
		else
		{
			noFileName2			= "SkillIcon/skill00" + skillNo2.ToString();
		}
		if(mySkillList.Contains(skillNo2))
		{
			skillListImage2.sprite		= Resources.Load(noFileName2,typeof(Sprite)) as Sprite;
			bSkillNone2					= false;
		}
		else
		{
			skillListImage2.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone2					= true;
		}
		string noFileName3		= string.Empty;
		if(skillNo3 >= 10)
		{
			noFileName3			= "SkillIcon/skill0" + skillNo3.ToString();
		}
		else
		{
			noFileName3			= "SkillIcon/skill00" + skillNo3.ToString();
		}
		if(mySkillList.Contains(skillNo3))
		{
			skillListImage3.sprite		= Resources.Load(noFileName3,typeof(Sprite)) as Sprite;
			bSkillNone3					= false;
		}
		else
		{
			skillListImage3.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone3					= true;
		}
		string noFileName4		= string.Empty;
		if(skillNo4 >= 10)
		{
			noFileName4			= "SkillIcon/skill0" + skillNo4.ToString();
		}
		else
		{
			noFileName4			= "SkillIcon/skill00" + skillNo4.ToString();
		}
		if(mySkillList.Contains(skillNo4))
		{
			skillListImage4.sprite		= Resources.Load(noFileName4,typeof(Sprite)) as Sprite;
			bSkillNone4					= false;
		}
		else
		{
			skillListImage4.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone4					= true;
		}
		string noFileName5		= string.Empty;
		if(skillNo5 >= 10)
		{
			noFileName5			= "SkillIcon/skill0" + skillNo5.ToString();
		}
		else
		{
			noFileName5			= "SkillIcon/skill00" + skillNo5.ToString();
		}
		if(mySkillList.Contains(skillNo5))
		{
			skillListImage5.sprite		= Resources.Load(noFileName5,typeof(Sprite)) as Sprite;
			bSkillNone5					= false;
		}
		else
		{
			skillListImage5.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone5					= true;
		}
		string noFileName6		= string.Empty;
		if(skillNo6 >= 10)
		{
			noFileName6			= "SkillIcon/skill0" + skillNo6.ToString();
		}
		else
		{
			noFileName6			= "SkillIcon/skill00" + skillNo6.ToString();
		}
		if(mySkillList.Contains(skillNo6))
		{
			skillListImage6.sprite		= Resources.Load(noFileName6,typeof(Sprite)) as Sprite;
			bSkillNone6					= false;
		}
		else
		{
			skillListImage6.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone6					= true;
		}
		string noFileName7		= string.Empty;
		if(skillNo7 >= 10)
		{
			noFileName7			= "SkillIcon/skill0" + skillNo7.ToString();
		}
		else
		{
			noFileName7			= "SkillIcon/skill00" + skillNo7.ToString();
		}
		if(mySkillList.Contains(skillNo7))
		{
			skillListImage7.sprite		= Resources.Load(noFileName7,typeof(Sprite)) as Sprite;
			bSkillNone7					= false;
		}
		else
		{
			skillListImage7.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone7					= true;
		}
		string noFileName8		= string.Empty;
		if(skillNo8 >= 10)
		{
			noFileName8			= "SkillIcon/skill0" + skillNo8.ToString();
		}
		else
		{
			noFileName8			= "SkillIcon/skill00" + skillNo8.ToString();
		}
		if(mySkillList.Contains(skillNo8))
		{
			skillListImage8.sprite		= Resources.Load(noFileName8,typeof(Sprite)) as Sprite;
			bSkillNone8					= false;
		}
		else
		{
			skillListImage8.sprite		= Resources.Load(noIconFileName,typeof(Sprite)) as Sprite;
			bSkillNone8					= true;
		}
	}

	/// <summary>
	/// When isDetail is true, buttonNo is a page cell and is converted to an absolute skill number.
	/// When it is false, buttonNo already is the skill number taken from a slot. The set buttons
	/// appear only for list details, one per unlocked slot.
	/// </summary>
	private void skillDetailUpdate(int buttonNo,bool isDetail)
	{
		int skillNo				= ((pageIndex-1)* pageItemNum) + buttonNo;
		if(isDetail == false)
		{
			skillNo				= buttonNo;
		}
		string noFileName		= string.Empty;
		if(skillNo >= 10)
		{
			noFileName			= "SkillIcon/skill0" + skillNo.ToString();
		}
		else
		{
			noFileName			= "SkillIcon/skill00" + skillNo.ToString();
		}
		skillDetailName.text			= MasterData.getSkillName(skillNo);
		skillDetailImage.sprite			= Resources.Load(noFileName,typeof(Sprite)) as Sprite;
		skillDetailDataText.text		= MasterData.getSkillText(skillNo);

		if(isDetail)
		{
			setSkillButton1.SetActive(true);
			if(setSkillLv >= 2)
			{
				setSkillButton2.SetActive(true);
			}
			else
			{
				setSkillButton2.SetActive(false);
			}
			if(setSkillLv >= 3)
			{
				setSkillButton3.SetActive(true);
			}
			else
			{
				setSkillButton3.SetActive(false);
			}
		}
		else
		{
			setSkillButton1.SetActive(false);
			setSkillButton2.SetActive(false);
			setSkillButton3.SetActive(false);
		}
	}

	/// <summary>
	/// Maps a cell number to its empty flag. Values outside 1 to 8 return false.
	/// </summary>
	private bool detailSkillNoneCheck(int buttonNo)
	{
		bool isNone			= false;
		switch(buttonNo)
		{
			case 1:
				if(bSkillNone1)
				{
					isNone		= true;
				}
				break;
			case 2:
				if(bSkillNone2)
				{
					isNone		= true;
				}
				break;
			case 3:
				if(bSkillNone3)
				{
					isNone		= true;
				}
				break;
			case 4:
				if(bSkillNone4)
				{
					isNone		= true;
				}
				break;
			case 5:
				if(bSkillNone5)
				{
					isNone		= true;
				}
				break;
			case 6:
				if(bSkillNone6)
				{
					isNone		= true;
				}
				break;
			case 7:
				if(bSkillNone7)
				{
					isNone		= true;
				}
				break;
			case 8:
				if(bSkillNone8)
				{
					isNone		= true;
				}
				break;
		}

		return isNone;
	}

	/// <summary>
	/// Refreshes the stage window for selectStageIndex. The map icon is chosen in bands of three:
	/// stages 1-3 use 001, 4-6 use 002, 7-9 use 003, 10-12 use 004 and 13 or above use 005, so
	/// stage 8 shows mapicon003.
	/// </summary>
	private void stageSelectUpdate()
	{
		string iconFileName		= string.Empty;
		if(selectStageIndex >=13)
		{
			iconFileName		+= "MapIcon/mapicon005";
		}
		else if(selectStageIndex >= 10)
		{
			iconFileName		+= "MapIcon/mapicon004";
		}
		else if(selectStageIndex >= 7)
		{
			iconFileName		+= "MapIcon/mapicon003";
		}
		else if(selectStageIndex >= 4)
		{
			iconFileName		+= "MapIcon/mapicon002";
		}
		else
		{
			iconFileName		+= "MapIcon/mapicon001";
		}
		stageSelectStageIcon.sprite			= Resources.Load(iconFileName,typeof(Sprite)) as Sprite;
		stageSelectName.text				= MasterData.getStageName(selectStageIndex);
		// The level label and marker are reset to normal, matching the reset of
		// selectStageIndexSub done by the cursor handler.
		stageSelectLvName.text				="ノーマル";
		if(MasterData.getLocalizeJP() == false)
		{
			stageSelectLvName.text				="Normal";
		}

		// With stageSelectHardNum = 4, the hard button shows for stages 1 to 4 and hides from
		// stage 5 on.
		if(stageSelectHardNum >= selectStageIndex)
		{
			stageHardButton.SetActive(true);
		}
		else
		{
			stageHardButton.SetActive(false);
		}

		if(myJustGoalNormalList != null)
		{
			if(myJustGoalNormalList.Contains(selectStageIndex))
			{
				stageSelectJustGoal.SetActive(true);
			}
			else
			{
				stageSelectJustGoal.SetActive(false);
			}
		}

		Vector3 iconPos						= stageSelectLvIconRect.localPosition;
		iconPos.x							= stageSelectLvIconNormalPosX;
		stageSelectLvIconRect.localPosition	= iconPos;
	}

	/// <summary>
	/// Writes the totals gathered in Start; the survival rows are hidden while survival mode is
	/// locked.
	/// </summary>
	private void totalDataUpdate()
	{
		dataStageTotalValueText.text			= totalStageNum.ToString();
		dataStageJustValueText.text				= totalJustNum.ToString();
		dataSkillTotalValueText.text			= totalSkillNum.ToString();
		dataMonsterTotalValueText.text			= totalMonsterNum.ToString();
		dataAchieveTotalValueText.text			= totalAchieveNum.ToString();
		dataSurvivalTotalValueText.text			= totalSurvivalNum.ToString();
		if(isSurvival == false)
		{
			dataSurvivalTotalText.gameObject.SetActive(false);
			dataSurvivalTotalValueText.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Writes the three slots to the save file only when at least one differs from the Start
	/// snapshot. The snapshot is not refreshed here, so every call compares against the values
	/// loaded at scene start.
	/// </summary>
	private void skillSave()
	{
		bool isSave		= false;
		if(mySettingSkillNo1 != mySettingSkillNo1Old)
		{
			isSave					= true;
		}
		if(mySettingSkillNo2 != mySettingSkillNo2Old)
		{
			isSave					= true;
		}
		if(mySettingSkillNo3 != mySettingSkillNo3Old)
		{
			isSave					= true;
		}

		if(isSave && SingletonMonoBehaviour<SaveManager>.Instance.saveData!=null)
		{
			SaveData saveData					= SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			saveData.settingSkillNo1			= mySettingSkillNo1;
			saveData.settingSkillNo2			= mySettingSkillNo2;
			saveData.settingSkillNo3			= mySettingSkillNo3;
			FileController.Save<SaveData>("AppSave", saveData);
		}

	}

	/// <summary>
	/// Coroutine started by onShareButton. It captures the screen to a file under the persistent
	/// data path and waits one second before handing that file path and the share text to
	/// SocialConnector.Share, since the screenshot is written at the end of the frame rather than
	/// at once.
	/// </summary>
	private IEnumerator Share()
	{
		string url1			= "iOS:https://app.example/ios";
		string url2			= " \nAndroid:https://app.example/android";
		string tweetText	= "now data!\n" + url1 + url2 + "\n#welratixDice #indiegame";
		string dataPath		= Application.persistentDataPath + "/capture1.png";
		Application.CaptureScreenshot ("capture1.png");
		
		yield return new WaitForSeconds (1.0f);
		
		SocialConnector.Share (tweetText, null, dataPath);
	}
	
}
