/*
 * Wraps static calls to one Java helper class through Unity's Android bridge to schedule and
 * cancel notifications and show native alert, popup and confirm dialogs. Each method creates an
 * AndroidJavaClass for that helper in a using block, so the Java class reference is disposed after
 * its single CallStatic. The dialog methods also hand over the name of a scene object, a callback
 * method name and a caller-supplied arg string.
 */
using UnityEngine;

class Utilities {
	private static string notificationClassName="com.common.utilities.UnityNotification";
	private static string mainActivityClassName="com.unity3d.player.UnityPlayerActivity";
	public static void SendNotification(int id, long delay, string title, string message){
		using(AndroidJavaClass notificationClass = new AndroidJavaClass(notificationClassName))
		if(notificationClass != null){
			// delay is passed multiplied by 1000, e.g. 5 becomes 5000, with fixed icon and main
			// activity class names.
			notificationClass.CallStatic("SetNotification", id, delay*1000, title, message, "app_icon", mainActivityClassName);
		}
	}
	public static void CancelNotification(int id){
		using(AndroidJavaClass notificationClass = new AndroidJavaClass(notificationClassName))
		if(notificationClass != null){
			// Passes only the id, matching the first argument SendNotification forwards.
			notificationClass.CallStatic("CancelNotification", id);
		}
	}
	public static void PopupAlert(string title, string message, string cancel, string ok, string arg){
		using(AndroidJavaClass notificationClass = new AndroidJavaClass(notificationClassName))
		if(notificationClass != null){
			// Passes the scene object name GameObject and method ResultConfirmView with the
			// caller's arg; ShowConfirm sends the same pair.
			notificationClass.CallStatic("PopupAlert", title, message, cancel, ok, "GameObject", "ResultConfirmView", arg);
		}
	}
	//show confirm dialog
	public static void ShowConfirm(string title, string message, string cancel, string ok, string arg){
		using(AndroidJavaClass notificationClass = new AndroidJavaClass(notificationClassName))
		if(notificationClass != null){
			notificationClass.CallStatic("ShowConfirm", title, message, cancel, ok, "GameObject", "ResultConfirmView", arg);
		}
	}
	//show alert dialog
	public static void ShowAlert(string title, string message, string ok, string arg){
		using(AndroidJavaClass notificationClass = new AndroidJavaClass(notificationClassName))
		if(notificationClass != null){
			// Unlike the two-button dialogs, this single-button alert names ResultAlertView as its
			// callback method.
			notificationClass.CallStatic("ShowAlert", title, message, ok, "GameObject", "ResultAlertView", arg);
		}
	}
}
