/*
 * Checks a username and password against a stored salted hash, and looks up a user's id and
 * status, each through its own stored procedure. ValidateUser relies on the private security-info
 * lookup, which returns hash and salt as output parameters. GetUserIdAndStatus is independent and
 * also reads its results from output parameters. Every call opens and disposes its own connection,
 * so the class keeps no state beyond the connection string.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SMSPanel.Common;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Service.Concrete
{
    public static class UserAuthService
    {
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"]
           .ConnectionString;

        public static bool ValidateUser(string username, string password)
        {
            // A null hash or salt, from a DBNull output, rejects the login without hashing.
            var (dbPassword, dbPasswordSalt) = GetUserSecurityInfo(username);
            if (dbPassword == null || dbPasswordSalt == null)
                return false;
            // The supplied password is encoded with the stored salt, and the resulting string must
            // equal the stored hash exactly.
            return (CommonHelper.EncodePassword(password, dbPasswordSalt).Equals(dbPassword));
        }

        public static (int userId, UserStatus userStatus) GetUserIdAndStatus(string username)
        {
            using (var dbConnection = new SqlConnection(ConnectionString))
            {
                dbConnection.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = dbConnection;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "dbo.uspUsers_GetIdAndStatus";
                    SqlParameter paramUsername = new SqlParameter
                    {
                        ParameterName = "username",
                        Value = username
                    };

                    SqlParameter paramUserId = new SqlParameter
                    {
                        ParameterName = "userId",
                        Value = 0,    // value of output parameters are unimportant
                        Direction = ParameterDirection.Output
                    };

                    SqlParameter paramStatus = new SqlParameter
                    {
                        ParameterName = "status",
                        Value = 0,  // value of output parameters are unimportant
                        Direction = ParameterDirection.Output
                    };
                    cmd.Parameters.Add(paramUsername);
                    cmd.Parameters.Add(paramUserId);
                    cmd.Parameters.Add(paramStatus);
                    cmd.ExecuteNonQuery();
                    // The direct casts unbox the outputs, so a DBNull id or status throws
                    // InvalidCastException instead of returning defaults.
                    return ((int)paramUserId.Value, (UserStatus)paramStatus.Value);
                }
            }
        }

        private static (string password, string passwordSalt) GetUserSecurityInfo(string username)
        {
            using (var dbConnection = new SqlConnection(ConnectionString))
            {
                dbConnection.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = dbConnection;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "dbo.uspUsers_GetUserSecurityInfo";
                    SqlParameter paramUsername = new SqlParameter
                    {
                        ParameterName = "username",
                        Value = username
                    };

                    // Output string parameters need a Size; hash and salt come back cut to 256 and
                    // 128 characters. The empty-string value only makes the parameter a string
                    // type.
                    SqlParameter paramPassword = new SqlParameter
                    {
                        ParameterName = "password",
                        Value = string.Empty,
                        Size = 256,
                        Direction = ParameterDirection.Output
                    };

                    SqlParameter paramPasswordSalt = new SqlParameter
                    {
                        ParameterName = "passwordSalt",
                        Value = string.Empty,
                        Size = 128,
                        Direction = ParameterDirection.Output
                    };
                    cmd.Parameters.Add(paramUsername);
                    cmd.Parameters.Add(paramPassword);
                    cmd.Parameters.Add(paramPasswordSalt);
                    cmd.ExecuteNonQuery();
                    // A DBNull output value yields null here rather than throwing.
                    var password = paramPassword.Value as string;
                    var passwordSalt = paramPasswordSalt.Value as string;
                    return (password, passwordSalt);
                }
            }
        }
    }
}
