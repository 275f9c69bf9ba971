// Helper of the service stand-ins in this folder (no outside counterpart): runs their answers on later frames from
// UnityEngine.Engine.LateTick, and drops what is pending on Engine.Cleared.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class ServiceFrames
{
	static List<(int frames, Action action)> pending = new List<(int, Action)>();

	static ServiceFrames()
	{
		Engine.LateTick += Tick;
		Engine.Cleared += () => pending.Clear();
	}

	/// <summary>Runs the action at the LateTick of the frames-th frame after the current one.</summary>
	public static void Later(int frames, Action action) { pending.Add((frames + 1, action)); }

	static void Tick()
	{
		var now = pending;
		pending = new List<(int, Action)>();
		foreach (var entry in now) if (entry.frames > 1) pending.Add((entry.frames - 1, entry.action));
		foreach (var entry in now) if (entry.frames <= 1) entry.action();
	}
}
