// Stand-in for Unity's Android permission API and the device's permission dialog, not Unity: the request
// returns at once and the user's answer, taken from Permission.userGrants, comes on a later frame.
namespace UnityEngine.Android
{
    using System;

    public class PermissionCallbacks
    {
        public event Action<string> PermissionGranted;
        public event Action<string> PermissionDenied;
        public event Action<string> PermissionDeniedAndDontAskAgain;

        internal void Answer(string permission)
        {
            Action<string> answer = Permission.userGrants ? this.PermissionGranted : this.PermissionDenied;
            if (answer != null)
            {
                answer(permission);
            }
        }
    }

    public struct Permission
    {
        public const string ExternalStorageRead = "android.permission.READ_EXTERNAL_STORAGE";

        /// <summary>
        /// How the user answers the dialog: granted unless a host or test says otherwise.
        /// </summary>
        public static bool userGrants = true;

        public static void RequestUserPermission(string permission, PermissionCallbacks callbacks)
        {
            PermissionDialog dialog = new GameObject("PermissionDialog").AddComponent<PermissionDialog>();
            dialog.permission = permission;
            dialog.callbacks = callbacks;
        }
    }

    /// <summary>
    /// The dialog on screen: the user answers it on its first frame.
    /// </summary>
    class PermissionDialog : MonoBehaviour
    {
        internal string permission;
        internal PermissionCallbacks callbacks;

        void Start()
        {
            this.callbacks.Answer(this.permission);
        }
    }
}
