/*
 * At Start, replaces the attached Image's sprite with englishSprite when the system language is
 * not Japanese.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeImage : MonoBehaviour {

	public Sprite englishSprite;

	void Start () {
		Image img = GetComponent<Image>();
		if(Application.systemLanguage != SystemLanguage.Japanese ){
			img.sprite = englishSprite;
		}
	}
	
	void Update () {
	}
}
