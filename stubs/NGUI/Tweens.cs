// Small working replacement of the NGUI tweens that the scripts call: UITweener and TweenPosition,
// TweenScale, TweenRotation and TweenAlpha. Each Update moves the factor on by Time.deltaTime /
// duration and applies Lerp(from, to, factor); at 1 the tween disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;

    public void ResetToBeginning() => factor = 0f;

    public void Play() => enabled = true;

    public void PlayForward() => enabled = true;

    void Update()
    {
        factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
        OnUpdate(factor);
        if (factor >= 1f) enabled = false;
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

    protected override void OnUpdate(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor) => transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void OnUpdate(float factor) => GetComponent<SpriteRenderer>().color.a = from + (to - from) * factor;
}
