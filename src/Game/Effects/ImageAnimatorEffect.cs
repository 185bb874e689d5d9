/*
 * Animator effect with an optional UI Image. Assigning Sprite swaps the image's sprite and resizes
 * it to the sprite's native size, and does nothing when no Image is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.Effects
{
    public sealed class ImageAnimatorEffect : AnimatorEffect
    {
        [SerializeField]
        private Image m_UIImage = null;

        public Sprite Sprite
        {
            set
            {
                Image uiImage = m_UIImage;
                if (uiImage == null)
                {
                    return;
                }
                uiImage.sprite = value;
                uiImage.SetNativeSize();
            }
        }
    }
}
