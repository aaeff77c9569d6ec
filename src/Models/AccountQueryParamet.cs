/*
 * Carries the user name and password posted to the account login action; the properties only wrap
 * private backing fields.
 */
namespace ProjectManageMobile.Models
{
    public class AccountQueryParamet
    {
        private string _username;

        private string _password;

        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
    }
}
