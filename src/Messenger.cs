using System;
using System.Collections.Generic;

/// <summary>
/// Named events with one argument: Broadcast calls every listener added under that name.
/// </summary>
public static class Messenger<T>
{
	static Dictionary<string, Action<T>> eventTable = new Dictionary<string, Action<T>>();
	
	public static void AddListener(string eventType, Action<T> handler)
	{
		Action<T> handlers;
		eventTable.TryGetValue(eventType, out handlers);
		eventTable[eventType] = handlers + handler;
	}
	
	public static void Broadcast(string eventType, T arg)
	{
		Action<T> handlers;
		if(eventTable.TryGetValue(eventType, out handlers))
		{
			handlers(arg);
		}
	}
}
