/*
 * At Start on non-Japanese systems, replaces the attached Text with englishText, and applies
 * englishFontSize unless it is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeText : MonoBehaviour {

	[Multiline]
	public string englishText;
	public int englishFontSize;

	void Start () {
		Text text = GetComponent<Text>();
		if(Application.systemLanguage != SystemLanguage.Japanese ){
			text.text = englishText;

			if(englishFontSize != 0){
				text.fontSize = englishFontSize;
			}
		}
	}
	
	void Update () {
	}
}
