/*
 * Gathers file properties (full path, name, creation and last-write times, byte size) for files
 * chosen in an open dialog. It browses them one at a time and can write them all to a
 * comma-separated text file. Files Lookup replaces the list, while Append adds only paths not
 * already present. Both paths of BtnFiles_Click and BtnMove_Click share _attributeList,
 * _currentNumber and _maxNumber. Each ends by calling ShowAttribute and then SetMoveButtonEnable,
 * which keeps the 1-based position inside the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace ExcelPlus
{
    public partial class FileAttributeDialog : Form
    {
        public FileAttributeDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the entries in the order they were picked. It stays null until the first
        /// selection.
        /// </summary>
        List<Attribute> _attributeList;
        /// <summary>
        /// 1-based position of the shown entry, from 1 to _maxNumber, and 0 before anything is
        /// loaded.
        /// </summary>
        int _currentNumber = 0;
        int _maxNumber = 0;

        private void BtnFiles_Click(object sender, EventArgs e)
        {
            // Both the Files Lookup and Append buttons are wired here, and the control's Name
            // picks the behaviour.
            string btnName = ((Button)sender).Name;
            bool appendFlg = false;

            var ofd = new OpenFileDialog();
            ofd.Multiselect = true;

            Util.OpenFileDialogOK(ofd, ofd2 =>
            {
                // Times are formatted as yyyy/MM/dd HH:mm:ss, and Size is the byte count from
                // FileInfo.Length.
                var fileAttributes = ofd2.FileNames.Select(x => new FileInfo(x))
                                                   .Select(x => new Attribute()
                                                   {
                                                       Path = x.FullName,
                                                       Name = x.Name,
                                                       Createdon = x.CreationTime.ToString("yyyy/MM/dd HH:mm:ss"),
                                                       LastModified = x.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"),
                                                       Size = x.Length.ToString()
                                                   })
                                                   .ToList();

                // An empty selection leaves the existing list and position unchanged.
                if (!fileAttributes.Any()) return;

                switch (btnName)
                {
                    case "BtnFiles":
                        // Files Lookup replaces the whole list, and a fresh list always starts at
                        // its first entry.
                        _attributeList = fileAttributes;
                        _currentNumber = 1;
                        break;

                    case "BtnAppend":
                        if (_attributeList == null) _attributeList = new List<Attribute>();
                        fileAttributes.ForEach(x =>
                        {
                            // Entries are matched by full path. A repeat is reported by name and
                            // skipped, and appendFlg records whether at least one new file
                            // arrived.
                            if (_attributeList.All(y => x.Path != y.Path))
                            {
                                _attributeList.Add(x);
                                appendFlg = true;
                            }
                            else
                            {
                                MessageBox.Show(string.Format("{0}は既に登録されています", x.Name));
                            }
                        });

                        break;
                }
            });

            // Still null means no file has ever been loaded, so there is nothing to show.
            if (_attributeList == null) return;

            _maxNumber = _attributeList.Count;
            switch (btnName)
            {
                case "BtnAppend":
                    // New entries move the view to the last one. For example, with 3 entries at
                    // position 2, appending 2 new files gives _maxNumber 5 and shows "5/5". If
                    // nothing new was added, the position stays where it was.
                    if (appendFlg) _currentNumber = _maxNumber;
                        break;
            }

            ShowAttribute(_currentNumber);
            SetMoveButtonEnable();
        }

        private void BtnMove_Click(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "BtnPrev":
                    _currentNumber--;
                    break;

                case "BtnNext":
                    _currentNumber++;
                    break;
            }

            // There is no range check here. The position stays valid only because
            // SetMoveButtonEnable disables the arrow at each end.
            ShowAttribute(_currentNumber);
            SetMoveButtonEnable();

        }

        private void BtnOutput_Click(object sender, EventArgs e)
        {
            if (_attributeList == null || !_attributeList.Any()) return;

            var sfd = new SaveFileDialog();
            sfd.Filter = "テキストファイル(*.txt)|*.txt|CSVファイル(*.csv)|*.csv";
            Util.OpenSaveDialogOK(sfd, sfd2 =>
            {
                // The file is written in code page 932 (Shift_JIS), with the header line first and
                // then one line per entry in list order.
                using (var sw = new StreamWriter(sfd2.OpenFile(), Encoding.GetEncoding(932)))
                {
                    sw.WriteLine(Attribute.GetHeader());
                    _attributeList.ForEach(x => sw.WriteLine(x.Out()));
                }

                MessageBox.Show("完了しました");
            });
        }


        private void ShowAttribute(int number)
        {
            // number is 1-based, so entry 1 is index 0.
            var att = _attributeList[number - 1];

            TxbPath.Text = att.Path;
            TxbName.Text = att.Name;
            TxbCreated.Text = att.Createdon;
            TxbModified.Text = att.LastModified;
            TxbSize.Text = att.Size;

            LblCount.Text = string.Format("{0}/{1}", number, _maxNumber);
        }

        private void SetMoveButtonEnable()
        {
            // With a single entry both arrows are disabled, because the position is both first and
            // last.
            BtnPrev.Enabled = _currentNumber != 1;
            BtnNext.Enabled = _currentNumber != _maxNumber;
        }

        /// <summary>
        /// One row per file, with every value already formatted as a string for both display and
        /// output.
        /// </summary>
        private class Attribute
        {
            public string Path { get; set; }
            public string Name { get; set; }
            public string Createdon { get; set; }
            public string LastModified { get; set; }
            public string Size { get; set; }

            /// <summary>
            /// Fields are joined by commas in the same order as GetHeader; a path or name that holds
            /// a comma is quoted.
            /// </summary>
            public string Out()
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(Path.Contains(",") ? "\"" + Path + "\"" : Path);
                sb.Append(',');
                sb.Append(Name.Contains(",") ? "\"" + Name + "\"" : Name);
                sb.Append(',');
                sb.Append(Createdon);
                sb.Append(',');
                sb.Append(LastModified);
                sb.Append(',');
                sb.Append(Size);

                return sb.ToString();
            }

            /// <summary>
            /// The column order must stay in step with Out.
            /// </summary>
            public static string GetHeader()
            {
                return "Path,Name,Createdon,LastModified,Size";
            }
        }
    }
}
