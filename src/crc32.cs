/*
 * Computes the standard reflected CRC-32 of a file (polynomial 0xEDB88320, as used by zip),
 * streaming it in 4 KB blocks through a 256-entry table built once by the static constructor. calc
 * starts from 0xFFFFFFFF, folds in each byte as table[(crc ^ byte) & 0xFF] ^ (crc >> 8), and
 * returns the complement. getCRC formats that value as eight uppercase hex digits, the form used
 * to compare with zip header values.
 */
using System.IO;
using System.Security.Cryptography;

namespace gamelist
{
    public static class crc32
    {
        // CRC32の多項式
        private const uint Polynomial = 0xEDB88320;
        private const int BufferSize = 4096; // 4KBずつ読み込む
        private static readonly uint[] Crc32Table;

        static crc32()
        {
            // Crc32テーブルを初期化
            Crc32Table = new uint[256];
            // Entry i is the register after shifting byte value i through eight bits, applying the
            // polynomial whenever a 1 bit drops out.
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (crc >> 1) ^ Polynomial;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
                Crc32Table[i] = crc;
            }
        }

        public static string getCRC(string filePath)
        {
            return calc(filePath).ToString("X8");
        }

        public static uint calc(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("ファイルが見つかりません: " + path);
            }

            uint crc = 0xFFFFFFFF;

            using (FileStream fs = File.OpenRead(path))
            {
                byte[] buffer = new byte[BufferSize];
                int bytesRead;

                while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < bytesRead; i++)
                    {
                        byte index = (byte)((crc ^ buffer[i]) & 0xFF);
                        crc = (crc >> 8) ^ Crc32Table[index];
                    }
                }
            }

            // 最終的なCRC値を反転させて返す
            return ~crc;
        }
    }
}
