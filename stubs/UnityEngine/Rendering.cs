// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
// Nothing is drawn: a camera renders an empty scene, which is its background colour.
namespace UnityEngine
{
    /// <summary>
    /// A camera. Camera.main is the active one tagged "MainCamera".
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Where Render draws.
        /// </summary>
        public RenderTexture targetTexture;

        /// <summary>
        /// The colour of an empty scene.
        /// </summary>
        public Color backgroundColor;

        /// <summary>
        /// The camera tagged "MainCamera", or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject mainCamera = GameObject.FindWithTag("MainCamera");
                return mainCamera == null ? null : mainCamera.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// Fills the target texture with the background colour, as an empty scene renders.
        /// </summary>
        public void Render()
        {
            for (int i = 0; i < targetTexture.pixels.Length; i++)
            {
                targetTexture.pixels[i] = backgroundColor;
            }
        }
    }

    /// <summary>
    /// A texture that a camera renders into.
    /// </summary>
    public class RenderTexture : Object
    {
        /// <summary>
        /// The pixels, row by row.
        /// </summary>
        internal readonly Color[] pixels;

        /// <summary>
        /// A texture of the given size.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// The width in pixels.
        /// </summary>
        public int width { get; private set; }

        /// <summary>
        /// The texture that ReadPixels reads from.
        /// </summary>
        public static RenderTexture active;
    }

    /// <summary>
    /// The pixel formats of a texture.
    /// </summary>
    public enum TextureFormat
    {
        RGB24
    }

    /// <summary>
    /// A texture whose pixels can be read.
    /// </summary>
    public class Texture2D : Object
    {
        /// <summary>
        /// The width in pixels.
        /// </summary>
        private readonly int width;

        /// <summary>
        /// The pixels, row by row.
        /// </summary>
        private readonly Color[] pixels;

        /// <summary>
        /// A black texture of the given size.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// Copies a rectangle of the active render texture to (destX, destY) of this one.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    pixels[(destY + y) * width + destX + x] = from.pixels[((int)source.y + y) * from.width + (int)source.x + x];
                }
            }
        }

        /// <summary>
        /// A copy of the pixels.
        /// </summary>
        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }
    }

    /// <summary>
    /// Text shown on the screen.
    /// </summary>
    public class GUIText : Behaviour
    {
        /// <summary>
        /// The text shown.
        /// </summary>
        public string text;
    }
}
