// Test helpers: a book in the Excel stand-in, the dialogs' private controls, and answers to the
// modal boxes (message boxes, the stand-in's input box, file dialogs) that block the test thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelDna.Integration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelPlus.Tests
{
    public static class Ui
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A new folder for the test's files.</summary>
        public static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "excelplus-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>Opens a book of sheets (name, csv text, name, csv text …) as Excel's Application.</summary>
        public static ExcelStandIn.Application Book(params string[] sheets)
        {
            foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            _timer?.Dispose();
            _timer = new Timer { Interval = 50 };
            _timer.Tick += Answer;
            _timer.Start();
            var folder = Folder();
            for (int i = 0; i < sheets.Length; i += 2) File.WriteAllText(Path.Combine(folder, sheets[i] + ".csv"), sheets[i + 1]);
            var app = new ExcelStandIn.Application(folder);
            ExcelDnaUtil.Application = app;
            return app;
        }

        public static T Open<T>() where T : Form => System.Windows.Forms.Application.OpenForms.OfType<T>().Last();

        public static T Get<T>(object owner, string field) => (T)owner.GetType().GetField(field, Private).GetValue(owner);

        public static void Click(Form form, string button) => Get<Button>(form, button).PerformClick();

        /// <summary>A key pressed on the form.</summary>
        public static bool Key(Form form, Keys key)
        {
            var args = new object[] { Message.Create(form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), key };
            return (bool)form.GetType().GetMethod("ProcessCmdKey", Private).Invoke(form, args);
        }

        /// <summary>An event handler of the form, called as its control raises it.</summary>
        public static void Raise(Form form, string handler, object sender, EventArgs e) => form.GetType().GetMethod(handler, Private).Invoke(form, new[] { sender, e });

        /// <summary>
        /// Runs the action; each modal box that opens meanwhile gets the next answer: typed into an
        /// input box or file dialog, or the button of a message box ("OK" when none is left;
        /// "Cancel" cancels any box). Gives back the texts of the message boxes.
        /// </summary>
        public static List<string> Modal(Action action, params string[] answers)
        {
            _texts = new List<string>();
            _answers = new Queue<string>(answers);
            try
            {
                action();
            }
            finally
            {
                _answers = null;
            }
            return _texts;
        }

        // Outside Modal no box is expected: one that opens all the same is cancelled, so that a
        // broken job fails its test instead of waiting for an answer.
        private static Queue<string> _answers;
        private static List<string> _texts;
        private static Timer _timer;

        private static void Answer(object sender, EventArgs e)
        {
            var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x.DialogResult == DialogResult.None);
            if (form == null) return;
            var answer = _answers == null ? "Cancel" : _answers.Count > 0 ? _answers.Dequeue() : "OK";
            var text = form.GetType().GetField("msgbox_text", Private)?.GetValue(form) as string;
            if (text != null) _texts?.Add(text);
            var box = form.Controls.Cast<Control>().FirstOrDefault(x => x is TextBox || x is ComboBox && ((ComboBox)x).DropDownStyle == ComboBoxStyle.DropDown);
            if (text != null || answer == "Cancel")
            {
                form.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), answer);
            }
            else
            {
                box.Text = answer;
                ((Button)form.AcceptButton).PerformClick();
            }
        }
    }
}
