// Stand-in for the UI kit's tweens: each runs on Update from its from value to its to value over
// duration seconds after delay, and a Once tween raises onFinished once at the end and stops.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        /// <summary>
        /// This stub has only linear easing, so method changes nothing; NGUI's Method also offers
        /// ease-in, ease-out, ease-in-out and bounce curves.
        /// </summary>
        Linear,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private float mDirection = 1f;
    private bool mStarted;
    private float mStartTime;

    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.time + delay;
        }
        if (Time.time < mStartTime)
        {
            return;
        }
        // This stub always steps by Time.deltaTime, so a tween slows or stops with Time.timeScale;
        // NGUI's tweens ignore the time scale by default.
        mFactor += duration > 0f ? mDirection * Time.deltaTime / duration : mDirection;
        if (style == Style.Loop && mFactor > 1f)
        {
            mFactor -= (int)mFactor;
        }
        else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
            mDirection = -mDirection;
        }
        if (style == Style.Once && (mFactor >= 1f || mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        OnUpdate(mFactor);
    }

    /// <summary>Puts the value at factor (0 is from, 1 is to).</summary>
    protected abstract void OnUpdate(float factor);

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Back to the start of its direction; the delay runs again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }

    public void RemoveOnFinished(EventDelegate del)
    {
        onFinished.Remove(del);
    }

    protected static float Lerp(float from, float to, float factor)
    {
        return from + (to - from) * factor;
    }

    protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
    {
        return new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
    }

    /// <summary>Adds (or reuses) a tween of type T on go, started over for duration seconds.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.style = Style.Once;
        tween.duration = duration;
        tween.mDirection = 1f;
        tween.mStarted = false;
        tween.mFactor = 0f;
        tween.enabled = true;
        return tween;
    }
}

/// <summary>Fades the widget on its object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value;

    protected override void OnUpdate(float factor)
    {
        value = Lerp(from, to, factor);
        // Only a UIWidget is faded in this stub; NGUI's TweenAlpha also fades a UIPanel or any
        // other UIRect, a SpriteRenderer or a material.
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = value;
        }
    }
}

public class TweenColor : UITweener
{
    public Color from = new Color(1f, 1f, 1f, 1f);
    public Color to = new Color(1f, 1f, 1f, 1f);

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor), Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Lerp(from, to, factor);
    }
}

/// <summary>Turns through the Euler angles between from and to.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(Lerp(from, to, factor));
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        tween.from = go.transform.localEulerAngles;
        tween.to = rot.eulerAngles;
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Lerp(from, to, factor);
    }
}

/// <summary>Moves its object from one transform's place to another's (from its own start without a from).</summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;
    private Vector3? mStart;

    protected override void OnUpdate(float factor)
    {
        if (to == null)
        {
            return;
        }
        if (mStart == null)
        {
            mStart = transform.position;
        }
        transform.position = Lerp(from != null ? from.position : mStart.Value, to.position, factor);
    }
}
