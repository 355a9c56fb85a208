// Stand-in for Unity's scene loading. The Title scene is not part of this project: loading a
// scene only says so on standard output.
using System;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Console.WriteLine("load scene " + sceneName);
		}
	}
}
