/*
 * Configures random test data per column of a picked Excel range, writes that data into the active
 * sheet, and saves or loads the settings as XML. Picking a range builds one list entry and one
 * RandomData record for each cell of the range's header address. A single editor panel shows the
 * record of the selected entry; switching entries first writes the panel into the previous record,
 * then clears the panel and loads the new one. Two one-shot flags let code change the header box
 * or the selection without those handlers saving into or rebuilding the records. Running and
 * saving commit the panel through SetData first, so panel edits reach the records before they are
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ExcelDna.Integration;
using System.Xml.Linq;

namespace ExcelPlus
{
    public partial class RandomDataDialog : Form
    {
        /// <summary>
        /// List entry for one column: the list box shows Name (DisplayMember is set to "Name"),
        /// while ColumnAlphabet keeps the column value taken from the cell address.
        /// </summary>
        public class ListItem
        {
            public string ColumnAlphabet { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// Position whose settings the panel currently shows; it is -1 until the first selection,
        /// and a switch made then saves the panel into entry 0.
        /// </summary>
        private int _beforeIndex = -1;
        /// <summary>
        /// Records keyed by list position: SetLstColumns numbers them 0..n-1 in list order, and
        /// FileLoad uses the saved Index that FileSave wrote from these same keys.
        /// </summary>
        private Dictionary<int, RandomData> dicData = new Dictionary<int, RandomData>();
        /// <summary>
        /// One-shot: when true, the next SelectedIndexChanged only records the new index in
        /// _beforeIndex and resets the flag, skipping both save and load, so a cleared panel is not
        /// written into freshly built records.
        /// </summary>
        private bool _notUpdateFlg = false;
        /// <summary>
        /// One-shot: when true, the next CheckedChanged of the header box is swallowed instead of
        /// rebuilding the list.
        /// </summary>
        private bool _notHeaderUpdateFlg = false;
        /// <summary>
        /// Settings captured by Ctrl+C and applied by Ctrl+V; null until the first copy.
        /// </summary>
        private RandomData _copyData;

        public RandomDataDialog()
        {
            InitializeComponent();
        }

        private void BtnAddressLookup_Click(object sender, EventArgs e)
        {
            // Type 8 makes Excel's input box return a cell reference picked on the sheet.
            dynamic range = ExcelDnaUtil.Application.InputBox(Prompt: "セルを選択してください。", Type: 8);
            if (Util.InputRangeEval(range))
            {
                TxbAddress.Text = range.Address;
                // Rebuilding discards all per-column settings; the flag then makes the selection
                // of entry 0 skip saving the panel and marks 0 as the current entry.
                SetLstColumns(ChkHeader.Checked);
                _notUpdateFlg = true;
                LstColumns.SelectedIndex = 0;
            }

            // Brings focus back to the dialog after Excel's input box.
            this.Focus();
        }

        private void ChkHeader_CheckedChanged(object sender, EventArgs e)
        {
            // With no entries there is nothing to rebuild, so toggling the box before a range is
            // picked changes only the box.
            if (LstColumns.Items.Count == 0) return;

            // FileLoad sets the flag when it changes the box itself, so loaded settings are not
            // replaced by records rebuilt from the sheet.
            if (_notHeaderUpdateFlg)
            {
                _notHeaderUpdateFlg = false;
                return;
            }

            // Rebuilding renames every entry (header text or column) and resets all per-column
            // settings to new records.
            SetLstColumns(ChkHeader.Checked);
            _notUpdateFlg = true;
            LstColumns.SelectedIndex = 0;
        }

        private void LstColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_notUpdateFlg)
            {
                _notUpdateFlg = false;
                _beforeIndex = LstColumns.SelectedIndex;
                return;
            }

            int index = LstColumns.SelectedIndex;
            // Nothing is selected, so there is nothing to save or load.
            if (index == -1) return;

            // Example: moving from entry 2 to entry 5 stores the panel into record 2, clears the
            // panel, then shows record 5.
            if (_beforeIndex == -1)
            {
                SetData(0);
            }
            else
            {
                SetData(_beforeIndex);
            }

            // The panel is cleared first because GetData checks only one radio button and sets the
            // date format only for the Date type.
            ClearData();

            RandomData data;
            if (dicData.TryGetValue(index, out data)) GetData(data);

            _beforeIndex = index;
        }

        private void BtnRun_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TxbAddress.Text))
            {
                Util.ErrMessage("セルのアドレスを入力してください。");
                return;
            }

            if (LstColumns.Items.Count == 0)
            {
                Util.ErrMessage("データがありません。");
                return;
            }

            // Commits the panel into the selected record, so edits made since the last switch are
            // included.
            SetData(LstColumns.SelectedIndex);

            AddressManager am = new AddressManager(TxbAddress.Text);

            int start = am.GetFirstRowInt();
            int end = am.GetLastRowInt();

            // Example: for A1:C10 with the header box checked, rows 2 to 10 are filled, nine cells
            // per record.
            if (ChkHeader.Checked) start++;

            foreach (var data in dicData.Values)
            {
                //セル範囲へ１つずつデータを生成する
                for (int i = start; i <= end; i++)
                {
                    // The target cell is the record's ColumnAlphabet plus the row number on the
                    // active sheet, and each cell gets its own GenerateRandomData value.
                    ExcelDnaUtil.Application.ActiveSheet.Range[data.ColumnAlphabet + i.ToString()].Value = data.GenerateRandomData();
                }
            }
        }

        private void MenuSave_Click(object sender, EventArgs e)
        {
            FileSave();
        }

        private void MenuLoad_Click(object sender, EventArgs e)
        {
            FileLoad();
        }

        private void SetLstColumns(bool hasHeader)
        {
            string addr = TxbAddress.Text;
            if (string.IsNullOrEmpty(addr)) return;

            AddressManager am = new AddressManager(addr);

            // Only the cells at the header address become entries, one per cell.
            var r = ExcelDnaUtil.Application.Range[am.HeaderAddress];

            try
            {
                LstColumns.BeginUpdate();
                LstColumns.Items.Clear();
                ClearData();

                dicData.Clear();
                // Starting at -1 makes ++index number the records 0, 1, 2… in the same order as
                // the list items.
                int index = -1;

                IERange<dynamic> range = new IERange<dynamic>(r);
                foreach (var s in range.Select(x =>
                                        {
                                            dynamic column = AddressManager.GetRow(x.Address);
                                            // Header text names the entry only when the header box
                                            // is checked and the cell is not blank; otherwise the
                                            // column value is shown.
                                            dynamic name = hasHeader && !string.IsNullOrEmpty(x.Text) ? x.Text : column;
                                            return new ListItem
                                            {
                                                ColumnAlphabet = column,
                                                Name = name
                                            };
                                        }))
                {
                    LstColumns.Items.Add(s);
                    dicData.Add(++index, new RandomData(s.ColumnAlphabet, s.Name));
                }

                LstColumns.DisplayMember = "Name";
            }
            catch (Exception ex)
            {
                // On failure the error text is shown and the list emptied, while records added
                // before the failure stay in dicData.
                MessageBox.Show(ex.Message);
                LstColumns.Items.Clear();
            }
            finally
            {
                LstColumns.EndUpdate();
            }
        }

        //項目をクリアする
        private void ClearData()
        {
            TxbMaxDigits.Text = "0";
            TxbMinDigits.Text = "0";
            ChkSequence.Checked = false;
            ChkFixed.Checked = false;
            ChkSJIS.Checked = false;
            TxbFixed.Text = string.Empty;
            // All radio buttons end unchecked, so SetData on a cleared panel keeps the record's
            // stored type and CurrentDataType falls back to Number.
            RdbNumber.Checked = false;
            RdbHalfString.Checked = false;
            RdbFullString.Checked = false;
            RdbString.Checked = false;
            RdbDate.Checked = false;
            TxbDateFormat.Text = string.Empty;
        }

        //項目へ値を設定する
        private void GetData(RandomData data)
        {
            TxbMaxDigits.Text = data.MaxDigits.ToString();
            TxbMinDigits.Text = data.MinDigits.ToString();
            ChkFixed.Checked = data.isFixed;
            ChkSJIS.Checked = data.isSJIS;
            TxbFixed.Text = data.Fixed;
            ChkSequence.Checked = data.isSequence;

            // Only the matching button is checked here; unchecking the rest relies on a prior
            // ClearData.
            switch (data.TargetDataType)
            {
                case RandomData.DataType.Number:
                    RdbNumber.Checked = true;
                    break;
                case RandomData.DataType.Half:
                    RdbHalfString.Checked = true;
                    break;
                case RandomData.DataType.Full:
                    RdbFullString.Checked = true;
                    break;
                case RandomData.DataType.String:
                    RdbString.Checked = true;
                    break;
                case RandomData.DataType.Date:
                    RdbDate.Checked = true;
                    TxbDateFormat.Text = data.DateFormat;
                    break;
            }
        }

        //項目の情報を格納する
        private void SetData(int index)
        {
            RandomData dat = dicData[index];

            int cnt = 0;
            // Text that doesn't parse, such as an empty box, leaves the stored value as it was: a
            // MaxDigits of 5 stays 5 if the box is blank.
            if (int.TryParse(TxbMaxDigits.Text, out cnt)) dat.MaxDigits = cnt;
            if (int.TryParse(TxbMinDigits.Text, out cnt)) dat.MinDigits = cnt;
            dat.hasHeader = ChkHeader.Checked;
            dat.isFixed = ChkFixed.Checked;
            dat.isSJIS = ChkSJIS.Checked;
            dat.Fixed = TxbFixed.Text;
            dat.isSequence = ChkSequence.Checked;
            // With no button checked the stored type is left unchanged, and DateFormat is stored
            // only for Date, so a format typed under another type is not kept.
            if (RdbNumber.Checked)
            {
                dat.TargetDataType = RandomData.DataType.Number;
            }
            else if (RdbHalfString.Checked)
            {
                dat.TargetDataType = RandomData.DataType.Half;
            }
            else if (RdbFullString.Checked)
            {
                dat.TargetDataType = RandomData.DataType.Full;
            }
            else if (RdbString.Checked)
            {
                dat.TargetDataType = RandomData.DataType.String;
            }
            else if (RdbDate.Checked)
            {
                dat.TargetDataType = RandomData.DataType.Date;
                dat.DateFormat = TxbDateFormat.Text;
            }

            dicData[index] = dat;
        }

        /// <summary>
        /// Shared by both digit boxes; empty text passes here, and SetData then keeps the old
        /// value.
        /// </summary>
        private void TxbDigits_Leave(object sender, EventArgs e)
        {
            TextBox txb = (TextBox)sender;

            if (string.IsNullOrEmpty(txb.Text)) return;

            int num;
            if (int.TryParse(txb.Text, out num))
            {
                if (num < 0)
                {
                    Util.ErrMessage("マイナスを設定することは出来ません。");
                    txb.Focus();
                }
            }
            else
            {

                // Full-width digits are mapped to ASCII and the box is rewritten, so "１２" becomes
                // "12"; any other character still fails and focus stays in the box.
                string input = txb.Text;

                if (input.Contains("０")) input = input.Replace('０', '0');
                if (input.Contains("１")) input = input.Replace('１', '1');
                if (input.Contains("２")) input = input.Replace('２', '2');
                if (input.Contains("３")) input = input.Replace('３', '3');
                if (input.Contains("４")) input = input.Replace('４', '4');
                if (input.Contains("５")) input = input.Replace('５', '5');
                if (input.Contains("６")) input = input.Replace('６', '6');
                if (input.Contains("７")) input = input.Replace('７', '7');
                if (input.Contains("８")) input = input.Replace('８', '8');
                if (input.Contains("９")) input = input.Replace('９', '9');

                if (int.TryParse(input, out num))
                {
                    txb.Text = input;
                }
                else
                {
                    Util.ErrMessage("数値を入力してください。");
                    txb.Focus();
                }
            }
        }

        private void TxbDateFormat_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TxbDateFormat.Text))
            {
                return;
            }

            try
            {
                // Formats the current time as a trial; only a FormatException counts as a bad
                // pattern, and the message neither refocuses nor clears the box.
                DateTime.Now.ToString(TxbDateFormat.Text);
            }
            catch (FormatException)
            {
                Util.ErrMessage("日付の書式設定に誤りがあります。");
            }
        }

        private void FileSave()
        {
            if (string.IsNullOrEmpty(TxbAddress.Text))
            {
                Util.ErrMessage("セルのアドレスを入力してください。");
                return;
            }

            if (LstColumns.Items.Count == 0)
            {
                Util.ErrMessage("保存するアイテムが存在しません。");
                return;
            }

            // Commits the panel so the selected entry's latest edits are saved.
            if (LstColumns.SelectedIndex >= 0) SetData(LstColumns.SelectedIndex);

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "RandomTestSettings.xml";
            saveFileDialog.Filter = "XMLファイル(*.xml)|*.xml";
            saveFileDialog.Title = "名前を付けて保存";

            Util.OpenSaveDialogOK(saveFileDialog, (sfd) =>
            {
                // The root holds the address and header flag as attributes, and each record
                // becomes a child element whose child names must match what FileLoad reads.
                XElement root = new XElement("Settings",
                                    new XAttribute("Address", TxbAddress.Text),
                                    new XAttribute("HasHeader", ChkHeader.Checked));

                foreach (var item in dicData)
                {
                    RandomData data = item.Value;

                    var xele = new XElement("RandamData",
                                    new XElement("Index", item.Key),
                                    new XElement("Name", data.Name),
                                    new XElement("ColumnAlphabet", data.ColumnAlphabet),
                                    new XElement("MaxDigits", data.MaxDigits),
                                    new XElement("MinDigits", data.MinDigits));

                    xele.Add(new XElement("TargetDataType", data.TargetDataType));
                    // DateFormat and Fixed are written only when in use; FileLoad reads either as
                    // an empty string when absent.
                    if (data.TargetDataType == RandomData.DataType.Date) xele.Add(new XElement("DateFormat", data.DateFormat));
                    xele.Add(new XElement("isFixed", data.isFixed));
                    if (data.isFixed) xele.Add(new XElement("Fixed", data.Fixed));
                    xele.Add(new XElement("isSJIS", data.isSJIS));

                    xele.Add(new XElement("isSequence", data.isSequence));

                    root.Add(xele);
                }

                using (Stream stm = sfd.OpenFile())
                {
                    root.Save(stm, SaveOptions.None);
                }
            });
        }

        private void FileLoad()
        {
            OpenFileDialog oDialog = new OpenFileDialog();
            oDialog.Filter = "XMLファイル(*.xml)|*.xml";
            oDialog.Title = "開く";

            Util.OpenFileDialogOK(oDialog, (ofd) =>
            {
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // external entities.
                using (Stream stm = ofd.OpenFile())
                using (XmlReader reader = XmlReader.Create(stm, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    XElement doc = XDocument.Load(reader).Root;

                    // A missing attribute or element, or a value that fails to parse, throws
                    // inside this callback before any dialog state is changed, since the records
                    // are built in the loop below.
                    string addr = doc.Attribute("Address").Value;
                    bool hasHeader = bool.Parse(doc.Attribute("HasHeader").Value);

                    // Every child element of the root is read as a record whatever its name, and
                    // the records are sorted by Index so list order follows the saved indices.
                    var xm = doc.Elements()
                                .Select(x => new RandomData
                                {
                                    Index = int.Parse(x.Element("Index").Value),
                                    Name = x.Element("Name").Value,
                                    ColumnAlphabet = x.Element("ColumnAlphabet").Value,
                                    MaxDigits = int.Parse(x.Element("MaxDigits").Value),
                                    MinDigits = int.Parse(x.Element("MinDigits").Value),
                                    TargetDataType = (RandomData.DataType)Enum.Parse(typeof(RandomData.DataType), x.Element("TargetDataType").Value),
                                    DateFormat = (string)x.Element("DateFormat") ?? string.Empty,
                                    isFixed = bool.Parse(x.Element("isFixed").Value),
                                    Fixed = (string)x.Element("Fixed") ?? string.Empty,
                                    isSJIS = bool.Parse(x.Element("isSJIS").Value),
                                    isSequence = bool.Parse(x.Element("isSequence").Value)
                                })
                                .OrderBy(x => x.Index);


                    Dictionary<int, RandomData> dic = new Dictionary<int, RandomData>();
                    List<ListItem> lstItem = new List<ListItem>();
                    foreach (var x in xm)
                    {
                        // A repeated Index makes Add throw.
                        dic.Add(x.Index, x);
                        lstItem.Add(new ListItem { ColumnAlphabet = x.ColumnAlphabet, Name = x.Name });
                    }

                    // Replacing dicData drops the records of the previously picked range.
                    dicData = dic;
                    ClearData();

                    try
                    {
                        LstColumns.BeginUpdate();
                        LstColumns.Items.Clear();
                        lstItem.ForEach(x => LstColumns.Items.Add(x));

                        LstColumns.DisplayMember = "Name";
                    }
                    finally
                    {
                        LstColumns.EndUpdate();
                    }

                    TxbAddress.Text = addr;
                    // Set only when the state changes, since only a change raises CheckedChanged.
                    _notHeaderUpdateFlg = ChkHeader.Checked != hasHeader;
                    // Without the suppression the header handler would call SetLstColumns and
                    // replace the loaded settings with fresh records from the sheet.
                    ChkHeader.Checked = hasHeader;

                    // The suppressed selection keeps the cleared panel from being saved into
                    // loaded record 0, and GetData fills the panel because the suppressed handler
                    // loads nothing; a record with Index 0 must exist.
                    _notUpdateFlg = true;
                    LstColumns.SelectedIndex = 0;

                    GetData(dicData[0]);
                }
            });
        }

        /// <summary>
        /// Ctrl+C copies the panel's settings and Ctrl+V puts them onto the panel of the selected
        /// entry; both return true to consume the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Copy and paste of settings apply unless a text box has focus, so text boxes
            // keep their normal clipboard keys.
            if (ActiveControl is TextBox) return base.ProcessCmdKey(ref msg, keyData);

            // MinDigits and the sequence flag are not part of the copy, and an empty max-digits
            // box is copied as 0.
            if (keyData == (Keys.C | Keys.Control))
            {
                //コピー
                _copyData = new RandomData
                {
                    MaxDigits = !string.IsNullOrEmpty(TxbMaxDigits.Text) ? int.Parse(TxbMaxDigits.Text) : 0,
                    isFixed = ChkFixed.Checked,
                    Fixed = TxbFixed.Text,
                    isSJIS = ChkSJIS.Checked,
                    DateFormat = TxbDateFormat.Text,
                    TargetDataType = CurrentDataType()
                };

                return true;
            }
            else if (keyData == (Keys.V | Keys.Control))
            {
                //ペースト

                if (_copyData == null) return base.ProcessCmdKey(ref msg, keyData);

                // Only the panel changes; the record picks up the pasted values when SetData runs
                // on the next switch, run or save, and min digits and sequence keep their current
                // panel values.
                TxbMaxDigits.Text = _copyData.MaxDigits.ToString();
                ChkFixed.Checked = _copyData.isFixed;
                TxbFixed.Text = _copyData.Fixed;
                ChkSJIS.Checked = _copyData.isSJIS;
                TxbDateFormat.Text = _copyData.DateFormat;

                switch (_copyData.TargetDataType)
                {
                    case RandomData.DataType.Number:
                        RdbNumber.Checked = true;
                        break;
                    case RandomData.DataType.Half:
                        RdbHalfString.Checked = true;
                        break;
                    case RandomData.DataType.Full:
                        RdbFullString.Checked = true;
                        break;
                    case RandomData.DataType.String:
                        RdbString.Checked = true;
                        break;
                    case RandomData.DataType.Date:
                        RdbDate.Checked = true;
                        break;
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns the first checked type in panel order, or Number when none is checked, as right
        /// after ClearData.
        /// </summary>
        private RandomData.DataType CurrentDataType()
        {
            if (RdbNumber.Checked)
            {
                return RandomData.DataType.Number;
            }
            else if (RdbHalfString.Checked)
            {
                return RandomData.DataType.Half;
            }
            else if (RdbFullString.Checked)
            {
                return RandomData.DataType.Full;
            }
            else if (RdbString.Checked)
            {
                return RandomData.DataType.String;
            }
            else if (RdbDate.Checked)
            {
                return RandomData.DataType.Date;
            }

            return RandomData.DataType.Number;
        }
    }
}
