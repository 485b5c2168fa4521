using UnityEngine;

//シングルトンクラスを定義する
public class SaveManager : SingletonMonoBehaviour<SaveManager>
{
	public SaveData saveData;
	private bool isInitLoad;
	
	public void Awake()
	{
		//別のシーンでも残したいものはどれか
		//「this」が自分自身のインスタンス
		//「SingletonMonoBehaviour<クラス名>.Instance」も「this」のどちらもインスタンスを指す
		//もしも複製されていた場合は「this」と「SingletonMonoBehaviour<クラス名>.Instance」どちらも動いている
		if (this != SingletonMonoBehaviour<SaveManager>.Instance)
		{
			// Only this component is destroyed, not its GameObject, so any other components on a
			// duplicate object are kept.
			Destroy(this);//複製を削除
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);//別のシーンでも残したいものを記載
		
		//初期設定
		if(isInitLoad == false)
		{
			//セーブデータをロード
			//ない場合は新規作成
			saveData = FileController.Load<SaveData>("AppSave");
			
			if(saveData == null)
			{
				saveData = new SaveData();
			}
			
			isInitLoad = true;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
