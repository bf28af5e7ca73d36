/*
 * Samples the frame rate once per second in an endless coroutine and draws the latest reading as a
 * large white label near the screen's top-left corner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MobileUtilsScript : MonoBehaviour
{
	private int FramesPerSec;
	float frequency = 1.0f;
	string fps;
	GUIStyle guiStyle = new GUIStyle();
	// Use this for initialization
	void Start()
	{
		StartCoroutine(FPS());
	}
	IEnumerator FPS()
	{
		for (; ; )
		{
			//Capture frame-per-second
			int lastFrameCount = Time.frameCount;
			// Real time is measured because WaitForSeconds follows Time.timeScale; 60 frames over
			// 1.0 real seconds gives FPS: 60.
			float lastTime = Time.realtimeSinceStartup;
			yield return new WaitForSeconds(frequency);
			float timeSpan = Time.realtimeSinceStartup - lastTime;
			int frameCount = Time.frameCount - lastFrameCount;
			//Display it
			fps = string.Format("FPS: {0}", (Mathf.RoundToInt(frameCount / timeSpan)));
		}
	}
	void OnGUI()
	{
		guiStyle.fontSize = 40;
		guiStyle.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.1f), fps, guiStyle);
	}
}
