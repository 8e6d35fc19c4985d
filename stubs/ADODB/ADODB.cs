// Stand-in for ADO (ADODB), a Windows COM library over the Excel ODBC driver, which can't be had
// here. It keeps the state its members name (the strings set, open or closed) and runs no SQL:
// there is no engine behind it and it returns no rows.
namespace ADODB
{
    public enum CursorTypeEnum
    {
        adOpenForwardOnly = 0
    }

    public enum LockTypeEnum
    {
        adLockReadOnly = 1
    }

    public class Connection
    {
        public string Provider { get; set; }
        public string ConnectionString { get; set; }
        public bool IsOpen { get; private set; }

        public void Open()
        {
            // As in ADO, an open connection can't be opened again.
            if (IsOpen) throw new System.InvalidOperationException("Operation is not allowed when the object is open.");
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }
    }

    public class Recordset
    {
        public bool IsOpen { get; private set; }

        public void Open(object source, object activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType)
        {
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }
    }
}
