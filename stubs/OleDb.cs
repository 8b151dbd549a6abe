// Stand-in for the Jet / OLE DB classes that Utility.cs and Sanad.cs use, which Mono does not
// implement: just those members, doing the work in SQLite through Mono.Data.Sqlite on the file the
// connection string's Data Source names. Jet's "DELETE * FROM" is sent in SQLite's form.
using System;
using System.Collections;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbException : Exception
	{
		/// <summary>
		/// The public OleDbException has no public constructor. This stub adds one that wraps a
		/// SQLite error and reuses its message.
		/// </summary>
		public OleDbException(Exception inner) : base(inner.Message, inner)
		{}
	}

	public class OleDbConnection
	{
		internal SqliteConnection Sqlite;

		public OleDbConnection()
		{}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		public ConnectionState State
		{
			get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
		}

		public void Open()
		{
			string file = "";
			foreach (string part in ConnectionString.Split(';'))
			{
				string[] pair = part.Split(new char[] { '=' }, 2);
				if (pair[0].Trim().ToLower() == "data source") file = pair[1].Trim();
			}
			try
			{
				Sqlite = new SqliteConnection("Data Source=" + file.Replace('\\', Path.DirectorySeparatorChar) + ";FailIfMissing=True");
				Sqlite.Open();
			}
			catch (SqliteException ex)
			{
				Sqlite = null;
				throw new OleDbException(ex);
			}
		}

		public void Close()
		{
			if (Sqlite != null) Sqlite.Close();
			Sqlite = null;
		}
	}

	public class OleDbParameterCollection
	{
		internal ArrayList Values = new ArrayList();

		public void Clear()
		{
			Values.Clear();
		}

		// Jet binds the parameters to the ? marks in order, whatever their names.
		public void AddWithValue(string parameterName, object value)
		{
			// The real AddWithValue returns the OleDbParameter it adds. This one returns nothing
			// and keeps only the value.
			Values.Add(value);
		}
	}

	public class OleDbCommand
	{
		public OleDbCommand()
		{}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters = new OleDbParameterCollection();

		private SqliteCommand Prepare()
		{
			if (Connection == null || Connection.Sqlite == null)
				throw new InvalidOperationException("The connection is not open.");
			string sql = CommandText;
			if (sql.TrimStart().ToUpper().StartsWith("DELETE * FROM"))
				sql = "DELETE FROM" + sql.TrimStart().Substring(13);
			SqliteCommand cmd = new SqliteCommand(sql, Connection.Sqlite);
			foreach (object value in Parameters.Values)
				cmd.Parameters.Add(new SqliteParameter { Value = value });
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return Prepare().ExecuteNonQuery();
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex);
			}
		}

		public OleDbDataReader ExecuteReader()
		{
			try
			{
				return new OleDbDataReader(Prepare().ExecuteReader());
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex);
			}
		}
	}

	public class OleDbDataReader
	{
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool IsClosed
		{
			get { return reader.IsClosed; }
		}

		public object this[int i]
		{
			get { return reader[i]; }
		}

		public object this[string name]
		{
			get { return reader[name]; }
		}

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
