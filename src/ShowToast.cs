/*
 * On Android it shows a long-duration native toast through JNI calls, and on other platforms it
 * only prints the message. The Android path stores the message and the current activity in fields,
 * then posts showToast to the UI thread, which reads them there because the runnable takes no
 * arguments.
 */
using UnityEngine;


public partial class ShowToast : MonoBehaviour {

	private string toastString;
	private AndroidJavaObject currentActivity;
	
	public void MakeAToast(string MessageForToast)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			showToastOnUiThread(MessageForToast);
		} 
		else
		{
			print("Toast Created: "+MessageForToast);
		}
	}

	private void showToastOnUiThread(string toastString)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		// This must be set before the runnable is posted, since showToast reads it later on the UI
		// thread.
		this.toastString = toastString;
		currentActivity.Call( "runOnUiThread", new AndroidJavaRunnable(showToast));
		
	}

	private void showToast()
	{
		Debug.Log("Running on UI thread");
		AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
		AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
		AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_LONG"));
		toast.Call("show");		
	}
}
