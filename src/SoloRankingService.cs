using System;
using System.Text;
using TrackMania.Model;

namespace TrackMania
{
    /**
     * Provide solo ranking informations.
     * 
     * Allow to access /tmf/rankings/solo/.* web services.
     * 
     * Access to rank of players in soloe environment. Access to ranks of players for a specific solo challenge.
     **/
    public class SoloRankingService
    {
        private Client client;

        public SoloRankingService(String username, String password)
        {
            client = new Client(username, password);
        }

        /**
         * @param path
         * @param offset
         * @param length
         *
         * @return {TrackMania.Model.PlayerRanking} for a specific path.
         **/
        public PlayerRanking GetPlayerRanking(String path = "World", int offset = 0, int length = 10)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // With the defaults this gives "/tmf/rankings/solo/players/World/?offset=0&length=10".
            queryBuilder.AppendFormat("/tmf/rankings/solo/players/{0}/?offset={1:D}&length={2:D}", path, offset, length);

            PlayerRanking playerRanking = null;

            // Any failure is swallowed, and the method returns null.
            try
            {

                client.execute("GET", queryBuilder.ToString());
                playerRanking = (PlayerRanking)client.getResponseObject(typeof(PlayerRanking));

            }
            catch (Exception)
            {
            }

            return playerRanking;
        }

        /**
         * @param challengeUID
         * @param path
         * @param offset
         * @param length
         *
         * @return {TrackMania.Model.ChallengeRanking} for a specific challenge and specific path.
         **/
        public ChallengeRanking GetPlayerRankingForChallenge(String challengeUID, String path = "World", int offset = 0, int length = 10)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // For a UID "u1" with the defaults this gives
            // "/tmf/rankings/solo/challenges/u1/players/World/?offset=0&length=10".
            queryBuilder.AppendFormat("/tmf/rankings/solo/challenges/{0}/players/{1}/?offset={2:D}&length={3:D}", challengeUID, path, offset, length);

            ChallengeRanking challengeRanking = null;

            // Any failure is swallowed, and the method returns null.
            try
            {

                client.execute("GET", queryBuilder.ToString());
                challengeRanking = (ChallengeRanking)client.getResponseObject(typeof(ChallengeRanking));

            }
            catch (Exception)
            {
            }

            return challengeRanking;
        }
    }
}
