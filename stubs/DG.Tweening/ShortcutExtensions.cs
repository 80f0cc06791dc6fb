// Stand-in for DOTween's AudioSource shortcut: DOFade moves the volume to endValue over duration
// seconds of game time, a step each frame.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOFade (this AudioSource target, float endValue, float duration)
        {
            float from = target.volume, start = Time.time;
            Host.tweens.Add (() => {
                float done = Math.Min (1, (Time.time - start) / duration);
                target.volume = from + (endValue - from) * done;
                return done >= 1;
            });
        }
    }
}
