/*
 * Parses an A1-style cell or range address once, in the constructor, into column letters, row
 * digits and corner cells, and builds other address strings from those parts. The constructor
 * strips "$", picks the single-cell or range pattern by whether a colon is present, and reads the
 * regex groups through GetAddressParam. The enumerators turn the parts into ranges of the running
 * Excel application: rows advance as integers, and columns advance by NextRow's letter arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDna.Integration;

namespace ExcelPlus
{
    public class AddressManager
    {
        public string FirstColumn { get; private set; }
        public string FirstRow { get; private set; }
        public string FirstCell { get; private set; }
        public string LastColumn { get; private set; }
        public string LastRow { get; private set; }
        public string LastCell { get; private set; }
        public bool isCell { get; private set; }
        public string RawAddress { get; private set; }
        public string Address { get; private set; }
        public string HeaderAddress { get; private set; }
        /// <summary>
        /// Groups 1 to 4 are first letters, first digits, last letters and last digits. Only
        /// capital letters match, so "b3:d7" makes the constructor throw InvalidOperationException.
        /// </summary>
        private Regex _addressRegex = new Regex(@"([A-Z]+)(\d+):([A-Z]+)(\d+)", RegexOptions.Compiled);
        private Regex _cellRegex = new Regex(@"([A-Z]+)(\d+)", RegexOptions.Compiled);

        /// <summary>
        /// For "B3:D7": FirstColumn "B", FirstRow "3", LastColumn "D", LastRow "7", FirstCell "B3",
        /// LastCell "D7", HeaderAddress "B3:D3". The "Column" properties hold the letters and the
        /// "Row" properties hold the digits.
        /// </summary>
        public AddressManager(string address)
        {
            // Address
            this.RawAddress = address;
            // Removing "$" lets "$B$3:$D$7" parse like "B3:D7", while RawAddress keeps the
            // original text.
            this.Address = address.Replace("$", "");
            this.isCell = !address.Contains(':');
            
            // Parameter
            this.FirstColumn = GetAddressParam(1);
            this.FirstRow = GetAddressParam(2);
            this.FirstCell = this.FirstColumn + this.FirstRow;

            if (!this.isCell)
            {
                this.LastColumn = GetAddressParam(3);
                this.LastRow = GetAddressParam(4);
                this.LastCell = this.LastColumn + this.LastRow;

                // 列見出し
                this.HeaderAddress = FirstCell + ":" + LastColumn + FirstRow;
            }
            else
            {
                // A single cell is handled as a one-cell range, so TargetRow, TargetColumn and
                // both enumerators still work. For "C4", the first and last properties are all
                // "C", "4" or "C4".
                this.LastColumn = this.FirstColumn;
                this.LastRow = this.FirstRow;
                this.LastCell = this.FirstCell;

                // 列見出し
                this.HeaderAddress = FirstCell;
            }
        }

        /// <summary>
        /// Returns the first run of capital letters, so "B3" gives "B". Input without one, such as
        /// "12", is returned unchanged.
        /// </summary>
        [ExcelFunction(IsHidden = true)]
        public static string GetRow(string cellAddress)
        {
            return GetCellAddress(new Regex(@"([A-Z]+)", RegexOptions.Compiled), cellAddress, 1);
        }

        /// <summary>
        /// Returns the first run of digits, so "B3" gives "3". Input without digits is returned
        /// unchanged.
        /// </summary>
        [ExcelFunction(IsHidden = true)]
        public static string GetColumn(string cellAddress)
        {
            return GetCellAddress(new Regex(@"(\d+)", RegexOptions.Compiled), cellAddress, 1);
        }

        /// <summary>正規表現に一致する文字列を返す</summary>
        private static string GetCellAddress(Regex regex, string cellAddress, int groupIndex)
        {
            if (!regex.IsMatch(cellAddress))
                return cellAddress;
            else
            {
                Match result = regex.Match(cellAddress);
                return result.Groups[groupIndex].Value;
            }
        }

        /// <summary>
        /// ターゲットの行アドレスを返す
        /// </summary>
        public string TargetRow(string row)
        {
            // For "B3:D7" and row "5", this gives "B5:D5": the row limited to the stored columns.
            return this.FirstColumn + row + ":" + this.LastColumn + row;
        }

        /// <summary>
        /// ターゲットの行アドレスを返す
        /// </summary>
        public string TargetRow(int row)
        {
            return this.TargetRow(row.ToString());
        }

        /// <summary>
        /// ターゲットの列アドレスを返す
        /// </summary>
        public string TargetColumn(string column)
        {
            // For "B3:D7" and column "C", this gives "C3:C7".
            return column + this.FirstRow + ":" + column + this.LastRow;
        }

        /// <summary>
        /// 最初の行アドレスをInt型で取得する
        /// </summary>
        public int GetFirstRowInt()
        {
            // FirstRow holds the digit group, so this parses. A non-numeric value throws
            // FormatException.
            return int.Parse(this.FirstRow);
        }

        /// <summary>
        /// 最後の行アドレスをInt型で取得する
        /// </summary>
        public int GetLastRowInt()
        {
            // For a single cell, LastRow equals FirstRow, so both Int getters return the same
            // number.
            return int.Parse(this.LastRow);
        }

        private string GetAddressParam(int groupIndex)
        {
            // The cell pattern has only two groups. Indexes 3 and 4 are requested only when the
            // address contains a colon, as in the constructor.
            Regex regex = this.isCell ? this._cellRegex : this._addressRegex;
            if (regex.IsMatch(this.Address))
            {
                var match = regex.Match(this.Address, 0);
                try
                {
                    return match.Groups[groupIndex].Value;
                }
                catch (IndexOutOfRangeException ex)
                {
                    throw new ArgumentException("GroupIndexに誤りがあります。", ex);
                }
            }
            else
            {
                // 想定してるパターンじゃなかった時はここが火を噴く
                throw new InvalidOperationException("コンストラクタで指定されたアドレスの形式に誤りがあります。");
            }
        }

        /// <summary>行を回す</summary>
        public IEnumerable<dynamic> GetRowEnumerable()
        {
            // app and i share one dynamic declaration, so TargetRow is bound at run time to the
            // int overload. Ranges are produced lazily: "B3:D7" yields B3:D3 through B7:D7, five
            // rows.
            for (dynamic app = ExcelDnaUtil.Application, i = this.GetFirstRowInt(); i <= this.GetLastRowInt(); i++)
                yield return app.Range[TargetRow(i)];
        }

        /// <summary>列を回す</summary>
        public IEnumerable<dynamic> GetColumnEnumerable()
        {
            dynamic app = ExcelDnaUtil.Application;
            // The letter is advanced with NextRow. The check after the yield makes LastColumn
            // itself part of the output.
            for (string i = this.FirstColumn; ; i = NextRow(i))
            {
                // For "B3:D7", this yields B3:B7, C3:C7 and D3:D7.
                yield return app.Range[i + this.FirstRow + ":" + i + this.LastRow];
                if (i == this.LastColumn) break;
            }
        }

        /// <summary>次の行情報を返す</summary>
        public static string NextRow(string row)
        {
            // Only the last character is examined. The prefix is kept in f and is incremented
            // recursively when a carry is needed.
            Match m = new Regex(@"(\w)$").Match(row);
            if (!m.Success) throw new ArgumentException("引数には列情報（アルファベット）を指定してください。");

            string c = m.Groups[1].Value;
            string f = row.Length > 1 ? row.Substring(0, row.Length - 1) : string.Empty;
            // "C" gives "D". "AZ" gives NextRow("A") + "A" = "BA". "ZZ" gives "AA" + "A" = "AAA".
            // A trailing digit or lowercase letter matches \w, but NextAlphabet then throws
            // ArgumentException.
            switch (c)
            {
                case "Z":
                    return f.Length > 0 ? NextRow(f) + "A" : "AA";
                default:
                    return f + NextAlphabet(c);
            }
        }

        /// <summary>
        /// Maps one capital letter to the next one and wraps "Z" to "A". NextRow handles "Z" itself
        /// and always passes exactly one character, so the empty branch is not reached from there.
        /// </summary>
        private static string NextAlphabet(string alphabet)
        {
            switch (alphabet)
            {
                case @"A": return "B";
                case @"B": return "C";
                case @"C": return "D";
                case @"D": return "E";
                case @"E": return "F";
                case @"F": return "G";
                case @"G": return "H";
                case @"H": return "I";
                case @"I": return "J";
                case @"J": return "K";
                case @"K": return "L";
                case @"L": return "M";
                case @"M": return "N";
                case @"N": return "O";
                case @"O": return "P";
                case @"P": return "Q";
                case @"Q": return "R";
                case @"R": return "S";
                case @"S": return "T";
                case @"T": return "U";
                case @"U": return "V";
                case @"V": return "W";
                case @"W": return "X";
                case @"X": return "Y";
                case @"Y": return "Z";
                case @"Z": return "A";
                default:
                    if (string.IsNullOrEmpty(alphabet)) return string.Empty;
                    throw new ArgumentException("次のアルファベットを特定できませんでした。");
            }
        }
    }
}
