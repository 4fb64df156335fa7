/*
 * Reads a delimited file into a case-insensitive map from each row's compressed first field to its
 * title and full-width title, rethrowing any failure with the record count reached.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.FileIO;

namespace gamelist {
    class CSVReader {

        /// <summary>
        /// CSVのファイルを読み込む
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> getCSVInfoMap(string csv_path, string delimiter = ","){
            // Keys ignore case, so IDs differing only in case collide and Add throws.
            Dictionary<string, Dictionary<string, string>> okadb = 
                new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

            int linecount = 0;
            TextFieldParser parser = null;
            try{
                parser = new TextFieldParser(csv_path);
                parser.Delimiters = new string[] { delimiter };

                // Comma files need exactly 2 fields per row, other delimiters exactly 3; other
                // rows are skipped.
                int length = delimiter == "," ? 2 : 3;
                while(!parser.EndOfData) {
                    linecount++;
                    var tempmap = new Dictionary<string, string>();

                    string[] fields = parser.ReadFields();

                    if(fields.Length == length) {
                        string id = BusinessLogic.compress(fields[0]);

                        tempmap.Add("title", fields[1]);
                        // Widens narrow characters, e.g. "ABC" becomes "ＡＢＣ".
                        tempmap.Add("title_zenkaku", Microsoft.VisualBasic.Strings.StrConv(fields[1], Microsoft.VisualBasic.VbStrConv.Wide, 0));
                        okadb.Add(id, tempmap);
                    }
                }
            } catch(Exception e) {
                // linecount counts records read, including the failing one.
                throw new Exception(e.Message + "line:" + linecount.ToString());
            } finally {
                // The null check covers a constructor failure, when parser was never assigned.
                parser?.Close();
            }



            return okadb;

        }
    }
}
