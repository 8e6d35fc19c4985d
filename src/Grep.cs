/*
 * Finds and replaces regex matches in the displayed text of cells on the active Excel sheet,
 * reached through ExcelDnaUtil.Application. The constructor captures the application, sheet,
 * selection and used range once. Every scan then covers the selection when Util.isSelect reports
 * one, and the used range otherwise. Search yields a CellProperty snapshot per matching cell.
 * Replace handles one match per call, while ReplaceAll handles every match. Both can ask for a
 * Yes/No answer per cell. declinedAddresses carries state between Replace calls so that declined
 * cells are passed over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExcelDna.Integration;

namespace ExcelPlus
{
    public class Grep
    {
        /// <summary>
        /// Read only by RegexCompile, so a change applies from the next search or replace onward.
        /// </summary>
        public bool isCaseIgnore
        {
            private get;
            set;
        }
        /// <summary>
        /// When true, each write waits on a modal Yes/No prompt that appears after the cell has
        /// been selected.
        /// </summary>
        public bool isCheckBeforeReplace
        {
            private get;
            set;
        }
        /// <summary>
        /// Addresses of the cells whose replacement was declined; Replace passes over them.
        /// </summary>
        public HashSet<string> declinedAddresses
        {
            private get;
            set;
        } = new HashSet<string>();

        private dynamic _excel;
        private dynamic _activeSheet;
        private dynamic _selection;
        private dynamic _usedRange;
        private bool _isSelectionActive = true;

        /// <summary>
        /// All targets are fixed here, so a later change of the user's selection is not seen by
        /// this instance.
        /// </summary>
        public Grep()
        {
            _excel = ExcelDnaUtil.Application;
            _activeSheet = _excel.ActiveSheet;
            _selection = _excel.Selection;
            _usedRange = _activeSheet.UsedRange;
            _isSelectionActive = Util.isSelect(_selection);
        }

        /// <summary>
        /// Returns null for an empty or unparsable pattern, and otherwise a list that may be empty.
        /// Cells with empty Text are skipped, so a pattern such as "^$" never matches. Matching
        /// uses Text, the displayed form, not the stored value.
        /// </summary>
        public List<CellProperty> Search(string searchExpr)
        {
            var searchRegex = RegexCompile(searchExpr);
            if (searchRegex == null) return null;

            return (from dynamic x in new IERange<dynamic>(GetTargetRange())
                    where !string.IsNullOrEmpty(x.Text) && searchRegex.IsMatch(x.Text)
                    select new CellProperty
                      {
                          Row = x.Row,
                          Column = x.Column,
                          Text = x.Text,
                          Address = x.Address
                      }).ToList();
        }

        /// <summary>
        /// Rewrites only the first remaining match and returns the others. With matches at A1 and
        /// B2, A1 is rewritten: if its new text still matches, [A1, B2] comes back, and otherwise
        /// [B2]. Returns an empty list when nothing was found, and null when nothing is left after
        /// the step.
        /// </summary>
        public List<CellProperty> Replace(string searchExpr, string replace)
        {
            var searchRegex = RegexCompile(searchExpr);
            if (searchRegex == null) return null;

            var list = Search(searchExpr);
            list.RemoveAll(x => declinedAddresses.Contains(x.Address));
            if (!list.Any()) return list;

            var result = CellReplace(list.First(), searchRegex, replace);
            list.RemoveAt(0);
            // After a "No", cp.Text is unchanged and still matches, so the declined cell is
            // reinserted here. The next call's fresh Search drops it through declinedAddresses.
            if(searchRegex.IsMatch(result.Text))
                list.Insert(0, result);

            return list.Any() ? list : null;
        }

        private CellProperty CellReplace(CellProperty cp, Regex searchRegex, string replaceText)
        {
            var text = searchRegex.Replace(cp.Text, replaceText);

            var target = _activeSheet.Range(cp.Address);
            target.Select();

            // A "No" answer leaves the cell and cp.Text unchanged and records the cell, so the
            // next Replace moves on to a later match.
            if(isCheckBeforeReplace)
            {
                if (MessageBox.Show("置換しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    target.Value = text;
                    cp.Text = text;
                }
                else
                {
                    declinedAddresses.Add(cp.Address);
                }
                return cp;
            }

            target.Value = text;
            cp.Text = text;

            return cp;
        }

        /// <summary>
        /// Uses the caller-supplied text rather than reading the cell, and returns true only when
        /// the cell was written.
        /// </summary>
        public bool Replace(string searchExpr, string text, string replace, string address)
        {
            if (String.IsNullOrEmpty(searchExpr)) return false;

            var searchRegex = RegexCompile(searchExpr);
            if (searchRegex == null) return false;

            var searchText = searchRegex.Replace(text, replace);
            var cell = _activeSheet.Range(address);
            cell.Select();

            if (isCheckBeforeReplace)
            {
                if (MessageBox.Show("置換しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    cell.Value = searchText;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            cell.Value = searchText;
            return true;
        }

        /// <summary>
        /// Works from one Search snapshot, replacing in each cell's captured text. It neither reads
        /// nor updates declinedAddresses. A "No" skips only that cell. Returns false for an empty
        /// or invalid pattern, or when there are no matches.
        /// </summary>
        public bool ReplaceAll(string searchExpr, string replace)
        {
            if (String.IsNullOrEmpty(searchExpr)) return false;

            var searchRegex = RegexCompile(searchExpr);
            if (searchRegex == null) return false;

            var list = Search(searchExpr);
            if (list.Count == 0) return false;

            list.ForEach(cp =>
                              {
                                  var text = searchRegex.Replace(cp.Text, replace);
                                  var target = _activeSheet.Range(cp.Address);
                                  target.Select();

                                  if (isCheckBeforeReplace)
                                  {

                                      if (MessageBox.Show("置換しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                      {
                                          target.Value = text;
                                      }
                                      return;
                                     
                                  }
                                  target.Value = text;

                              });

            return true;
        }

        /// <summary>
        /// A bad pattern raises ArgumentException, which is reported in a message box and turned
        /// into null. Every caller treats that null as nothing to do.
        /// </summary>
        private Regex RegexCompile(string text)
        {
            if (String.IsNullOrEmpty(text)) return null;
            try
            {
                return isCaseIgnore 
                    ? new Regex(text, RegexOptions.IgnoreCase | RegexOptions.Compiled) 
                    : new Regex(text, RegexOptions.Compiled);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("正規表現の解析に失敗しました。");
                return null;
            }
        }

        private dynamic GetTargetRange()
        {
            if (_isSelectionActive)
            {
                return _selection;
            }
            return _usedRange;
        }

        /// <summary>
        /// Snapshot of one matching cell. Text is updated only by CellReplace after a write.
        /// </summary>
        public class CellProperty
        {
            public int Row { get; set; }
            public int Column { get; set; }
            public string Text { get; set; }
            public string Address { get; set; }
        }
    }
}
