// Stand-in for the Tapjoy SDK (an ad service, not available here), written from what src/ calls:
// the Android binding is only marked installed, and the runtime callbacks are the type the game's
// sample fills in.
using UnityEngine;

namespace TapjoyUnity
{
	public abstract class TapjoyRuntimeCallbacks
	{
		public abstract string GetFyberUserId();
	}
}

namespace TapjoyUnity.Internal
{
	public static class ApiBindingAndroid
	{
		public static bool Installed { get; private set; }

		public static void Install()
		{
			Installed = true;
			Debug.Log("Tapjoy: Android API binding installed");
		}
	}
}
