// Stands in for Unity's Resources and AsyncOperation (UnityEngine): answers the assets the start registered by path.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		// A GameObject registered here becomes a prefab: out of the scene, copied by Instantiate. Several assets may
		// share a path (the sprites of one sheet).
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject prefab)
			{
				Engine.roots.Remove(prefab);
				prefab.prefab = true;
			}
			if (!assets.TryGetValue(path, out var list)) assets[path] = list = new List<Object>();
			list.Add(asset);
		}

		internal static void Clear() => assets.Clear();

		public static Object Load(string path) => Load<Object>(path);

		public static T Load<T>(string path) where T : Object
		{
			T[] all = LoadAll<T>(path);
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object =>
			assets.TryGetValue(path, out var list) ? list.FindAll(asset => asset is T).ConvertAll(asset => (T)asset).ToArray() : new T[0];

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	public class AsyncOperation : YieldInstruction { }
}
