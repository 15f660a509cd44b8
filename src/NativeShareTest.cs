/*
 * Captures the screen to a PNG in persistent storage and opens the native share dialog with it;
 * OnShare starts the capture as a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class NativeShareTest : Singleton<NativeShareTest> {

	void Update () 
	{

	}

	IEnumerator TakeSSAndShare()
	{
		print ("Capture screen");
		// Pixels are read only after the frame has finished rendering, so the capture holds the
		// whole drawn frame.
		yield return new WaitForEndOfFrame ();
		Texture2D ss = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		ss.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		ss.Apply ();

		string filePath = Path.Combine (Application.persistentDataPath, "Rani Padmavati.png");
		File.WriteAllBytes (filePath, ss.EncodeToPNG ());
		Destroy (ss);

		NativeShare.Share (filePath, "Rani Padmavati", "Hey, Checkout this awesome Rani Padmavati game, its just amazing.\nhttps://play.google.com/store/apps/details?id=com.zalvovo.android.ranipadmavatiweddingmakeover&hl=en", true, "com.zalvovo.android.ranipadmavatiweddingmakeover");
	}

	public void OnShare()
	{
		StartCoroutine (TakeSSAndShare ());
	}
}
