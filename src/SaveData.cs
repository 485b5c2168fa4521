/*
 * Holds persistent player state as one serializable object: coin balances, stage-select positions,
 * survival progress, three equipped skill slots and progress lists stored as strings; a new
 * instance starts at normal stage 1, survival HP 3 and skill level 1.
 */
using UnityEngine;

[System.Serializable]
public class SaveData
{
	public bool isMute;
	public int coinNum;//コインの所持数
	public int rareCoinNum;
	public int bankCoinNum;//銀行コイン数
	public int stageSelectNormalNum = 1;//通常ステージが何座標の選択状態か
	public int stageSelectHardNum;//高難度ステージが何座標の選択状態か
	public bool isSurvivalUnLock;
	public int maxSurvivalNum;
	
	//ゲット状況List
	public int survivalPlayerHp = 3;
	public string tutorialList = string.Empty;
	public string mySkillList = string.Empty;
	public string justGoalNormalList = string.Empty;
	public string justGoalHardList = string.Empty;
	public string monsterList = string.Empty;
	public string achieveList = string.Empty;

	public int settingSkillNo1;
	public int settingSkillNo2;
	public int settingSkillNo3;
	public int settingSkillLv = 1;

}
