// Stand-in for Unity's scene manager (not Unity): the host registers a builder for each scene index;
// a load runs at the end of the frame, destroying the current scene's objects and building the new one.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        public static void Register(int sceneBuildIndex, Action build) => scenes[sceneBuildIndex] = build;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
            return Engine.loading = new AsyncOperation();
        }
    }
}
