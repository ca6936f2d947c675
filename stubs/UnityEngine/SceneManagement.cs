// A plain stand-in for Unity's scene manager: the host registers a builder for each scene in build order;
// a load takes effect at the end of the frame. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<string> names = new List<string>();
        internal static List<Action> builders = new List<Action>();
        public static int current = -1;

        public static void register(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static void LoadScene(int buildIndex)
        {
            Engine.sceneToLoad = buildIndex;
        }

        public static void LoadScene(string name)
        {
            LoadScene(names.IndexOf(name));
        }
    }
}
