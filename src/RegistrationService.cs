using System;

namespace TrackMania
{
    /**
     * Provide number of registraded players to TMNation.
     * 
     * Allow to access /tmf/registrations/.* web services.
     * 
     * Access to the number of registred players.
     **/
    public class RegistrationService
    {
        private Client client;

        public RegistrationService(String username, String password)
        {
            client = new Client(username, password);
        }

        /**
         * @return The number of registred players (int).
         **/
        public int GetPlayersCount()
        {
            // On any failure the method returns 0, which looks the same as a real count of zero.
            int playerCount = 0;

            try
            {
                client.execute("GET", "/tmf/registrations/");
                // The body must be a bare JSON number; the unboxing cast needs an exact int.
                playerCount = (int)client.getResponseObject(typeof(int));
            }
            catch (Exception)
            {
            }

            return playerCount;
        }
    }
}
