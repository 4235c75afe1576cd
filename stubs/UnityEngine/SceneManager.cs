// Stand-in for the Unity engine's scene manager, which isn't rebuilt here: the one scene is
// built by the builder that the start registers.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene _activeScene;

        internal static Action Builder { get; private set; }

        /// <summary>
        /// The builder creates every object of the scene and sets their fields, as the engine does
        /// from the scene file.
        /// </summary>
        public static void RegisterScene(string name, Action builder)
        {
            _activeScene.name = name;
            Builder = builder;
        }

        public static Scene GetActiveScene()
        {
            return _activeScene;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene();
        }

        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Engine.LoadScene();
        }
    }
}
