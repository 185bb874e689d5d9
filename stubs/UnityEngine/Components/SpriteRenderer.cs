// Stand-in for Unity's Renderer and SpriteRenderer: the drawing state of a 2D sprite (what is drawn, its tint and
// its sorting order). Nothing is drawn here.
namespace UnityEngine
{
    /// <summary>A component that draws something; here only its place in the draw order.</summary>
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    /// <summary>Draws a Sprite tinted with a colour.</summary>
    public class SpriteRenderer : Renderer
    {
        private Color m_color = Color.white;

        public Sprite sprite { get; set; }

        public Color color { get { return m_color; } set { m_color = value; } }
    }
}
