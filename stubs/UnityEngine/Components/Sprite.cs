// Stand-in for Unity's Sprite: a rectangle of a texture, made by Sprite.Create.
namespace UnityEngine
{
    /// <summary>A rectangle of a Texture2D, as Unity's Sprite asset.</summary>
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Rect rect { get; private set; }

        /// <summary>Makes a sprite of a texture's rectangle; the stand-in keeps the rectangle only.</summary>
        public static Sprite Create(Texture2D _texture, Rect _rect, Vector2 _pivot)
        {
            Sprite sprite = new Sprite();
            sprite.rect = _rect;
            return sprite;
        }
    }
}
