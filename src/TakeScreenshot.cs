/*
 * On F9, saves a screenshot under the first unused numbered file name.
 */
using UnityEngine;
using System.IO;

public class TakeScreenshot : MonoBehaviour {
	
	private int screenshotCount;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("f9")){
			string fileName;
			// Skips existing files: with screenshot1 and screenshot2 present, writes
			// screenshot3.png.
			do {
				screenshotCount++;
				fileName = "screenshot" + screenshotCount + ".png";
			}
		while(File.Exists(fileName));
			Application.CaptureScreenshot(fileName);
		}
	}
}
