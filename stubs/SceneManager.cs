// Stand-in for Unity's scene loading: the build list holds one builder a scene, which makes its
// objects in code as a scene file would hold them. Own code, not Unity's.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static List<Action> buildList = new List<Action>();
        static readonly List<(AsyncOperation operation, int index)> loading = new List<(AsyncOperation, int)>();
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            loading.Clear();
            active.buildIndex = sceneBuildIndex;
            Engine.Load(buildList[sceneBuildIndex]);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation();
            loading.Add((operation, sceneBuildIndex));
            return operation;
        }

        // Once a frame: progress rises to 0.9 over three frames, then the scene loads when allowed.
        internal static void Advance()
        {
            foreach ((AsyncOperation operation, int index) in loading.ToArray())
            {
                if (operation.progress < 0.9f)
                {
                    operation.progress = operation.progress < 0.6f ? operation.progress + 0.3f : 0.9f;
                }
                else if (operation.allowSceneActivation)
                {
                    LoadScene(index);
                    operation.progress = 1;
                    operation.isDone = true;
                    return;
                }
            }
        }
    }
}
