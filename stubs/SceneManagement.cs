// Stand-in for Unity's SceneManagement: the build list is the one the host gives UnityStub.Engine.Play.
using UnityStub;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }

        /// <summary>Inactive ones included.</summary>
        public GameObject[] GetRootGameObjects() => Engine.Roots(buildIndex);
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.ActiveScene;

        /// <summary>Takes effect at the frame's end: every object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex, sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.RequestLoad(Engine.SceneIndex(sceneName), "'" + sceneName + "'");
    }
}
