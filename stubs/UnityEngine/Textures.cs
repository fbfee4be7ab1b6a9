// Stand-ins for Unity's Texture, RenderTexture, Texture2D and TextureFormat, for a blank renderer:
// nothing is drawn, so pixels read from a render texture (or the screen) are blank, and EncodeToPNG
// writes a real PNG of the texture's size from its pixels.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture : Object
    {
        internal Texture(int width, int height)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException($"Failed to create texture because of invalid parameters ({width}x{height}).");
            this.width = width;
            this.height = height;
        }

        internal int width { get; }

        internal int height { get; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
            : base(width, height)
        {
        }

        public static RenderTexture active { get; set; }
    }

    public class Texture2D : Texture
    {
        private const int BytesPerPixel = 3;

        // RGB24, rows from the bottom up as in Unity; blank (black) until something is written.
        private readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : base(width, height)
        {
            pixels = new byte[width * height * BytesPerPixel];
        }

        /// <summary>
        /// Copies the given rectangle of the active render texture (the screen when none is active)
        /// to (destX, destY); the renderer is blank, so the copied pixels are blank. Parts outside
        /// either texture are left out with an error, as Unity does.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var from = RenderTexture.active;
            var sourceWidth = from ? from.width : Screen.width;
            var sourceHeight = from ? from.height : Screen.height;
            var x = (int)source.x;
            var y = (int)source.y;
            var readWidth = (int)source.width;
            var readHeight = (int)source.height;

            if (x < 0 || y < 0 || x + readWidth > sourceWidth || y + readHeight > sourceHeight ||
                destX < 0 || destY < 0 || destX + readWidth > width || destY + readHeight > height)
                Debug.LogError("Trying to read pixel out of bounds");

            for (var row = 0; row < readHeight; row++)
            {
                var sourceY = y + row;
                var targetY = destY + row;
                if (sourceY < 0 || sourceY >= sourceHeight || targetY < 0 || targetY >= height) continue;

                var first = Math.Max(Math.Max(0, -x), -destX);
                var last = Math.Min(Math.Min(readWidth, sourceWidth - x), width - destX);
                if (last <= first) continue;

                Array.Clear(pixels, (targetY * width + destX + first) * BytesPerPixel, (last - first) * BytesPerPixel);
            }
        }

        public byte[] EncodeToPNG()
        {
            var stride = width * BytesPerPixel;
            var raw = new byte[height * (stride + 1)];
            for (var row = 0; row < height; row++)
            {
                // PNG rows go from the top down; filter type 0 (none) leads each row.
                Buffer.BlockCopy(pixels, (height - 1 - row) * stride, raw, row * (stride + 1) + 1, stride);
            }

            byte[] compressed;
            using (var buffer = new MemoryStream())
            {
                using (var zlib = new ZLibStream(buffer, CompressionLevel.Optimal, true))
                {
                    zlib.Write(raw, 0, raw.Length);
                }
                compressed = buffer.ToArray();
            }

            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8; // bit depth
            header[9] = 2; // colour type: truecolour (RGB)
            // compression 0, filter 0, interlace 0

            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var chunk = new byte[12 + data.Length];
            WriteBigEndian(chunk, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            Buffer.BlockCopy(data, 0, chunk, 8, data.Length);
            WriteBigEndian(chunk, 8 + data.Length, Crc32(chunk, 4, 4 + data.Length));
            stream.Write(chunk, 0, chunk.Length);
        }

        private static void WriteBigEndian(byte[] target, int offset, uint value)
        {
            target[offset] = (byte)(value >> 24);
            target[offset + 1] = (byte)(value >> 16);
            target[offset + 2] = (byte)(value >> 8);
            target[offset + 3] = (byte)value;
        }

        private static uint[] crcTable;

        private static uint Crc32(byte[] data, int offset, int count)
        {
            if (crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    var c = n;
                    for (var k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }

            var crc = 0xFFFFFFFFu;
            for (var i = offset; i < offset + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
    }
}
