/*
 * Registers one board square with the scene's FieldManager: in Awake it finds the object tagged
 * "FieldManager" and passes it this square's position together with its inspector-set board,
 * event, route and branch values. Start, Update and the trigger handler do nothing.
 */
using UnityEngine;

public class DiceBoardPoint : MonoBehaviour {

    [SerializeField]
    private int eventNum;
    [SerializeField]
    private int rootNo;
    [SerializeField]
    private int branchUpNo;
    [SerializeField]
    private int branchDownNo;
    [SerializeField]
    private int branchRightNo;
    [SerializeField]
    private bool isRootEnd;
    [SerializeField]
    private int rootEndIndex;
    [SerializeField]
    private int boardNo = 1;
    [SerializeField]
    private int eventNo = 1;

    void Awake() {

        GameObject obj = GameObject.FindGameObjectWithTag("FieldManager");
        FieldManager manager = obj.GetComponent<FieldManager>();

        // マス座標
        Vector3 tmp = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        // フィールドマスの情報を保存
        if(manager != null) {
            // Registration is skipped when the tagged object has no FieldManager component.
            manager.setFieldData(tmp, boardNo, eventNo, eventNum, rootNo, branchUpNo, branchDownNo, branchRightNo,
                isRootEnd, rootEndIndex);
        }
    }

    void Start() {

    }

    void Update() {

    }

    void OnTriggerEnter2D(Collider2D coll) {

    }

}
