/*
 * Integration tests for tensai_form.replace. Each test builds ROM files and zips in its own temp
 * folder, writes a dat or CSV name source, and runs the job through a BackgroundWorker. It then
 * inspects the resulting gamelist.xml, its .bak copy and the generator's reports. The constructor
 * creates the folder layout, run fills every option the test left unset, and Dispose deletes the
 * whole tree, so each test instance owns its root. Progress messages that carry a UserState are
 * collected for assertions about skipped files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Xunit;

namespace gamelist.Tests
{
    public class JobTests : IDisposable
    {
        // CRC32("123456789")、CRC32("The quick brown fox jumps over the lazy dog")、CRC32("abc") の既知の値
        private const string Content1 = "123456789", Crc1 = "CBF43926";
        private const string Content2 = "The quick brown fox jumps over the lazy dog", Crc2 = "414FA339";
        private const string Content3 = "abc", Crc3 = "352441C2";

        /// <summary>
        /// A Guid in "N" format (32 hex digits, no dashes) keeps each instance's root distinct, so
        /// concurrent test runs do not share a folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "gamelist_test_" + Guid.NewGuid().ToString("N"));
        private readonly string romDir;
        private readonly string gamelistPath;
        /// <summary>
        /// Filled by the ProgressChanged handler that run attaches; only events with a non-null
        /// UserState are kept, cast to string.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public JobTests()
        {
            romDir = Path.Combine(root, "roms");
            Directory.CreateDirectory(romDir);
            gamelistPath = Path.Combine(root, "gamelist.xml");
        }

        public void Dispose()
        {
            // The recursive delete removes the roms, gamelist.xml, the .bak and any dat or CSV the
            // test wrote under root.
            Directory.Delete(root, true);
        }

        /// <summary>
        /// nameAndContents alternates entry name and text, so ("a.nes", x, "b.nes", y) gives a
        /// two-entry archive. streaming picks a non-seekable target instead of the plain file.
        /// </summary>
        internal static void writeZip(string zipPath, bool streaming, params string[] nameAndContents)
        {
            Stream file = File.Create(zipPath);
            // シークできない書き込み先（ハッシュ変換の CryptoStream）では、ZipArchive はヘッダのCRCを0にしてデータ記述子を使う
            if (streaming) file = new CryptoStream(file, MD5.Create(), CryptoStreamMode.Write);
            // Disposing the archive writes the central directory and then closes the underlying
            // file or CryptoStream.
            using (var archive = new ZipArchive(file, ZipArchiveMode.Create))
            {
                for (int i = 0; i < nameAndContents.Length; i += 2)
                {
                    // Each entry's writer is disposed before the next CreateEntry, because Create
                    // mode lets only one entry be open at a time.
                    using (var writer = new StreamWriter(archive.CreateEntry(nameAndContents[i]).Open()))
                    {
                        writer.Write(nameAndContents[i + 1]);
                    }
                }
            }
        }

        /// <summary>
        /// rom_dir, dat_path, csv_path and rom_ext keep caller values and fall back to defaults,
        /// while the gamelist path, delimiter, prefix and suffix are always overwritten. Returns
        /// replace's generator with its (CRC match, name match) counts.
        /// </summary>
        private (XMLGenerator generator, (int crcMatchCount, int nameMatchCount) count) run(tensai_form.RunOption option)
        {
            option.rom_dir = option.rom_dir ?? romDir;
            option.gamelist_xml_path = gamelistPath;
            option.dat_path = option.dat_path ?? "";
            option.csv_path = option.csv_path ?? "";
            option.delimiter = ",";
            option.rom_ext = option.rom_ext ?? "";
            option.prefix = "";
            option.suffix = "";
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (s, e) => { if (e.UserState != null) messages.Add((string)e.UserState); };
            return tensai_form.replace(worker, option);
        }

        private XmlDocument loadGamelist()
        {
            var doc = new XmlDocument();
            doc.Load(gamelistPath);
            return doc;
        }

        private string nameOf(string path)
        {
            // Selects the name of the game whose path child equals the given string; yields null
            // when no such game exists, which the two-ROM test relies on.
            return loadGamelist().SelectSingleNode("/gameList/game[path='" + path + "']/name")?.InnerText;
        }

        [Fact]
        public void CrcJobReplacesExistingGameAndAppendsNewOne()
        {
            // Three sources with known CRCs: a bare file, a zip written to a seekable file, and a
            // streamed zip.
            File.WriteAllText(Path.Combine(romDir, "Alpha.nes"), Content1);
            writeZip(Path.Combine(romDir, "Beta.zip"), false, "Beta.nes", Content2);
            writeZip(Path.Combine(romDir, "Gamma.zip"), true, "Gamma.nes", Content3);
            string datPath = Path.Combine(root, "db.xml");
            // Beta's CRC is lowercased, so matching must ignore case; the dat's configuration
            // declares .nes as the openable extension.
            File.WriteAllText(datPath, "<dat><configuration><canOpen><extension>.nes</extension></canOpen></configuration>"
                + "<game><title>アルファ</title><files>" + Crc1 + "</files></game>"
                + "<game><title>ベータ</title><files>" + Crc2.ToLower() + "</files></game>"
                + "<game><title>ガンマ</title><files>" + Crc3 + "</files></game></dat>");
            string old = "<?xml version=\"1.0\"?>\n<gameList>\n\t<game>\n\t\t<path>./Alpha.nes</path>\n\t\t<name>old</name>\n\t</game>\n</gameList>\n";
            File.WriteAllText(gamelistPath, old);

            var result = run(new tensai_form.RunOption { dat_path = datPath });

            // Three CRC matches and no name matches: Alpha's existing entry is replaced rather
            // than duplicated, and both zips are appended, giving three game elements.
            Assert.Equal((3, 0), result.count);
            Assert.Equal("アルファ", nameOf("./Alpha.nes"));
            Assert.Equal("ベータ", nameOf("./Beta.zip"));
            Assert.Equal("ガンマ", nameOf("./Gamma.zip"));
            Assert.Equal(3, loadGamelist().GetElementsByTagName("game").Count);
            // The backup holds the gamelist exactly as it was before the run.
            Assert.Equal(old, File.ReadAllText(Path.ChangeExtension(gamelistPath, ".bak")));
            // The detail report holds a quoted, comma-separated pair of the zip name without
            // extension and the new title.
            Assert.Contains("\"Beta\",\"ベータ\"", result.generator.replace_detail_result);

            // 2回目は末尾に区切り文字の付いたフォルダで実行しても同じパスで照合し、目印のコメントも1つだけ
            string first = File.ReadAllText(gamelistPath);
            run(new tensai_form.RunOption { dat_path = datPath, rom_dir = romDir + Path.DirectorySeparatorChar });
            // The second run's backup equals the first run's output, and matching on unchanged
            // paths keeps the count at three.
            Assert.Equal(first, File.ReadAllText(Path.ChangeExtension(gamelistPath, ".bak")));
            Assert.Equal(3, loadGamelist().GetElementsByTagName("game").Count);
            Assert.Single(File.ReadAllLines(gamelistPath), l => l.Contains("edited by gamelist-replacer"));
        }

        [Fact]
        public void NameListJobCreatesGamelist()
        {
            File.WriteAllText(Path.Combine(romDir, "GammaQuest (Japan).nes"), Content1);
            string csvPath = Path.Combine(root, "names.csv");
            File.WriteAllText(csvPath, "Gamma Quest,ガンマクエスト\n", Encoding.UTF8);

            // The file name "GammaQuest (Japan)" is expected to match the CSV row "Gamma Quest"
            // once the parenthesised part is removed and spaces are ignored.
            var result = run(new tensai_form.RunOption { csv_path = csvPath, rom_ext = ".nes", isFileConversionOnly = true, isParenthesesDelete = true });

            Assert.Equal((0, 1), result.count);
            Assert.Equal("ガンマクエスト", nameOf("./GammaQuest (Japan).nes"));
            // No gamelist existed before this run, so no backup is written.
            Assert.False(File.Exists(Path.ChangeExtension(gamelistPath, ".bak")));
        }

        [Fact]
        public void ZipWithTwoRomsIsReportedAndLeftOut()
        {
            writeZip(Path.Combine(romDir, "Two.zip"), false, "a.nes", Content1, "b.nes", Content2);

            // rom_ext is given here without the leading dot, unlike ".nes" in the name-list test.
            var result = run(new tensai_form.RunOption { rom_ext = "nes" });

            Assert.Equal((0, 0), result.count);
            Assert.Contains(messages, m => m.StartsWith("SKIP:") && m.Contains("Two.zip"));
            Assert.Null(nameOf("./Two.zip"));
            Assert.DoesNotContain("Two", result.generator.replace_result);
        }
    }
}
