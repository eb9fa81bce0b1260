// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a scene is a name, and its objects
// are built by the host through Engine.SceneBuilder.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>
        /// Destroys the current scene's objects, except those given to DontDestroyOnLoad, with their
        /// pending Invokes and tweens, then has the host build the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Unload(false);
            active = sceneName;
            Engine.SceneBuilder?.Invoke(sceneName);
        }
    }
}
