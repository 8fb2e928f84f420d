// A stand-in for the Unity engine's scene management, which can't run here: the loaded scene is the
// list of its objects, and loading a level clears it and has the host build that level again.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public GameObject[] GetRootGameObjects()
        {
            return SceneManager.objects.ToArray();
        }
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>The host's part: builds and starts the objects of the level with that index.</summary>
        public static Action<int> levelLoader;

        public static Scene GetActiveScene()
        {
            return new Scene();
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            levelLoader(sceneBuildIndex);
        }
    }
}
