// Replacement of DOTween's used part: the DOTween static class and the per-frame update of all running tweens.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		// Read when a tween is created: tweens made while it is true run on unscaled time.
		public static bool defaultTimeScaleIndependent;

		public static Sequence Sequence() => new Sequence();

		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
			=> ShortcutExtensions.Alpha(null, getter, setter, endValue, duration);
	}

	// Runs the standalone tweens and sequences once a frame, after the engine's Update, coroutines and Invokes.
	static class TweenManager
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		static TweenManager()
		{
			Engine.LateTick += Update;
			Engine.Cleared += Clear;
		}

		internal static void Add(Tween tween) => tweens.Add(tween);

		static void Update()
		{
			// Tweens created by callbacks during this pass wait for the next frame.
			int count = tweens.Count;
			for (int i = 0; i < count && i < tweens.Count; i++)
			{
				Tween tween = tweens[i];
				// A failing callback is reported and does not hold up the other tweens, as in DOTween's safe mode.
				try
				{
					if (!tween.killed && !tween.inSequence)
						tween.Update(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("[error] DOTween callback: " + e.Message);
				}
			}
			tweens.RemoveAll(tween => tween.killed || tween.inSequence);
		}

		static void Clear()
		{
			foreach (Tween tween in tweens)
				tween.killed = true;
			tweens.Clear();
		}
	}
}
