/*
 * Holds an account, a password and a remember flag as public fields.
 */
namespace Scripts.Entity
{
    public class LoginInfo
    {
        /// <summary>
        /// An instance from the parameterless constructor starts with empty strings here, not null.
        /// </summary>
        public string account = "";
        public string password = "";
        public bool isRememberPassword;

        public LoginInfo()
        {
        }

        /// <summary>
        /// Overwrites the empty defaults with the arguments as given, which may be null, and leaves
        /// isRememberPassword false.
        /// </summary>
        public LoginInfo(string account, string password)
        {
            this.account = account;
            this.password = password;
        }
    }
}
