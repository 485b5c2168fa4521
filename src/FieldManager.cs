/*
 * Builds a lookup of board squares, created on the first setFieldData call, keyed by board number,
 * or by board number and route when rootNo is positive.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldManager : MonoBehaviour {

	bool isInit;
	public Dictionary<string,BoardPointData> fieldData;

	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The key is "boardNo_rootNo" when rootNo &gt; 0 (board 4, route 2 gives "4_2"), otherwise
	/// "4"; the first entry for a key is kept and later ones are ignored.
	/// </summary>
	public void setFieldData(Vector3 vec,int boardNo,int eventNo,int eventNum,int rootNo,int branchUpNo,int branchDownNo,int branchRightNo,bool isRootEnd,int rootEndIndex){

		if(isInit == false){
			fieldData = new Dictionary<string,BoardPointData>();
			isInit = true;

		}

		if(fieldData != null){
			BoardPointData tmpData = new BoardPointData();
			tmpData.boardPosition = new Vector3(vec.x,vec.y,vec.z);
			tmpData.eventNo = eventNo;
			tmpData.eventNum = eventNum;
			tmpData.rootNo = rootNo;
			tmpData.branchUpNo = branchUpNo;
			tmpData.branchDownNo = branchDownNo;
			tmpData.branchRightNo = branchRightNo;
			tmpData.isRootEnd = isRootEnd;
			tmpData.rootEndIndex = rootEndIndex;
			if(rootNo > 0){
				string key = boardNo.ToString() + "_" + rootNo.ToString();
					if(fieldData.ContainsKey(key) == false){
					fieldData.Add(key,tmpData);
				}
			}else if(fieldData.ContainsKey(boardNo.ToString()) == false){
				fieldData.Add(boardNo.ToString(),tmpData);
			}
		}
	}


}
