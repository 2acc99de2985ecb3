// Stand-in for the Unity engine (not the engine): SceneManager, Scene and LoadSceneMode. A load
// asked for during a frame happens at the start of the next one (see EngineHost.cs).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		string sceneName;
		internal Scene(string name) { sceneName = name; }
		public string name { get { return sceneName; } }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex == 0 ? "menu" : "level_" + sceneBuildIndex); }
		public static Scene GetActiveScene() { return new Scene(Engine.sceneName); }

		internal static void RaiseSceneLoaded(Scene scene, LoadSceneMode mode)
		{
			if (sceneLoaded != null) sceneLoaded(scene, mode);
		}
	}
}
