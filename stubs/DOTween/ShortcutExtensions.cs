// Stand-in for DOTween (DG.Tweening) shortcut extensions: only the members the scripts call, written for this project.
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> startup)
            => TweenEngine.Add(new Tweener(target, duration, startup));

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => To(target, duration, () =>
            {
                float s = target.localPosition.y;
                return t =>
                {
                    Vector3 p = target.localPosition;
                    p.y = s + (endValue - s) * t;
                    if (snapping) p.y = Mathf.Round(p.y);
                    target.localPosition = p;
                };
            });

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => To(target, duration, () =>
            {
                Vector3 s = target.position;
                return t => target.position = s + (endValue - s) * t;
            });

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => To(target, duration, () =>
            {
                Vector3 s = target.localScale;
                return t => target.localScale = s + (endValue - s) * t;
            });

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
            => To(target, duration, () =>
            {
                float s = target.anchoredPosition.y;
                return t =>
                {
                    Vector2 p = target.anchoredPosition;
                    p.y = s + (endValue - s) * t;
                    target.anchoredPosition = p;
                };
            });

        // Scale swings around its start by punch, vibrato times, fading out to the start value;
        // swings to the opposite side are cut by elasticity (0..1).
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
            => To(target, duration, () =>
            {
                Vector3 s = target.localScale;
                return t =>
                {
                    float f = (float)Math.Sin(2 * Math.PI * vibrato * t) * (1 - t);
                    if (f < 0) f *= elasticity;
                    target.localScale = s + punch * f;
                };
            }).SetEase(Ease.Linear);

        // Local rotation jumps between vibrato random offsets of up to strength degrees, each turned
        // back from the previous one by up to randomness degrees, ending at the start rotation.
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut, ShakeRandomnessMode randomnessMode)
            => To(target, duration, () =>
            {
                Quaternion s = target.localRotation;
                // Here the number of offsets is vibrato itself (at least 1), whatever the
                // duration. DOTween computes its count as vibrato times duration (at least 2), so
                // a shake of any length in this stub vibrates as often as a one-second shake does
                // in DOTween.
                int n = Math.Max(vibrato, 1);
                var pts = new Vector3[n + 1];
                Vector3 dir = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized;
                for (int i = 1; i < n; i++)
                {
                    dir = Quaternion.Euler(Random.Range(-randomness, randomness), Random.Range(-randomness, randomness), Random.Range(-randomness, randomness)) * -dir;
                    pts[i] = dir * strength * (fadeOut ? 1 - (float)i / n : 1);
                }
                return t =>
                {
                    float x = t * n;
                    int i = Math.Min((int)x, n - 1);
                    target.localRotation = s * Quaternion.Euler(pts[i] + (pts[i + 1] - pts[i]) * (x - i));
                };
            }).SetEase(Ease.Linear);

        public static int DOPause(this Component target) => TweenEngine.Pause(target);
    }
}
