/*
 * Holds one account's user name, password, role and client name. Clone copies all four values from
 * another instance onto this one.
 */
namespace MeldaVex.GZip
{
    public class AccountParams
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string Role { get; set; }

        public string Clientname { get; set; }

        public virtual void Clone(AccountParams source)
        {
            Username = source.Username;
            Password = source.Password;
            Role = source.Role;
            Clientname = source.Clientname;
        }
    }
}
