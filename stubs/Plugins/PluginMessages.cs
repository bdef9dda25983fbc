// Stand-in for the native side of the plug-ins: their answers reach the game on a later frame, as UnitySendMessage delivers them.
using System;
using System.Collections.Generic;
using UnityEngine;

internal sealed class PluginMessages : MonoBehaviour
{
	static PluginMessages runner;
	readonly Queue<Action> queue = new Queue<Action>();

	internal static void Send(Action message)
	{
		if (runner == null)
		{
			GameObject g = new GameObject("PluginMessages");
			DontDestroyOnLoad(g);
			runner = (PluginMessages)g.AddComponent(typeof(PluginMessages));
		}
		runner.queue.Enqueue(message);
	}

	void Update()
	{
		for (int n = queue.Count; n > 0; n--) queue.Dequeue()();
	}
}
