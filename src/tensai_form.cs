/*
 * The form copies every input into a RunOption on the UI thread, then runs replace on a
 * BackgroundWorker so the worker never reads controls. replace loads the optional DAT and CSV
 * maps, scans the ROM folder, creates gamelist.xml if it is missing, rewrites titles through
 * XMLGenerator and saves. Each progress report carries either a percentage or a log message. On
 * completion the run button is re-enabled and the logs and match counts are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace gamelist
{
    public partial class tensai_form : Form
    {
        /// <summary>
        /// 実行時にUIスレッドで集めた入力値
        /// </summary>
        internal class RunOption
        {
            public string rom_dir;
            public string gamelist_xml_path;
            public string dat_path;
            public string csv_path;
            /// <summary>
            /// Holds the separator character itself, chosen from the combo box index, not the item
            /// text.
            /// </summary>
            public string delimiter;
            /// <summary>
            /// May keep a leading dot. replace strips it and may replace the value with the DAT's
            /// extension.
            /// </summary>
            public string rom_ext;
            public bool is_subdir;
            public bool is_calc_crc;
            public bool isFileConversionOnly;
            public bool isParenthesesDelete;
            public bool isBracketsDelete;
            public bool isParenthesesReplaceSuffix;
            public bool isBracketsReplaceSuffix;
            public bool isCheckZenkaku;
            public bool isAddSortname;
            public string prefix;
            public string suffix;
        }

        public tensai_form()
        {
            InitializeComponent();
            // Item order matters: index 1 is read as tab in button_run_Click. Selecting 0 makes
            // comma the default.
            comboBox_delimiter.Items.AddRange(new object[] { "カンマ区切り", "タブ区切り" });
            comboBox_delimiter.SelectedIndex = 0;
        }

        private void button_rom_dir_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = "ROMフォルダを選択してください";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_rom_dir.Text = dialog.SelectedPath;
                }
            }
        }

        private void button_gamelist_xml_Click(object sender, EventArgs e)
        {
            // まだ存在しないgamelist.xmlも指定できる（実行時に新規作成）
            selectFile(textBox_gamelist_xml, "gamelist.xml|*.xml|すべてのファイル (*.*)|*.*", false);
        }

        private void button_dat_Click(object sender, EventArgs e)
        {
            selectFile(textBox_dat, "DATファイル (*.xml;*.dat)|*.xml;*.dat|すべてのファイル (*.*)|*.*", true);
        }

        private void button_csv_Click(object sender, EventArgs e)
        {
            selectFile(textBox_csv, "名前リスト (*.csv;*.txt;*.tsv)|*.csv;*.txt;*.tsv|すべてのファイル (*.*)|*.*", true);
        }

        /// <summary>
        /// If the dialog is cancelled, the text box keeps its previous value. When checkFileExists
        /// is false, a name that does not exist yet can still be entered.
        /// </summary>
        private void selectFile(TextBox textBox, string filter, bool checkFileExists)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                dialog.CheckFileExists = checkFileExists;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox.Text = dialog.FileName;
                }
            }
        }

        private void button_run_Click(object sender, EventArgs e)
        {
            var option = new RunOption
            {
                rom_dir = textBox_rom_dir.Text,
                gamelist_xml_path = textBox_gamelist_xml.Text,
                dat_path = textBox_dat.Text,
                csv_path = textBox_csv.Text,
                delimiter = comboBox_delimiter.SelectedIndex == 1 ? "\t" : ",",
                rom_ext = textBox_rom_ext.Text,
                is_subdir = checkBox_subdir.Checked,
                is_calc_crc = checkBox_calc_crc.Checked,
                isFileConversionOnly = checkBox_file_conversion_only.Checked,
                isParenthesesDelete = checkBox_parentheses_delete.Checked,
                isBracketsDelete = checkBox_brackets_delete.Checked,
                isParenthesesReplaceSuffix = checkBox_parentheses_suffix.Checked,
                isBracketsReplaceSuffix = checkBox_brackets_suffix.Checked,
                isCheckZenkaku = checkBox_zenkaku.Checked,
                isAddSortname = checkBox_sortname.Checked,
                prefix = textBox_prefix.Text,
                suffix = textBox_suffix.Text,
            };

            // Disabling the button stops a second RunWorkerAsync while the worker is busy, which
            // would throw. RunWorkerCompleted enables it again, including after an error.
            button_run.Enabled = false;
            textBox_result.Clear();
            textBox_detail_result.Clear();
            progressBar.Value = 0;
            backgroundWorker.RunWorkerAsync(option);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown in replace reaches RunWorkerCompleted as e.Error instead of
            // crashing the form.
            e.Result = replace((BackgroundWorker)sender, (RunOption)e.Argument);
        }

        /// <summary>
        /// ROMフォルダを走査し、DATのCRCまたはCSVのファイル名でgamelist.xmlのタイトルを置換して保存する
        /// </summary>
        internal static (XMLGenerator generator, (int crcMatchCount, int nameMatchCount) count) replace(BackgroundWorker backgroundWorker, RunOption option)
        {
            var generator = new XMLGenerator();

            string rom_ext = option.rom_ext;
            var gameinfo_map = new Dictionary<string, Dictionary<string, string>>();
            // An empty path skips the DAT. Otherwise getGameInfoMap may overwrite rom_ext through
            // ref.
            if (option.dat_path != "")
            {
                // DAT指定時はDATの拡張子（例：".nes"）を使う
                gameinfo_map = generator.getGameInfoMap(option.dat_path, option.isCheckZenkaku, ref rom_ext);
            }
            // For example, ".nes" becomes "nes". Both "" and "." end up as null, which the form's
            // note describes as ZIP only.
            rom_ext = rom_ext.TrimStart('.');
            if (rom_ext == "")
            {
                // 拡張子なしはZIPファイルのみ対象
                rom_ext = null;
            }

            var csvinfo_map = new Dictionary<string, Dictionary<string, string>>();
            if (option.csv_path != "")
            {
                csvinfo_map = new CSVReader().getCSVInfoMap(option.csv_path, option.delimiter);
            }

            // The worker is passed so the folder scan can report progress and log lines. The scan
            // finishes before the XML file is touched.
            var gamepath_map = generator.getGamePathMap(backgroundWorker, option.rom_dir, rom_ext, option.is_subdir, option.is_calc_crc, option.isFileConversionOnly);

            // createXML runs only when the file is absent, so an existing list is edited rather
            // than overwritten.
            if (!File.Exists(option.gamelist_xml_path))
            {
                generator.createXML(option.gamelist_xml_path);
            }

            // DATの「title」をgamelist.xmlの「name」に置き換える
            var replaceNameValue = new Dictionary<string, string> { { "title", "name" } };
            // Returns the CRC and file-name match counts that the completion dialog shows.
            var count = generator.beforeReplaceXML(option.gamelist_xml_path, gamepath_map, gameinfo_map, csvinfo_map, replaceNameValue,
                option.prefix, option.suffix, option.isParenthesesDelete, option.isBracketsDelete,
                option.isParenthesesReplaceSuffix, option.isBracketsReplaceSuffix, option.isCheckZenkaku, option.isAddSortname);
            // The file is saved once, after all replacements.
            generator.saveXMLstring(option.gamelist_xml_path);

            return (generator, count);
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // SKIPなどのメッセージはログへ、それ以外は進捗バーへ
            if (e.UserState != null)
            {
                // A report with a message only adds a log line. Its percentage is ignored.
                textBox_result.AppendText(e.UserState + "\r\n");
            }
            else
            {
                // The value must stay within the progress bar's minimum and maximum, by default 0
                // to 100, or the assignment throws.
                progressBar.Value = e.ProgressPercentage;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            button_run.Enabled = true;

            // Reading e.Result when e.Error is set throws, so this returns before the cast.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The cast must match the tuple type returned by replace. Element names play no part
            // in the match.
            var (generator, count) = ((XMLGenerator, (int crcMatchCount, int nameMatchCount)))e.Result;
            // The summary is appended after any messages already logged during the run.
            textBox_result.AppendText(generator.replace_result);
            textBox_detail_result.Text = generator.replace_detail_result;

            MessageBox.Show(this, "置換が完了しました。\r\nCRC一致：" + count.crcMatchCount + "件\r\nファイル名一致：" + count.nameMatchCount + "件",
                "完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
