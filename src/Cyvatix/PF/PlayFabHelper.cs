using UnityEngine;

namespace Cyvatix.PF
{
    /// <summary>
    /// Holds the one PlayFabService of the game, made on its own GameObject by Initialize.
    /// </summary>
    public static class PlayFabHelper
    {
        private const string SERVICE_OBJECT_NAME = "PlayFabService";

        private static PlayFabService _service;


        /// <summary>True while the service object is alive (a destroyed one compares equal to null).</summary>
        public static bool IsInitialized { get { return _service != null; } }

        /// <summary>The service; null before Initialize and after its object is destroyed.</summary>
        public static PlayFabService Service { get { return _service; } }


        /// <summary>Makes the service on a new GameObject.</summary>
        public static void Initialize()
        {
            GameObject serviceObject = new GameObject(SERVICE_OBJECT_NAME);
            _service = serviceObject.AddComponent<PlayFabService>();
        }
    }
}
