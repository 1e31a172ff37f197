// Stands in for the Unity engine: sprites and UI text, held as data for stubs/Player to print.
namespace UnityEngine
{
    /// <summary>
    /// An image; here only its name, which stubs/Player prints.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Shows one sprite at its game object's place.
    /// </summary>
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A line of text on the screen.
    /// </summary>
    public class Text : Component
    {
        public string text;
    }
}
