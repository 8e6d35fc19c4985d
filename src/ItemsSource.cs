/*
 * Filters one static string collection, shared by all instances, by a case-insensitive substring.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ExcelPlus
{
    public class ItemsSource
    {
        #region ItemsSource
        public static ObservableCollection<string> ITEMS { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Null or empty text returns the whole collection. Any other text gives a lazy filter in
        /// which "ex" matches "Excel".
        /// </summary>
        public IEnumerable<string> GetItems(string text)
        {

            if (string.IsNullOrEmpty(text))
                return ITEMS;
            else
                return ITEMS.Where(x => x.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }
        #endregion
    }
}
