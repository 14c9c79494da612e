// Stand-in for Firebase Instance ID: issues random tokens and delivers each new one to the app's token services.
using System;
using System.Linq;
using System.Reflection;
using Android.App;

namespace Firebase { }
namespace Firebase.Common { }

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new();
        /// <summary>
        /// Tokens are random 32-digit hex GUIDs made locally, not ones issued by Firebase servers.
        /// </summary>
        public string Token { get; private set; } = Guid.NewGuid().ToString("N");

        internal void Issue()
        {
            Token = Guid.NewGuid().ToString("N");
            foreach (var type in typeof(FirebaseInstanceId).Assembly.GetTypes())
                if (type.IsDefined(typeof(ServiceAttribute))
                    && type.GetCustomAttribute<IntentFilterAttribute>()?.Actions.Contains("com.google.firebase.INSTANCE_ID_EVENT") == true)
                    ((FirebaseInstanceIdService)Activator.CreateInstance(type)).OnTokenRefresh();
        }
    }

    public class FirebaseInstanceIdService
    {
        public virtual void OnTokenRefresh() { }
    }
}
