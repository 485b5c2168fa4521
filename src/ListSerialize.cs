/*
 * Turns an object into a Base64 BinaryFormatter string and back, decoding through
 * FileController.Decode, which fills only T's fields.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class ListSerialize : MonoBehaviour{

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public static string Serialize<T>(T obj)
    {
        BinaryFormatter formatter = new BinaryFormatter();

        MemoryStream stream = new MemoryStream();

        formatter.Serialize(stream, obj);

        return System.Convert.ToBase64String(stream.GetBuffer());
    }

    public static T Deserialize<T>(string str)
    {
        MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(str));

        return FileController.Decode<T>(stream);
    }

}
