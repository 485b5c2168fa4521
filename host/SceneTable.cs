// Part of the host, which stands for the engine's player: the scenes as their scene files would
// hold them. Each builder makes the objects, tags and scripts of its scene and the few start
// states the scripts rely on; the engine fills every other reference with a blank object.
using UnityEngine;
using UnityEngine.UI;

public static class SceneTable
{
	public static void Register()
	{
		Engine.RegisterScene("InitScene", () =>
		{
			Single<InitScene>("InitScene");
			Single<SaveManager>("SaveManager");
			Single<AudioManager>("AudioManager");
			Single<FadeManager>("FadeManager");
			Single<MovieAdManager>("MovieAdManager");
			Single<AdManager>("AdManager");
		});
		Engine.RegisterScene("MainScene", () =>
		{
			MainScene main = Single<MainScene>("MainScene");
			main.tutorialPanel = Off("tutorialPanel");
			main.stageSelectLvName = Localized("stageSelectLvName", "ノーマル", "Normal");
		});
		Engine.RegisterScene("CastleScene", () => Single<CastleScene>("CastleScene"));
		Engine.RegisterScene("CollectionScene", () =>
		{
			CollectionScene collection = Single<CollectionScene>("CollectionScene");
			collection.collectionTitleText = Localized("collectionTitleText", "モンスターずかん", "Monster Record");
		});
		Engine.RegisterScene("StageScene", () =>
		{
			StageScene stage = Single<StageScene>("StageScene", "StageScene");
			Single<EventManager>("EventManager", "EventManager");
			Single<FieldManager>("FieldManager", "FieldManager");
			Single<BlackSmithScript>("BlackSmith", "BlackSmith").gameObject.AddComponent<Animator>();
			GameObject mainCamera = new GameObject("Main Camera");
			mainCamera.tag = "MainCamera";
			mainCamera.transform.position = new Vector3(0f, 0f, -10f);
			mainCamera.AddComponent<Camera>();
			mainCamera.AddComponent<CameraScript>();
			stage.helpPanel2 = Off("helpPanel2");
			stage.helpPanel3 = Off("helpPanel3");
			stage.helpPanel4 = Off("helpPanel4");
			stage.gameStartPanel = Engine.Blank("gameStartPanel");
			stage.gameStartPanel.AddComponent<LocalizeImage>();
		});
	}

	private static T Single<T>(string name, string tag = "Untagged") where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go.AddComponent<T>();
	}

	private static GameObject Off(string name)
	{
		GameObject go = Engine.Blank(name);
		go.SetActive(false);
		return go;
	}

	private static Text Localized(string name, string japanese, string english)
	{
		GameObject go = Engine.Blank(name, true);
		go.GetComponent<Text>().text = japanese;
		go.AddComponent<LocalizeText>().englishText = english;
		return go.GetComponent<Text>();
	}
}
