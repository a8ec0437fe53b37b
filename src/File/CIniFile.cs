/*
 * Reads and writes an INI file of "[section]" headers and "key=value" lines.
 */
using System.Collections.Generic;
using System.IO;

namespace SDManager2.File
{
    /// <summary>
    /// INIファイルクラス
    /// </summary>
    public class CIniFile
    {
        /// <summary>
        /// ファイルのパス
        /// </summary>
        private string DstrFilePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DstrInFilePath">ファイルのパス</param>
        public CIniFile(string DstrInFilePath)
        {
            // Only the path is kept. Every call reads the file again, so changes made between
            // calls are seen.
            DstrFilePath = DstrInFilePath;
        }

        /// <summary>
        /// 文字列がファイル内にあるか
        /// </summary>
        /// <param name="DstrText">検索文字列</param>
        /// <returns>あれば true</returns>
        public bool Exist(string DstrText)
        {
            // This is a plain substring test over the whole text, so it also matches inside
            // section names, keys and values. ReadAllText throws if the file does not exist.
            return System.IO.File.ReadAllText(DstrFilePath).Contains(DstrText);
        }

        /// <summary>
        /// 値を取得する
        /// </summary>
        /// <param name="DstrSection">セクション</param>
        /// <param name="DstrKey">キー</param>
        /// <returns>値 (ないときは null)</returns>
        public string GetValue(string DstrSection, string DstrKey)
        {
            string[] DstrLines = System.IO.File.ReadAllLines(DstrFilePath);
            int DiIndex = FindKey(DstrLines, DstrSection, DstrKey);
            // The value is everything after the first '=', trimmed. "Port = COM3" gives "COM3" and
            // "a=b=c" gives "b=c". A result of -1 from FindKey gives null.
            return DiIndex < 0 ? null : DstrLines[DiIndex].Substring(DstrLines[DiIndex].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 値を設定する (セクションやキーがなければ追加する)
        /// </summary>
        /// <param name="DstrSection">セクション</param>
        /// <param name="DstrKey">キー</param>
        /// <param name="DstrValue">値</param>
        public void SetValue(string DstrSection, string DstrKey, string DstrValue)
        {
            // A missing file counts as empty, so the first call creates it with one section and
            // one key.
            List<string> DlstLines = new List<string>(System.IO.File.Exists(DstrFilePath) ? System.IO.File.ReadAllLines(DstrFilePath) : new string[0]);
            int DiIndex = FindKey(DlstLines.ToArray(), DstrSection, DstrKey);
            if (DiIndex >= 0)
            {
                // A found key keeps its position, but its line is rewritten as key=value with no
                // spaces.
                DlstLines[DiIndex] = DstrKey + "=" + DstrValue;
            }
            else
            {
                // The header is matched after trimming, exactly and case-sensitively, as FindKey
                // matches it.
                int DiSection = DlstLines.FindIndex(l => l.Trim() == "[" + DstrSection + "]");
                if (DiSection < 0)
                {
                    DlstLines.Add("[" + DstrSection + "]");
                    DiSection = DlstLines.Count - 1;
                }
                // A new key goes directly under its header, so the most recently added key comes
                // first in its section. A header at index 3 puts the key at index 4.
                DlstLines.Insert(DiSection + 1, DstrKey + "=" + DstrValue);
            }
            System.IO.File.WriteAllLines(DstrFilePath, DlstLines);
        }

        /// <summary>
        /// セクション内のキーの行番号を探す
        /// </summary>
        /// <returns>行番号 (ないときは -1)</returns>
        private static int FindKey(string[] DstrLines, string DstrSection, string DstrKey)
        {
            // Lines before the first header belong to no section and are never matched.
            bool DbInSection = false;
            for (int i = 0; i < DstrLines.Length; i++)
            {
                string DstrLine = DstrLines[i].Trim();
                if (DstrLine.StartsWith("["))
                {
                    // Any line starting with '[' ends the current section, so a key is searched
                    // for only up to the next header.
                    DbInSection = DstrLine == "[" + DstrSection + "]";
                }
                else if (DbInSection && DstrLine.Contains("=") && DstrLine.Substring(0, DstrLine.IndexOf('=')).Trim() == DstrKey)
                {
                    // The first match wins, so a repeated key later in the section is never
                    // reached.
                    return i;
                }
            }
            return -1;
        }
    }
}
