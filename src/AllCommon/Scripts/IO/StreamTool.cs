/*
 * Wraps one MemoryStream with a BinaryWriter and a BinaryReader over that same stream. Data
 * written through Out can be read back through In after resetting Position. Clear empties the
 * buffer so it can be reused.
 */
using System;
using System.IO;

namespace AllCommon.Scripts.IO
{
    /// <summary>
    /// 读写缓冲流
    /// </summary>
    public class StreamTool : IDisposable
    {
        private readonly MemoryStream buffer;

        public StreamTool(int capacity)
        {
            buffer = new MemoryStream(capacity);
            Out = new BinaryWriter(buffer);
            In = new BinaryReader(buffer);
        }

        public Stream Buffer => buffer;

        public BinaryWriter Out { get; }

        public BinaryReader In { get; }

        /// <summary>
        /// Write-only. Writing and reading both advance this one shared position, so set it to 0
        /// before reading back what was written.
        /// </summary>
        public int Position
        {
            set => buffer.Position = value;
        }

        public StreamTool Clear()
        {
            buffer.SetLength(0);
            return this;
        }

        public void Dispose()
        {
            Out.Dispose();
            In.Dispose();
        }
    }
}
