using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ADODB;
using Microsoft.CSharp.RuntimeBinder;
using System.Dynamic;
using System.Runtime.InteropServices;

namespace ExcelPlus{
	public class ExcelToSql : IDisposable{
		private DataSet _dataset;
		/// <summary>
		/// Connection object
		/// </summary>
		private Connection _con;
		/// <summary>
		/// query
		/// </summary>
		public string Query { get; set; }
		/// <summary>
		/// name of table
		/// </summary>
		public string TableName { get; private set; }
		/// <summary>
		/// Is connection of ACCESSDB Opened
		/// </summary>
		public bool isConnectionOpen { get; set; }
		/// <summary>
		/// Is Recordset Opened
		/// </summary>
		public bool isRecordsetOpen { get; set; }
		/// <summary>
		/// DataSet Object to Export
		/// </summary>
		private DataSet DataSet {
			get{
				// Guards reads made before Open has filled the data set.
				if(_dataset == null){
					throw new InvalidOperationException("ADODB is not opened");
				}
				return _dataset;
			}
			set{
				_dataset = value;
			}
		}
		/// <summary>
		/// the type of cursor in the ADO Recordset object
		/// </summary>
		public CursorTypeEnum CursorType { get; set; }
		/// <summary>
		/// Get/Set the Lock for the ADODB property
		/// </summary>
		public LockTypeEnum LockType { get; set; }
		/// <summary>
		/// Get/Set the Connection for the ADODB property
		/// </summary>
		private Connection Con{
			get{
				return _con;
			}
			set{
				// Marks the connection as open even though Open() has not run, so every
				// constructor resets isConnectionOpen to false after assigning Con.
				if(isConnectionOpen) _con.Close();
				_con = value;
				isConnectionOpen = true;
			}
		}
		/// <summary>
		/// Get the Record Set from the ADODB property
		/// </summary>
		public Recordset RS { get; set; }


		/// <summary>
		/// Create ADODB Object from ExcelApplication
		/// </summary>
		/// <param name="app">Excel.ApplicationClass Object</param>
		public ExcelToSql(dynamic app){
			this.Con = new Connection(){ Provider = "MSDASQL" };
			//Excel ACCESS Connection
			Con.ConnectionString = "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DBQ="
				+ app.ActiveWorkbook.FullName
				+ ";"
				+ "ReadOnly=True;"
				+ "HDR=Yes;"
				;
			// Builds the table as sheet$range without absolute markers, e.g. sheet "Sheet1" with
			// address "$A$1:$C$10" gives "[Sheet1$A1:C10]".
			TableName = "[" + app.ActiveSheet.Name + "$" + ((app.Selection).Address as string).Replace("$", "") + "]";
			CursorType = CursorTypeEnum.adOpenForwardOnly;
			LockType = LockTypeEnum.adLockReadOnly;
			// Must follow the Con assignment; otherwise Dispose would close a connection that was
			// never opened.
			isConnectionOpen = false;
			isRecordsetOpen = false;
		}

		/// <summary>
		/// Create ADODB Object from ExcelApplication and worksheet object
		/// </summary>
		/// <param name="app">app</param>
		/// <param name="selection">セルの文字列</param>
		public ExcelToSql(dynamic app, dynamic selection){
			this.Con = new Connection() { Provider = "MSDASQL" };
			//Excel ACCESS Connection
			Con.ConnectionString = "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DBQ="
				+ app.ActiveWorkbook.FullName
				+ ";"
				+ "ReadOnly=True;"
				+ "HDR=Yes;"
				;

			string address = selection.Address(External:true) as string;
			// The external address looks like "[Book1.xlsx]Sheet1!$A$1:$C$10", or
			// "'[Book1.xlsx]My Sheet'!$A$1:$C$10" when a name has a space. Removing the workbook
			// name, "$", brackets and apostrophes, then splitting on '!', yields the sheet name and
			// "A1:C10".
			var sheetAndRange = address.Replace(app.ActiveWorkbook.Name as string, "").Replace("$", "").Replace("[", "").Replace("]", "").Replace("'", "").Split('!');	
			TableName = "[" + sheetAndRange[0] + "$" + sheetAndRange[1] + "]";
			CursorType = CursorTypeEnum.adOpenForwardOnly;
			LockType = LockTypeEnum.adLockReadOnly;
			isConnectionOpen = false;
			isRecordsetOpen = false;
		}

		/// <summary>
		/// Create ADODB Object from 
		/// </summary>
		/// <param name="excelPath">[obsolete]</param>
		/// <param name="query">[obsolete]</param>
		public ExcelToSql(string excelPath, string query){
			this.Con = new Connection() { Provider = "MSDASQL" };
			//Excel ACCESS Connection
			Con.ConnectionString = "Driver={Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)};DBQ="
				+ excelPath
				+ ";"
				+ "ReadOnly=True;"
				+ "HDR=Yes;"
				;

			this.Query = query;
			TableName = GetTableName(query);
			CursorType = CursorTypeEnum.adOpenForwardOnly;
			LockType = LockTypeEnum.adLockReadOnly;
			isConnectionOpen = false;
			isRecordsetOpen = false;
		}

		/// <summary>
		/// Generate Dataset
		/// </summary>
		/// <returns></returns>
		public DataSet Open(){
			Con.Open();
			isConnectionOpen = true;
			try{
				if(!isRecordsetOpen){
					RS = new Recordset();
					RS.Open(Query, Con, CursorType, LockType);
				} else {
					RS.Close();
					RS.Open(Query, Con, CursorType, LockType);
				}
				isRecordsetOpen = true;
				System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter();
				DataSet = new DataSet();
				// Copies the ADO Recordset rows into a DataTable named after TableName, e.g.
				// "[Sheet1$A1:C10]".
				adapter.Fill(DataSet, RS, TableName);
				return DataSet;
			} catch {
				throw;
			} finally {
				// Runs after every call, success or failure, so each Open reopens the connection.
				// The returned DataSet is filled in memory and stays usable after the close.
				Dispose();
			}
		}
		/// <summary>
		/// Open
		/// </summary>
		/// <param name="query"></param>
		/// <returns></returns>
		public DataSet Open(string query){
			Query = query;
			return Open();
		}
		/// <summary>
		/// Get field list
		/// </summary>
		/// <returns></returns>
		public IEnumerable<string> GetFields(DataSet dataSet){
			// Reads only the first table and wraps each name in brackets so it can be pasted back
			// into a query.
			return dataSet.Tables[0].Columns
				.Cast<DataColumn>()
				.Select(x => "[" + x.ColumnName + "]");
		}
		
		/// <summary>
		/// フィールド名称リストの取得
		/// </summary>
		/// <returns></returns>
		public IEnumerable<string> GetFields(){
			// Runs a full SELECT over the range only to read the column headers (HDR=Yes).
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("SELECT")
				.AppendLine("\t*")
				.AppendLine("FROM")
				.Append("\t")
				.AppendLine(TableName);
			return GetFields(Open(sb.ToString()));
		}

		/// <summary>
		/// TableNameを取得
		/// </summary>
		/// <param name="query"></param>
		/// <returns></returns>
		static string GetTableName(string query){
			//[name$A1:M1000]の形で取得
			System.Text.RegularExpressions.Regex regex
			= new System.Text.RegularExpressions.Regex("FROM.*(\\[.*\\$[\\w|\\d]+:[\\w|\\d]+\\])",
 System.Text.RegularExpressions.RegexOptions.IgnoreCase
	| System.Text.RegularExpressions.RegexOptions.Compiled
	| System.Text.RegularExpressions.RegexOptions.Singleline
	);
			// The greedy ".*" before the group makes the capture the last "[sheet$A1:B2]" range
			// after FROM, not the first. Without a match this throws ArgumentException.
			if(regex.IsMatch(query)){
				return regex.Matches(query)[0].Groups[1].Value;
			} else {
				throw new ArgumentException("FROM句が見つかりませんでした");
			}
		}

		/// <summary>
		/// Disposing connection/recordset
		/// </summary>
		public void Dispose(){
			if(isRecordsetOpen){
				RS.Close();
				isRecordsetOpen = false;
			}
			if(isConnectionOpen){
				_con.Close();
				isConnectionOpen = false;
			}
		}

		/// <summary>
		/// Destructor
		/// </summary>
	    ~ExcelToSql()
    	{
			Dispose();
			// Releases the COM wrappers that Dispose leaves alive; Dispose only closes them.
			if(RS != null)Marshal.ReleaseComObject(RS);
			if(_con != null)Marshal.ReleaseComObject(_con);
		}
	}
}
