// Replacement for the iTween tween library (not served by any package registry): MoveTo moves an
// object to a point over a time, in scaled time, with the easeInBack and easeOutBack curves.
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInBack, easeOutBack }

    public static class Defaults
    {
        public static EaseType easeType = EaseType.easeOutBack;
    }

    const float Overshoot = 1.70158f;
    Vector3 from, to;
    float duration, elapsed;
    EaseType easeType;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = position;
        tween.duration = time;
        tween.elapsed = 0;
        tween.easeType = Defaults.easeType;
        tween.enabled = true;
    }

    static float Ease(EaseType type, float t)
    {
        if (type == EaseType.easeInBack)
            return t * t * ((Overshoot + 1) * t - Overshoot);
        t -= 1;
        return t * t * ((Overshoot + 1) * t + Overshoot) + 1;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
        transform.position = from + (to - from) * Ease(easeType, t);
        if (t >= 1)
            enabled = false;
    }
}
