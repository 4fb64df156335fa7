/*
 * Unit tests for the name rules and readers in BusinessLogic, CSVReader, crc32 and ZipHelper. Each
 * calls a method directly with literal input and compares exact output. The file-based tests
 * create temporary files and remove them in finally blocks, and the CRC test reuses
 * JobTests.writeZip.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace gamelist.Tests
{
    public class RuleTests
    {
        [Fact]
        public void CompressRemovesHalfAndFullWidthSpaces()
        {
            Assert.Equal("FooBarBaz", BusinessLogic.compress(" Foo Bar\u3000Baz\t"));
        }

        [Fact]
        public void SplitSuffixsDeletesOrMovesParts()
        {
            string name = "Foo (Japan) [!] (Rev 1)", suffix = "";
            // With these flags the bracketed [!] is dropped, and both parenthesised parts move to
            // suffix with their leading spaces.
            BusinessLogic.SplitSuffixs(ref name, ref suffix, false, true, true, false);
            Assert.Equal(("Foo", " (Japan) (Rev 1)"), (name, suffix));

            name = "Foo (Japan) [!]";
            suffix = "";
            // With all flags false, name and suffix stay untouched; setting only the last flag
            // then moves the trailing [!] into suffix and leaves (Japan) in name.
            BusinessLogic.SplitSuffixs(ref name, ref suffix, false, false, false, false);
            Assert.Equal(("Foo (Japan) [!]", ""), (name, suffix));

            BusinessLogic.SplitSuffixs(ref name, ref suffix, false, false, false, true);
            Assert.Equal(("Foo (Japan)", " [!]"), (name, suffix));
        }

        [Fact]
        public void ReplaceTitleNumbersAndWidensTitleOnly()
        {
            // Worked case: the prefix and suffix formats take the number 3, and the title becomes
            // full width while the added " (Japan)" stays half width: "3_" + "ＡＢＣ" + " (Japan)" +
            // "!3".
            Assert.Equal("3_ＡＢＣ (Japan)!3", BusinessLogic.getReplaceTitle("ABC", "{0}_", "!{0}", " (Japan)", 3, true));
            Assert.Equal("ABC", BusinessLogic.getReplaceTitle("ABC", "", "", "", 0, false));
        }

        [Fact]
        public void CsvTabFormSkipsShortRowsAndRejectsRepeatedId()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "Foo Bar\tフー\tx\nshort\trow\n");
                // The key "foobar" is the first column with spaces removed and lowercased; the
                // two-column row is skipped while the three-column row is kept.
                var map = new CSVReader().getCSVInfoMap(path, "\t");
                Assert.Single(map);
                Assert.Equal("フー", map["foobar"]["title"]);

                File.AppendAllText(path, "FOOBAR\tまた\tx\n");
                // "FOOBAR" normalises to the same key, so reading throws, and the message ends
                // with the 1-based line number of the repeat.
                var e = Assert.Throws<Exception>(() => new CSVReader().getCSVInfoMap(path, "\t"));
                Assert.EndsWith("line:3", e.Message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Crc32MatchesZipHeader()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gamelist_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string zip = Path.Combine(dir, "a.zip");
                JobTests.writeZip(zip, false, "a.nes", "The quick brown fox jumps over the lazy dog");
                ZipHelper.ExtractFileToDirectory(zip, "a.nes", dir);
                // The CRC computed over the extracted file must equal the CRC stored in the zip
                // header for that entry.
                Assert.Equal("414FA339", crc32.getCRC(Path.Combine(dir, "a.nes")));
                Assert.Equal("414FA339", ZipHelper.GetCrc32FromZipHeader(zip, "a.nes"));

                // 先頭にデータの付いたZIPで、ヘッダが4096バイトの読み込みの境目にかかる場合（ヘッダの途中、署名の途中）
                byte[] bytes = File.ReadAllBytes(zip);
                foreach (int prefix in new[] { 4090, 4094 })
                {
                    string prefixed = Path.Combine(dir, prefix + ".zip");
                    // Prepending zero bytes shifts the whole archive, including the entry header,
                    // by prefix bytes.
                    File.WriteAllBytes(prefixed, new byte[prefix].Concat(bytes).ToArray());
                    Assert.Equal("414FA339", ZipHelper.GetCrc32FromZipHeader(prefixed, "a.nes"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
