// Replacement of DOTween's used part: tweens, tweeners, sequences, eases.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
		InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
		Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
	}

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public abstract class Tween
	{
		internal float duration, position;
		internal int loops = 1, loopsDone;
		internal bool killed, paused, started, inSequence;
		internal readonly bool unscaled = DOTween.defaultTimeScaleIndependent;
		internal TweenCallback onComplete;

		internal Tween(float duration)
		{
			this.duration = float.IsNaN(duration) || duration < 0 ? 0 : duration;
			TweenManager.Add(this);
		}

		// Puts the tween at a time within one loop; false if it was paused, killed or lost its target meanwhile.
		internal abstract bool Goto(float time);
		// Back to the start of a loop.
		internal abstract void Rewind();

		internal void Update(float deltaTime)
		{
			started = true;
			if (paused)
				return;
			position += deltaTime;
			while (true)
			{
				bool loopEnds = position >= duration;
				if (!Goto(loopEnds ? duration : position) || !loopEnds)
					return;
				loopsDone++;
				if (loops >= 0 && loopsDone >= loops)
				{
					killed = true;
					onComplete?.Invoke();
					return;
				}
				Rewind();
				position -= duration;
				if (duration <= 0)
					return;
			}
		}
	}

	public abstract class Tweener : Tween
	{
		internal Ease ease = Ease.OutQuad;
		internal readonly UnityEngine.Object target;
		internal bool startedUp;

		internal Tweener(UnityEngine.Object target, float duration) : base(duration) { this.target = target; }

		internal abstract void Startup();
		internal abstract void SetFrom();
		internal abstract void Set(float eased, bool atEnd);

		internal override bool Goto(float time)
		{
			if (target is not null && target == null)
			{
				killed = true;
				return false;
			}
			if (!startedUp)
			{
				startedUp = true;
				Startup();
			}
			bool atEnd = time >= duration;
			Set(atEnd ? 1 : Eases.Evaluate(ease, time / duration), atEnd);
			return true;
		}

		internal override void Rewind()
		{
			if (startedUp && !killed)
				Set(0, false);
		}
	}

	// A tweener of one value through a getter and setter; the start value is read when it first plays.
	sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		T start, end;

		internal ValueTweener(UnityEngine.Object target, DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
			: base(target, duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.end = end;
			this.lerp = lerp;
		}

		internal override void Startup() => start = getter();

		internal override void SetFrom()
		{
			start = end;
			end = getter();
			startedUp = true;
			setter(start);
		}

		internal override void Set(float eased, bool atEnd) => setter(atEnd ? end : lerp(start, end, eased));
	}

	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float time;
			public Tween tween;
			public TweenCallback callback;
			public bool done;
		}

		readonly List<Item> items = new List<Item>();
		internal float lastInsertTime;

		internal Sequence() : base(0) { }

		internal Sequence Add(float time, Tween tween, TweenCallback callback)
		{
			if (started || killed || (tween == null && callback == null))
				return this;
			items.Add(new Item { time = time, tween = tween, callback = callback });
			if (tween != null)
			{
				tween.inSequence = true;
				lastInsertTime = time;
				duration = Math.Max(duration, time + tween.duration);
			}
			return this;
		}

		internal Sequence AddInterval(float interval, bool prepend)
		{
			if (started || killed)
				return this;
			if (prepend)
			{
				foreach (Item item in items)
					item.time += interval;
				lastInsertTime += interval;
			}
			duration += interval;
			return this;
		}

		// Plays the items reached by the playhead in insertion order; a callback that pauses or kills the sequence stops it there.
		internal override bool Goto(float time)
		{
			foreach (Item item in items)
			{
				if (item.done || time < item.time)
					continue;
				if (item.callback != null)
				{
					item.done = true;
					item.callback();
				}
				else if (!item.tween.Goto(time - item.time))
					item.done = true;
				else if (time - item.time >= item.tween.duration)
				{
					item.done = true;
					item.tween.onComplete?.Invoke();
				}
				if (killed || paused)
				{
					position = item.time;
					return false;
				}
			}
			return true;
		}

		internal override void Rewind()
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				items[i].done = false;
				items[i].tween?.Rewind();
			}
		}
	}

	// DOTween's ease curves on a 0..1 time; Flash eases run linearly here, Unset runs as OutQuad like DOTween's default.
	static class Eases
	{
		const float Overshoot = 1.70158f;

		internal static float Evaluate(Ease ease, float t)
		{
			if (ease == Ease.Linear || (ease >= Ease.Flash && ease <= Ease.InOutFlash))
				return t;
			if (ease < Ease.InSine || ease > Ease.InOutBounce)
				ease = Ease.OutQuad;
			int family = (ease - Ease.InSine) / 3, kind = (ease - Ease.InSine) % 3;
			if (kind == 0)
				return In(family, t);
			if (kind == 1)
				return 1 - In(family, 1 - t);
			// InOutElastic and InOutBack here mirror their In curve unchanged, unlike DOTween,
			// which uses a 0.45 period for InOutElastic (0.3 for the others) and multiplies the
			// 1.70158 overshoot by 1.525 for InOutBack, so both curves swing differently from
			// DOTween.
			return t < 0.5f ? In(family, 2 * t) / 2 : 1 - In(family, 2 - 2 * t) / 2;
		}

		static float In(int family, float t)
		{
			switch (family)
			{
				case 0: return 1 - MathF.Cos(t * MathF.PI / 2);
				case 1: return t * t;
				case 2: return t * t * t;
				case 3: return t * t * t * t;
				case 4: return t * t * t * t * t;
				case 5: return t <= 0 ? 0 : MathF.Pow(2, 10 * (t - 1));
				case 6: return 1 - MathF.Sqrt(1 - t * t);
				case 7: return 1 - OutElastic(1 - t);
				case 8: return t * t * ((Overshoot + 1) * t - Overshoot);
				default: return 1 - OutBounce(1 - t);
			}
		}

		static float OutElastic(float t)
		{
			if (t <= 0 || t >= 1)
				return t <= 0 ? 0 : 1;
			const float period = 0.3f;
			float shift = period / (2 * MathF.PI) * MathF.Asin(1 / Overshoot);
			return Overshoot * MathF.Pow(2, -10 * t) * MathF.Sin((t - shift) * 2 * MathF.PI / period) + 1;
		}

		static float OutBounce(float t)
		{
			if (t < 1 / 2.75f)
				return 7.5625f * t * t;
			if (t < 2 / 2.75f)
				return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f)
				return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
	}
}
