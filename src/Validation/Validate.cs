using System;
using System.Text.RegularExpressions;

namespace TrackMania.Validation
{
    /** RegExp login pattern found in the TMInterface source code.
     * 
     * Pattern : /^[a-zA-Z0-9\-_\.]{1,"+TRACKMANIA_MAX_NICK_LENGHT+"}$/" 
     **/
    public static class Validate
    {
        public static void Login(String login)
        {
            // Accepts 1 to 25 letters, digits, '-', '_' or '.'; a null login makes Regex.IsMatch
            // throw ArgumentNullException.
            Boolean result = Regex.IsMatch(login, @"^[a-zA-Z0-9\-_\.]{1,25}$");

            // The exception has no message, so callers learn only that the login was rejected.
            if (!result) 
                throw new ArgumentException();
        }
    }
}
