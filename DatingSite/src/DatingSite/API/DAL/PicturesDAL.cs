/*
 * Stores, deletes and streams user pictures through commands from GetSqlCommand. The write methods
 * use an optional transaction and return an integer, and they close the connection only when no
 * transaction is given. GetUserPictureAsStream instead copies the first result column into a
 * stream supplied by the caller, in fixed-size chunks, rather than loading the whole picture at
 * once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;

using DatingSite.API.Common.Exceptions;
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.DTO;

namespace DatingSite.API.DAL
{
	public class PicturesDAL : BaseDAL
	{
		#region Constants
		public const string  DB_TABLE_PICTURES = "Pictures";
		public const string  DB_TABLE_PICTURES_FIELD_ID = "ID";
		public const string  DB_TABLE_PICTURES_FIELD_USERID = "UserID";
		public const string  DB_TABLE_PICTURES_FIELD_PICTUREDATA = "PictureBytes";
		public const string  DB_TABLE_PICTURES_FIELD_PICTURENAME = "PictureName";
		/// <summary>
		/// Chunk size used by GetUserPictureAsStream for each GetBytes call and for its buffer.
		/// </summary>
		private const int	 PICTURE_BUFFER_LENGTH = 1024;
		#endregion

		public static int SetUserPicture(SqlInt32 aUserID, byte[] aPictureBytes, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spIU_SetUserPicture", aTransaction);

				lCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;
				lCommand.Parameters.Add("@PictureBytes", SqlDbType.Image).Value = aPictureBytes;
				lCommand.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				return (int) lCommand.Parameters["@RowCount"].Value;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		public static int DeletePicture(SqlInt32 aID, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spD_Picture", aTransaction);
				lCommand.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
				lCommand.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				return (int) lCommand.Parameters["@RowCount"].Value;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Returns true when a row exists and its bytes were written, and false when the query
		/// returned no row. The stream is neither rewound nor closed, so its position and lifetime
		/// stay with the caller.
		/// </summary>
		public static bool GetUserPictureAsStream(SqlInt32 aUserID, Stream aOutputStream)
		{

			SqlCommand		lCommand = null;
			SqlDataReader	lReader = null;

			try
			{
				lCommand = GetSqlCommand("spS_PictureBytes");

				lCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

				lReader = lCommand.ExecuteReader();
				if (lReader.HasRows)
				{
					lReader.Read();
					long	lLength;
					long	lFieldOffset = 0;
					byte[]	lBuffer = new byte[PICTURE_BUFFER_LENGTH];

					// Each pass reads up to 1024 bytes of column 0 starting at lFieldOffset and
					// writes whatever was read. For example, a 2500-byte picture takes reads of
					// 1024, 1024 and 452 bytes, then a read of 0 that writes nothing and ends the
					// loop.
					do
					{
						lLength = lReader.GetBytes(0, lFieldOffset, lBuffer, 0, PICTURE_BUFFER_LENGTH);
						lFieldOffset += lLength;

						aOutputStream.Write(lBuffer, 0, (int)lLength);
					}while(lLength > 0);
					return true;
				}
				return false;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if (lReader != null)
					lReader.Close();

				// The null check covers a failure before the command exists.
				if(lCommand != null)
					lCommand.Connection.Close();
			}
		}
	}
}
