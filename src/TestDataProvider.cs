/*
 * Writes test strings of repeating digits into each cell of the Excel selection taken at
 * construction. Generate uses the Width value to choose half-width or full-width digits. Each
 * cell's text is built by cycling through the chosen array. The position lives in instance
 * counters, so each cell continues the sequence where the previous cell stopped, and a later
 * Generate call continues it as well.
 */
using System;
using System.Linq;
using System.Text;
using ExcelDna.Integration;

namespace ExcelPlus
{
    public class TestDataProvider
    {
        public enum Width
        {
            Full,
            Half
        }

        /// <summary>
        /// Taken from the selection when the constructor runs, not when Generate runs.
        /// </summary>
        private readonly IERange<object> _target;
        private readonly int _length;
        private readonly Width _width;
        
        private int _innerHalfCounter;
        private int _innerFullCounter;
        private readonly string _format = string.Empty;
        private string[] _halfArray = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        private string[] _fullArray = new string[] { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

        public TestDataProvider(int length, Width width)
        {
            dynamic app = ExcelDnaUtil.Application;
            this._target = new IERange<object>(app.Selection);
            this._length = length;
            this._width = width;
        }

        public TestDataProvider(int length, Width width, string format)
        {
            dynamic app = ExcelDnaUtil.Application;
            this._target = new IERange<object>(app.Selection);
            this._length = length;
            this._width = width;
            this._format = format;
        }

        public void Generate()
        {
            foreach (dynamic item in this._target)
            {
                switch (this._width)
                {
                    case Width.Half:
                        item.Value = HalfData();
                        break;
                    case Width.Full:
                        item.Value = FullData();
                        break;
                }
            }
        }

        private string HalfData()
        {
            var result = new StringBuilder();

            // With length 4 and Half, three cells get "0123", "4567" and "8901". A length of zero
            // or less writes an empty string.
            for (var i = 0; i < this._length; i++)
            {
                result.Append(this._halfArray[this._innerHalfCounter]);
                this._innerHalfCounter = this._innerHalfCounter != this._halfArray.Length - 1 ? this._innerHalfCounter + 1 : 0;
            }

            return result.ToString();
        }

        private string FullData()
        {
            var result = new StringBuilder();

            for (var i = 0; i < this._length; i++)
            {
                result.Append(this._fullArray[this._innerFullCounter]);
                // Goes back to 0 after the last index, which keeps the counter within 0 to 9. It
                // is separate from the half-width counter.
                this._innerFullCounter = this._innerFullCounter != this._fullArray.Length - 1 ? this._innerFullCounter + 1 : 0;
            }

            return result.ToString();
        }
    }
}
