// Replacement of DOTween's used part: control, settings, sequence building and shortcut extension methods.
using System;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class TweenExtensions
	{
		// Stops the tween where it is, without its callback (complete: jumps to the end and calls it).
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || t.killed)
				return;
			if (complete)
				t.Goto(t.duration);
			t.killed = true;
			if (complete)
				t.onComplete?.Invoke();
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t != null)
				t.paused = true;
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (t != null)
				t.paused = false;
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tweener
		{
			if (t != null)
				t.ease = ease;
			return t;
		}

		// Replaces the previous callback; may be set while the tween runs.
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null)
				t.onComplete = action;
			return t;
		}

		// 0 or 1 play once, -1 for ever; each loop restarts from the beginning.
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			if (t != null && !t.started)
				t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
			return t;
		}

		// Puts the target at the given end value now and tweens it back to where it was.
		public static T From<T>(this T t) where T : Tweener
		{
			if (t != null && !t.started && !t.startedUp)
				t.SetFrom();
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t) => s?.Add(s.duration, t, null);
		public static Sequence Join(this Sequence s, Tween t) => s?.Add(s.lastInsertTime, t, null);
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s?.Add(atPosition, t, null);
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s?.Add(s.duration, null, callback);
		public static Sequence AppendInterval(this Sequence s, float interval) => s?.AddInterval(interval, false);
		public static Sequence PrependInterval(this Sequence s, float interval) => s?.AddInterval(interval, true);
	}

	public static class ShortcutExtensions
	{
		internal static Tweener Make(UnityEngine.Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
			=> new ValueTweener<float>(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);

		static Tweener Make(UnityEngine.Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
			=> new ValueTweener<Vector3>(target, getter, setter, endValue, duration,
				(a, b, t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t));

		// Tweens only the alpha; the colour is read again at each step.
		internal static Tweener Alpha(UnityEngine.Object target, DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
			=> Make(target, () => getter().a, a => { Color c = getter(); c.a = a; setter(c); }, endValue, duration);

		// snapping: only false is passed by the scripts.
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
			=> Make(target, () => target.position, v => target.position = v, endValue, duration);
		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
			=> Make(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);
		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
			=> Make(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
			=> Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
			=> Make(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
			=> Make(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
			=> Make(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
			=> Make(target, () => target.localScale.x, x => { Vector3 s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
			=> Make(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
		public static Tweener DOPivotX(this RectTransform target, float endValue, float duration)
			=> Make(target, () => target.pivot.x, x => { Vector2 p = target.pivot; p.x = x; target.pivot = p; }, endValue, duration);

		// Euler angles; Fast turns each axis the short way, FastBeyond360 goes through the given angles as they are.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> Make(target, () => mode == RotateMode.Fast ? Nearest(target.eulerAngles, endValue) : target.eulerAngles, v => target.eulerAngles = v, endValue, duration);

		/// <summary>
		/// Used only in Fast mode. In this stub, WorldAxisAdd and LocalAxisAdd take the other
		/// branch and tween to the given absolute angles, unlike DOTween, which adds the given
		/// rotation to the current one.
		/// </summary>
		static Vector3 Nearest(Vector3 from, Vector3 to)
			=> new Vector3(to.x - ShortAngle(to.x - from.x), to.y - ShortAngle(to.y - from.y), to.z - ShortAngle(to.z - from.z));

		static float ShortAngle(float degrees)
		{
			degrees %= 360;
			return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
			=> Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		public static Tweener DOFade(this Text target, float endValue, float duration)
			=> Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
			=> Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
			=> Make(target, () => target.volume, v => target.volume = v, endValue, duration);
		public static Tweener DOValue(this Slider target, float endValue, float duration)
			=> Make(target, () => target.value, v => target.value = v, endValue, duration);

		// Kills the standalone tweens made on this component; returns how many.
		public static int DOKill(this Component target, bool complete = false)
		{
			int count = 0;
			foreach (Tween tween in TweenManager.tweens.ToArray())
				if (tween is Tweener tweener && !tween.killed && !tween.inSequence && (object)tweener.target == target)
				{
					tween.Kill(complete);
					count++;
				}
			return count;
		}
	}
}
