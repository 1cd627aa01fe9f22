using UnityEngine;

namespace TapjoyUnity.Internal
{
    /// <summary>
    /// A MonoBehaviour which installs the native Android API binding when its Awake() method is called.
    /// </summary>
    public sealed class TapjoyUnityInit : MonoBehaviour
    {
        void Awake()
        {
            // Runs in Awake, so the Android binding exists before scene Start methods.
            ApiBindingAndroid.Install();
        }
    }
}
