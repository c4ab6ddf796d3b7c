/*
 * Moves one transform property, which can be world position, local scale or local Euler angles, in
 * a straight line from from to to over timeLength seconds. Play resets the clock and applies from
 * at once; then each Update adds Time.deltaTime and applies the lerp. When the end is reached, the
 * tween stops and calls OnFinshed once.
 */
using System;
using UnityEngine;

/// <summary>
/// 简单补间动画: 在timeLength秒内把属性从from变到to,结束时调用一次OnFinshed
/// </summary>
public class BasicTween : MonoBehaviour
{
    public enum TweenType
    {
        Position,
        Scale,
        Rotation,
    }

    public TweenType type;
    public Vector3 from;
    public Vector3 to;
    public float timeLength = 0.3f;
    public Action OnFinshed;

    private float time;
    private bool is_play;

    public void Play()
    {
        time = 0;
        is_play = true;
        SetValue(from);
    }

    void Update()
    {
        if (!is_play)
        {
            return;
        }
        time += Time.deltaTime;
        // A timeLength of zero or less jumps straight to to; with 0.3, after 0.15 seconds t is
        // 0.5, halfway.
        float t = timeLength > 0 ? Mathf.Clamp01(time / timeLength) : 1;
        SetValue(Vector3.Lerp(from, to, t));
        if (t >= 1)
        {
            is_play = false;
            // The callback is cleared before it runs, so it may set a new one and call Play again.
            Action finshed = OnFinshed;
            OnFinshed = null;
            if (finshed != null)
            {
                finshed();
            }
        }
    }

    private void SetValue(Vector3 value)
    {
        switch (type)
        {
            case TweenType.Position:
                transform.position = value;
                break;
            case TweenType.Scale:
                transform.localScale = value;
                break;
            case TweenType.Rotation:
                transform.localEulerAngles = value;
                break;
        }
    }
}
