/*
 * Base for component tweens driven from Update. Elapsed counts unscaled time, is divided by
 * Duration, shaped by Curve and passed to the subclass's Apply. A negative Elapsed is a delay that
 * counts up before anything is applied. Direction -1 runs Elapsed backwards, while 0 and 1 run
 * forwards. When Elapsed leaves 0..Duration, Mode decides what happens: Once stops and disables
 * the component, Loop wraps, and PingPong flips Direction. The playback methods set Direction and
 * Elapsed, then call CaptureFrom or CaptureTo so the subclass picks matching endpoints.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class XTweener : MonoBehaviour
{
	public enum Style
	{
		Once = 0,
		Loop = 1,
		PingPong = 2
	}

	[HideInInspector]
	public bool RunWhenPaused = true;

	[HideInInspector]
	public AnimationCurve Curve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

	[HideInInspector]
	public float Duration = 1f;

	[HideInInspector]
	public Style Mode;

	[HideInInspector]
	public float Delay;

	[HideInInspector]
	public float Elapsed;

	[HideInInspector]
	public int Direction;

	[HideInInspector]
	public bool IgnoreTimeScale = true;

	[HideInInspector]
	public bool IsPlaying = true;

	[HideInInspector]
	public bool ResetOnEnable = true;

	private void OnEnable()
	{
		if (ResetOnEnable)
		{
			Initialize();
			SampleAt(0f);
			IsPlaying = true;
			// A negative Elapsed makes Update spend Delay seconds counting up before the tween
			// moves.
			Elapsed = -Delay;
		}
	}

	private void Start()
	{
		Initialize();
		if (Direction != -1)
		{
			if (Delay < 0f)
			{
				Delay = Mathf.Abs(Delay);
			}
			Elapsed = -Delay;
		}
	}

	private void Update()
	{
		// When time scale is respected, any slowed time scale skips the update entirely rather
		// than slowing it.
		if ((!IgnoreTimeScale && Time.timeScale < 1f) || !IsPlaying)
		{
			return;
		}
		// Clamped so a long frame hitch advances the tween by at most 0.2 seconds.
		float delta = Mathf.Min(0.2f, Time.unscaledDeltaTime);
		if (Elapsed >= 0f)
		{
			if (Duration == 0f)
			{
				if (Direction != -1)
				{
					Apply(1f);
				}
				else
				{
					Apply(0f);
				}
			}
			// A finished Once tween sits at Elapsed == Duration, so later frames stop here.
			if (Elapsed >= Duration)
			{
				return;
			}
			if (Direction == -1)
			{
				Elapsed -= delta;
			}
			else
			{
				Elapsed += delta;
			}
			// Equivalent to Elapsed / Duration: Elapsed 0.5 with Duration 2 gives 0.25 before the
			// curve.
			float time = Elapsed / (Duration / 100f) / 100f;
			time = Curve.Evaluate(time);
			Apply(time);
			if (Elapsed < Duration && Elapsed >= 0f)
			{
				return;
			}
			switch (Mode)
			{
			case Style.Once:
				IsPlaying = false;
				Elapsed = Duration;
				SetComponentEnabled(false);
				break;
			case Style.Loop:
				if (Direction == -1)
				{
					// The restart point is just below Duration, because Elapsed equal to Duration
					// would hit the early return above.
					Elapsed = Duration - 0.01f;
				}
				else
				{
					Elapsed = 0f;
				}
				break;
			case Style.PingPong:
				// Direction 0 counts as forward, so the first flip yields -1.
				if (Direction == 0)
				{
					Direction = 1;
				}
				Direction = -Direction;
				if (Elapsed >= Duration)
				{
					Elapsed = Duration - 0.01f;
				}
				break;
			}
		}
		else
		{
			Elapsed += delta;
		}
	}

	public void ResetTween()
	{
		IsPlaying = true;
		Elapsed = 0f;
		Direction = 0;
		CaptureFrom();
	}

	public void Pause()
	{
		IsPlaying = false;
	}

	public void Resume()
	{
		IsPlaying = true;
		CaptureFrom();
	}

	public void ResetAndPlay()
	{
		IsPlaying = true;
		Elapsed = 0f;
		Direction = 0;
		CaptureFrom();
	}

	public void PlayReverse()
	{
		IsPlaying = true;
		Direction = -1;
		// The 0.01 offset keeps reverse play clear of the Elapsed >= Duration early return.
		Elapsed = Duration - 0.01f;
		CaptureTo();
	}

	public void Toggle()
	{
		IsPlaying = true;
		if (Direction == -1)
		{
			Direction = 0;
			Elapsed = 0f;
			CaptureFrom();
		}
		else
		{
			Direction = -1;
			Elapsed = Duration - 0.01f;
			CaptureTo();
		}
	}

	public void SampleAt(float factor)
	{
		IsPlaying = false;
		Apply(factor);
	}

	public void SetStyle(Style style)
	{
		Mode = style;
	}

	public void SetComponentEnabled(bool isEnabled)
	{
		enabled = isEnabled;
	}

	public virtual void Initialize()
	{
	}

	public virtual void Apply(float factor)
	{
	}

	public virtual void ApplyValue()
	{
	}

	public virtual void CaptureFrom()
	{
	}

	public virtual void CaptureTo()
	{
	}
}
