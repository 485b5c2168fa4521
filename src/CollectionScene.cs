/*
 * Shows the collection screen with two tabs: a paged grid of six monster slots and a paged list of
 * three achievements. Start reads the saved monster and achievement number lists from the save
 * manager, then fills the first page of each tab. The page cursor handlers change the page index,
 * rewrite the "n / max" label and refill the slots. Filling the monster grid also sets six
 * per-slot flags, and the detail window opens only for a slot whose flag is true. The return
 * button starts a fade-load of the main scene once, and handlers play a tap sound only when they
 * act.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


// コレクションシーンクラス
public class CollectionScene : MonoBehaviour {

    // 表示するGameObject
    public GameObject monsterCollectionPanel;
    public GameObject achieveCollectionPanel;
    /// <summary>
    /// Hidden in Start and shown only while a detail window is open, together with the "isShow"
    /// flag on the window's Animator.
    /// </summary>
    public GameObject monsterDetailPanel;
    public GameObject monsterDetailWindow;

    public Image monsterDetailImage;
    public Text monsterDetailName;
    public Text monsterDetailText;
    /// <summary>
    /// Animator on monsterDetailImage; monsterDetailUpdate replaces its controller with the one
    /// loaded for the shown monster.
    /// </summary>
    private Animator monsterDetailAnimator;
    /// <summary>
    /// Animator on monsterDetailWindow, driven through its "isShow" bool when the window opens and
    /// closes.
    /// </summary>
    private Animator monsterDetailWindowAnimator;

    public Text collectionTitleText;
    /// <summary>
    /// The selected tab's button uses the sprite whose name ends in "2"; the other tab's button
    /// uses the plain sprite.
    /// </summary>
    public Image monsterTabButtonImage;
    public Image achieveTabButtonImage;

    /// <summary>
    /// Slot k (1 to 6) shows monster number (page - 1) * 6 + k, so on page 2 slot 1 shows monster 7
    /// and slot 6 shows monster 12.
    /// </summary>
    public Image monsterImage1;
    public Image monsterImage2;
    public Image monsterImage3;
    public Image monsterImage4;
    public Image monsterImage5;
    public Image monsterImage6;

    /// <summary>
    /// Set by monsterCollectionUpdate to whether the slot's monster is in monsterList, and read by
    /// detailMonsterCheck to decide whether the slot can open the detail window.
    /// </summary>
    private bool monsterCheck1;
    private bool monsterCheck2;
    private bool monsterCheck3;
    private bool monsterCheck4;
    private bool monsterCheck5;
    private bool monsterCheck6;

    /// <summary>
    /// Row k (1 to 3) shows achievement number (page - 1) * 3 + k, so page 2 shows achievements 4,
    /// 5 and 6.
    /// </summary>
    public Image achieveIconImage1;
    public Image achieveIconImage2;
    public Image achieveIconImage3;

    public Text achieveTitle1;
    public Text achieveTitle2;
    public Text achieveTitle3;
    public Text achieveText1;
    public Text achieveText2;
    public Text achieveText3;

    /// <summary>
    /// Labels in the form "current / max"; Start and the cursor handlers rewrite them, the update
    /// methods do not.
    /// </summary>
    public Text monsterPageText;
    public Text achievePageText;

    // フェード実行中判定
    private bool isFade;

    // 詳細ウィンドウ実行中判定
    private bool isDetailWindow;

    // モンスター図鑑リスト
    private List<int> monsterList;

    // アチーブ図鑑リスト
    private List<int> achieveList;

    // 現在のモンスターページ数
    private int monsterPageIndex = 1;

    // 最大モンスターページ数
    private int monsterPageMaxIndex = 3;

    // 1ページに収容できるモンスター数
    private int monsterPageItemNum = 6;

    // 現在のアチーブページ数
    private int achievePageIndex = 1;

    // 最大アチーブページ数
    private int achievePageMaxIndex = 2;

    // 1ページに収容できるアチーブ数
    private int achievePageItemNum = 3;

    // 選択タブ
    private int selectTabNo = 1;

    // 初期化処理
    void Start() {
        // 初期化
        isFade = false;
        // isFade stops repeated scene loads and isDetailWindow stops a second detail window from
        // opening before the first is closed.
        isDetailWindow = false;
        selectTabNo = 1;

        // モンスター図鑑の詳細ウィンドウの場合
        monsterDetailAnimator = monsterDetailImage.GetComponent<Animator>();
        monsterDetailWindowAnimator = monsterDetailWindow.GetComponent<Animator>();

        // タブ状態の初期化
        monsterDetailPanel.SetActive(false);
        // Only the achievement panel is hidden, so the monster tab is the one shown first,
        // matching selectTabNo = 1.
        achieveCollectionPanel.SetActive(false);

        // 図鑑リストの初期化
        if (SingletonMonoBehaviour<SaveManager>.Instance.saveData != null) {

            SaveData tempSaveData = SingletonMonoBehaviour<SaveManager>.Instance.saveData;

            // モンスター図鑑リスト
            if (tempSaveData.monsterList.Length >= 1) {
                // Only a non-empty saved value is deserialized; an empty value, like the case with
                // no save data at all, becomes a new empty list, so the update methods' Contains
                // checks find nothing instead of failing.
                monsterList = ListSerialize.Deserialize<List<int>>(tempSaveData.monsterList);
            }
            else {
                monsterList = new List<int>();
            }

            // アチーブ図鑑リスト
            if (tempSaveData.achieveList.Length >= 1) {
                achieveList = ListSerialize.Deserialize<List<int>>(tempSaveData.achieveList);
            }
            else {
                achieveList = new List<int>();
            }
        }
        else {
            monsterList = new List<int>();
            achieveList = new List<int>();
        }

        // モンスター図鑑ページの初期化
        monsterPageIndex = 1;
        // The label is set here because monsterCollectionUpdate fills only the slots.
        monsterPageText.text = monsterPageIndex.ToString() + " / " + monsterPageMaxIndex.ToString();
        // Besides the images, this sets monsterCheck1 to monsterCheck6, which onMonsterDetailCheck
        // depends on.
        monsterCollectionUpdate();

        // アチーブ図鑑ページの初期化
        achievePageIndex = 1;
        achievePageText.text = achievePageIndex.ToString() + " / " + achievePageMaxIndex.ToString();
        // Each tab is filled once here even though the achievement panel starts hidden, so
        // switching tabs needs no refresh.
        achieveCollectionUpdate();
    }

    // 毎フレームの処理
    void Update() {

    }

    // 戻るボタン
    public void onReturnButton() {
        // メイン画面に戻る
        if (!isFade) {
            // Set before LoadLevel and not cleared anywhere in this class, so further taps during
            // the fade do nothing.
            isFade = true;
            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

            SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("MainScene", 0.7f);
        }
    }

    // モンスター図鑑タブボタン
    public void onMonsterTabButton() {

        // 選択されたタブによる処理
        if (selectTabNo != 1) {

            // タブ選択更新
            selectTabNo = 1;

            // タブ画像の初期化
            monsterTabButtonImage.sprite = Resources.Load("monstertabbutton2", typeof(Sprite)) as Sprite;
            // Tapping the tab that is already selected skips this whole block, including the
            // sound.
            achieveTabButtonImage.sprite = Resources.Load("achievetabbutton", typeof(Sprite)) as Sprite;

            // 表示するタブ切り替え
            monsterCollectionPanel.SetActive(true);
            achieveCollectionPanel.SetActive(false);

            // タイトル表示の初期化
            collectionTitleText.text = "モンスターずかん";
            // The Japanese title is the default; when MasterData.getLocalizeJP returns false it is
            // replaced by the English one.
            if (!MasterData.getLocalizeJP()) {
                collectionTitleText.text = "Monster Record";
            }

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
    }

    // アチーブ図鑑タブボタン
    public void onAchieveTabButton() {

        // 選択されたタブによる処理
        if (selectTabNo != 2) {

            // タブ選択更新
            selectTabNo = 2;

            // タブ画像の初期化
            monsterTabButtonImage.sprite = Resources.Load("monstertabbutton", typeof(Sprite)) as Sprite;
            achieveTabButtonImage.sprite = Resources.Load("achievetabbutton2", typeof(Sprite)) as Sprite;

            // 表示するタブ切り替え
            monsterCollectionPanel.SetActive(false);
            achieveCollectionPanel.SetActive(true);

            // タイトル表示の初期化
            collectionTitleText.text = "アチーブメント";
            // Same localization rule as the monster tab title.
            if (!MasterData.getLocalizeJP()) {
                collectionTitleText.text = "Achieve";
            }

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
    }

    // モンスター詳細ウィンドウ実行確認
    public void onMonsterDetailCheck(int buttonNo) {
        // Taps on slots are ignored while a window is open; a slot whose monster is not registered
        // also does nothing and plays no sound.
        if (!isDetailWindow) {
            // モンスター図鑑登録状態のチェック
            bool isMonsterCheck = detailMonsterCheck(buttonNo);

            if (isMonsterCheck) {
                // 詳細ウィンドウ実行状態
                isDetailWindow = true;

                // 選択音再生
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

                // モンスター詳細情報
                monsterDetailUpdate(buttonNo);
                // The window's image, animation, name and text are filled before the panel is
                // activated, so it opens showing the tapped monster.
                monsterDetailPanel.SetActive(true);
                monsterDetailWindowAnimator.SetBool("isShow", true);
            }
        }
    }

    // モンスター詳細ウィンドウ閉じる
    public void onMonsterDetailClose() {
        if (isDetailWindow) {
            isDetailWindow = false;

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");

            // The panel is deactivated right after the flag is cleared, so it disappears at once
            // rather than after any closing animation.
            monsterDetailWindowAnimator.SetBool("isShow", false);
            monsterDetailPanel.SetActive(false);
        }
    }

    // モンスター図鑑カーソル
    public void onMonsterPageCursor(int no) {

        // 左側カーソル
        if (no == 1) {
            // no == 1 steps back and no == 2 steps forward; any other value does nothing. Going
            // back from page 1 gives 0, which is reset to the last page, 3.
            monsterPageIndex--;
            if (monsterPageIndex <= 0) {
                // 最終ページに値を戻す
                monsterPageIndex = monsterPageMaxIndex;
            }

            // ページ表示の更新
            monsterPageText.text = monsterPageIndex.ToString() + " / " + monsterPageMaxIndex.ToString();

            // モンスター図鑑の更新
            monsterCollectionUpdate();

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
        // 右側カーソル
        else if (no == 2) {
            monsterPageIndex += 1;
            // Going forward from page 3 gives 4, which wraps to page 1.
            if (monsterPageIndex > monsterPageMaxIndex) {
                // 1ページ目に値を戻す
                monsterPageIndex = 1;
            }

            // ページ表示の更新
            monsterPageText.text = monsterPageIndex.ToString() + " / " + monsterPageMaxIndex.ToString();

            // モンスター図鑑の更新
            monsterCollectionUpdate();

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
    }

    // アチーブ図鑑カーソル
    public void onAchievePageCursor(int no) {

        // 左側カーソル
        if (no == 1) {
            // Same wrapping with two pages: going back from page 1 lands on page 2.
            achievePageIndex--;
            if (achievePageIndex <= 0) {
                // 最終ページに値を戻す
                achievePageIndex = achievePageMaxIndex;
            }

            // ページ表示の更新
            achievePageText.text = achievePageIndex.ToString() + " / " + achievePageMaxIndex.ToString();

            // アチーブ図鑑の更新
            achieveCollectionUpdate();

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
        // 右側カーソル
        else if (no == 2) {
            achievePageIndex += 1;
            // Going forward from page 2 gives 3, which wraps to page 1.
            if (achievePageIndex > achievePageMaxIndex) {
                // 1ページ目に値を戻す
                achievePageIndex = 1;
            }

            // ページ表示の更新
            achievePageText.text = achievePageIndex.ToString() + " / " + achievePageMaxIndex.ToString();

            // アチーブ図鑑の更新
            achieveCollectionUpdate();

            // 選択音再生
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        }
    }

    // モンスターの図鑑登録確認
    private bool detailMonsterCheck(int buttonNo) {

        // A buttonNo outside 1 to 6 matches no case and returns false, so no window opens for it.
        bool isCheck = false;

        // 登録確認
        switch (buttonNo) {

            // ボタン番号1
            case 1: {
                    if (monsterCheck1) {
                        isCheck = true;
                    }
                    break;
                }

            // ボタン番号2
            case 2: {
                    if (monsterCheck2) {
                        isCheck = true;
                    }
                    break;
                }

            // ボタン番号3
            case 3: {
                    if (monsterCheck3) {
                        isCheck = true;
                    }
                    break;
                }

            // ボタン番号4
            case 4: {
                    if (monsterCheck4) {
                        isCheck = true;
                    }
                    break;
                }

            // ボタン番号5
            case 5: {
                    if (monsterCheck5) {
                        isCheck = true;
                    }
                    break;
                }

            // ボタン番号6
            case 6: {
                    if (monsterCheck6) {
                        isCheck = true;
                    }
                    break;
                }
        }

        return isCheck;
    }

    // モンスター図鑑更新メソッド
    private void monsterCollectionUpdate() {

        // モンスター図鑑リストの確認
        if (monsterList != null) {

            // 番号割り出し
            int pageOffset = (monsterPageIndex - 1) * monsterPageItemNum;
            // Page 3 gives pageOffset (3 - 1) * 6 = 12 and monster numbers 13 to 18.
            int monsterNo1 = pageOffset + 1;
            int monsterNo2 = pageOffset + 2;
            int monsterNo3 = pageOffset + 3;
            int monsterNo4 = pageOffset + 4;
            int monsterNo5 = pageOffset + 5;
            int monsterNo6 = pageOffset + 6;

            // いないモンスター画像配置
            string spriteNonePath = "Monster/monnone";

            // モンスター１体目
            string spritePath1 = string.Empty;
            // Numbers are padded to three digits: 7 gives "Monster/mon007a" and 13 gives
            // "Monster/mon013a".
            if (monsterNo1 >= 10) {
                spritePath1 = "Monster/mon0" + monsterNo1.ToString() + "a";
            }
            else {
                spritePath1 = "Monster/mon00" + monsterNo1.ToString() + "a";
            }

            // 図鑑リストとの比較（表示制御）
            if (monsterList.Contains(monsterNo1)) {
                // A registered monster shows its own sprite and enables its slot's detail window;
                // otherwise the placeholder sprite is shown and the flag is cleared, so flags from
                // the previous page do not carry over.
                monsterImage1.sprite = Resources.Load(spritePath1, typeof(Sprite)) as Sprite;
                monsterCheck1 = true;
            }
            else {
                monsterImage1.sprite = Resources.Load(spriteNonePath, typeof(Sprite)) as Sprite;
                monsterCheck1 = false;
            }

            // モンスター２体目
            string spritePath2 = string.Empty;
            // Slots 2 to 6 repeat slot 1's steps with their own number, image and flag.
            if (monsterNo2 >= 10) {
                spritePath2 = "Monster/mon0" + monsterNo2.ToString() + "a";
            }
            else {
                spritePath2 = "Monster/mon00" + monsterNo2.ToString() + "a";
            }

            // 図鑑リストとの比較（表示制御）
            if (monsterList.Contains(monsterNo2)) {
                monsterImage2.sprite = Resources.Load(spritePath2, typeof(Sprite)) as Sprite;
                monsterCheck2 = true;
            }
            else {
                monsterImage2.sprite = Resources.Load(spriteNonePath, typeof(Sprite)) as Sprite;
                monsterCheck2 = false;
            }

            // モンスター３体目
            string spritePath3 = string.Empty;
            if (monsterNo3 >= 10) {
                spritePath3 = "Monster/mon0" + monsterNo3.ToString() + "a";
            }
            else {
                spritePath3 = "Monster/mon00" + monsterNo3.ToString() + "a";
            }

            // 図鑑リストとの比較（表示制御）
            if (monsterList.Contains(monsterNo3)) {
                monsterImage3.sprite = Resources.Load(spritePath3, typeof(Sprite)) as Sprite;
                monsterCheck3 = true;
            }
            else {
                monsterImage3.sprite = Resources.Load(spriteNonePath, typeof(Sprite)) as Sprite;
                monsterCheck3 = false;
            }

            // モンスター４体目
            string spritePath4 = string.Empty;
            if (monsterNo4 >= 10) {
                spritePath4 = "Monster/mon0" + monsterNo4.ToString() + "a";
            }
            else {
                spritePath4 = "Monster/mon00" + monsterNo4.ToString() + "a";
            }

            // 図鑑リストとの比較（表示制御）
            if (monsterList.Contains(monsterNo4)) {
                monsterImage4.sprite = Resources.Load(spritePath4, typeof(Sprite)) as Sprite;
                monsterCheck4 = true;
            }
            else {
                monsterImage4.sprite = Resources.Load(spriteNonePath, typeof(Sprite)) as Sprite;
                monsterCheck4 = false;
            }

            // モンスター５体目
            string spritePath5 = string.Empty;
            if (monsterNo5 >= 10) {
                spritePath5 = "Monster/mon0" + monsterNo5.ToString() + "a";
            }
            else {
                spritePath5 = "Monster/mon00" + monsterNo5.ToString() + "a";
            }

            // 図鑑リストとの比較（表示制御）
            if (monsterList.Contains(monsterNo5)) {
                monsterImage5.sprite = Resources.Load(spritePath5, typeof(Sprite)) as Sprite;
                monsterCheck5 = true;
            }
            else {
                monsterImage5.sprite = Resources.Load(spriteNonePath, typeof(Sprite)) as Sprite;
                monsterCheck5 = false;
            }

            // モンスター６体目
            string spritePath6 = string.Empty;
            if (monsterNo6 >= 10) {
                spritePath6 = "Monster/mon0" + monsterNo6.ToString() + "a";
            }
            else {
                spritePath6 = "Monster/mon00" + monsterNo6.ToString() + "a";
            }

            // 図鑑リストとの比較（表示制御）
            if (monsterList.Contains(monsterNo6)) {
                monsterImage6.sprite = Resources.Load(spritePath6, typeof(Sprite)) as Sprite;
                monsterCheck6 = true;
            }
            else {
                monsterImage6.sprite = Resources.Load(spriteNonePath, typeof(Sprite)) as Sprite;
                monsterCheck6 = false;
            }
        }
    }

    // モンスター詳細図鑑更新メソッド
    private void monsterDetailUpdate(int buttonNo) {

        // ページインデックスから番号算出
        int num = (monsterPageIndex - 1) * monsterPageItemNum + buttonNo;

        // 番号からモンスターシートを参照
        string path1;
        // path1 names the sprite and path2 the animator controller, both padded to three digits
        // the same way as in monsterCollectionUpdate.
        string path2;

        // 番号に応じたパスを作成
        if (num >= 10) {
            // Example: page 3 with button 4 gives num (3 - 1) * 6 + 4 = 16, so the paths are
            // "Monster/mon016a" and "Monster/mon016con".
            path1 = "Monster/mon0" + num.ToString() + "a";
            path2 = "Monster/mon0" + num.ToString() + "con";
        }
        else {
            path1 = "Monster/mon00" + num.ToString() + "a";
            path2 = "Monster/mon00" + num.ToString() + "con";
        }

        // 参照ファイルのパスを当てはめて取得
        monsterDetailImage.sprite = Resources.Load(path1, typeof(Sprite)) as Sprite;

        // アニメーター参照の変更
        monsterDetailAnimator.runtimeAnimatorController = Resources.Load(path2) as RuntimeAnimatorController;

        // Name and description come from MasterData by the same number used for the sprite paths.
        monsterDetailName.text = MasterData.getMonsterName(num);
        monsterDetailText.text = MasterData.getMonsterText(num);
    }

    // アチーブ図鑑更新メソッド
    private void achieveCollectionUpdate() {

        // アチーブメント
        if (achieveList != null) {

            // 番号割り出し
            int pageOffset = (achievePageIndex - 1) * achievePageItemNum;
            // Page 2 gives pageOffset (2 - 1) * 3 = 3 and achievements 4, 5 and 6.
            int achieveNo1 = pageOffset + 1;
            int achieveNo2 = pageOffset + 2;
            int achieveNo3 = pageOffset + 3;

            // アチーブメント一覧
            if (achieveList != null) {

                // アイコン配置
                string spriteOnPath = "achieveon";
                // These icon sprites are loaded from the top level of Resources, unlike the
                // monster sprites under "Monster/".
                string spriteOffPath = "achieveoff";

                // 番号とリストの照会
                if (achieveList.Contains(achieveNo1)) {
                    // An earned achievement shows its icon and title; an unearned one shows the
                    // other icon and "?????" as title but still shows its hint.
                    achieveIconImage1.sprite = Resources.Load(spriteOnPath, typeof(Sprite)) as Sprite;
                    achieveTitle1.text = MasterData.getAchieveTitle(achieveNo1);
                    achieveText1.text = MasterData.getAchieveHint(achieveNo1);
                }
                else {
                    achieveIconImage1.sprite = Resources.Load(spriteOffPath, typeof(Sprite)) as Sprite;
                    achieveTitle1.text = "?????";
                    achieveText1.text = MasterData.getAchieveHint(achieveNo1);
                }

                // 番号とリストの照会
                if (achieveList.Contains(achieveNo2)) {
                    // Rows 2 and 3 follow the same rule with their own numbers.
                    achieveIconImage2.sprite = Resources.Load(spriteOnPath, typeof(Sprite)) as Sprite;
                    achieveTitle2.text = MasterData.getAchieveTitle(achieveNo2);
                    achieveText2.text = MasterData.getAchieveHint(achieveNo2);
                }
                else {
                    achieveIconImage2.sprite = Resources.Load(spriteOffPath, typeof(Sprite)) as Sprite;
                    achieveTitle2.text = "?????";
                    achieveText2.text = MasterData.getAchieveHint(achieveNo2);
                }

                // 番号とリストの照会
                if (achieveList.Contains(achieveNo3)) {
                    achieveIconImage3.sprite = Resources.Load(spriteOnPath, typeof(Sprite)) as Sprite;
                    achieveTitle3.text = MasterData.getAchieveTitle(achieveNo3);
                    achieveText3.text = MasterData.getAchieveHint(achieveNo3);
                }
                else {
                    achieveIconImage3.sprite = Resources.Load(spriteOffPath, typeof(Sprite)) as Sprite;
                    achieveTitle3.text = "?????";
                    achieveText3.text = MasterData.getAchieveHint(achieveNo3);
                }
            }
        }
    }
}
