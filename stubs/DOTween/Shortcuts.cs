// A small replacement for DOTween (not DOTween itself): the shortcut tweens that src/Assets calls.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in this stub; in DOTween, true rounds the values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration);

        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => t.localPosition, v => t.localPosition = v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => t.localPosition.x, x => t.localPosition.x = x, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => t.localPosition.y, y => t.localPosition.y = y, endValue, duration);

        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            DOTween.To(() => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            DOTween.To(() => t.localScale.y, y => t.localScale.y = y, endValue, duration);

        /// <summary>
        /// mode is ignored here: the angles blend straight, without the shortest-way turn of
        /// DOTween's Fast mode.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.To(() => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

        // Swings round z, vibrato times, by strength degrees fading to none, and ends where it began.
        public static Tweener DOShakeRotation(this Transform t, float duration, float strength, int vibrato, float randomness) =>
            new Tweener(duration, tween =>
            {
                Vector3 start = t.eulerAngles;
                // randomness is ignored: this swing is a fixed sine on z, where DOTween's shake is
                // random.
                return k => t.eulerAngles = start + new Vector3(0, 0, strength * (1 - k) * Mathf.Sin(2 * Mathf.PI * vibrato * k));
            });

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            DOTween.ToAlpha(() => r.color, c => r.color = c, endValue, duration);

        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) =>
            new Tweener(duration, tween =>
            {
                Color s = r.color, e = endValue;
                return k => r.color = new Color(s.r + (e.r - s.r) * k, s.g + (e.g - s.g) * k, s.b + (e.b - s.b) * k, s.a + (e.a - s.a) * k);
            });

        public static Tweener DOFade(this AudioSource a, float endValue, float duration) =>
            DOTween.To(() => a.volume, v => a.volume = v, endValue, duration);
    }
}
