// Stand-in for the SQL Server client (System.Data.SqlClient): SQL Server can't be had here, so
// these classes hand every call on to PostgreSQL through Npgsql. A stored procedure call becomes
// a call of the PostgreSQL function of the same name with one named argument per input
// parameter; a ReturnValue parameter receives the function's result. Only the members that the
// service calls are here.
using System.Data.SqlTypes;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
	/// <summary>
	/// Each wrapper holds the matching Npgsql object and hands calls on to it; SqlCommand collects
	/// SqlParameter objects and builds the Npgsql command afresh on every Execute call.
	/// </summary>
	public class SqlConnection
	{
		internal NpgsqlConnection mConnection;

		public SqlConnection(string aConnectionString)
		{
			mConnection = new NpgsqlConnection(aConnectionString);
		}

		public ConnectionState State
		{
			get { return mConnection.State; }
		}

		public void Open()
		{
			mConnection.Open();
		}

		public void Close()
		{
			mConnection.Close();
		}

		public SqlTransaction BeginTransaction()
		{
			return new SqlTransaction(this, mConnection.BeginTransaction());
		}

		public SqlTransaction BeginTransaction(IsolationLevel aIsolationLevel)
		{
			return new SqlTransaction(this, mConnection.BeginTransaction(aIsolationLevel));
		}
	}

	public class SqlTransaction
	{
		private SqlConnection mConnection;
		internal NpgsqlTransaction mTransaction;

		internal SqlTransaction(SqlConnection aConnection, NpgsqlTransaction aTransaction)
		{
			mConnection = aConnection;
			mTransaction = aTransaction;
		}

		public SqlConnection Connection
		{
			get { return mConnection; }
		}

		public void Commit()
		{
			mTransaction.Commit();
		}

		public void Rollback()
		{
			mTransaction.Rollback();
		}
	}

	public class SqlParameter
	{
		internal string mName;
		internal SqlDbType mType;
		internal int mSize;

		public SqlParameter(string aName, SqlDbType aType)
		{
			mName = aName;
			mType = aType;
			Direction = ParameterDirection.Input;
		}

		public object Value { get; set; }

		public ParameterDirection Direction { get; set; }

		internal NpgsqlParameter ToNpgsql(string aPlaceholder)
		{
			NpgsqlDbType lType;
			switch (mType)
			{
				case SqlDbType.Int: lType = NpgsqlDbType.Integer; break;
				case SqlDbType.Bit: lType = NpgsqlDbType.Boolean; break;
				case SqlDbType.DateTime: lType = NpgsqlDbType.Timestamp; break;
				case SqlDbType.Image: lType = NpgsqlDbType.Bytea; break;
				default: lType = NpgsqlDbType.Varchar; break;
			}

			// SqlTypes values (SqlString, SqlInt32, ...) go as their plain value, or NULL.
			object lValue = Value;
			INullable lNullable = lValue as INullable;
			if (lValue == null || (lNullable != null && lNullable.IsNull))
				lValue = DBNull.Value;
			else if (lNullable != null)
				lValue = lValue.GetType().GetProperty("Value").GetValue(lValue, null);
			// Like SQL Server's client, a string longer than the parameter's size is cut to it.
			if (mSize > 0 && lValue is string && ((string)lValue).Length > mSize)
				lValue = ((string)lValue).Substring(0, mSize);

			NpgsqlParameter lParameter = new NpgsqlParameter(aPlaceholder, lType);
			lParameter.Value = lValue;
			return lParameter;
		}
	}

	public class SqlParameterCollection
	{
		internal Collections.ArrayList mParameters = new Collections.ArrayList();

		public SqlParameter Add(SqlParameter aParameter)
		{
			mParameters.Add(aParameter);
			return aParameter;
		}

		public SqlParameter Add(string aName, SqlDbType aType)
		{
			return Add(new SqlParameter(aName, aType));
		}

		public SqlParameter Add(string aName, SqlDbType aType, int aSize)
		{
			SqlParameter lParameter = Add(aName, aType);
			lParameter.mSize = aSize;
			return lParameter;
		}

		public SqlParameter this[string aName]
		{
			get
			{
				foreach (SqlParameter lParameter in mParameters)
				{
					if (lParameter.mName == aName)
						return lParameter;
				}
				throw new IndexOutOfRangeException(aName);
			}
		}
	}

	public class SqlCommand
	{
		private string mProcedureName;

		public SqlCommand(string aProcedureName, SqlConnection aConnection)
		{
			mProcedureName = aProcedureName;
			Connection = aConnection;
			Parameters = new SqlParameterCollection();
		}

		/// <summary>
		/// CommandType is stored but never read, so every command runs as a function call. In
		/// SqlClient the default, Text, would run the string as SQL.
		/// </summary>
		public CommandType CommandType { get; set; }

		public SqlConnection Connection { get; set; }

		public SqlTransaction Transaction { get; set; }

		public SqlParameterCollection Parameters { get; private set; }

		/// <summary>
		/// SELECT * FROM "name"("Param" => @p0, ...) with every input parameter as a value.
		/// </summary>
		private NpgsqlCommand GetNpgsqlCommand()
		{
			NpgsqlCommand lCommand = new NpgsqlCommand();
			lCommand.Connection = Connection.mConnection;
			if (Transaction != null)
				lCommand.Transaction = Transaction.mTransaction;

			StringBuilder lText = new StringBuilder("SELECT * FROM \"" + mProcedureName.Replace("\"", "") + "\"(");
			foreach (SqlParameter lParameter in Parameters.mParameters)
			{
				if (lParameter.Direction == ParameterDirection.ReturnValue)
					continue;

				string lPlaceholder = "p" + lCommand.Parameters.Count;
				if (lCommand.Parameters.Count > 0)
					lText.Append(", ");
				lText.Append("\"" + lParameter.mName.TrimStart('@').Replace("\"", "") + "\" => @" + lPlaceholder);
				lCommand.Parameters.Add(lParameter.ToNpgsql(lPlaceholder));
			}
			lCommand.CommandText = lText.Append(")").ToString();
			return lCommand;
		}

		public int ExecuteNonQuery()
		{
			object lResult = GetNpgsqlCommand().ExecuteScalar();
			// Only ReturnValue parameters get a value back here. Output and InputOutput parameters
			// are sent as inputs and keep their old value, unlike SqlClient, which fills them
			// after the call. ExecuteScalar and ExecuteReader set no parameter at all.
			foreach (SqlParameter lParameter in Parameters.mParameters)
			{
				if (lParameter.Direction == ParameterDirection.ReturnValue)
					lParameter.Value = lResult;
			}
			return -1;
		}

		public object ExecuteScalar()
		{
			return GetNpgsqlCommand().ExecuteScalar();
		}

		public SqlDataReader ExecuteReader()
		{
			return new SqlDataReader(GetNpgsqlCommand().ExecuteReader());
		}
	}

	public class SqlDataReader
	{
		internal NpgsqlDataReader mReader;

		internal SqlDataReader(NpgsqlDataReader aReader)
		{
			mReader = aReader;
		}

		public bool HasRows
		{
			get { return mReader.HasRows; }
		}

		public bool Read()
		{
			return mReader.Read();
		}

		public void Close()
		{
			mReader.Close();
		}

		public int GetOrdinal(string aName)
		{
			return mReader.GetOrdinal(aName);
		}

		public int GetInt32(int aIndex)
		{
			return mReader.GetInt32(aIndex);
		}

		public string GetString(int aIndex)
		{
			return mReader.GetString(aIndex);
		}

		public DateTime GetDateTime(int aIndex)
		{
			return mReader.GetDateTime(aIndex);
		}

		public bool GetBoolean(int aIndex)
		{
			return mReader.GetBoolean(aIndex);
		}

		public long GetBytes(int aIndex, long aFieldOffset, byte[] aBuffer, int aBufferOffset, int aLength)
		{
			return mReader.GetBytes(aIndex, aFieldOffset, aBuffer, aBufferOffset, aLength);
		}
	}

	public class SqlDataAdapter
	{
		private SqlCommand mCommand;

		public SqlDataAdapter(SqlCommand aCommand)
		{
			mCommand = aCommand;
		}

		public int Fill(DataTable aTable)
		{
			SqlDataReader lReader = mCommand.ExecuteReader();
			try
			{
				aTable.Load(lReader.mReader);
			}
			finally
			{
				lReader.Close();
			}
			// Returns every row the table now holds, including rows it had before. SqlClient's
			// Fill returns only the rows it added or refreshed.
			return aTable.Rows.Count;
		}
	}
}
