/*
 * Fades the sprite renderer from BeginColor to EndColor over Duration, after an optional Delay,
 * then destroys the effect through the content service provider. A Duration of zero or less skips
 * the fade and destroys the effect at once.
 */
using DG.Tweening;
using UnityEngine;
using Framework;

namespace Game.Effects
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class FadeOutEffect : Effect
    {
        [SerializeField]
        private Color _beginColor = Color.white;

        /// <summary>
        /// The default end colour is transparent black, so the sprite fades out completely.
        /// </summary>
        [SerializeField]
        private Color _endColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);

        public Color BeginColor { get{ return _beginColor; } set { _beginColor = value; } }

        public Color EndColor { get{ return _endColor; } set { _endColor = value; } }

        public override void Play()
        {
            float duration = Duration;
            if (duration > 0f)
            {
                Color beginColor = BeginColor;
                Color endColor = EndColor;
                float delay = Delay;

                SpriteRenderer spriteRenderer = GetSpriteRenderer();
                if (spriteRenderer != null)
                {
                    // The start colour is applied before the tween runs, so the fade begins from
                    // BeginColor and not from whatever colour the renderer had.
                    spriteRenderer.color = beginColor;
                }
                Tweener fade = spriteRenderer.DOColor(endColor, duration);

                Sequence sequence = DOTween.Sequence();
                if (spriteRenderer != null)
                {
                    sequence.Append(fade);
                }
                if (delay > 0f)
                {
                    // The delay is set on the sequence, so it postpones the whole fade and
                    // therefore the destroy as well.
                    sequence.SetDelay(delay);
                }
                sequence.OnComplete(() =>
                {
                    ContentServiceProvider.Destroy(this, true);
                });
            }
            else
            {
                ContentServiceProvider.Destroy(this, true);
            }
        }
    }
}
