/*
 * Keeps one static Jet OLE DB connection to "Asaneed DB.mdb" in the "Required Files" folder beside
 * the executable, with a shared command, reader and row count. The helpers open and close that
 * connection, clear, drop and create tables, and run commands. Callers share cmdUtility, rdrUtiliy
 * and count, so each call overwrites what the last one left. Execute does not open the connection
 * itself, so OpenCon must run first.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace LANNOVIA
{
	public class Utility
	{
		public Utility()
		{
			
		}
		/// <summary>
		/// The path is built once, when the class is first used, so the database location is fixed
		/// for the process.
		/// </summary>
		public static OleDbConnection conUtility = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + GetingDirectory("Required Files") + "Asaneed DB.mdb");
        public static OleDbCommand cmdUtility = new OleDbCommand();
        public static OleDbDataReader rdrUtiliy;
        public static int count;
        public static ArrayList arrLstResources = new ArrayList() ;
		private static string Dir;
		/// <summary>
		/// Cuts the executable path at its last separator and appends the folder, so C:\App\x.exe
		/// with "Required Files" gives C:\App\Required Files\.
		/// </summary>
		public static string GetingDirectory(string FolderName)
		{
			Dir = Application.ExecutablePath;
			int ind = Dir.LastIndexOf(Path.DirectorySeparatorChar);
			Dir = Dir.Substring(0,ind) + "\\" + FolderName + "\\";
			return Dir;
		}
		private static string QuoteTableName(string tableName)
		{
			// Doubles any closing bracket, so "a]b" becomes "[a]]b]" and null becomes "[]".
			return "[" + (tableName == null ? "" : tableName.Replace("]", "]]")) + "]";
		}
		public static void ClearingTables(string tableName)
		{			
			// Errors are swallowed, and the connection is closed in either case.
			cmdUtility= new OleDbCommand("DELETE * FROM " + QuoteTableName(tableName), conUtility);
            try
            {
                if (conUtility.State == System.Data.ConnectionState.Closed) conUtility.Open();
                cmdUtility.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
			finally{
				conUtility.Close();
			}
		}
		public static void DropTables(string tableName)
		{
			cmdUtility= new OleDbCommand("Drop Table " + QuoteTableName(tableName), conUtility);
			try{
				OpenCon();
				cmdUtility.ExecuteNonQuery();
				Thread.Sleep(5);
			}
			catch(Exception ex)
			{
				// Drop errors are shown to the user here, while DropTables1 ignores them.
				MessageBox.Show( ex.Message);
			}
			finally
			{
				conUtility.Close();
			}
		}
		/// <summary>
		/// donot close the connection
		/// </summary>
		/// <param name="tableName"></param>
		public static void DropTables1(string tableName)
		{
			// Leaves conUtility open and cmdUtility bound to it. CreateTable relies on both when
			// it reuses the command.
			cmdUtility= new OleDbCommand("Drop Table " + QuoteTableName(tableName), conUtility);
			try{
				OpenCon();
				cmdUtility.ExecuteNonQuery();
			}
			catch(Exception)
			{
			}
		}
		#region Con Methods.
		
		public static void OpenCon()
		{
            try
            {
                // If Open throws an OleDbException, the connection stays closed and nothing is
                // reported.
                if (conUtility.State == System.Data.ConnectionState.Closed)
                    conUtility.Open();
            }
            catch (OleDbException) 
            {
            }
		}

		public static void OpenCon(OleDbConnection con)
		{
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
		}

		public static void CloseCon()
		{
			if (conUtility.State == System.Data.ConnectionState.Open)
				conUtility.Close();
		}

		public static void CloseCon(OleDbConnection con)
		{
			if (con.State == System.Data.ConnectionState.Open)
				con.Close();
		}

		#endregion
		
		public static void EnableControl(Form f)
		{
			foreach (Control ctrl in f.Controls)
			{
				// Only buttons placed directly on the form are changed. Buttons inside containers
				// are skipped.
				if (ctrl is Button) ctrl.Enabled = true;
			}
		}

		public static void DisableControl(Form f)
		{
			foreach (Control ctrl in f.Controls)
			{
				if (ctrl is Button) ctrl.Enabled = false;
			}
		}


		#region Database Managment Methods

		/// <summary>
		/// Releases/Disposes of all the resources forgiven
		/// </summary>
		/// <param name="Resources">The Resources to be released</param>
		public static void ReleaseResources(ArrayList Resources)
		{
			// Only connections, data readers and stream writers are closed. Other objects in the
			// list are skipped.
			foreach (object Res in Resources)
			{
				if (Res is OleDbConnection)
					((OleDbConnection)Res).Close();
				if (Res is OleDbDataReader)
					((OleDbDataReader)Res).Close();
				if (Res is StreamWriter)
					((StreamWriter)Res).Close();
			}
		}

		/// <summary>
		/// Closes the shared connection and the shared reader
		/// </summary>
		public static void ReleaseResources()
		{
			CloseCon();
			// The null and IsClosed checks let this run more than once.
			if (rdrUtiliy != null && !rdrUtiliy.IsClosed)
			{
				rdrUtiliy.Close();
				rdrUtiliy = null;
			}

		}


		public static void CreateTable(string TableName, string command)
		{
			try
			{
				DropTables1(TableName);
				cmdUtility.CommandText = command;
				// Any command containing "select", in any case, runs as a reader that is closed at
				// once.
				if(command.ToLower().IndexOf("select") < 0)
					cmdUtility.ExecuteNonQuery();
				else
				{   
					rdrUtiliy = cmdUtility.ExecuteReader(); 
					rdrUtiliy.Close();
				}
				Thread.Sleep(5);
			}
			finally {ReleaseResources(arrLstResources); CloseCon();}
		}

		public static int Execute(string command, string type)
		{
			cmdUtility.CommandText = command;
			cmdUtility.Connection = conUtility;
			// With "r", count is not updated, so the method returns the count from an earlier
			// call.
			if (type == "r")
			{
				rdrUtiliy = cmdUtility.ExecuteReader();
				rdrUtiliy.Close();
			}
			else
			{
				try
				{
					// If this throws, count keeps its previous value.
					count = cmdUtility.ExecuteNonQuery();    
				}
				catch (OleDbException) 
				{
				}
	
			}
            return count;
		}
		public static OleDbDataReader Execute(string command)
		{
			cmdUtility.CommandText = command;
			cmdUtility.Connection = conUtility;
			// The reader is returned still open and is also kept in rdrUtiliy until
			// ReleaseResources() or the next Execute replaces it.
			rdrUtiliy = cmdUtility.ExecuteReader();
			return rdrUtiliy;
		}

		#endregion

	}
}
