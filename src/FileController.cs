using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Formats.Nrbf;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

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
		string base64String = PlayerPrefs.GetString(prefKey);
		MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(base64String));
		T loadObject = Decode<T>(memoryStream);
		return loadObject;
	}

	/// <summary>
	/// Reads what BinaryFormatter wrote without creating the types it names: NrbfDecoder parses the
	/// stream, which must hold a T, and only T's fields are filled from it (primitives, strings and
	/// arrays of the field's own type). Anything else throws.
	/// </summary>
	public static T Decode<T>(Stream stream) {
		ClassRecord record = NrbfDecoder.DecodeClassRecord(stream);
		if (!record.TypeNameMatches(typeof(T))) {
			throw new SerializationException("Expected " + typeof(T).FullName + ", found " + record.TypeName.FullName);
		}
		object loadObject = RuntimeHelpers.GetUninitializedObject(typeof(T));
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			object value = record.GetRawValue(field.Name);
			ArrayRecord arrayRecord = value as ArrayRecord;
			field.SetValue(loadObject, arrayRecord != null ? arrayRecord.GetArray(field.FieldType) : value);
		}
		return (T)loadObject;
	}

	// Returns false when PlayerPrefs refused the data, as Save does.
	public bool save( SaveData data ){
		bool isSaved = Save<SaveData>( "AppSave", data );
		// Flushes PlayerPrefs to disk right away instead of waiting for a normal quit.
		PlayerPrefs.Save();
		return isSaved;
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
