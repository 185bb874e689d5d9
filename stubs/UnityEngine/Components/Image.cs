// Stand-in for Unity's UI Image (UnityEngine.UI): shows a sprite on a canvas. Nothing is drawn; SetNativeSize sets
// sizeDelta (on the RectTransform in Unity, held here on the Image) to the sprite's size in pixels.
namespace UnityEngine.UI
{
    /// <summary>A UI element showing a sprite.</summary>
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }

        /// <summary>The element's size (Unity's rectTransform.sizeDelta).</summary>
        public Vector2 sizeDelta { get; set; }

        /// <summary>Sizes the element to its sprite's rectangle; does nothing without a sprite.</summary>
        public void SetNativeSize()
        {
            Sprite activeSprite = sprite;
            if (activeSprite == null)
            {
                return;
            }
            Rect rect = activeSprite.rect;
            sizeDelta = new Vector2(rect.width, rect.height);
        }
    }
}
