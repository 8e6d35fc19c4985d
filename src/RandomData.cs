using System;
using System.Text;

namespace ExcelPlus
{
    /// <summary>
    /// ランダムデータの列ごとの設定と生成
    /// </summary>
    public class RandomData
    {
        public enum DataType
        {
            Number,
            Half,
            Full,
            String,
            Date
        }

        /// <summary>
        /// Shared by all instances: the dialog creates several in the same instant, and instances
        /// seeded in the same tick would repeat each other.
        /// </summary>
        private static readonly Random _random = new Random();
        private const string HalfChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        // ぁ (U+3041) to ん (U+3093): hiragana, two bytes each in Shift_JIS.
        private const char FullFirst = '\u3041';
        private const char FullLast = '\u3093';
        private int _sequence = 0;

        public int Index { get; set; }
        public string Name { get; set; }
        public string ColumnAlphabet { get; set; }
        public int MaxDigits { get; set; }
        public int MinDigits { get; set; }
        public bool hasHeader { get; set; }
        public bool isFixed { get; set; }
        public string Fixed { get; set; }
        public bool isSJIS { get; set; }
        public bool isSequence { get; set; }
        public DataType TargetDataType { get; set; }
        public string DateFormat { get; set; }

        public RandomData()
        {
        }

        public RandomData(string columnAlphabet, string name)
        {
            this.ColumnAlphabet = columnAlphabet;
            this.Name = name;
        }

        /// <summary>
        /// セル1つ分の値を生成する。連番は呼び出しごとに1から増える。
        /// </summary>
        public object GenerateRandomData()
        {
            if (this.isFixed) return this.Fixed;

            // The length is drawn between MinDigits and MaxDigits; a MinDigits above MaxDigits
            // counts as MaxDigits.
            int length = _random.Next(Math.Min(this.MinDigits, this.MaxDigits), this.MaxDigits + 1);
            var sb = new StringBuilder();

            switch (this.TargetDataType)
            {
                case DataType.Number:
                    if (this.isSequence) return ++_sequence;
                    for (int i = 0; i < length; i++)
                    {
                        // The first digit is not 0 when there are more digits after it.
                        sb.Append((char)('0' + _random.Next(i == 0 && length > 1 ? 1 : 0, 10)));
                    }
                    break;

                case DataType.Half:
                    for (int i = 0; i < length; i++) sb.Append(HalfChar());
                    break;

                case DataType.Full:
                    // With isSJIS the length counts Shift_JIS bytes, two for each character.
                    for (int i = 0; i < (this.isSJIS ? length / 2 : length); i++) sb.Append(FullChar());
                    break;

                case DataType.String:
                    // Each character is half- or full-width at random. With isSJIS exactly
                    // length bytes are made, so the last one is half-width when one byte is left.
                    for (int bytes = 0, i = 0; this.isSJIS ? bytes < length : i < length; i++)
                    {
                        bool full = _random.Next(2) == 0 && !(this.isSJIS && length - bytes == 1);
                        sb.Append(full ? FullChar() : HalfChar());
                        bytes += full ? 2 : 1;
                    }
                    break;

                case DataType.Date:
                    var from = new DateTime(1900, 1, 1);
                    var date = from.AddSeconds(Math.Floor(_random.NextDouble() * (new DateTime(2100, 1, 1) - from).TotalSeconds));
                    if (string.IsNullOrEmpty(this.DateFormat)) return date;
                    return date.ToString(this.DateFormat);
            }

            return sb.ToString();
        }

        private static char HalfChar()
        {
            return HalfChars[_random.Next(HalfChars.Length)];
        }

        private static char FullChar()
        {
            return (char)_random.Next(FullFirst, FullLast + 1);
        }
    }
}
