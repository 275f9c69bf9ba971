// Stands in for Unity's UnityEngine.SceneManagement: the scripts import the namespace and call nothing in it, so it
// holds only an empty SceneManager (a namespace needs a type to exist).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
