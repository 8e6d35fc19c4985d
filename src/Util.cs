/*
 * Helpers for Excel-DNA add-in commands. SelectDialog asks for a range through Excel's InputBox,
 * uses InputRangeEval to detect Cancel, and uses isSelect to reject single cells or one merged
 * area, asking again until a usable range arrives. Other helpers select an address, show error
 * boxes, and run an action only when a file dialog returns OK.
 */
using System;
using System.Windows.Forms;
using ExcelDna.Integration;

namespace ExcelPlus
{
  class Util
  {
    [ExcelFunction(IsHidden = true)]
    public static void Select(string address)
    {
      dynamic app = ExcelDnaUtil.Application;
      app.ActiveSheet.Range(address).Select();
    }

    [ExcelFunction(IsHidden = true)]
    //選択情報のチェック(セル単体、同じセルに複数のセルがマージされているか)
    public static bool isSelect(dynamic selection)
    {
      if (selection == null) return false;
      // Count of 2 or more requires several cells. MergeCells is DBNull when merged and unmerged
      // cells are mixed, so that passes, while a fully merged area (true) fails.
      return selection.Count != null && selection.Count >= 2 && (selection.MergeCells is DBNull || selection.MergeCells == false);
    }

    [ExcelFunction(IsHidden = true)]
    public static bool InputRangeEval(dynamic range)
    {

      try
      {
        // InputBox returns false on Cancel. Comparing a Range object with false may throw, and the
        // catch treats that as a real selection.
        return (range != false);
      }
      catch (Exception)
      {
        return true;
      }

    }

    [ExcelFunction(IsHidden = true)]
    //メッセージ出力
    public static void ErrMessage(string message)
    {
      System.Windows.Forms.MessageBox.Show(message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
    }

    //OpenFileDialogに対する共通処理
    [ExcelFunction(IsHidden = true)]
    public static void OpenFileDialogOK(System.Windows.Forms.OpenFileDialog ofd, Action<System.Windows.Forms.OpenFileDialog> openedAction)
    {
      // The dialog passed in is disposed here, whether or not OK was chosen.
      using (ofd)
      {
        if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          openedAction(ofd);
      }
    }

    //SaveFileDialogに対する共通処理
    [ExcelFunction(IsHidden = true)]
    public static void OpenSaveDialogOK(System.Windows.Forms.SaveFileDialog sfd, Action<System.Windows.Forms.SaveFileDialog> openedAction)
    {
      using (sfd)
      {
        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          openedAction(sfd);
      }
    }

    //テーブル選択と範囲の確認
    [ExcelFunction(IsHidden = true)]
    public static dynamic SelectDialog()
    {
      dynamic app = ExcelDnaUtil.Application;
      dynamic selection = app.InputBox(Prompt: "対象とする範囲を選択してください。", Type: 8);
      if (!Util.InputRangeEval(selection)) return null;

      // Cancel at any prompt returns null.
      while (!Util.isSelect(selection))
      {
        System.Windows.Forms.MessageBox.Show("範囲選択してください。", "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        selection = app.InputBox(Prompt: "対象とする範囲を選択してください。", Type: 8);
        if (!Util.InputRangeEval(selection)) return null;
      }
      return selection;
    }
  }
}
