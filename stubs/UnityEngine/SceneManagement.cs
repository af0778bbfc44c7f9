// Stands in for the Unity engine's scene management. A load is applied at the end of the frame (Engine.RunFrame).
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = Array.FindIndex(Engine.buildList, s => s.name == sceneName);

        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { name = Engine.buildList[Engine.activeScene].name, buildIndex = Engine.activeScene };
    }
}
