namespace gamelist
{
    partial class tensai_form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_rom_dir = new System.Windows.Forms.Label();
            this.textBox_rom_dir = new System.Windows.Forms.TextBox();
            this.button_rom_dir = new System.Windows.Forms.Button();
            this.label_gamelist_xml = new System.Windows.Forms.Label();
            this.textBox_gamelist_xml = new System.Windows.Forms.TextBox();
            this.button_gamelist_xml = new System.Windows.Forms.Button();
            this.label_dat = new System.Windows.Forms.Label();
            this.textBox_dat = new System.Windows.Forms.TextBox();
            this.button_dat = new System.Windows.Forms.Button();
            this.label_csv = new System.Windows.Forms.Label();
            this.textBox_csv = new System.Windows.Forms.TextBox();
            this.button_csv = new System.Windows.Forms.Button();
            this.comboBox_delimiter = new System.Windows.Forms.ComboBox();
            this.label_rom_ext = new System.Windows.Forms.Label();
            this.textBox_rom_ext = new System.Windows.Forms.TextBox();
            this.label_rom_ext_note = new System.Windows.Forms.Label();
            this.checkBox_subdir = new System.Windows.Forms.CheckBox();
            this.checkBox_calc_crc = new System.Windows.Forms.CheckBox();
            this.checkBox_file_conversion_only = new System.Windows.Forms.CheckBox();
            this.checkBox_parentheses_delete = new System.Windows.Forms.CheckBox();
            this.checkBox_brackets_delete = new System.Windows.Forms.CheckBox();
            this.checkBox_zenkaku = new System.Windows.Forms.CheckBox();
            this.checkBox_parentheses_suffix = new System.Windows.Forms.CheckBox();
            this.checkBox_brackets_suffix = new System.Windows.Forms.CheckBox();
            this.checkBox_sortname = new System.Windows.Forms.CheckBox();
            this.label_prefix = new System.Windows.Forms.Label();
            this.textBox_prefix = new System.Windows.Forms.TextBox();
            this.label_suffix = new System.Windows.Forms.Label();
            this.textBox_suffix = new System.Windows.Forms.TextBox();
            this.label_count_note = new System.Windows.Forms.Label();
            this.button_run = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label_result = new System.Windows.Forms.Label();
            this.textBox_result = new System.Windows.Forms.TextBox();
            this.label_detail_result = new System.Windows.Forms.Label();
            this.textBox_detail_result = new System.Windows.Forms.TextBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // label_rom_dir
            // 
            this.label_rom_dir.AutoSize = true;
            this.label_rom_dir.Location = new System.Drawing.Point(12, 15);
            this.label_rom_dir.Name = "label_rom_dir";
            this.label_rom_dir.Size = new System.Drawing.Size(100, 12);
            this.label_rom_dir.TabIndex = 0;
            this.label_rom_dir.Text = "ROMフォルダ";
            // 
            // textBox_rom_dir
            // 
            this.textBox_rom_dir.Location = new System.Drawing.Point(130, 12);
            this.textBox_rom_dir.Name = "textBox_rom_dir";
            this.textBox_rom_dir.Size = new System.Drawing.Size(470, 19);
            this.textBox_rom_dir.TabIndex = 1;
            // 
            // button_rom_dir
            // 
            this.button_rom_dir.Location = new System.Drawing.Point(606, 10);
            this.button_rom_dir.Name = "button_rom_dir";
            this.button_rom_dir.Size = new System.Drawing.Size(75, 23);
            this.button_rom_dir.TabIndex = 2;
            this.button_rom_dir.Text = "参照";
            this.button_rom_dir.Click += new System.EventHandler(this.button_rom_dir_Click);
            // 
            // label_gamelist_xml
            // 
            this.label_gamelist_xml.AutoSize = true;
            this.label_gamelist_xml.Location = new System.Drawing.Point(12, 44);
            this.label_gamelist_xml.Name = "label_gamelist_xml";
            this.label_gamelist_xml.Size = new System.Drawing.Size(100, 12);
            this.label_gamelist_xml.TabIndex = 3;
            this.label_gamelist_xml.Text = "gamelist.xml";
            // 
            // textBox_gamelist_xml
            // 
            this.textBox_gamelist_xml.Location = new System.Drawing.Point(130, 41);
            this.textBox_gamelist_xml.Name = "textBox_gamelist_xml";
            this.textBox_gamelist_xml.Size = new System.Drawing.Size(470, 19);
            this.textBox_gamelist_xml.TabIndex = 4;
            // 
            // button_gamelist_xml
            // 
            this.button_gamelist_xml.Location = new System.Drawing.Point(606, 39);
            this.button_gamelist_xml.Name = "button_gamelist_xml";
            this.button_gamelist_xml.Size = new System.Drawing.Size(75, 23);
            this.button_gamelist_xml.TabIndex = 5;
            this.button_gamelist_xml.Text = "参照";
            this.button_gamelist_xml.Click += new System.EventHandler(this.button_gamelist_xml_Click);
            // 
            // label_dat
            // 
            this.label_dat.AutoSize = true;
            this.label_dat.Location = new System.Drawing.Point(12, 73);
            this.label_dat.Name = "label_dat";
            this.label_dat.Size = new System.Drawing.Size(100, 12);
            this.label_dat.TabIndex = 6;
            this.label_dat.Text = "DAT (XML)";
            // 
            // textBox_dat
            // 
            this.textBox_dat.Location = new System.Drawing.Point(130, 70);
            this.textBox_dat.Name = "textBox_dat";
            this.textBox_dat.Size = new System.Drawing.Size(470, 19);
            this.textBox_dat.TabIndex = 7;
            // 
            // button_dat
            // 
            this.button_dat.Location = new System.Drawing.Point(606, 68);
            this.button_dat.Name = "button_dat";
            this.button_dat.Size = new System.Drawing.Size(75, 23);
            this.button_dat.TabIndex = 8;
            this.button_dat.Text = "参照";
            this.button_dat.Click += new System.EventHandler(this.button_dat_Click);
            // 
            // label_csv
            // 
            this.label_csv.AutoSize = true;
            this.label_csv.Location = new System.Drawing.Point(12, 102);
            this.label_csv.Name = "label_csv";
            this.label_csv.Size = new System.Drawing.Size(100, 12);
            this.label_csv.TabIndex = 9;
            this.label_csv.Text = "CSV名前リスト";
            // 
            // textBox_csv
            // 
            this.textBox_csv.Location = new System.Drawing.Point(130, 99);
            this.textBox_csv.Name = "textBox_csv";
            this.textBox_csv.Size = new System.Drawing.Size(350, 19);
            this.textBox_csv.TabIndex = 10;
            // 
            // button_csv
            // 
            this.button_csv.Location = new System.Drawing.Point(606, 97);
            this.button_csv.Name = "button_csv";
            this.button_csv.Size = new System.Drawing.Size(75, 23);
            this.button_csv.TabIndex = 11;
            this.button_csv.Text = "参照";
            this.button_csv.Click += new System.EventHandler(this.button_csv_Click);
            // 
            // comboBox_delimiter
            // 
            this.comboBox_delimiter.Location = new System.Drawing.Point(486, 99);
            this.comboBox_delimiter.Name = "comboBox_delimiter";
            this.comboBox_delimiter.Size = new System.Drawing.Size(114, 20);
            this.comboBox_delimiter.TabIndex = 12;
            this.comboBox_delimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_delimiter.FormattingEnabled = true;
            // 
            // label_rom_ext
            // 
            this.label_rom_ext.AutoSize = true;
            this.label_rom_ext.Location = new System.Drawing.Point(12, 131);
            this.label_rom_ext.Name = "label_rom_ext";
            this.label_rom_ext.Size = new System.Drawing.Size(100, 12);
            this.label_rom_ext.TabIndex = 13;
            this.label_rom_ext.Text = "ROM拡張子";
            // 
            // textBox_rom_ext
            // 
            this.textBox_rom_ext.Location = new System.Drawing.Point(130, 128);
            this.textBox_rom_ext.Name = "textBox_rom_ext";
            this.textBox_rom_ext.Size = new System.Drawing.Size(80, 19);
            this.textBox_rom_ext.TabIndex = 14;
            // 
            // label_rom_ext_note
            // 
            this.label_rom_ext_note.AutoSize = true;
            this.label_rom_ext_note.Location = new System.Drawing.Point(216, 131);
            this.label_rom_ext_note.Name = "label_rom_ext_note";
            this.label_rom_ext_note.Size = new System.Drawing.Size(300, 12);
            this.label_rom_ext_note.TabIndex = 15;
            this.label_rom_ext_note.Text = "※ DAT指定時はDATの拡張子を使用。空欄はZIPのみ";
            // 
            // checkBox_subdir
            // 
            this.checkBox_subdir.AutoSize = true;
            this.checkBox_subdir.Location = new System.Drawing.Point(12, 157);
            this.checkBox_subdir.Name = "checkBox_subdir";
            this.checkBox_subdir.Size = new System.Drawing.Size(200, 16);
            this.checkBox_subdir.TabIndex = 16;
            this.checkBox_subdir.Text = "サブフォルダも検索";
            // 
            // checkBox_calc_crc
            // 
            this.checkBox_calc_crc.AutoSize = true;
            this.checkBox_calc_crc.Location = new System.Drawing.Point(12, 180);
            this.checkBox_calc_crc.Name = "checkBox_calc_crc";
            this.checkBox_calc_crc.Size = new System.Drawing.Size(200, 16);
            this.checkBox_calc_crc.TabIndex = 17;
            this.checkBox_calc_crc.Text = "ZIPを解凍してCRCを計算";
            // 
            // checkBox_file_conversion_only
            // 
            this.checkBox_file_conversion_only.AutoSize = true;
            this.checkBox_file_conversion_only.Location = new System.Drawing.Point(12, 203);
            this.checkBox_file_conversion_only.Name = "checkBox_file_conversion_only";
            this.checkBox_file_conversion_only.Size = new System.Drawing.Size(200, 16);
            this.checkBox_file_conversion_only.TabIndex = 18;
            this.checkBox_file_conversion_only.Text = "ファイル名のみで変換（CRCなし）";
            // 
            // checkBox_parentheses_delete
            // 
            this.checkBox_parentheses_delete.AutoSize = true;
            this.checkBox_parentheses_delete.Location = new System.Drawing.Point(240, 157);
            this.checkBox_parentheses_delete.Name = "checkBox_parentheses_delete";
            this.checkBox_parentheses_delete.Size = new System.Drawing.Size(200, 16);
            this.checkBox_parentheses_delete.TabIndex = 19;
            this.checkBox_parentheses_delete.Text = "(…)を削除";
            // 
            // checkBox_brackets_delete
            // 
            this.checkBox_brackets_delete.AutoSize = true;
            this.checkBox_brackets_delete.Location = new System.Drawing.Point(240, 180);
            this.checkBox_brackets_delete.Name = "checkBox_brackets_delete";
            this.checkBox_brackets_delete.Size = new System.Drawing.Size(200, 16);
            this.checkBox_brackets_delete.TabIndex = 20;
            this.checkBox_brackets_delete.Text = "[…]を削除";
            // 
            // checkBox_zenkaku
            // 
            this.checkBox_zenkaku.AutoSize = true;
            this.checkBox_zenkaku.Location = new System.Drawing.Point(240, 203);
            this.checkBox_zenkaku.Name = "checkBox_zenkaku";
            this.checkBox_zenkaku.Size = new System.Drawing.Size(200, 16);
            this.checkBox_zenkaku.TabIndex = 21;
            this.checkBox_zenkaku.Text = "タイトルを全角にする";
            // 
            // checkBox_parentheses_suffix
            // 
            this.checkBox_parentheses_suffix.AutoSize = true;
            this.checkBox_parentheses_suffix.Location = new System.Drawing.Point(468, 157);
            this.checkBox_parentheses_suffix.Name = "checkBox_parentheses_suffix";
            this.checkBox_parentheses_suffix.Size = new System.Drawing.Size(200, 16);
            this.checkBox_parentheses_suffix.TabIndex = 22;
            this.checkBox_parentheses_suffix.Text = "(…)をサフィックスへ移動";
            // 
            // checkBox_brackets_suffix
            // 
            this.checkBox_brackets_suffix.AutoSize = true;
            this.checkBox_brackets_suffix.Location = new System.Drawing.Point(468, 180);
            this.checkBox_brackets_suffix.Name = "checkBox_brackets_suffix";
            this.checkBox_brackets_suffix.Size = new System.Drawing.Size(200, 16);
            this.checkBox_brackets_suffix.TabIndex = 23;
            this.checkBox_brackets_suffix.Text = "[…]をサフィックスへ移動";
            // 
            // checkBox_sortname
            // 
            this.checkBox_sortname.AutoSize = true;
            this.checkBox_sortname.Location = new System.Drawing.Point(468, 203);
            this.checkBox_sortname.Name = "checkBox_sortname";
            this.checkBox_sortname.Size = new System.Drawing.Size(200, 16);
            this.checkBox_sortname.TabIndex = 24;
            this.checkBox_sortname.Text = "sortnameを追加";
            // 
            // label_prefix
            // 
            this.label_prefix.AutoSize = true;
            this.label_prefix.Location = new System.Drawing.Point(12, 230);
            this.label_prefix.Name = "label_prefix";
            this.label_prefix.Size = new System.Drawing.Size(100, 12);
            this.label_prefix.TabIndex = 25;
            this.label_prefix.Text = "プレフィックス";
            // 
            // textBox_prefix
            // 
            this.textBox_prefix.Location = new System.Drawing.Point(130, 227);
            this.textBox_prefix.Name = "textBox_prefix";
            this.textBox_prefix.Size = new System.Drawing.Size(150, 19);
            this.textBox_prefix.TabIndex = 26;
            // 
            // label_suffix
            // 
            this.label_suffix.AutoSize = true;
            this.label_suffix.Location = new System.Drawing.Point(300, 230);
            this.label_suffix.Name = "label_suffix";
            this.label_suffix.Size = new System.Drawing.Size(80, 12);
            this.label_suffix.TabIndex = 27;
            this.label_suffix.Text = "サフィックス";
            // 
            // textBox_suffix
            // 
            this.textBox_suffix.Location = new System.Drawing.Point(390, 227);
            this.textBox_suffix.Name = "textBox_suffix";
            this.textBox_suffix.Size = new System.Drawing.Size(150, 19);
            this.textBox_suffix.TabIndex = 28;
            // 
            // label_count_note
            // 
            this.label_count_note.AutoSize = true;
            this.label_count_note.Location = new System.Drawing.Point(130, 252);
            this.label_count_note.Name = "label_count_note";
            this.label_count_note.Size = new System.Drawing.Size(300, 12);
            this.label_count_note.TabIndex = 29;
            this.label_count_note.Text = "※ {0} は連番に置き換わります";
            // 
            // button_run
            // 
            this.button_run.Location = new System.Drawing.Point(12, 274);
            this.button_run.Name = "button_run";
            this.button_run.Size = new System.Drawing.Size(100, 28);
            this.button_run.TabIndex = 30;
            this.button_run.Text = "実行";
            this.button_run.Click += new System.EventHandler(this.button_run_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(118, 276);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(563, 23);
            this.progressBar.TabIndex = 31;
            // 
            // label_result
            // 
            this.label_result.AutoSize = true;
            this.label_result.Location = new System.Drawing.Point(12, 310);
            this.label_result.Name = "label_result";
            this.label_result.Size = new System.Drawing.Size(100, 12);
            this.label_result.TabIndex = 32;
            this.label_result.Text = "ログ";
            // 
            // textBox_result
            // 
            this.textBox_result.Location = new System.Drawing.Point(12, 326);
            this.textBox_result.Name = "textBox_result";
            this.textBox_result.Size = new System.Drawing.Size(669, 150);
            this.textBox_result.TabIndex = 33;
            this.textBox_result.Multiline = true;
            this.textBox_result.ReadOnly = true;
            this.textBox_result.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_result.WordWrap = false;
            // 
            // label_detail_result
            // 
            this.label_detail_result.AutoSize = true;
            this.label_detail_result.Location = new System.Drawing.Point(12, 484);
            this.label_detail_result.Name = "label_detail_result";
            this.label_detail_result.Size = new System.Drawing.Size(200, 12);
            this.label_detail_result.TabIndex = 34;
            this.label_detail_result.Text = "CRC一致一覧（CSV）";
            // 
            // textBox_detail_result
            // 
            this.textBox_detail_result.Location = new System.Drawing.Point(12, 500);
            this.textBox_detail_result.Name = "textBox_detail_result";
            this.textBox_detail_result.Size = new System.Drawing.Size(669, 110);
            this.textBox_detail_result.TabIndex = 35;
            this.textBox_detail_result.Multiline = true;
            this.textBox_detail_result.ReadOnly = true;
            this.textBox_detail_result.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_detail_result.WordWrap = false;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // tensai_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 622);
            this.Controls.Add(this.label_rom_dir);
            this.Controls.Add(this.textBox_rom_dir);
            this.Controls.Add(this.button_rom_dir);
            this.Controls.Add(this.label_gamelist_xml);
            this.Controls.Add(this.textBox_gamelist_xml);
            this.Controls.Add(this.button_gamelist_xml);
            this.Controls.Add(this.label_dat);
            this.Controls.Add(this.textBox_dat);
            this.Controls.Add(this.button_dat);
            this.Controls.Add(this.label_csv);
            this.Controls.Add(this.textBox_csv);
            this.Controls.Add(this.button_csv);
            this.Controls.Add(this.comboBox_delimiter);
            this.Controls.Add(this.label_rom_ext);
            this.Controls.Add(this.textBox_rom_ext);
            this.Controls.Add(this.label_rom_ext_note);
            this.Controls.Add(this.checkBox_subdir);
            this.Controls.Add(this.checkBox_calc_crc);
            this.Controls.Add(this.checkBox_file_conversion_only);
            this.Controls.Add(this.checkBox_parentheses_delete);
            this.Controls.Add(this.checkBox_brackets_delete);
            this.Controls.Add(this.checkBox_zenkaku);
            this.Controls.Add(this.checkBox_parentheses_suffix);
            this.Controls.Add(this.checkBox_brackets_suffix);
            this.Controls.Add(this.checkBox_sortname);
            this.Controls.Add(this.label_prefix);
            this.Controls.Add(this.textBox_prefix);
            this.Controls.Add(this.label_suffix);
            this.Controls.Add(this.textBox_suffix);
            this.Controls.Add(this.label_count_note);
            this.Controls.Add(this.button_run);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label_result);
            this.Controls.Add(this.textBox_result);
            this.Controls.Add(this.label_detail_result);
            this.Controls.Add(this.textBox_detail_result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "tensai_form";
            this.Text = "gamelist.xml タイトル置換";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_rom_dir;
        private System.Windows.Forms.TextBox textBox_rom_dir;
        private System.Windows.Forms.Button button_rom_dir;
        private System.Windows.Forms.Label label_gamelist_xml;
        private System.Windows.Forms.TextBox textBox_gamelist_xml;
        private System.Windows.Forms.Button button_gamelist_xml;
        private System.Windows.Forms.Label label_dat;
        private System.Windows.Forms.TextBox textBox_dat;
        private System.Windows.Forms.Button button_dat;
        private System.Windows.Forms.Label label_csv;
        private System.Windows.Forms.TextBox textBox_csv;
        private System.Windows.Forms.Button button_csv;
        private System.Windows.Forms.ComboBox comboBox_delimiter;
        private System.Windows.Forms.Label label_rom_ext;
        private System.Windows.Forms.TextBox textBox_rom_ext;
        private System.Windows.Forms.Label label_rom_ext_note;
        private System.Windows.Forms.CheckBox checkBox_subdir;
        private System.Windows.Forms.CheckBox checkBox_calc_crc;
        private System.Windows.Forms.CheckBox checkBox_file_conversion_only;
        private System.Windows.Forms.CheckBox checkBox_parentheses_delete;
        private System.Windows.Forms.CheckBox checkBox_brackets_delete;
        private System.Windows.Forms.CheckBox checkBox_zenkaku;
        private System.Windows.Forms.CheckBox checkBox_parentheses_suffix;
        private System.Windows.Forms.CheckBox checkBox_brackets_suffix;
        private System.Windows.Forms.CheckBox checkBox_sortname;
        private System.Windows.Forms.Label label_prefix;
        private System.Windows.Forms.TextBox textBox_prefix;
        private System.Windows.Forms.Label label_suffix;
        private System.Windows.Forms.TextBox textBox_suffix;
        private System.Windows.Forms.Label label_count_note;
        private System.Windows.Forms.Button button_run;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label_result;
        private System.Windows.Forms.TextBox textBox_result;
        private System.Windows.Forms.Label label_detail_result;
        private System.Windows.Forms.TextBox textBox_detail_result;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
    }
}
