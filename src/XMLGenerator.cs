/*
 * Builds and updates a gamelist XML of <game> entries by matching scanned ROM files against game
 * data. getGamePathMap walks a folder for zip and ROM files and maps each "./"-relative path to a
 * CRC-32 (read from the zip header or computed, or empty in conversion-only mode). getGameInfoMap
 * loads a dat XML into a map from each game's files value to its title and other fields.
 * beforeReplaceXML loads the target gamelist into the shared doc and, for each scanned path,
 * renames or inserts a <game>; the title comes from the CRC map first and from a map keyed by
 * BusinessLogic.compress of the file name second, and every file is logged into replace_result.
 * saveXMLstring then writes doc back, keeping a .bak copy unless createXML just made the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO.Compression;
using System.IO;
using Microsoft.VisualBasic;

namespace gamelist
{
    public class XMLGenerator
    {

        /// <summary>
        /// The document that insertGame, overwriteNameValue and saveXMLstring work on; each
        /// createXML or beforeReplaceXML call replaces it, so saveXMLstring writes whatever the
        /// last of those calls created or loaded and edited.
        /// </summary>
        private XmlDocument doc;
        /// <summary>
        /// Set by createXML and cleared by every saveXMLstring; while it is set, saveXMLstring
        /// skips the .bak copy because the file it would back up was just written empty.
        /// </summary>
        private bool is_created;
        /// <summary>
        /// One readable line per scanned file from the last beforeReplaceXML run, tagged as a CRC
        /// match, a file-name match or no match.
        /// </summary>
        public String replace_result;
        /// <summary>
        /// Quoted "file name","dat title" lines from the last beforeReplaceXML run, written for CRC
        /// matches only.
        /// </summary>
        public String replace_detail_result;

        public XMLGenerator()
        {
        }
        /// <summary>
        /// XMLファイルを新規作成する
        /// </summary>
        /// <param name="path">XMLファイルのパス。ファイル名「.xml」を含めてください。</param>
        public bool createXML(String path)
        {
            // Writes a file holding only the UTF-8 declaration and an empty gameList root,
            // overwriting any file at path, and sets is_created so the next save makes no backup.
            // Any failure is rethrown as a plain Exception carrying only the original message;
            // true is the only value returned.
            try
            {
                doc = new XmlDocument();
                XmlDeclaration declar = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(declar);

                XmlElement gameList = doc.CreateElement("gameList");
                doc.AppendChild(gameList);

                doc.Save(path);

                is_created = true;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return true;
        }

        private Dictionary<string, string> replaceZenkakuNameValue(Dictionary<string, string> replaceNameValue, bool isCheckZenkaku)
        {
            if (isCheckZenkaku)
            {
                Dictionary<string, string> zenkakuNameValue = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, string> pair in replaceNameValue)
                {
                    if (pair.Value == "name")
                    {
                        zenkakuNameValue.Add("title_zenkaku", pair.Value);
                    }

                }
                return zenkakuNameValue;
            }
            else
            {
                return replaceNameValue;
            }
        }

        /// <summary>
        /// game.xmlに対して置き換え実行
        /// </summary>
        public (int crcMatchCount, int nameMatchCount) beforeReplaceXML(String gamelist_xml_path, Dictionary<String, String> gamepath_map, Dictionary<string, Dictionary<string, string>> gameinfo_map, Dictionary<string, Dictionary<string, string>> csvinfo_map, Dictionary<string, string> replaceNameValue, string prefix, string suffix, bool isParenthesesDelete, bool isBracketsDelete, bool isParenthesesReplaceSuffix, bool isBracketsReplaceSuffix, bool isCheckZenkaku, bool isAddSortname)
        {

            int datCrcMatchCount = 0;
            int nameMatchCount = 0;

            // count advances only on a match, so for sorted files a, b and c where b matches
            // nothing, a gets sortname 0 and c gets 1; the same number is passed to
            // getReplaceTitle.
            int count = 0;

            // A fresh document is loaded on each call, so edits from an earlier call that were
            // never saved are discarded.
            doc = new XmlDocument();

            try
            {
                doc.Load(gamelist_xml_path);
            }
            catch (Exception e)
            {
                throw e;
            }

            // Both logs are reset here, so after the call they describe only this run.
            replace_result = "";
            replace_detail_result = "";

            // Sorting by path with the default string comparer makes the match order, and so the
            // sortname numbers, independent of the order getGamePathMap inserted the files.
            var sortedGamepathMap = gamepath_map.OrderBy(x => x.Key);

            foreach (KeyValuePair<String, String> pair in sortedGamepathMap)
            {
                // The existing entry is found by exact <path> text, which has to be in the same
                // "./a/b.zip" form that getGamePathMap produces; null means the file has no entry
                // yet.
                XmlElement element = searchGame(doc, pair.Key);

                string game_name = Path.GetFileNameWithoutExtension(pair.Key);
                string game_name_suffix = "";

                // game_name and game_name_suffix are both passed by ref, so
                // BusinessLogic.SplitSuffixs may change them under the four flags before the name
                // becomes a lookup key; the resulting suffix is later handed to getReplaceTitle.
                BusinessLogic.SplitSuffixs(ref game_name, ref game_name_suffix,
                    isParenthesesDelete, isBracketsDelete, isParenthesesReplaceSuffix, isBracketsReplaceSuffix);

                // The compressed name is the key into csvinfo_map, which is consulted only when
                // the CRC lookup finds nothing.
                string game_name_compressed = BusinessLogic.compress(game_name);

                // With isAddSortname off, sortname stays null and neither insertGame nor
                // overwriteNameValue touches <sortname>.
                string sortname = isAddSortname ? count.ToString() : null;

                // pair.Value is the CRC from getGamePathMap; getGameInfoMap builds its map
                // ignoring case, so an uppercase "0A1B2C3D" still finds a dat entry stored as
                // "0a1b2c3d".
                if (gameinfo_map.ContainsKey(pair.Value))
                {

                    string replaceTitle = BusinessLogic.getReplaceTitle(gameinfo_map[pair.Value]["title"], prefix, suffix, game_name_suffix, count, isCheckZenkaku);

                    // game.xmlに既存ゲーム情報がない場合は、パス情報を追加した上で、タイトルを置換する。
                    if (element == null)
                    {
                        insertGame(pair.Key, replaceTitle, sortname);
                    }
                    // game.xmlに既存ゲーム情報がある場合は、タイトルを上書き
                    else
                    {
                        overwriteNameValue(element, replaceTitle, sortname);
                    }

                    // A file is counted under at most one of the two totals, because the file-name
                    // branch runs only when the CRC lookup misses.
                    datCrcMatchCount++;

                    count++;

                    this.replace_result += "CRC一致：【" + game_name + "】 => 【" + replaceTitle + "】\r\n";

                    // Only CRC matches reach the detail log, which pairs the file name with the
                    // dat title as stored, before prefix and suffix are applied.
                    this.replace_detail_result += "\"" + game_name + "\",\"" + gameinfo_map[pair.Value]["title"] + "\"\r\n";
                }

                else if (csvinfo_map.ContainsKey(game_name_compressed))
                {
                    String replaceTitle = BusinessLogic.getReplaceTitle(csvinfo_map[game_name_compressed]["title"], prefix, suffix, game_name_suffix, count, isCheckZenkaku);

                    // game.xmlに既存ゲーム情報がない場合は、パス情報を追加した上で、タイトルを置換する。
                    if (element == null)
                    {
                        insertGame(pair.Key, replaceTitle, sortname);
                    }
                    // game.xmlに既存ゲーム情報がある場合は、タイトルを上書き
                    else
                    {
                        overwriteNameValue(element, replaceTitle, sortname);
                    }

                    nameMatchCount++;
                    count++;

                    this.replace_result += "ファイル名一致：【" + game_name + "】 => 【" + replaceTitle + "】\r\n";
                }

                else
                {
                    // An unmatched file is logged, but the document is left untouched, including
                    // any entry it already has.
                    this.replace_result += "一致なし：【" + game_name + "】\r\n";
                }
            }

            return (datCrcMatchCount, nameMatchCount);
        }

        /// <summary>
        /// Serialises the shared doc with tab indentation and post-processes the text, so
        /// beforeReplaceXML or createXML must have run first. When the file was not just created,
        /// the previous file is first copied beside it with a .bak extension, replacing any older
        /// backup. is_created is then cleared, so later saves back up again.
        /// </summary>
        public bool saveXMLstring(String gamelist_xml_path)
        {

            string xml = FormatXmlDocument(doc);
            xml = FormatXmlDocument(xml);
            if (!is_created)
            {
                string bakFile = Path.ChangeExtension(gamelist_xml_path, ".bak");
                File.Copy(gamelist_xml_path, bakFile, true);
            }
            is_created = false;
            File.WriteAllText(gamelist_xml_path, xml);

            return true;
        }

        public static string FormatXmlDocument(string xml)
        {
            // Line endings are normalised to \n first, so the replacement below sees one form, and
            // the file is written with \n only. The next replacement pulls any closing tag that
            // starts a line after two tabs onto the end of the line before it.
            xml = xml.Replace("\r\n", "\n");
            xml = xml.Replace("\n\t\t</", "</");

            // The marker comment is added only when it is absent, so saving the same file again
            // does not stack a second copy before </gameList>.
            if (!xml.Contains("edited by gamelist-replacer"))
            {
                xml = xml.Replace("</gameList>", "\t<!-- edited by gamelist-replacer 1.1 -->\n</gameList>");
            }

            return xml;
        }

        /// <summary>
        /// Writes the whole document, declaration included, through an indenting writer into memory
        /// and reads it back as a string, so the caller can edit it as text before saving.
        /// </summary>
        public static string FormatXmlDocument(XmlDocument xmlDocument)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode);

            // インデントを付ける。
            xmlTextWriter.Formatting = Formatting.Indented;

            // インデント一段分の文字数
            xmlTextWriter.Indentation = 1;
            // One tab per nesting level: children of gameList sit one tab in and a game's fields
            // two tabs in, the depth the string overload matches on.
            xmlTextWriter.IndentChar = '\t';

            // XmlDocumentの内容を、XmlTextWriterに書き込む。
            xmlDocument.WriteContentTo(xmlTextWriter);
            // Flushing the writer pushes its buffered text into the stream; without this the read
            // below could return a partial document.
            xmlTextWriter.Flush();
            memoryStream.Flush();

            // 開始位置を0に戻す。
            memoryStream.Position = 0;

            // メモリーストリームの文字列を返す。
            StreamReader sr = new StreamReader(memoryStream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// ゲーム情報をXMLドキュメントの末尾に挿入する
        /// </summary>
        private bool insertGame(String path, String name, string sortname = null)
        {
            // SelectSingleNode on the document matches only a root element named gameList. The new
            // game is appended as its last child with <path> and then <name>, followed by
            // <sortname> when one is given.
            XmlNode node = doc.SelectSingleNode("gameList");
            // ルート要素がない場合は、作る
            if (node == null)
            {
                node = doc.CreateElement("gameList");
                doc.AppendChild(node);
            }

            XmlElement gameElement = doc.CreateElement("game");

            XmlElement pathElement = doc.CreateElement("path");
            pathElement.InnerText = path;
            gameElement.AppendChild(pathElement);

            XmlElement nameElement = doc.CreateElement("name");
            nameElement.InnerText = name;
            gameElement.AppendChild(nameElement);

            node.AppendChild(gameElement);

            // sortnameの指定がある場合は追加する
            if (sortname != null)
            {
                // Reusing overwriteNameValue adds the <sortname> child; it also rewrites <name>
                // with the same title, which leaves that value as it was.
                overwriteNameValue(gameElement, name, sortname);
            }

            return true;
        }

        private bool overwriteValue(XmlElement element, Dictionary<string, string> gameInfo, Dictionary<string, string> replaceNameValue, string suffix = "")
        {
            bool ret = false;
            foreach (XmlNode childElement in element.ChildNodes)
            {
                foreach (KeyValuePair<string, string> pair in replaceNameValue)
                {
                    if (childElement.Name == pair.Value)
                    {
                        try
                        {
                            childElement.InnerText = gameInfo[pair.Key];
                        }
                        catch (KeyNotFoundException)
                        {
                            continue;
                        }
                        ret = true;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Sets &lt;sortname&gt; when one is given, reusing the first existing child or appending a
        /// new one after the others, then puts replaceTitle into every direct &lt;name&gt; child.
        /// Returns true only if at least one &lt;name&gt; child exists; an element without one gets
        /// none added, and both callers ignore the result.
        /// </summary>
        private bool overwriteNameValue(XmlElement element, String replaceTitle, string sortname = null)
        {
            bool ret = false;
            if (sortname != null)
            {
                XmlNode node = element.SelectSingleNode("sortname");
                if (node != null)
                {
                    node.InnerText = sortname;
                }
                else
                {
                    XmlElement sortnameElement = doc.CreateElement("sortname");
                    sortnameElement.InnerText = sortname;
                    element.AppendChild(sortnameElement);
                }
            }

            foreach (XmlNode childElement in element.ChildNodes)
            {
                if (childElement.Name == "name")
                {
                    try
                    {
                        childElement.InnerText = replaceTitle;
                    }
                    catch (KeyNotFoundException)
                    {
                        continue;
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定したゲームパスのゲーム情報を検索
        /// </summary>
        private XmlElement searchGame(XmlDocument doc, String gamepath)
        {
            // Scans every <game> in the document and returns the first one whose direct <path>
            // child equals gamepath exactly, case included. It runs once per scanned file, so a
            // run costs about files × entries comparisons.
            XmlNodeList xmlNodeList = doc.GetElementsByTagName("game");
            foreach (XmlElement xmlElement in xmlNodeList)
            {
                foreach (XmlNode childElement in xmlElement.ChildNodes)
                {
                    if (childElement.Name == "path")
                    {
                        if (childElement.InnerText == gamepath)
                        {
                            return xmlElement;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// XMLファイルを読み込んで、CRCに基づくゲーム情報を返す
        /// </summary>
        /// <returns>ROMのファイル情報とゲーム情報を返す</returns>
        public Dictionary<String, Dictionary<string, String>> getGameInfoMap(String xml_path, bool isCheckZenkaku, ref String extension)
        {
            // Keys ignore case so that CRC strings in either case match. The text of
            // dat/configuration/canOpen/extension is handed back through extension. Each <game>
            // supplies its <files> text as the key and every other direct child under its tag
            // name; the title is also stored full-width under title_zenkaku through StrConv Wide.
            Dictionary<String, Dictionary<string, string>> gameinfo_map = new Dictionary<String, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(xml_path);
                XmlNode extNode = doc.SelectSingleNode("dat/configuration/canOpen/extension");
                extension = extNode.InnerText;
                foreach (XmlNode xmlNode in doc.GetElementsByTagName("game"))
                {
                    Dictionary<String, String> elements = new Dictionary<string, string>();

                    string files = "";

                    foreach (XmlNode childNode in xmlNode.ChildNodes)
                    {
                        if (childNode.Name == "files")
                        {
                            files = childNode.InnerText;
                        }
                        else if (childNode.Name == "title")
                        {
                            elements.Add(childNode.Name, childNode.InnerText);
                            elements.Add("title_zenkaku", Strings.StrConv(childNode.InnerText, VbStrConv.Wide, 0));
                        }
                        else
                        {
                            elements.Add(childNode.Name, childNode.InnerText);
                        }
                    }

                    gameinfo_map.Add(files, elements);
                }
            }
            catch (Exception)
            {
                // Every failure is replaced by this one generic message, including a missing
                // extension node, a tag repeated within one game, or two games with the same files
                // value; games without <files> all share the empty key.
                throw new Exception("XML 読み込み中にエラーが発生しました");
            }

            return gameinfo_map;
        }

        /// <summary>
        /// 拡張子が指定したものでないパスを除外する。
        /// </summary>
        /// <param name="rom_ext"></param>
        private string[] deleteExclusionPath(string[] paths, string rom_ext)
        {
            // Keeps, in their original order, only the paths whose extension equals rom_ext
            // ignoring case; rom_ext must include the dot. A GetFiles pattern such as "*.zip" can
            // also return longer extensions like ".zipx", and this step removes them. The array
            // shrinks by one per rejected path while kept paths fill from the front, so [a.zip,
            // b.zipx, c.zip] becomes a length-2 array holding a.zip and c.zip.
            string[] new_paths = new string[paths.Length];
            int length = paths.Length;

            var i = 0;
            foreach (var path in paths)
            {
                if (Path.GetExtension(path).ToLower() != rom_ext.ToLower())
                {
                    Array.Resize(ref new_paths, --length);
                    continue;
                }
                new_paths[i] = path;
                i++;
            }
            return new_paths;
        }

        /// <summary>
        /// ZIPファイルに含まれるROMファイルの名前を返す
        /// </summary>
        /// <param name="rom_ext">ゲームファイルの拡張子</param>
        private string getRomFilePathFromZip(string zipPath, string rom_ext)
        {
            // Returns the full name of the single entry that matches "*" + rom_ext; with rom_ext
            // "nes", as getGamePathMap passes it, the pattern is "*nes". Zero or several matches
            // throw an exception whose message starts with SKIP:, which getGamePathMap reports
            // before skipping the zip.
            try
            {
                List<string> romFileNames = ZipHelper.GetFileNamesFromZip(zipPath, "*" + rom_ext, false);

                if (romFileNames.Count() > 1)
                {
                    throw new Exception("SKIP:ファイル「" + zipPath + "」に2つ以上のROMファイルが含まれています。");
                }

                if (romFileNames.Count() == 0)
                {
                    throw new Exception("SKIP:ファイル「" + zipPath + "」にROMファイルは含まれていません。");
                }

                return romFileNames[0];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ディレクトリ配下のファイル一覧からMAP<ゲームファイルパス、ゲームファイル(zipファイルを解凍した場合は中身のゲームファイル)のCRC値>を返す
        /// </summary>
        /// <param name="rom_ext">ゲームファイルの拡張子</param>
        /// <param name="is_subdir">サブディレクトリを再帰的に検索するかどうか</param>
        public Dictionary<String, String> getGamePathMap(System.ComponentModel.BackgroundWorker backgroundWorker, String dir, String rom_ext, bool is_subdir, bool is_calc_crc, bool isFileConversionOnly = false)
        {
            // Maps each file's "./"-relative path to its CRC as eight uppercase hex digits, or to
            // an empty string when isFileConversionOnly skips all CRC work. rom_ext is given
            // without its dot, and when it is null only zip files are scanned. backgroundWorker
            // must have progress reporting enabled, since ReportProgress throws otherwise.
            Dictionary<String, String> gamepath_map = new Dictionary<string, string>();

            // 解凍したファイルを配置する一時フォルダ作成
            string tempFolder = Path.GetTempPath() + @"gamelist_replacer";
            // One shared folder under the system temp path holds the extracted ROM; it is emptied
            // before and after each file, so extractions do not pile up across files.
            Directory.CreateDirectory(tempFolder);

            SearchOption searchOption = SearchOption.TopDirectoryOnly;
            if (is_subdir)
            {
                searchOption = SearchOption.AllDirectories;
            }

            string[] zipPaths = new string[0];
            string[] gamePaths = new string[0];

            try
            {
                zipPaths = Directory.GetFiles(dir, "*.zip", searchOption);
                zipPaths = deleteExclusionPath(zipPaths, ".zip");

                if (rom_ext != null)
                {
                    gamePaths = Directory.GetFiles(dir, "*." + rom_ext, searchOption);
                    gamePaths = deleteExclusionPath(gamePaths, "." + rom_ext);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            // Zips come first, then loose ROMs, each group in the order GetFiles returned it.
            string[] paths = Enumerable.Concat(zipPaths, gamePaths).ToArray();

            foreach (var path in paths)
            {
                var romFilePath = path;

                // テンポラリファイルすべて削除
                var allFileInfoList = Directory.EnumerateFiles(tempFolder, "*", System.IO.SearchOption.AllDirectories).ToList();
                foreach (var f in allFileInfoList) File.Delete(f);

                string extension = Path.GetExtension(path);

                String crc = "";

                // ファイル変換のみを行う場合は以下の処理をSKIP
                if (!isFileConversionOnly)
                {
                    // 圧縮ファイルを解凍
                    if (extension.ToLower() == ".zip")
                    {
                        try
                        {
                            String romfilename = getRomFilePathFromZip(path, rom_ext);

                            // ZIPファイルのヘッダーからCRC値取得を試みる
                            crc = ZipHelper.GetCrc32FromZipHeader(path, romfilename);

                            // CRC値取得できた場合は解凍せずに処理続行できる
                            if (is_calc_crc || string.IsNullOrEmpty(crc))
                            {
                                // Extraction drops the entry's folder part, matching
                                // ExtractFileToDirectory, which writes under entry.Name. With
                                // is_calc_crc set, the header value is ignored and recomputed from
                                // this extracted file.
                                var romfilepath = Path.Combine(tempFolder, Path.GetFileName(romfilename));

                                ZipHelper.ExtractFileToDirectory(path, romfilename, tempFolder);

                                romFilePath = romfilepath;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any zip failure, including the SKIP: messages, is sent to the worker
                            // as a progress-0 report with its text as user state, and the file is
                            // left out of the map.
                            backgroundWorker.ReportProgress(0, e.Message);
                            continue;
                        }
                    }
                    // 非圧縮ファイルそのまま進める
                    else
                    {
                        romFilePath = path;
                    }

                    // CRC値を計算する
                    try
                    {
                        // This step runs for a loose ROM, whose crc is still empty, and for an
                        // extracted ROM. A zip whose header CRC was accepted skips it, so
                        // romFilePath is never the zip itself here.
                        if (is_calc_crc || string.IsNullOrEmpty(crc))
                        {
                            crc = crc32.getCRC(romFilePath);

                            if (crc.Length != 8)
                            {
                                throw new Exception();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        backgroundWorker.ReportProgress(0, e.Message);
                        continue;
                    }
                }

                // The key is the path relative to dir, in the "./" form that searchGame compares
                // against <path>.
                gamepath_map.Add(modifyPath(path, dir), crc);

                // Progress counts only the files added so far: with 8 paths and 3 added it reports
                // 3*100/8 = 37. Skipped files never count, so a run with skips ends below 100.
                var progress = gamepath_map.Count * 100 / paths.Length;
                backgroundWorker.ReportProgress(progress);

                // テンポラリファイルすべて削除
                var fileInfoList = Directory.EnumerateFiles(tempFolder, "*", System.IO.SearchOption.AllDirectories).ToList();
                // Cleared again so the extracted ROM does not stay in the temp folder after the
                // last file.
                foreach (var f in fileInfoList) File.Delete(f);
            }

            return gamepath_map;
        }


        // パスの先頭にピリオドとスラッシュを付与して、デリミタ記号をスラッシュに置き換える。
        private String modifyPath(String path, String dir)
        {
            // The scan root plus the directory separator is removed and separators become forward
            // slashes: "C:\roms\a\b.zip" under "C:\roms" or "C:\roms\", or "/roms/a/b.zip" under "/roms", becomes "./a/b.zip".
            return (@"./" + path.Substring(dir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1)).Replace(@"\", @"/");
        }
    }
}
