// Stand-in for the DOTween tweening library (not the library itself): the members the game's
// scripts call. Tweens really move their targets over game time; a hidden component of the
// current scene advances them each frame, so they end with their scene. A Sequence runs its
// steps in order, callbacks at their place, and plays the tweens appended to it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear
	}

	public abstract class Tween
	{
		internal TweenCallback onComplete;
		internal bool nested;

		/// <summary>Moves on by the given seconds; returns the time left over once done, else a negative number.</summary>
		internal abstract float Advance(float deltaTime);
	}

	public sealed class Tweener : Tween
	{
		private readonly float duration;
		private readonly Action begin;
		private readonly Action<float> apply;
		private float elapsed;
		private bool started;

		internal Tweener(float duration, Action begin, Action<float> apply)
		{
			this.duration = duration;
			this.begin = begin;
			this.apply = apply;
			DOTweenComponent.Play(this);
		}

		internal override float Advance(float deltaTime)
		{
			if (!started)
			{
				started = true;
				begin();
			}
			elapsed += deltaTime;
			apply(duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f));
			if (elapsed < duration)
			{
				return -1f;
			}
			onComplete?.Invoke();
			return elapsed - duration;
		}
	}

	public sealed class Sequence : Tween
	{
		private readonly List<object> steps = new List<object>();
		private int index;
		private float intervalElapsed;

		internal Sequence()
		{
			DOTweenComponent.Play(this);
		}

		public Sequence Append(Tween tween)
		{
			tween.nested = true;
			steps.Add(tween);
			return this;
		}

		public Sequence AppendCallback(TweenCallback callback)
		{
			steps.Add(callback);
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			steps.Add(interval);
			return this;
		}

		internal override float Advance(float deltaTime)
		{
			float left = deltaTime;
			while (index < steps.Count)
			{
				object step = steps[index];
				if (step is TweenCallback callback)
				{
					index++;
					callback();
					continue;
				}
				if (step is Tween tween)
				{
					left = tween.Advance(left);
					if (left < 0f)
					{
						return -1f;
					}
				}
				else
				{
					intervalElapsed += left;
					if (intervalElapsed < (float)step)
					{
						return -1f;
					}
					left = intervalElapsed - (float)step;
					intervalElapsed = 0f;
				}
				index++;
			}
			onComplete?.Invoke();
			return left;
		}
	}

	public static class DOTween
	{
		public static Sequence Sequence()
		{
			return new Sequence();
		}
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>Every tween here moves at an even pace, which is what Ease.Linear asks for.</summary>
		public static T SetEase<T>(this T tween, Ease ease) where T : Tween
		{
			return tween;
		}

		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onComplete = action;
			return tween;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 start = default(Vector3);
			return new Tweener(duration, () => start = target.position, t => target.position = Lerp(start, endValue, t));
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			Vector3 start = default(Vector3);
			Vector3 end = new Vector3(endValue, endValue, endValue);
			return new Tweener(duration, () => start = target.localScale, t => target.localScale = Lerp(start, end, t));
		}

		/// <summary>Moves to the end value along arcs of the given height.</summary>
		public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Vector3 start = default(Vector3);
			return new Tweener(duration, () => start = target.position, t =>
			{
				Vector3 place = Lerp(start, endValue, t);
				place.y += Arc(jumpPower, numJumps, t);
				target.position = place;
			});
		}

		public static Tweener DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Vector3 start = default(Vector3);
			Vector3 end = new Vector3(endValue.x, endValue.y, 0f);
			return new Tweener(duration, () => start = target.localPosition, t =>
			{
				Vector3 place = Lerp(start, end, t);
				target.anchoredPosition = new Vector2(place.x, place.y + Arc(jumpPower, numJumps, t));
			});
		}

		/// <summary>Jitters around the start by up to the strength, fading out, and ends back at the start.</summary>
		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			Vector2 start = default(Vector2);
			System.Random shake = new System.Random();
			return new Tweener(duration, () => start = target.anchoredPosition, t =>
			{
				float reach = t >= 1f ? 0f : strength * (1f - t);
				target.anchoredPosition = new Vector2(start.x + reach * (float)(shake.NextDouble() * 2.0 - 1.0), start.y + reach * (float)(shake.NextDouble() * 2.0 - 1.0));
			});
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			float start = 0f;
			return new Tweener(duration, () => start = target.color.a, t =>
			{
				Color color = target.color;
				color.a = start + (endValue - start) * t;
				target.color = color;
			});
		}

		private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		private static float Arc(float height, int jumps, float t)
		{
			return t >= 1f ? 0f : height * (float)Math.Abs(Math.Sin(Math.PI * t * Math.Max(jumps, 1)));
		}
	}

	/// <summary>The hidden component of the current scene that advances the playing tweens each frame.</summary>
	internal sealed class DOTweenComponent : MonoBehaviour
	{
		private static DOTweenComponent current;
		private readonly List<Tween> playing = new List<Tween>();

		internal static void Play(Tween tween)
		{
			if (current == null)
			{
				GameObject holder = new GameObject("[DOTween]");
				holder.hidden = true;
				current = holder.AddComponent<DOTweenComponent>();
			}
			current.playing.Add(tween);
		}

		private void Update()
		{
			foreach (Tween tween in playing.ToArray())
			{
				if (tween.nested || tween.Advance(Time.deltaTime) >= 0f)
				{
					playing.Remove(tween);
				}
			}
		}
	}
}
