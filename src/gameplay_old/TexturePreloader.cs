using UnityEngine;
using System.Collections.Generic;

// Loads card textures ahead of their use; a screen that leaves clears what is still queued.
public class TexturePreloader
{
	static Queue<string> queue = new Queue<string>();
	static Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

	public static void PreloadTexture(string name)
	{
		if (loaded.ContainsKey(name) || queue.Contains(name)) return;
		queue.Enqueue(name);
		while (queue.Count > 0)
		{
			string next = queue.Dequeue();
			loaded[next] = Resources.Load(next) as Texture;
		}
	}

	public static void ClearQueue()
	{
		queue.Clear();
	}
}
