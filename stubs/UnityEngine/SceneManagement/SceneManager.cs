// Stand-in for Unity's SceneManager: the host registers how each scene is built, as the build
// settings list the scenes of a Unity build.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();

        /// <summary>
        /// Replaces the scene's objects with the new scene's; statics and timeScale carry over.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!buildSettings.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Engine.Clear();
            build();
        }
    }
}
