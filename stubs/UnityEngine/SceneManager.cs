// Stand-in for the game engine (not the engine itself): scene loading. The host builds the scene
// whose index GetActiveScene().buildIndex gives.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active;

        /// <summary>Removes every object not kept by DontDestroyOnLoad.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            EngineHost.Clear();
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        internal static void Reset() => active = 0;
    }
}
