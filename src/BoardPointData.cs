using UnityEngine;

/// <summary>
/// One board square as FieldManager.setFieldData stores it and StageScene reads it.
/// </summary>
public class BoardPointData
{
	public Vector3 boardPosition;
	public int eventNo;
	public int eventNum;
	public int rootNo;
	public int branchUpNo;
	public int branchDownNo;
	public int branchRightNo;
	public bool isRootEnd;
	public int rootEndIndex;
}
