// Stand-in for the briroTor web service (WebReference.normeFenWS), a sign-in and ad service that
// holds the account behind the registration. Registration is a licence check, so this stand-in
// refuses every request, as the real service does for a computer that never registered. It keeps
// no data and makes no network call. Answers follow the service's "STATUS^field^field..." form.
namespace WebReference
{
    internal class normeFenWS
    {
        private static string Refuse()
        {
            return "FAILURE^This computer is not registered with briroTor.";
        }

        // Account status for the registration hash.
        public string MC010(string hash) { return Refuse(); }

        // Registers a new account: email, password.
        public string MC001(string email, string password) { return Refuse(); }

        // Creates an alert.
        public string MC011(string hash, string name, string language, string keywords, string message, string displayUrl, string destinationUrl, string country, string maxClicks, string startDate) { return Refuse(); }

        // Lists the account's alerts.
        public string MC012(string hash) { return Refuse(); }

        // Deletes an alert.
        public string MC013(string hash, string alert) { return Refuse(); }

        // Pauses or resumes an alert.
        public string MC014(string hash, string alert) { return Refuse(); }

        // Saves the optional data.
        public string MC015(string hash, string name, string address, string city, string region, string postalCode, string country, string phone) { return Refuse(); }

        // Click balance.
        public string MC016(string hash) { return Refuse(); }

        // Changes the email address.
        public string MC017(string hash, string newEmail, string password) { return Refuse(); }

        // Changes the password.
        public string MC018(string hash, string currentPassword, string newPassword) { return Refuse(); }

        // Invites a friend.
        public string MC019(string hash, string friendEmail, string friendName, string message) { return Refuse(); }
    }
}
