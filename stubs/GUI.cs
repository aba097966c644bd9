// Engine stand-in (UnityEngine.GUI, GUILayout, GUISkin, Rect, Color, Texture2D, GUITexture):
// nothing is drawn. The player loop records each OnGUI draw for the host's screen, and a
// toggle whose text the host clicks flips for that frame.
using System.Globalization;

namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            name = "texture " + width + "x" + height;
        }
    }

    public class GUISkin : Object { }

    public class GUITexture : Behaviour { }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;

        public static void DrawTexture(Rect position, Texture2D image)
        {
            PlayerLoop.Drawn(string.Format(CultureInfo.InvariantCulture, "{0} over ({1}, {2}, {3}, {4}) alpha {5:0.##}",
                image == null ? "no texture" : image.name, position.x, position.y, position.width, position.height, color.a));
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// This stub does nothing here, whereas Unity opens a screen area that the following
        /// GUILayout controls are laid out in until EndArea.
        /// </summary>
        public static void BeginArea(Rect screenRect) { }

        public static void EndArea() { }

        public static bool Toggle(bool value, string text)
        {
            if (PlayerLoop.TakeClick(text)) value = !value;
            PlayerLoop.Drawn("toggle \"" + text + "\" " + (value ? "on" : "off"));
            return value;
        }
    }
}
