/*
 * Static string helpers for building replacement titles. compress removes every whitespace
 * character to form a matching key. SplitSuffixs deletes parenthesised or bracketed groups from a
 * name, or moves them into a suffix. getReplaceTitle joins the prefix, title, moved suffix and
 * user suffix, and puts the counter in place of "{0}".
 */
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace gamelist
{
    public static class BusinessLogic
    {
        /// <summary>
        /// 空白（半角・全角）をすべて取り除く。ファイル名とCSVのIDの照合キーになる。
        /// </summary>
        public static string compress(string name)
        {
            return new string(name.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// ファイル名の「(…)」と「[…]」を削除、またはサフィックスへ移動する
        /// </summary>
        public static void SplitSuffixs(ref string game_name, ref string game_name_suffix, bool isParenthesesDelete, bool isBracketsDelete, bool isParenthesesReplaceSuffix, bool isBracketsReplaceSuffix)
        {
            string suffix = game_name_suffix;
            // Groups do not nest: each match runs to the first closing mark. For example, "Game
            // (Japan) [!]" with parentheses moved and brackets deleted leaves the name "Game"
            // after Trim and adds " (Japan)" to the suffix.
            game_name = Regex.Replace(game_name, @"\([^)]*\)|\[[^\]]*\]", m =>
            {
                bool isParentheses = m.Value[0] == '(';
                bool isDelete = isParentheses ? isParenthesesDelete : isBracketsDelete;
                bool isReplaceSuffix = isParentheses ? isParenthesesReplaceSuffix : isBracketsReplaceSuffix;

                // サフィックスへ移動するものは、出てきた順に半角スペース区切りで追加
                if (isReplaceSuffix)
                {
                    suffix += " " + m.Value;
                }
                // When a group is set to be both deleted and moved, it is still appended to the
                // suffix, because both flags remove it from the name.
                return isDelete || isReplaceSuffix ? "" : m.Value;
            }).Trim();
            game_name_suffix = suffix;
        }

        /// <summary>
        /// 置換後のタイトルを返す。プレフィックスとサフィックスの「{0}」は連番に置き換える。
        /// </summary>
        public static string getReplaceTitle(string title, string prefix, string suffix, string game_name_suffix, int count, bool isCheckZenkaku)
        {
            if (isCheckZenkaku)
            {
                title = Strings.StrConv(title, VbStrConv.Wide, 0);
            }
            // Only the title is widened, never the prefix or suffixes. For example, prefix "{0}.
            // ", count 3, title "Foo" and game_name_suffix " (Japan)" give "3. Foo (Japan)".
            return prefix.Replace("{0}", count.ToString()) + title + game_name_suffix + suffix.Replace("{0}", count.ToString());
        }
    }
}
