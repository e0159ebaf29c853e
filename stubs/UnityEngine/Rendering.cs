// Stand-in for the game engine's 2D rendering types (not the real engine): Renderer, SpriteRenderer,
// Canvas, Sprite, Texture2D (with a real PNG encoder; pixels stay blank, as nothing renders)
// and Font. Nothing is drawn; Host.Screen() lists what would be visible.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool m_Enabled = true;
        int m_SortingOrder;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;
        bool m_FlipX, m_FlipY;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public bool flipX { get => m_FlipX; set => m_FlipX = value; }
        public bool flipY { get => m_FlipY; set => m_FlipY = value; }
    }

    public sealed class Canvas : Behaviour
    {
        bool m_OverrideSorting;
        int m_SortingOrder;

        public bool overrideSorting { get => m_OverrideSorting; set => m_OverrideSorting = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
    }

    public sealed class Sprite : Object
    {
        /// <summary>Size in pixels of a placeholder sprite (the art is not shipped).</summary>
        public const int BlankSize = 64;

        Rect m_Rect;

        Sprite() { }

        public Rect rect => m_Rect;

        /// <summary>A blank placeholder sprite of BlankSize x BlankSize pixels named <paramref name="name"/>.</summary>
        internal static Sprite Blank(string name) => new Sprite { name = name, m_Rect = new Rect(0f, 0f, BlankSize, BlankSize) };
    }

    public enum TextureFormat { RGB24 = 3 }

    public sealed class Texture2D : Object
    {
        readonly int m_Width, m_Height;
        readonly byte[] m_Pixels; // RGBA, row 0 at the bottom as the engine stores it

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            m_Width = Math.Max(0, width);
            m_Height = Math.Max(0, height);
            m_Pixels = new byte[m_Width * m_Height * 4];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            Color32 c = color;
            int i = (y * m_Width + x) * 4;
            m_Pixels[i] = c.r; m_Pixels[i + 1] = c.g; m_Pixels[i + 2] = c.b; m_Pixels[i + 3] = c.a;
        }

        /// <summary>Copies screen pixels into the texture. Nothing is rendered, so the screen reads as opaque black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            int w = (int)source.width, h = (int)source.height;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    SetPixel(destX + x, destY + y, Color.black);
        }

        public void Apply() { }

        /// <summary>Encodes the texture as an 8-bit RGBA PNG.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = m_Height - 1; y >= 0; y--) // PNG rows go top to bottom
            {
                raw.WriteByte(0); // filter: none
                raw.Write(m_Pixels, y * m_Width * 4, m_Width * 4);
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            WriteBE(ihdr, 0, (uint)m_Width);
            WriteBE(ihdr, 4, (uint)m_Height);
            ihdr[8] = 8;  // bit depth
            ihdr[9] = 6;  // colour type RGBA
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        static void WriteBE(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            WriteBE(head, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = Crc32(head, 4, 4, 0xFFFFFFFFu);
            crc = Crc32(data, 0, data.Length, crc) ^ 0xFFFFFFFFu;
            var tail = new byte[4];
            WriteBE(tail, 0, crc);
            s.Write(tail, 0, 4);
        }

        static uint[] s_CrcTable;

        static uint Crc32(byte[] buf, int off, int len, uint crc)
        {
            if (s_CrcTable == null)
            {
                var t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                s_CrcTable = t;
            }
            for (int i = off; i < off + len; i++) crc = s_CrcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }

    public sealed class Font : Object
    {
        /// <summary>Size that a placeholder font reports (the font files are not shipped).</summary>
        public const int PlaceholderSize = 16;

        int m_FontSize = PlaceholderSize;

        public Font(string name) { this.name = name; }

        public int fontSize => m_FontSize;

        static Font s_Builtin;
        /// <summary>The engine's built-in font that scene texts use.</summary>
        internal static Font Builtin => s_Builtin ??= new Font("Arial") { m_FontSize = 14 };
    }
}
