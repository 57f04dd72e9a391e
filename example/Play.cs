using System;
using UnityEngine;

/// <summary>A player's touches and waits, as frames run through the engine stand-in.</summary>
public static class Play
{
	public static void Tap(float x, float y)
	{
		Host.Frame(At(x, y, TouchPhase.Began));
		Host.Frame(At(x, y, TouchPhase.Ended));
	}

	/// <summary>Begins at x0,y0, moves to x1,y1 over ten frames, then ends.</summary>
	public static void Drag(float x0, float y0, float x1, float y1)
	{
		Host.Frame(At(x0, y0, TouchPhase.Began));
		for (int i = 1; i <= 10; i++) Host.Frame(At(x0 + (x1 - x0) * i / 10, y0 + (y1 - y0) * i / 10, TouchPhase.Moved));
		Host.Frame(At(x1, y1, TouchPhase.Ended));
	}

	/// <summary>Runs frames with no touch for that many seconds of frames.</summary>
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.02); i++) Host.Frame();
	}

	public static Touch At(float x, float y, TouchPhase phase) => new Touch { position = new Vector2(x, y), phase = phase };
}
