// Stand-in for Unity's UI (not Unity itself): Image with a clamped fillAmount, and Button, whose
// onClick the host calls for a press.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;

        public Sprite sprite;
        public bool fillClockwise = true;

        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : Behaviour
    {
        public Action onClick;
    }
}
