// Builds the server stand-in's blank icons: a small PNG of one colour, taken from the name asked for.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Server
{
    static class BlankPng
    {
        const int Size = 8;

        public static byte[] Make(string name)
        {
            uint h = 2166136261;
            foreach (char ch in name) h = (h ^ ch) * 16777619;
            byte[] raw = new byte[Size * (1 + Size * 3)];
            for (int y = 0; y < Size; y++)
                for (int x = 0; x < Size; x++)
                {
                    int p = y * (1 + Size * 3) + 1 + x * 3;   // each row starts with filter byte 0
                    raw[p] = (byte)h; raw[p + 1] = (byte)(h >> 8); raw[p + 2] = (byte)(h >> 16);
                }
            MemoryStream idat = new MemoryStream();
            using (ZLibStream z = new ZLibStream(idat, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] ihdr = new byte[13];
            BigEndian(ihdr, 0, Size); BigEndian(ihdr, 4, Size);
            ihdr[8] = 8; ihdr[9] = 2;                          // 8-bit RGB
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", idat.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] body)
        {
            byte[] head = new byte[8];
            BigEndian(head, 0, (uint)body.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFF;
            byte[] tail = new byte[4];
            BigEndian(tail, 0, crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint c, byte[] b, int from, int count)
        {
            for (int i = from; i < from + count; i++)
            {
                c ^= b[i];
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return c;
        }

        static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }
    }
}
