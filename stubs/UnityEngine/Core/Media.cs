// Stand-in for Unity's asset types UnityEngine.TextAsset, Sprite, Texture, Texture2D (real PNG encoding), RenderTexture, Material,
// AudioClip, AssetBundle, and the AudioSource component (keeps its clip and playing state; there is no sound device).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        public TextAsset(ReadOnlySpan<byte> bytes) { data = bytes.ToArray(); }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public class Sprite : Object
    {
        public Rect rect { get; internal set; }
    }
    public class AudioClip : Object { }
    public class AssetBundle : Object
    {
        byte[] content;
        /// <summary>
        /// Unity parses the bundle and returns null for data it cannot read. This stub only keeps
        /// the bytes and returns a bundle for any input.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle { content = binary }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
        public void SetTextureOffset(string propertyName, Vector2 value) { offsets[propertyName] = value; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        internal int w, h;
        public int width { get { return w; } }
        public int height { get { return h; } }
        internal virtual void SetSize(int width, int height) { w = width; h = height; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { w = width; h = height; }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;
        public Texture2D() : this(0, 0) { }
        public Texture2D(int width, int height) { Resize(width, height); }
        /// <summary>
        /// The format and mipChain arguments are ignored: every texture here holds RGBA pixels
        /// without mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        void Resize(int width, int height) { w = width; h = height; pixels = new Color32[Math.Max(0, width * height)]; }
        internal override void SetSize(int width, int height) { Resize(width, height); }


        // Nothing is drawn headless: reading the screen (or the active RenderTexture) gives opaque black pixels.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    if (destX + x < w && destY + y < h) pixels[(destY + y) * w + destX + x] = new Color32(0, 0, 0, 255);
        }
        /// <summary>
        /// Does nothing here, since pixels are never uploaded anywhere. In Unity, Apply sends the
        /// changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)  // PNG rows go top down; Unity's go bottom up
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { var p = pixels[y * w + x]; raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            Put(ihdr, 0, (uint)w); Put(ihdr, 4, (uint)h);
            ihdr[8] = 8; ihdr[9] = 6;  // 8 bits, RGBA
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Decodes an 8-bit RGB or RGBA, non-interlaced PNG (what EncodeToPNG writes).
        public bool LoadImage(byte[] data)
        {
            // Unity also decodes JPG and other PNG kinds. Anything else returns false here and
            // leaves the texture as it was.
            if (data == null || data.Length < 33 || Get(data, 0) != 0x89504E47) return false;
            int width = (int)Get(data, 16), height = (int)Get(data, 20), colorType = data[25];
            if (data[24] != 8 || (colorType != 2 && colorType != 6) || data[28] != 0) return false;
            var z = new MemoryStream();
            for (int i = 8; i + 8 <= data.Length; )
            {
                int n = (int)Get(data, i);
                if (Encoding.ASCII.GetString(data, i + 4, 4) == "IDAT") z.Write(data, i + 8, n);
                i += 12 + n;
            }
            z.Position = 0;
            var raw = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionMode.Decompress)) zs.CopyTo(raw);
            byte[] b = raw.ToArray();
            int bpp = colorType == 6 ? 4 : 3, stride = width * bpp;
            var prev = new byte[stride];
            Resize(width, height);
            for (int y = 0; y < height; y++)
            {
                int at = y * (stride + 1), filter = b[at];
                var row = new byte[stride];
                for (int x = 0; x < stride; x++)
                {
                    int a = x >= bpp ? row[x - bpp] : 0, up = prev[x], c = x >= bpp ? prev[x - bpp] : 0, p = a + up - c;
                    int pred = filter == 1 ? a : filter == 2 ? up : filter == 3 ? (a + up) / 2
                        : filter == 4 ? (Math.Abs(p - a) <= Math.Abs(p - up) && Math.Abs(p - a) <= Math.Abs(p - c) ? a : Math.Abs(p - up) <= Math.Abs(p - c) ? up : c) : 0;
                    row[x] = (byte)(b[at + 1 + x] + pred);
                }
                for (int x = 0; x < width; x++)
                    pixels[(height - 1 - y) * width + x] = new Color32(row[x * bpp], row[x * bpp + 1], row[x * bpp + 2], bpp == 4 ? row[x * bpp + 3] : (byte)255);
                prev = row;
            }
            return true;
        }

        static void Put(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static uint Get(byte[] b, int at) { return (uint)(b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]); }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Put(head, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            var crc = new byte[4];
            Put(crc, 0, ~Crc(data, Crc(head, 0xFFFFFFFF, 4)));
            s.Write(crc, 0, 4);
        }
        static uint Crc(byte[] b, uint c, int from = 0)
        {
            for (int i = from; i < b.Length; i++)
            {
                c ^= b[i];
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return c;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing plays, so isPlaying stays true until Stop; in Unity it turns false when the clip
        /// ends. PlayOneShot does nothing at all.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
