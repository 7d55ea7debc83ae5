using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections;

using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Common.Exceptions;

namespace DatingSite.API.DAL
{
    /// <summary>
    /// Data access for the Users table. Every call runs a stored procedure, and each method owns
    /// its connection unless a transaction is passed in.
    /// </summary>
    public class UsersDAL : BaseDAL
    {
        /// <summary>
        /// These names must match the column names in the result sets of spS_User and
        /// spS_SearchUsers, because the readers look columns up by them.
        /// </summary>
        public const string DB_TABLE_USERS = "Users";
        public const string DB_TABLE_USERS_FIELD_ID = "ID";
        public const string DB_TABLE_USERS_FIELD_USERNAME = "UserName";
        public const string DB_TABLE_USERS_FIELD_MD5PASS = "Md5Password";
        public const string DB_TABLE_USERS_FIELD_FULLNAME = "FullName";
        public const string DB_TABLE_USERS_FIELD_EMAIL = "Email";
        public const string DB_TABLE_USERS_FIELD_BIRTHDATE = "BirthDate";
        public const string DB_TABLE_USERS_FIELD_TOWN = "Town";
        public const string DB_TABLE_USERS_FIELD_GENDER = "Gender";
        public const string DB_TABLE_USERS_FIELD_VISITORSCOUNT = "VisitorsCount";
        public const string DB_TABLE_USERS_FIELD_LASTACTIVITY = "LastActivity";

        /// <summary>
        /// Inserts a new user into the database users table
        /// </summary>
        /// <param name="aUserName">the user name of the user</param>
        /// <param name="aMd5Pass">the MD5 hash of the user's password</param>
        /// <param name="aFullName">the full name of the user</param>
        /// <param name="aEmail">the email of the user</param>
        /// <param name="aBirthDate">the birth date of the user</param>
        /// <param name="aTown">the town of the user</param>
        /// <param name="aGender">the gender of the user</param>
        /// <param name="aTransaction">transaction object</param>
        /// <returns>ID of the inserted User record</returns>
        public static int InsertUser(
            SqlString aUserName,
            SqlString aMd5Pass,
            SqlString aFullName,
            SqlString aEmail,
            SqlDateTime aBirthDate,
            SqlString aTown,
            SqlString aGender,
            SqlTransaction aTransaction)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spI_User", aTransaction);

		        // A VarChar parameter with a size truncates longer input values to that size
		        // rather than failing, so these sizes must stay in step with the procedure's
		        // parameters.
		        command.Parameters.Add("@UserName", SqlDbType.VarChar, 30).Value = aUserName;
		        // 32 characters fits an MD5 hash written as hex (16 bytes, two characters each).
		        command.Parameters.Add("@Md5Password", SqlDbType.VarChar, 32).Value = aMd5Pass;
		        command.Parameters.Add("@FullName", SqlDbType.VarChar, 70).Value = aFullName;
		        command.Parameters.Add("@Email", SqlDbType.VarChar, 100).Value = aEmail;
		        // A SqlDateTime argument is limited to the SQL datetime range, from 1753-01-01
		        // onward, and SqlDateTime.Null goes to the database as NULL.
		        command.Parameters.Add("@BirthDate", SqlDbType.DateTime).Value = aBirthDate;
		        command.Parameters.Add("@Town", SqlDbType.VarChar, 50).Value = aTown;
		        command.Parameters.Add("@Gender", SqlDbType.VarChar, 1).Value = aGender;

		        // A ReturnValue parameter takes the stored procedure's RETURN value, so the new ID
		        // comes from whatever the procedure returns, not from the parameter's name. The
		        // value is only filled after execution, and a procedure that ends without RETURN
		        // gives 0.
		        command.Parameters.Add("@Identity", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

		        command.ExecuteNonQuery();

		        return (int) command.Parameters["@Identity"].Value;
	        }
	        catch(Exception exc)
	        {
		        // Every failure, including an invalid cast of the return value, reaches callers as
		        // DalException with the original as the inner exception.
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
                // With a caller's transaction the connection is left open, because the transaction
                // runs on it and must stay open until the caller commits or rolls back. Without
                // one, the command's connection is used for this call only and is closed here on
                // success and failure alike.
                if ((aTransaction == null) && (command != null))
                {
                    command.Connection.Close();
                }
	        }
        }

        /// <summary>
        /// Updates User DTO in the database given its ID
        /// </summary>
        /// <param name="aID">the ID of the user</param>
        /// <param name="aFullName">the full name of the user</param>
        /// <param name="aEmail">the email of the user</param>
        /// <param name="aBirthDate">the birth date of the user</param>
        /// <param name="aTown">the town of the user</param>
        /// <param name="aGender">the gender of the user</param>
        /// <param name="aTransaction">transaction object</param>
        /// <returns>number of affected rows</returns>
        public static int UpdateUser(
            SqlInt32 aID,
            SqlString aFullName,
            SqlString aEmail,
            SqlDateTime aBirthDate,
            SqlString aTown,
            SqlString aGender,
            SqlTransaction aTransaction
            )
        {
	        SqlCommand command = null;

	        try
            {
                command = GetSqlCommand("spU_User", aTransaction);

                command.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
                command.Parameters.Add("@FullName", SqlDbType.VarChar, 70).Value = aFullName;
                command.Parameters.Add("@Email", SqlDbType.VarChar, 100).Value = aEmail;
                command.Parameters.Add("@BirthDate", SqlDbType.DateTime).Value = aBirthDate;
                command.Parameters.Add("@Town", SqlDbType.VarChar, 50).Value = aTown;
                command.Parameters.Add("@Gender", SqlDbType.VarChar, 1).Value = aGender;

                // The row count is the procedure's RETURN value, not the driver's own affected-row
                // count, which ExecuteNonQuery's result would give instead.
                command.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                command.ExecuteNonQuery();

                return (int)command.Parameters["@RowCount"].Value;
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
            finally
            {
                if ((aTransaction == null) && (command != null))
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Changes user password
        /// </summary>
        /// <param name="aID">user ID</param>
        /// <param name="aOldPasswordMd5">user old password MD5 hash</param>
        /// <param name="aNewPasswordMd5">the new password MD5 hash</param>
        /// <param name="aTransaction">transaction object</param>
        /// <returns>number of affected rows</returns>
        public static int ChangeUserPassword(
            SqlInt32 aID,
            SqlString aOldPasswordMd5,
            SqlString aNewPasswordMd5,
            SqlTransaction aTransaction)
        {
	        SqlCommand command = null;

	        try
	        {
		        // Both hashes go to the procedure, so any check of the old password is done in the
		        // database and not in this method.
		        command = GetSqlCommand("spU_ChangeUserPassword", aTransaction);

		        command.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
                command.Parameters.Add("@OldPasswordMd5", SqlDbType.VarChar, 32).Value = aOldPasswordMd5;
		        command.Parameters.Add("@NewPasswordMd5", SqlDbType.VarChar, 32).Value = aNewPasswordMd5;

		        command.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

		        command.ExecuteNonQuery();

		        return (int) command.Parameters["@RowCount"].Value;
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
            finally
            {
                if ((aTransaction == null) && (command != null))
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Increases user profile visits
        /// </summary>
        /// <param name="aUserID">user ID</param>
        /// <param name="aTransaction">transaction object</param>
        /// <returns>number of affected rows</returns>
        public static int IncreaseProfileVisits(
            SqlInt32 aUserID,
            SqlTransaction aTransaction)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spU_IncreaseProfileVisits", aTransaction);

		        command.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

		        command.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

		        command.ExecuteNonQuery();

		        return (int) command.Parameters["@RowCount"].Value;
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
            finally
            {
                if ((aTransaction == null) && (command != null))
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Updates user last activity
        /// </summary>
        /// <param name="aUserID">user ID</param>
        /// <param name="aTransaction">transaction object</param>
        /// <returns>number of affected rows</returns>
        public static int UpdateLastActivity(
            SqlInt32 aUserID,
            SqlTransaction aTransaction)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spU_UpdateUserLastActivity", aTransaction);

		        command.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

		        command.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

		        command.ExecuteNonQuery();

		        return (int) command.Parameters["@RowCount"].Value;
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
            finally
            {
                if ((aTransaction == null) && (command != null))
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Deletes a user from the database
        /// </summary>
        /// <param name="aID">the id of the user to be deleted</param>
        /// <param name="aTransaction">transaction object</param>
        /// <returns>the number of affected records</returns>
        public static int DeleteUser(SqlInt32 aID, SqlTransaction aTransaction)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spD_User", aTransaction);

		        command.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

		        command.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

		        command.ExecuteNonQuery();

		        return (int) command.Parameters["@RowCount"].Value;
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
            finally
            {
                if ((aTransaction == null) && (command != null))
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Extracts user data from DataReader's current position
        /// </summary>
        /// <param name="aReader">a SqlDataReader containing user data</param>
        /// <returns>a UserDTO object</returns>
        private static UserDTO GetUserFromReader(SqlDataReader aReader)
        {
            // get the index of each column
            int userIdColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_ID);
            // Columns are found by name, so the procedure may return them in any order, but a
            // missing column throws IndexOutOfRangeException.
            int userNameColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_USERNAME);
            int userMd5PassColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_MD5PASS);
            int userFullNameColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_FULLNAME);
            int userEmailColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_EMAIL);
            int userBirthDateColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_BIRTHDATE);
            int userTownColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_TOWN);
            int userGenderColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_GENDER);
            int userVisitorsCountColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_VISITORSCOUNT);
            int userLastActivityColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_LASTACTIVITY);

            // get the data
            int tempID = aReader.GetInt32(userIdColumnIndex);
            // GetString and GetDateTime throw on a NULL column, so every column read here must be
            // non-null in the result set.
            string tempUserName = aReader.GetString(userNameColumnIndex);
            string tempMd5Pass = aReader.GetString(userMd5PassColumnIndex);
            string tempFullName = aReader.GetString(userFullNameColumnIndex);
            string tempEmail = aReader.GetString(userEmailColumnIndex);
            DateTime tempBirthDate = aReader.GetDateTime(userBirthDateColumnIndex);
            string tempTown = aReader.GetString(userTownColumnIndex);
            string tempGender = aReader.GetString(userGenderColumnIndex);
            int tempVisitorsCount = aReader.GetInt32(userVisitorsCountColumnIndex);
            DateTime tempLastActivity = aReader.GetDateTime(userLastActivityColumnIndex);

            // create and return the person object
            return new UserDTO(tempID, tempUserName, tempMd5Pass, tempFullName, tempEmail, 
                tempBirthDate, tempTown, tempGender, tempVisitorsCount, tempLastActivity);
        }

        /// <summary>
        /// Builds the public profile from the current row. It reads every column but the password
        /// hash, which therefore need not be in the search result set. The reader must already be
        /// on a row.
        /// </summary>
        private static UserProfileDTO GetUserProfileFromReader(SqlDataReader aReader)
        {
            // get the index of each column
            int userIdColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_ID);
            int userNameColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_USERNAME);
            int userFullNameColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_FULLNAME);
            int userEmailColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_EMAIL);
            int userBirthDateColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_BIRTHDATE);
            int userTownColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_TOWN);
            int userGenderColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_GENDER);
            int userVisitorsCountColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_VISITORSCOUNT);
            int userLastActivityColumnIndex = aReader.GetOrdinal(DB_TABLE_USERS_FIELD_LASTACTIVITY);

            // get the data
            int tempID = aReader.GetInt32(userIdColumnIndex);
            string tempUserName = aReader.GetString(userNameColumnIndex);
            string tempFullName = aReader.GetString(userFullNameColumnIndex);
            string tempEmail = aReader.GetString(userEmailColumnIndex);
            DateTime tempBirthDate = aReader.GetDateTime(userBirthDateColumnIndex);
            string tempTown = aReader.GetString(userTownColumnIndex);
            string tempGender = aReader.GetString(userGenderColumnIndex);
            int tempVisitorsCount = aReader.GetInt32(userVisitorsCountColumnIndex);
            DateTime tempLastActivity = aReader.GetDateTime(userLastActivityColumnIndex);

            // create and return the person object
            return new UserProfileDTO(tempID, tempUserName, tempFullName, tempEmail,
                tempBirthDate, tempTown, tempGender, tempVisitorsCount, tempLastActivity);
        }

        /// <summary>
        /// Gets user info from database
        /// </summary>
        /// <param name="aID">user ID</param>
        /// <returns>UserDTO object</returns>
        public static UserDTO SelectUser(SqlInt32 aID)
        {
	        SqlCommand command = null;
	        SqlDataReader reader = null;

	        try
	        {
		        // No transaction is taken here, so this method always closes the connection it
		        // used.
		        command = GetSqlCommand("spS_User");

		        command.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

		        reader = command.ExecuteReader();

		        if (reader.HasRows)
		        {
			        // Only the first row is read; any further rows from the procedure are ignored.
			        reader.Read();

			        return GetUserFromReader(reader);
		        }
		        else
		        {
			        // No matching row gives a default UserDTO rather than null, so callers must
			        // detect a missing user from the object's contents.
			        return new UserDTO();
		        }
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        // The reader is closed before its connection, because a connection with an open
		        // reader cannot be reused for another command.
		        if (reader != null)
		        {
			        reader.Close();
		        }
		        
		        if (command != null)
			        command.Connection.Close();
	        }
        }

        /// <summary>
        /// Searches user profiles in the database, returns a paged array of results
        /// </summary>
        /// <param name="aPageIndex">(starts from 0)</param>
        /// <param name="aPageSize">number of results per page</param>
        /// <param name="aTown">the town to filter by</param>
        /// <param name="aGender">the gender to filter by</param>
        /// <param name="aAgeFrom">minimum age filter</param>
        /// <param name="aAgeTo">maximum age filter</param>
        /// <returns>UserProfileDTO[]</returns>
        public static UserProfileDTO[] SearchUsers(
            SqlInt32 aPageIndex,
            SqlInt32 aPageSize,
            SqlString aTown,
            SqlString aGender,
            SqlInt32 aAgeFrom,
            SqlInt32 aAgeTo)
        {
	        SqlDataReader reader = null;
	        SqlCommand command = null;
	        ArrayList returnArray = new ArrayList();

	        try
	        {
		        command = GetSqlCommand("spS_SearchUsers");

		        // The page index starts at 0 and is paired with the page size; any limits on these
		        // values are left to the procedure.
		        command.Parameters.Add("@PageIndex", SqlDbType.Int).Value = aPageIndex;
                command.Parameters.Add("@PageSize", SqlDbType.Int).Value = aPageSize;
                command.Parameters.Add("@Town", SqlDbType.VarChar, 50).Value = aTown;
                command.Parameters.Add("@Gender", SqlDbType.Char, 1).Value = aGender;
                command.Parameters.Add("@AgeFrom", SqlDbType.Int).Value = aAgeFrom;
                command.Parameters.Add("@AgeTo", SqlDbType.Int).Value = aAgeTo;

		        reader = command.ExecuteReader();

                // No rows leave the list empty, so the result is a zero-length array, never null.
                while (reader.Read())
                {
			        UserProfileDTO tempPerson = GetUserProfileFromReader(reader);
                    returnArray.Add(tempPerson);
                }

                reader.Close();

                // ToArray with a type gives a typed UserProfileDTO[], which the cast needs. A
                // plain ToArray() would give object[] and fail the cast.
                return (UserProfileDTO[]) returnArray.ToArray(typeof(UserProfileDTO));
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
                if (reader != null)
                {
                    reader.Close();
                }

		        if (command != null)
			        command.Connection.Close();
	        }
        }

        /// <summary>
        /// Gets the total number of users matching a certain criteria
        /// </summary>
        /// <param name="aTown">the town to filter by</param>
        /// <param name="aGender">the gender to filter by</param>
        /// <param name="aAgeFrom">minimum age filter</param>
        /// <param name="aAgeTo">maximum age filter</param>
        /// <returns>the number of users found</returns>
        public static int GetSearchUsersCount(
            SqlString aTown,
            SqlString aGender,
            SqlInt32 aAgeFrom,
            SqlInt32 aAgeTo)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spS_SearchUsers");

                command.Parameters.Add("@Town", SqlDbType.VarChar, 50).Value = aTown;
                command.Parameters.Add("@Gender", SqlDbType.Char, 1).Value = aGender;
                command.Parameters.Add("@AgeFrom", SqlDbType.Int).Value = aAgeFrom;
                command.Parameters.Add("@AgeTo", SqlDbType.Int).Value = aAgeTo;
                // This reuses the search procedure with a count flag and passes no page
                // parameters, so the procedure has to accept their absence. ExecuteScalar reads
                // only the first column of the first row.
                command.Parameters.Add("@GetAllResultsCount", SqlDbType.Bit).Value = true;

		        object result = command.ExecuteScalar();

                // A null scalar (no rows) converts to 0, while a DBNull value throws
                // InvalidCastException, which the catch below wraps.
                return Convert.ToInt32(result);
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        if (command != null)
			        command.Connection.Close();
	        }
        }

        /// <summary>
        /// Gets user password MD5 hash
        /// </summary>
        /// <param name="aID">user ID</param>
        /// <returns>user password MD5 hash</returns>
        public static string GetUserPasswordHash(SqlInt32 aID)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spS_GetUserPasswordHash");

		        command.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

		        Object result = command.ExecuteScalar();

                // Convert.ToString never returns null here: a null or DBNull scalar gives an empty
                // string, so callers cannot tell a missing user by a null check.
                return Convert.ToString(result);
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        if (command != null)
			        command.Connection.Close();
	        }
        }

        /// <summary>
        /// Checks if a pair of user/password matches an existent user, 
        /// and returns his ID, or -1 if no such credentials exist
        /// </summary>
        /// <param name="aUserName">user name</param>
        /// <param name="aMd5Password">md5 hash of user's password</param>
        /// <returns>user ID or -1</returns>
        public static int CheckUserCredentials(
            SqlString aUserName,
            SqlString aMd5Password)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spS_CheckUserCredentials");

		        command.Parameters.Add("@UserName", SqlDbType.VarChar, 30).Value = aUserName;
		        command.Parameters.Add("@Md5Password", SqlDbType.VarChar, 32).Value = aMd5Password;

		        Object result = command.ExecuteScalar();

                // No returned row makes ExecuteScalar yield null, which converts to 0 here. The -1
                // in the summary can only come from the procedure's own result, and a DBNull
                // result throws.
                return Convert.ToInt32(result);
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        if (command != null)
			        command.Connection.Close();
	        }
        }

        /// <summary>
        /// Checks if a user email exist in the database, avoiding a certain user record in this check
        /// </summary>
        /// <param name="aEmail">email to check</param>
        /// <param name="aAvoidUserID">ID of a user to avoid in this check</param>
        /// <returns>true or false</returns>
        public static bool CheckUserEmailExist(
            SqlString aEmail,
            SqlInt32 aAvoidUserID)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spS_CheckUserEmailExist");

		        command.Parameters.Add("@Email", SqlDbType.VarChar, 100).Value = aEmail;
                command.Parameters.Add("@AvoidUserID", SqlDbType.Int).Value = aAvoidUserID;

                // The existence flag comes back as the procedure's RETURN value, so it is read
                // only after execution.
                command.Parameters.Add("@UserEmailExist", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                command.ExecuteNonQuery();

                int emailExist = (int)command.Parameters["@UserEmailExist"].Value;

                // Only a return value of exactly 1 counts as existing; 0, 2 or any other value
                // gives false.
                if (emailExist == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        if (command != null)
			        command.Connection.Close();
	        }
        }


        /// <summary>
        /// Checks if a certain user name exists in the database
        /// </summary>
        /// <param name="aUserName">user name to check</param>
        /// <returns>true or false</returns>
        public static bool CheckUserNameExist(
            SqlString aUserName)
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spS_CheckUserNameExist");

		        command.Parameters.Add("@UserName", SqlDbType.VarChar, 30).Value = aUserName;

		        command.Parameters.Add("@UserNameExist", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

		        command.ExecuteNonQuery();

		        int userNameExist = (int) command.Parameters["@UserNameExist"].Value;

		        // Same rule as the email check: only a return value of exactly 1 means the name is
		        // taken.
		        if (userNameExist == 1)
		        {
			        return true;
		        }
		        else
		        {
			        return false;
		        }
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        if (command != null)
			        command.Connection.Close();
	        }
        }

        /// <summary>
        /// Gets the total number of users in the database
        /// </summary>
        /// <returns>the number of users</returns>
        public static int GetUsersCount()
        {
	        SqlCommand command = null;

	        try
	        {
		        command = GetSqlCommand("spS_UsersCount");

		        // ExecuteScalar takes the first column of the first row; no rows give null, which
		        // converts to 0.
		        Object result = command.ExecuteScalar();

                return Convert.ToInt32(result);
	        }
	        catch(Exception exc)
	        {
		        throw new DalException(exc.Message, exc);
	        }
	        finally
	        {
		        if (command != null)
			        command.Connection.Close();
	        }
        }
    }
}
