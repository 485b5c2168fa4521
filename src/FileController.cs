using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class FileController : MonoBehaviour{
	//コンストラクタ
	public FileController() {
	}
	
	/// <summary>
	/// Serializes with BinaryFormatter, Base64-encodes the bytes and stores the string in
	/// PlayerPrefs, returning false when PlayerPrefs throws. It does not call PlayerPrefs.Save, so
	/// callers flush it themselves.
	/// </summary>
	public static bool Save<T>(string prefKey,T serializableObject) {
		MemoryStream memoryStream = new MemoryStream();
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		//binaryFormatter.Serializeはstreamにバイナリの内容を出力する
		//このメソッドの結果をTextReaderに流し込めばファイルに取れる
		binaryFormatter.Serialize(memoryStream, serializableObject);
		string base64String = System.Convert.ToBase64String(memoryStream.ToArray());
		try{
			PlayerPrefs.SetString(prefKey, base64String);
		}catch(PlayerPrefsException){
			//容量オーバーなど
			return false;
		}
		return true;
	}

	//取得したバイナリを目的のオブジェクトに変換する
	public static T Load<T>(string prefKey) {
		if (!PlayerPrefs.HasKey(prefKey)) {
			// A missing key returns default(T), which is null for SaveData, so load returns null
			// on a first run.
			return default(T);
		}
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		string base64String = PlayerPrefs.GetString(prefKey);
		MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(base64String));
		//binaryFormatter.Deserializeはstreamにデータを突っ込むと対応した型にデータを戻してreturnする
		//使い方はすごく直感的の反面、Unsafe
		T loadObject = (T)binaryFormatter.Deserialize(memoryStream);
		return loadObject;
	}

	public void save( SaveData data ){
		Save<SaveData>( "AppSave", data );
		// Flushes PlayerPrefs to disk right away instead of waiting for a normal quit.
		PlayerPrefs.Save();
	}

	public SaveData load(){
		SaveData tmpData = Load<SaveData>( "AppSave" );
		if(tmpData != null){
			return tmpData;
		}else{
			return null;
		}
	}
}
