// Stand-in for Unity's Sprite: a rectangle of a texture with a pivot, made by Sprite.Create.
namespace UnityEngine
{
    /// <summary>A rectangle of a Texture2D, as Unity's Sprite asset.</summary>
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        /// <summary>The pivot in pixels from the rectangle's corner, as Unity gives it.</summary>
        public Vector2 pivot { get; private set; }

        /// <summary>Makes a sprite of a texture's rectangle; _pivot is relative to the rectangle (0..1).</summary>
        public static Sprite Create(Texture2D _texture, Rect _rect, Vector2 _pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = _texture;
            sprite.rect = _rect;
            sprite.pivot = new Vector2(_pivot.x * _rect.width, _pivot.y * _rect.height);
            return sprite;
        }
    }
}
