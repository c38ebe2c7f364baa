using System.IO;

namespace SolviTra
{
    /// <summary>
    /// Byte-run (PackBits) packing of the sign's channel data: a count byte n of 0..127 is
    /// followed by n + 1 literal bytes; a count byte of 257 - n (n of 2..128) by one byte repeated n times.
    /// </summary>
    internal static class PackedBytes
    {
        private const int MaxRun = 128;

        public static byte[] Compress(byte[] buffer)
        {
            MemoryStream packed = new MemoryStream();
            int literalStart = 0;
            int i = 0;
            while (i < buffer.Length)
            {
                int run = 1;
                while (i + run < buffer.Length && run < MaxRun && buffer[i + run] == buffer[i])
                {
                    run++;
                }
                if (run > 2 || (run == 2 && literalStart == i))
                {
                    WriteLiterals(packed, buffer, literalStart, i);
                    packed.WriteByte((byte)(257 - run));
                    packed.WriteByte(buffer[i]);
                    i += run;
                    literalStart = i;
                }
                else
                {
                    i += run;
                }
            }
            WriteLiterals(packed, buffer, literalStart, i);
            return packed.ToArray();
        }

        private static void WriteLiterals(MemoryStream packed, byte[] buffer, int start, int end)
        {
            while (start < end)
            {
                int count = System.Math.Min(MaxRun, end - start);
                packed.WriteByte((byte)(count - 1));
                packed.Write(buffer, start, count);
                start += count;
            }
        }
    }
}
