// Stand-in for DOTween (DG.Tweening): the one tween src/ uses, with duration 0, so it sets the rotation at once.
using UnityEngine;

namespace DG.Tweening {
    public static class ShortcutExtensions {
        public static void DORotate(this Transform target, Vector3 endValue, float duration) {
            target.eulerAngles = endValue;
        }
    }
}
