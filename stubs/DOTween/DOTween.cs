// Tween stand-in: not DOTween. DORotate turns a transform over the engine stand-in's frames for the given
// seconds, then runs OnComplete; that is all the game calls.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();

    public class Tween
    {
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Plays on a hidden object kept across scene loads, as DOTween's own manager is.</summary>
        class Runner : MonoBehaviour { }
        static Runner runner;

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            var tween = new Tweener();
            runner.StartCoroutine(Rotate(target, endValue, duration, tween));
            return tween;
        }

        static IEnumerator Rotate(Transform target, Vector3 end, float duration, Tween tween)
        {
            Vector3 start = target.eulerAngles;
            for (float t = 0; t < duration; t += Time.deltaTime)
            {
                if (target == null) yield break;
                target.eulerAngles = Vector3.Lerp(start, end, t / duration);
                yield return null;
            }
            if (target == null) yield break;
            target.eulerAngles = end;
            tween.onComplete?.Invoke();
        }
    }
}
