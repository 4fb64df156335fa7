/*
 * Reads zip archives in two ways. GetCrc32FromZipHeader scans the raw bytes for local file headers
 * to read a stored CRC without decompressing. GetFileNamesFromZip and ExtractFileToDirectory use
 * System.IO.Compression's ZipArchive to list entries by wildcard or regex and to extract one entry
 * by its full name. The byte scan and the extraction both compare entry names by exact,
 * case-sensitive equality, so callers pass a name obtained from GetFileNamesFromZip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace gamelist
{
    public static class ZipHelper
    {
        /// <summary>
        /// Returns the CRC as eight uppercase hex digits, the same form crc32.getCRC produces. It
        /// returns null when the entry is not found, when its header defers the CRC to a data
        /// descriptor, or when anything throws; the caller in XMLGenerator then falls back to
        /// extracting and computing.
        /// </summary>
        public static string GetCrc32FromZipHeader(string zipFilePath, string targetFileName)
        {
            try
            {
                using (var fileStream = new FileStream(zipFilePath, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[4096];
                    int bytesRead;

                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Headers are found by scanning for the signature byte by byte. A
                        // signature in the last three bytes, or a header whose fields or name run
                        // past the bytes read, is scanned again by the next read from its start.
                        int resume = bytesRead - 3;
                        for (int i = 0; i < bytesRead - 3; i++)
                        {
                            // 局所ファイルヘッダの署名 "PK\x03\x04" を検出
                            if (BitConverter.ToInt32(buffer, i) == 0x04034b50)
                            {
                                // Header offsets used below: flags at 6, CRC at 14, name length at
                                // 26, extra length at 28, name at 30. The i > 0 test keeps a
                                // header that already starts the buffer from being deferred, since
                                // rereading from that same position would repeat forever.
                                if (i > 0 && (i + 30 > bytesRead || i + 30 + BitConverter.ToInt16(buffer, i + 26) > bytesRead))
                                {
                                    resume = i;
                                    break;
                                }

                                // Skipping a header whose name is 8 bytes and whose extra field is
                                // 0 moves i ahead by 38 in total; the -1 offsets the loop's own
                                // i++.
                                int fileNameLength = BitConverter.ToInt16(buffer, i + 26);
                                int extraFieldLength = BitConverter.ToInt16(buffer, i + 28);
                                // The name is decoded as UTF-8 whatever the header's flags say.
                                string currentFileName = Encoding.UTF8.GetString(buffer, i + 30, fileNameLength);

                                if (currentFileName == targetFileName)
                                {
                                    // データ記述子を使う書き込み（汎用フラグのビット3）では、ヘッダのCRCは0なので取得できない
                                    if ((BitConverter.ToInt16(buffer, i + 6) & 8) != 0)
                                    {
                                        return null;
                                    }
                                    uint crc32 = BitConverter.ToUInt32(buffer, i + 14);
                                    return crc32.ToString("X8"); // 16進数文字列で返す
                                }

                                // ヘッダをスキップして次のファイルへ
                                i += 30 + fileNameLength + extraFieldLength - 1;
                            }
                        }
                        if (bytesRead == buffer.Length)
                        {
                            // Rewinding by bytesRead - resume makes the next read start at resume.
                            // With no deferred header, 4096 - 4093 = 3 bytes are reread, so a
                            // signature split across two reads is still seen. A short read means
                            // the end of the file, so no rewind happens then.
                            fileStream.Position -= bytesRead - resume;
                        }
                    }
                }

                return null; // 該当するファイルが見つからなかった場合
            }
            catch (Exception e)
            {
                Console.WriteLine("エラー: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Turns a * and ? pattern into an anchored regex: "*.nes" escapes to "\*\.nes" and becomes
        /// "^.*\.nes$". Matching is case-sensitive, and * also crosses '/', so entries inside
        /// folders match.
        /// </summary>
        private static bool WildcardMatch(string input, string pattern)
        {
            // ワイルドカードパターンを正規表現に変換
            // Regex.Escapeで特殊文字をエスケープし、* を .* に、 ? を . に変換
            string regexPattern = "^" + Regex.Escape(pattern)
                .Replace(@"\*", ".*")   // * -> .*
                .Replace(@"\?", ".")    // ? -> .
                + "$";

            return Regex.IsMatch(input, regexPattern);
        }

        /// <summary>
        /// Lists full entry names, folder path included, in archive order. With isRegex the pattern
        /// is used as an unanchored regex; otherwise it goes through WildcardMatch. Errors are
        /// written to the console and rethrown.
        /// </summary>
        public static List<string> GetFileNamesFromZip(string zipFilePath, string pattern, bool isRegex = false)
        {
            var fileNames = new List<string>();

            try
            {
                using (var archive = ZipFile.OpenRead(zipFilePath))
                {
                    foreach (var entry in archive.Entries)
                    {
                        if (isRegex)
                        {
                            if (Regex.IsMatch(entry.FullName, pattern))
                            {
                                fileNames.Add(entry.FullName);
                            }
                        }
                        else
                        {
                            if (WildcardMatch(entry.FullName, pattern))
                            {
                                fileNames.Add(entry.FullName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("エラーが発生しました: " + ex.Message);
                throw ex;
            }

            return fileNames;
        }

        /// <summary>
        /// Extracts the first entry whose full name equals targetFileName into outputDirectory
        /// under its bare file name, replacing any existing file, and throws if no entry matches.
        /// </summary>
        public static void ExtractFileToDirectory(string zipFilePath, string targetFileName, string outputDirectory)
        {
            try
            {
                using (var archive = ZipFile.OpenRead(zipFilePath)) // ZIPを開く
                {
                    foreach (var entry in archive.Entries)
                    {
                        if (entry.FullName == targetFileName)
                        {
                            // 解凍先のファイルパスを生成
                            string extractPath = Path.Combine(outputDirectory, entry.Name);

                            // ファイルを解凍
                            entry.ExtractToFile(extractPath, true);
                            return;
                        }
                    }
                    throw new Exception($"ファイル '{targetFileName}' が見つかりませんでした。");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
