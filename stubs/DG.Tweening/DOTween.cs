// Stand-in for DOTween (DG.Tweening): the tweens the game uses jump to their end value at once.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum ScrambleMode
    {
        None,
        Numerals
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Returns nothing, unlike DOTween, whose shortcuts return the tween they start.
        /// </summary>
        public static void DOFade(this CanvasGroup target, float endValue, float duration)
        {
            target.alpha = endValue;
        }

        public static void DOMoveX(this Transform target, float endValue, float duration)
        {
            Vector3 position = target.position;
            position.x = endValue;
            target.position = position;
        }

        public static void DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            target.text = endValue;
        }
    }
}
