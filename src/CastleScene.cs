/*
 * Runs a castle screen. Start reads coins, stones, banked coins, stage progress, unlocked skills
 * and finished tutorials from the SaveManager's save data, fills the UI, tweens the hero image in
 * and starts the castle music. Button handlers open the king talk list, the bank or the skill
 * unlock list, and the shared flag isShowWindow keeps these to one at a time. The skill detail
 * window opens on top of the unlock list under its own flag, isDetailWindow. Deposits and skill
 * purchases change the local counters, copy them into the save data and write it with
 * FileController.Save under "AppSave". When tutorial 1 is not yet recorded, the scene shows
 * tutorial messages on tap and records it after the last one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CastleScene : MonoBehaviour {
	/// <summary>
	/// Jumped to a fixed anchor position by the tween at the end of Start.
	/// </summary>
	public Image heroImage;
	
	public GameObject talkCursor;
	public GameObject talkTapText;
	public Text talkText;

	public GameObject returnButton;
	public GameObject unLockShowWindowButton;

	public Text coinValueText;
	public Text stoneValueText;

	public Text unLockPageText;
	public Text kingTalkPageText;
	public Image unLockButtonImage1;
	public Image unLockButtonImage2;
	public Image unLockButtonImage3;
	public Image unLockButtonImage4;
	public Image unLockButtonImage5;
	public Image unLockButtonImage6;
	public GameObject unLockCloseButton;
	public GameObject unLockPanel;
	public GameObject unLockWindow;
	/// <summary>
	/// Fetched in Start; the "isShow" bool on each window animator drives its show and hide
	/// animation.
	/// </summary>
	private Animator unLockWindowAnimator;

	public Image unLockDetailImage;
	public Text unLockDetailName;
	public Text unLockDetailText;
	public Text unLockDetailCoinText;
	public Text unLockDetailStoneText;
	public GameObject unlockDetailExistText;
	public GameObject unlockDetailButton;
	public GameObject unLockDetailWindow;
	private Animator unLockDetailWindowAnimator;
	private RectTransform unLockDetailButtonRect;

	public GameObject kingTalkButton;
	public GameObject bankButton;
	public GameObject kingTalkWindowPanel;
	public GameObject kingTalkWindow;
	public GameObject bankWindowPanel;
	public GameObject bankWindow;
	public Text bankCoinText;
	private Animator kingTalkWindowAnimator;
	private Animator bankWindowAnimator;

	public Text kingTalkTitle1;
	public Text kingTalkTitle2;
	public Text kingTalkTitle3;
	public Text kingTalkTitle4;
	public Text kingTalkTitle5;
	public GameObject kingTalkSetButton1;
	public GameObject kingTalkSetButton2;
	public GameObject kingTalkSetButton3;
	public GameObject kingTalkSetButton4;
	public GameObject kingTalkSetButton5;

	/// <summary>
	/// Numbers of finished tutorials, read from the save data. If 1 is missing, the scene runs in
	/// tutorial mode.
	/// </summary>
	private List<int> tutorialList;
    /// <summary>
    /// Skill numbers already unlocked. Both unLockDetailUpdate and onUnLockDoneButton read it, and
    /// purchases append to it.
    /// </summary>
    private List<int> mySkillList;

    /// <summary>
    /// Set when the return fade starts and never cleared here, so after that the return,
    /// window-opening and list buttons do nothing.
    /// </summary>
    private bool isFade;
	private bool isTutorial;
    /// <summary>
    /// True from a tutorial tap until tutorialNextStep runs, so taps during the 0.8 second wait are
    /// ignored.
    /// </summary>
    private bool isMessageNext;
    /// <summary>
    /// Shared by the king talk, bank and unlock list windows; any of their close handlers clears
    /// it.
    /// </summary>
    private bool isShowWindow;
    private bool isDetailWindow;

    /// <summary>
    /// Local copies of the save values. Each change is written back to saveData before saving.
    /// </summary>
    private int nowCoinNum;
    private int nowStoneNum;
    private int nowBankCoinNum;
    private int nowSelectStageNum;

    /// <summary>
    /// Pages are 1-based and wrap around. Four pages of six cover skill numbers 1 to 24.
    /// </summary>
    private int unLockPageIndex = 1;
    private int unLockPageMaxIndex = 4;
    private int unLockOnePageNum = 6;
    /// <summary>
    /// Skill number shown in the detail window; onUnLockDoneButton buys this number.
    /// </summary>
    private int unLockSelectIndex = 1;

    /// <summary>
    /// Two pages of five cover talk numbers 1 to 10.
    /// </summary>
    private int kingTalkPageIndex = 1;
    private int kingTalkPageMaxIndex = 2;
    private int kingTalkOnePageNum = 5;

    private int tutorialStepNum = 1;


	// Use this for initialization
	void Start () {
		
		isFade = false;
		isTutorial = false;
        isMessageNext = false;
        isShowWindow = false;
        isDetailWindow = false;
		// Tutorial messages are numbered from 1.
		tutorialStepNum = 1;

		
		kingTalkWindowAnimator = kingTalkWindow.GetComponent<Animator>();
		bankWindowAnimator = bankWindow.GetComponent<Animator>();

		// Without save data the lists stay empty, the counters stay 0 and tutorial mode is never
		// entered.
		if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
			var saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
			nowCoinNum = saveData.coinNum;
			nowStoneNum = saveData.rareCoinNum;
			nowBankCoinNum = saveData.bankCoinNum;
            nowSelectStageNum = saveData.stageSelectNormalNum;
			bankCoinText.text = nowBankCoinNum.ToString();

            // An empty string means nothing was saved yet, so only non-empty strings are
            // deserialized.
            if (saveData.mySkillList.Length >= 1) {
                mySkillList = ListSerialize.Deserialize<List<int>>(saveData.mySkillList);
            } else {
                mySkillList = new List<int>();
            }
			
			if (saveData.tutorialList.Length >= 1) {
                tutorialList = ListSerialize.Deserialize<List<int>>(saveData.tutorialList);
            } else {
                tutorialList = new List<int>();
            }

            // While tutorial 1 is missing, the king talk and bank buttons are hidden for the rest
            // of this scene.
            if (tutorialList != null) {
                int tutorialNo = 1;
                if (!tutorialList.Contains(tutorialNo)) {
                    isTutorial = true;
					kingTalkButton.SetActive(false);
					bankButton.SetActive(false);
                }
            }
		}
		else{
			tutorialList = new List<int>();
            mySkillList = new List<int>();
		}
		
		// All windows start hidden; their animators are driven only when a button opens them.
		kingTalkWindowPanel.SetActive(false);
		bankWindowPanel.SetActive(false);

		unLockWindowAnimator = unLockWindow.GetComponent<Animator>();
		unLockPanel.SetActive(false);

		unLockDetailWindow.SetActive(false);
		unLockDetailWindowAnimator = unLockDetailWindow.GetComponent<Animator>();

		unLockSelectIndex = 1;
		unLockPageIndex = 1;
		// For example, this shows "1 / 4" on the first page.
		unLockPageText.text = unLockPageIndex.ToString() + " / " + unLockPageMaxIndex.ToString();
		unLockListUpdate();
		// The king talk titles are filled when the window opens, not here.
		kingTalkPageIndex = 1;
		
		// Normal mode shows the castle message with no tap prompt. Tutorial mode shows message 1
		// with the prompt and hides the return and unlock buttons until the tutorial ends.
		if (!isTutorial) {
			talkTapText.SetActive(false);
			talkCursor.SetActive(false);
			talkText.text = MasterData.getCastleMessage();
		}
		else{
			talkTapText.SetActive(true);
			talkText.text = MasterData.getCastleTutorialMessage(tutorialStepNum);
			returnButton.SetActive(false);
			unLockShowWindowButton.SetActive(false);
		}

		
		coinValueText.text = nowCoinNum.ToString();
		stoneValueText.text = nowStoneNum.ToString();

		// One linear jump of height 780 over 0.6 seconds, landing at anchor (-140, 760).
		Vector2 imagePos = new Vector2(-140, 760);
		float heroJump = 780;
		heroImage.rectTransform.DOJumpAnchorPos(imagePos,heroJump,1,0.6f).SetEase(Ease.Linear);

		// Cached for the shake tween that marks a purchase the player cannot afford.
		unLockDetailButtonRect = unlockDetailButton.GetComponent<RectTransform>();
		
		SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("castle");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each tap moves to the next message and looks one step further ahead. From step 1, a tap
	/// shows message 2 and fetches message 3. If message 3 is not empty, tutorialNextStep reopens
	/// input 0.8 seconds later. If it is empty, message 2 is the last: isMessageNext stays true so
	/// later taps are ignored, tutorial 1 is saved and the return button comes back.
	/// </summary>
	public void onTutorialMessage() {
		if (!isTutorial) {
			return;
		}
		
		if (isMessageNext) {
			return;
		}
		isMessageNext = true;
		

		talkTapText.SetActive(false);
		talkCursor.SetActive(false);
		tutorialStepNum = tutorialStepNum + 1;
		talkText.text = MasterData.getCastleTutorialMessage(tutorialStepNum);
		// An empty next message marks the current message as the last one.
		string nextMessage = MasterData.getCastleTutorialMessage(tutorialStepNum + 1);
		if (nextMessage.Length >= 1) {
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			Invoke("tutorialNextStep",0.8f);
		}
		else{
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
				var saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				if (tutorialList != null) {
					int tutorialNo = 1;
					// The Contains check keeps tutorial 1 from being stored twice.
					if (!tutorialList.Contains(tutorialNo)) {
						tutorialList.Add(tutorialNo);
						saveData.tutorialList = ListSerialize.Serialize(tutorialList);
						FileController.Save("AppSave",saveData);
					}
				}
			}
			returnButton.SetActive(true);
		}
	}
	/// <summary>
	/// Blocked while any window is open. isFade is set before LoadLevel, so a second tap during the
	/// 0.7 second fade does nothing.
	/// </summary>
	public void onReturnButton() {
		if (isFade || isShowWindow || isDetailWindow) {
			return;
		}
		isFade = true;
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("MainScene",0.7f);
	}

	/// <summary>
	/// The titles are refreshed before showing, so unlocks reflect the current stage and bank
	/// values.
	/// </summary>
	public void onKingTalkButton() {
		if (isShowWindow || isFade) {
			return;
		}

		isShowWindow = true;
        kingTalkPageUpdate();
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		kingTalkWindowPanel.SetActive(true);
		kingTalkWindowAnimator.SetBool("isShow", true);
	}
	/// <summary>
	/// Clears the shared window flag and hides the panel. The animator bool is set back to false so
	/// the next open plays the show animation again.
	/// </summary>
	public void onKingTalkCloseButton() {
		if (!isShowWindow) {
			return;
		}
		isShowWindow = false;
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		kingTalkWindowAnimator.SetBool("isShow", false);
		kingTalkWindowPanel.SetActive(false);
	}
	public void onBankButton() {
		if (isShowWindow || isFade) {
			return;
		}

		isShowWindow = true;
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		bankWindowPanel.SetActive(true);
		bankWindowAnimator.SetBool("isShow", true);
	}

	public void onBankCloseButton() {
		if (!isShowWindow) {
			return;
		}
		isShowWindow = false;
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
		bankWindowAnimator.SetBool("isShow", false);
		bankWindowPanel.SetActive(false);
	}
	/// <summary>
	/// Moves all carried coins into the bank, capped at MasterData.maxCoinStoneNum; coins above the
	/// cap are lost. With a cap of 100, a bank of 90 and 30 carried coins, the bank becomes 100 and
	/// the carried coins 0. With no carried coins, only the error sound plays.
	/// </summary>
	public void onBankDoneButton() {
		if (nowCoinNum > 0) {
			if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
				var saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
				nowBankCoinNum = nowBankCoinNum + nowCoinNum;
				if (nowBankCoinNum >= MasterData.maxCoinStoneNum) {
					nowBankCoinNum = MasterData.maxCoinStoneNum;
				}
				nowCoinNum = 0;
				coinValueText.text = nowCoinNum.ToString();
				bankCoinText.text = nowBankCoinNum.ToString();

				saveData.coinNum = nowCoinNum;
				saveData.bankCoinNum = nowBankCoinNum;
				
				// Carried and banked coins are saved together, so one write holds both values.
				FileController.Save("AppSave",saveData);

				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
			}
		}
		else{
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
		}
	}
	/// <summary>
	/// talkNo = (page - 1) * 5 + buttonNo; button 3 on page 2 gives talk 8. The talk replaces the
	/// main text and the window closes.
	/// </summary>
	public void onKingTalkSelectButton(int buttonNo) {
        if (isShowWindow) {
            isShowWindow = false;
			var talkNo = (kingTalkPageIndex -1)*kingTalkOnePageNum + buttonNo;
			talkText.text = MasterData.getSubKingTalk(talkNo);
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
			kingTalkWindowAnimator.SetBool("isShow", false);
			kingTalkWindowPanel.SetActive(false);
        }
    }
    /// <summary>
    /// 1 steps back and 2 steps forward, wrapping, so going back from page 1 gives page 2. Any
    /// other value is ignored.
    /// </summary>
    public void onKingTalkPageCursor(int no) {
        if (no == 1) {
            kingTalkPageIndex = kingTalkPageIndex - 1;
            if (kingTalkPageIndex <= 0) {
                kingTalkPageIndex = kingTalkPageMaxIndex;
            }
            kingTalkPageText.text = kingTalkPageIndex.ToString() + " / " + kingTalkPageMaxIndex.ToString();
			kingTalkPageUpdate();
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        } else if (no == 2) {
            kingTalkPageIndex = kingTalkPageIndex + 1;
            if (kingTalkPageIndex > kingTalkPageMaxIndex) {
                kingTalkPageIndex = 1;
            }
            kingTalkPageText.text = kingTalkPageIndex.ToString() + " / " + kingTalkPageMaxIndex.ToString();
			kingTalkPageUpdate();
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
    }
	/// <summary>
	/// Not allowed while the detail window is open, while another window is open or while the scene
	/// is fading out.
	/// </summary>
	public void onUnLockListButton() {
        if (isDetailWindow) {
            return;
        }
        if (isShowWindow || isFade) {
            return;
        }
        isShowWindow = true;
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        unLockPanel.SetActive(true);
        unLockWindowAnimator.SetBool("isShow", true);
    }

    public void onUnLockCloseButton() {
        if (!isShowWindow) {
            return;
        }
        isShowWindow = false;
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        unLockWindowAnimator.SetBool("isShow", false);
        unLockPanel.SetActive(false);
    }

    /// <summary>
    /// Paging is blocked while the detail window covers the list. Going forward from page 4 wraps
    /// to page 1, then the six icons reload.
    /// </summary>
    public void onUnLockPageCursor(int no) {
        if (isDetailWindow) {
            return;
        }
        if (no == 1) {
            unLockPageIndex = unLockPageIndex - 1;
            if (unLockPageIndex <= 0) {
                unLockPageIndex = unLockPageMaxIndex;
            }
            unLockPageText.text = unLockPageIndex.ToString() + " / " + unLockPageMaxIndex.ToString();
            unLockListUpdate();
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        } else if (no == 2) {
            unLockPageIndex = unLockPageIndex + 1;
            if (unLockPageIndex > unLockPageMaxIndex) {
                unLockPageIndex = 1;
            }
            unLockPageText.text = unLockPageIndex.ToString() + " / " + unLockPageMaxIndex.ToString();
            unLockListUpdate();
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
    }

    /// <summary>
    /// Needs the list window open. The button's slot is turned into a skill number: button 2 on
    /// page 3 gives (3 - 1) * 6 + 2 = 14.
    /// </summary>
    public void onUnLockDetailCheck(int buttonNo) {
        if (!isShowWindow || isDetailWindow) {
            return;
        }

        isDetailWindow = true;
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        unLockSelectIndex = (unLockPageIndex - 1) * unLockOnePageNum + buttonNo;
        unLockDetailUpdate();
        // The list close button is hidden so the list cannot close under the open detail window.
        unLockCloseButton.SetActive(false);
        unLockDetailWindow.SetActive(true);
        unLockDetailWindowAnimator.SetBool("isShow", true);
    }

    public void onUnLockCloseDetailClose() {
        if (!isDetailWindow) {
            return;
        }
        isDetailWindow = false;
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        unLockDetailWindowAnimator.SetBool("isShow", false);
        unLockDetailWindow.SetActive(false);
        unLockCloseButton.SetActive(true);
    }

    /// <summary>
    /// The currency is chosen by the higher price: coins win only if their price is strictly
    /// greater, so ties, including both 0, go to stones. A coin price of 0 with a stone price of 5
    /// charges 5 stones; a coin price of 100 with a stone price of 0 charges 100 coins. Buying a
    /// skill that is already owned does nothing.
    /// </summary>
    public void onUnLockDoneButton() {
		if (mySkillList != null) {
			bool coinUse = false;

			int unLockCoin = MasterData.getUnLockSkillCoin(unLockSelectIndex);
			int unLockStone = MasterData.getUnLockSkillStone(unLockSelectIndex);
			int unLockPrice = 0;

			if (unLockCoin > unLockStone) {
				unLockPrice = unLockCoin;
				coinUse = true;
			}
			else{
				unLockPrice = unLockStone;
				coinUse = false;
			}

			if (coinUse) {
				if (nowCoinNum >= unLockPrice) {
					// An already owned skill passes the price check but changes nothing and plays
					// no sound.
					if (!mySkillList.Contains(unLockSelectIndex)) {
						if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
							var saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
							// The button switches to the owned label right away, as
							// unLockDetailUpdate shows it for owned skills.
							unlockDetailButton.SetActive(false);
							unlockDetailExistText.SetActive(true);
							nowCoinNum = nowCoinNum - unLockPrice;
							// Clamps the balance at zero, although the price check above already
							// keeps it from going negative.
							if (nowCoinNum <= 0) {
								nowCoinNum = 0;
							}
							mySkillList.Add(unLockSelectIndex);
							saveData.mySkillList = ListSerialize.Serialize(mySkillList);
							saveData.coinNum = nowCoinNum;
							coinValueText.text = nowCoinNum.ToString();
							// When the owned count reaches MasterData.maxSkillNum, achievement 2
							// is added, only once.
							if (mySkillList.Count == MasterData.maxSkillNum) {
								List<int> achieveListNow = null;
								if (saveData.achieveList.Length >= 1) {
									achieveListNow = ListSerialize.Deserialize<List<int>>(saveData.achieveList);
								}
								else{
									achieveListNow = new List<int>();
								}
								if (achieveListNow != null) {
									int achieveCheck = 2;
									if (!achieveListNow.Contains(achieveCheck)) {
										achieveListNow.Add(achieveCheck);
										saveData.achieveList = ListSerialize.Serialize(achieveListNow);
									}
								}
							}
							
							
							// One save writes the skill list, the coin balance and any new
							// achievement together.
							FileController.Save("AppSave",saveData);

							SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
						}						
					}
				}
				else{
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
					// Error feedback: the buy button shakes for 0.5 seconds with strength 10,
					// vibrato 10 and randomness 10.
					unLockDetailButtonRect.DOShakeAnchorPos(0.5f,10,10,10);
				}
			}
			else{
				// Same steps as the coin branch, but paid from and saved to the stone balance
				// (rareCoinNum).
				if (nowStoneNum >= unLockPrice) {
					if (!mySkillList.Contains(unLockSelectIndex)) {
						if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {
							var saveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;
							unlockDetailButton.SetActive(false);
							unlockDetailExistText.SetActive(true);
							nowStoneNum = nowStoneNum - unLockPrice;
							if (nowStoneNum <= 0) {
								nowStoneNum = 0;
							}
							mySkillList.Add(unLockSelectIndex);
							saveData.mySkillList = ListSerialize.Serialize(mySkillList);
							saveData.rareCoinNum = nowStoneNum;
							stoneValueText.text = nowStoneNum.ToString();
							if (mySkillList.Count == MasterData.maxSkillNum) {
								List<int> achieveListNow = null;
								if (saveData.achieveList.Length >= 1) {
									achieveListNow = ListSerialize.Deserialize<List<int>>(saveData.achieveList);
								}
								else{
									achieveListNow = new List<int>();
								}
								if (achieveListNow != null) {
									int achieveCheck = 2;
									if (!achieveListNow.Contains(achieveCheck)) {
										achieveListNow.Add(achieveCheck);
										saveData.achieveList = ListSerialize.Serialize(achieveListNow);
									}
								}
							}
							
							FileController.Save("AppSave",saveData);

							SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("buy");
						}
					}
				}
				else{
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("error");
					unLockDetailButtonRect.DOShakeAnchorPos(0.5f,10,10,10);
				}
			}

			
		}
    }

    /// <summary>
    /// Loads the six icons for the current page. Numbers below 10 get the "skill00" prefix and
    /// others "skill0", so 7 loads "SkillIcon/skill007" and 14 loads "SkillIcon/skill014". A
    /// missing asset leaves that image without a sprite.
    /// </summary>
    private void unLockListUpdate() {
        int nowSkillNo1 = (unLockPageIndex - 1) * unLockOnePageNum + 1;
        int nowSkillNo2 = (unLockPageIndex - 1) * unLockOnePageNum + 2;
        int nowSkillNo3 = (unLockPageIndex - 1) * unLockOnePageNum + 3;
        int nowSkillNo4 = (unLockPageIndex - 1) * unLockOnePageNum + 4;
        int nowSkillNo5 = (unLockPageIndex - 1) * unLockOnePageNum + 5;
        int nowSkillNo6 = (unLockPageIndex - 1) * unLockOnePageNum + 6;

        string skillIconFile1;
        if (nowSkillNo1 >= 10) {
            skillIconFile1 = "SkillIcon/skill0" + nowSkillNo1.ToString();
        } else {
            skillIconFile1 = "SkillIcon/skill00" + nowSkillNo1.ToString();
        }
        unLockButtonImage1.sprite = Resources.Load(skillIconFile1, typeof(Sprite)) as Sprite;

        string skillIconFile2;
        if (nowSkillNo2 >= 10) {
            skillIconFile2 = "SkillIcon/skill0" + nowSkillNo2.ToString();
        } else {
            skillIconFile2 = "SkillIcon/skill00" + nowSkillNo2.ToString();
        }
        unLockButtonImage2.sprite = Resources.Load(skillIconFile2, typeof(Sprite)) as Sprite;

        string skillIconFile3;
        if (nowSkillNo3 >= 10) {
            skillIconFile3 = "SkillIcon/skill0" + nowSkillNo3.ToString();
        } else {
            skillIconFile3 = "SkillIcon/skill00" + nowSkillNo3.ToString();
        }
        unLockButtonImage3.sprite = Resources.Load(skillIconFile3, typeof(Sprite)) as Sprite;

        string skillIconFile4;
        if (nowSkillNo4 >= 10) {
            skillIconFile4 = "SkillIcon/skill0" + nowSkillNo4.ToString();
        } else {
            skillIconFile4 = "SkillIcon/skill00" + nowSkillNo4.ToString();
        }
        unLockButtonImage4.sprite = Resources.Load(skillIconFile4, typeof(Sprite)) as Sprite;

        string skillIconFile5;
        if (nowSkillNo5 >= 10) {
            skillIconFile5 = "SkillIcon/skill0" + nowSkillNo5.ToString();
        } else {
            skillIconFile5 = "SkillIcon/skill00" + nowSkillNo5.ToString();
        }
        unLockButtonImage5.sprite = Resources.Load(skillIconFile5, typeof(Sprite)) as Sprite;

        string skillIconFile6;
        if (nowSkillNo6 >= 10) {
            skillIconFile6 = "SkillIcon/skill0" + nowSkillNo6.ToString();
        } else {
            skillIconFile6 = "SkillIcon/skill00" + nowSkillNo6.ToString();
        }
        unLockButtonImage6.sprite = Resources.Load(skillIconFile6, typeof(Sprite)) as Sprite;
    }
    /// <summary>
    /// Fills the detail window for unLockSelectIndex, using the same icon path rule as the list. A
    /// price of 0 or less shows "----", meaning that currency is not used.
    /// </summary>
    private void unLockDetailUpdate() {
        string skillIconFile1;
        if (unLockSelectIndex >= 10) {
            skillIconFile1 = "SkillIcon/skill0" + unLockSelectIndex.ToString();
        } else {
            skillIconFile1 = "SkillIcon/skill00" + unLockSelectIndex.ToString();
        }
        unLockDetailImage.sprite = Resources.Load(skillIconFile1, typeof(Sprite)) as Sprite;

        int unLockCoin = MasterData.getUnLockSkillCoin(unLockSelectIndex);
        int unLockStone = MasterData.getUnLockSkillStone(unLockSelectIndex);
        if (unLockCoin > 0) {
            unLockDetailCoinText.text = unLockCoin.ToString();
        } else {
            unLockDetailCoinText.text = "----";
        }
        if (unLockStone > 0) {
            unLockDetailStoneText.text = unLockStone.ToString();
        } else {
            unLockDetailStoneText.text = "----";
        }

        unLockDetailName.text = MasterData.getSkillName(unLockSelectIndex);
        unLockDetailText.text = MasterData.getSkillText(unLockSelectIndex);

        // Owned skills show the owned label instead of the buy button. This is how the window
        // resets after a purchase of another skill.
        if (mySkillList != null) {
            if (mySkillList.Contains(unLockSelectIndex)) {
                unlockDetailButton.SetActive(false);
                unlockDetailExistText.SetActive(true);
            } else {
                unlockDetailButton.SetActive(true);
                unlockDetailExistText.SetActive(false);
            }
        }
    }
    /// <summary>
    /// On page 1, titles unlock at stage progress 1, 4, 7, 10 and 13; on page 2, at banked coins of
    /// 20, 40, 60, 80 and 100. Locked entries show "????" and hide their button. Stage progress 5
    /// on page 1 opens talks 1 and 2; 45 banked coins on page 2 opens talks 6 and 7.
    /// </summary>
    private void kingTalkPageUpdate() {
        int nowTalkNo1 = (kingTalkPageIndex - 1) * kingTalkOnePageNum + 1;
        int nowTalkNo2 = nowTalkNo1 + 1;
        int nowTalkNo3 = nowTalkNo1 + 2;
        int nowTalkNo4 = nowTalkNo1 + 3;
        int nowTalkNo5 = nowTalkNo1 + 4;
        if (kingTalkPageIndex == 1) {
            if (nowSelectStageNum >= 1) {
				kingTalkTitle1.text = MasterData.getSubKingTalkTitle(nowTalkNo1);
                kingTalkSetButton1.SetActive(true);
            } else {
                kingTalkTitle1.text = "????";
                kingTalkSetButton1.SetActive(false);
            }
            if (nowSelectStageNum >= 4) {
                kingTalkTitle2.text = MasterData.getSubKingTalkTitle(nowTalkNo2);
                kingTalkSetButton2.SetActive(true);
            } else {
                kingTalkTitle2.text = "????";
                kingTalkSetButton2.SetActive(false);
            }
            if (nowSelectStageNum >= 7) {
                kingTalkTitle3.text = MasterData.getSubKingTalkTitle(nowTalkNo3);
                kingTalkSetButton3.SetActive(true);
            } else {
                kingTalkTitle3.text = "????";
                kingTalkSetButton3.SetActive(false);
            }
            if (nowSelectStageNum >= 10) {
                kingTalkTitle4.text = MasterData.getSubKingTalkTitle(nowTalkNo4);
                kingTalkSetButton4.SetActive(true);
            } else {
                kingTalkTitle4.text = "????";
                kingTalkSetButton4.SetActive(false);
            }
            if (nowSelectStageNum >= 13) {
                kingTalkTitle5.text = MasterData.getSubKingTalkTitle(nowTalkNo5);
                kingTalkSetButton5.SetActive(true);
            } else {
                kingTalkTitle5.text = "????";
                kingTalkSetButton5.SetActive(false);
            }
        } else if (kingTalkPageIndex == 2) {
            if (nowBankCoinNum >= 20) {
                kingTalkTitle1.text = MasterData.getSubKingTalkTitle(nowTalkNo1);
                kingTalkSetButton1.SetActive(true);
            } else {
                kingTalkTitle1.text = "????";
                kingTalkSetButton1.SetActive(false);
            }
            if (nowBankCoinNum >= 40) {
                kingTalkTitle2.text = MasterData.getSubKingTalkTitle(nowTalkNo2);
                kingTalkSetButton2.SetActive(true);
            } else {
                kingTalkTitle2.text = "????";
                kingTalkSetButton2.SetActive(false);
            }
            if (nowBankCoinNum >= 60) {
                kingTalkTitle3.text = MasterData.getSubKingTalkTitle(nowTalkNo3);
                kingTalkSetButton3.SetActive(true);
            } else {
                kingTalkTitle3.text = "????";
                kingTalkSetButton3.SetActive(false);
            }
            if (nowBankCoinNum >= 80) {
                kingTalkTitle4.text = MasterData.getSubKingTalkTitle(nowTalkNo4);
                kingTalkSetButton4.SetActive(true);
            } else {
                kingTalkTitle4.text = "????";
                kingTalkSetButton4.SetActive(false);
            }
            if (nowBankCoinNum >= 100) {
                kingTalkTitle5.text = MasterData.getSubKingTalkTitle(nowTalkNo5);
                kingTalkSetButton5.SetActive(true);
            } else {
                kingTalkTitle5.text = "????";
                kingTalkSetButton5.SetActive(false);
            }
        }
    }

	/// <summary>
	/// Called by name through Invoke in onTutorialMessage, so renaming it breaks the delay. It
	/// shows the tap prompt again and accepts the next tap.
	/// </summary>
	private void tutorialNextStep() {
		talkTapText.SetActive(true);
		talkCursor.SetActive(true);
		isMessageNext = false;
	}
}
