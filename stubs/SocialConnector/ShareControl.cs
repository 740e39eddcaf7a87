// Stand-in for the share plugin (SocialConnector): the system's share sheet is not here, so Share
// prints what it would hand over: the text, and the image's path and size.
using System;
using System.IO;
using UnityEngine;

namespace SocialConnector
{
	public class ShareControl : MonoBehaviour
	{
		/// <summary>Captures the screen to tamagolastss.png in persistentDataPath.</summary>
		public void CaptureScreenshot()
		{
			Application.CaptureScreenshot("tamagolastss.png");
		}

		public void Share(string text, string imagePath)
		{
			Console.WriteLine("[share] text: " + text);
			if (imagePath == null) return;
			if (!File.Exists(imagePath)) {
				Console.WriteLine("[share] image missing: " + imagePath);
				return;
			}
			var tex = new Texture2D(2, 2);
			tex.LoadImage(File.ReadAllBytes(imagePath));
			Console.WriteLine("[share] image: " + imagePath + " (" + tex.width + "x" + tex.height + ")");
		}
	}
}
