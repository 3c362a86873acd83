// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): the host sets the
// build's scene list and builds each scene's objects itself; a load here switches the active
// scene and unloads the objects that are not kept.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public enum LoadSceneMode {
		Single,
		Additive
	}

	public struct Scene {

		public string name;
		public int buildIndex;
	}

	public static class SceneManager {

		// The build's scene list, in build order.
		public static string[] scenes = new string[0];
		static List<Scene> loaded = new List<Scene> { new Scene { name = "", buildIndex = -1 } };

		public static Scene GetActiveScene () {
			return loaded[0];
		}

		public static Scene GetSceneAt (int index) {
			return loaded[index];
		}

		public static void LoadScene (int sceneBuildIndex) {
			LoadScene (scenes[sceneBuildIndex]);
		}

		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single) {
			Scene scene = new Scene { name = sceneName, buildIndex = Array.IndexOf (scenes, sceneName) };
			if (mode == LoadSceneMode.Additive) {
				loaded.Add (scene);
				return;
			}
			loaded = new List<Scene> { scene };
			foreach (GameObject gameObject in GameObject.all.ToArray ()) {
				if (!gameObject.kept) {
					Object.Destroy (gameObject);
				}
			}
		}
	}
}
