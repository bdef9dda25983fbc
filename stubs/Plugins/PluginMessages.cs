// Stand-in for the native side of the plug-ins: their answers reach the game on a later frame, as UnitySendMessage delivers them.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class PluginMessages : MonoBehaviour
{
	static PluginMessages runner;
	readonly Queue<KeyValuePair<int, Action>> queue = new Queue<KeyValuePair<int, Action>>();

	internal static void Send(Action message)
	{
		if (runner == null)
		{
			GameObject g = new GameObject("PluginMessages");
			DontDestroyOnLoad(g);
			runner = (PluginMessages)g.AddComponent(typeof(PluginMessages));
		}
		runner.queue.Enqueue(new KeyValuePair<int, Action>(Time.frameCount, message));
	}

	void Update()
	{
		while (queue.Count > 0 && queue.Peek().Key < Time.frameCount) queue.Dequeue().Value();
	}
}
