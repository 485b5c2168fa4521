// Stand-in for the SocialConnector plug-in (not the plug-in itself): the phone's share sheet.
// Share logs the text and the image path, saying whether that image file exists.
using System.IO;
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		string image = textureUrl == null ? "no image" : textureUrl + (File.Exists(textureUrl) ? " (image found)" : " (image missing)");
		Debug.Log("share: " + text.Replace("\n", " / ") + (url == null ? string.Empty : " " + url) + " | " + image);
	}
}
