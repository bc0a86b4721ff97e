using System;
using System.Text;
using TrackMania.Model;

namespace TrackMania
{
    /**
     * Provide multiplayer ranking informations.
     * 
     * Allow to access /tmf/rankings/multiplayer/.* web services.
     * 
     * Access to rank of players and list of trackmania zones ranked by the cumulated position of it's players rank in multiplayer environment.
     **/
    public class MultiplayerRankingService
    {
        /// <summary>
        /// Each service owns its own client, so its last response is not shared with other
        /// services.
        /// </summary>
        private Client client;

        public MultiplayerRankingService(String username, String password)
        {
            client = new Client(username, password);
        }

        /**
         * @param path
         * @param environment
         * @param offset
         * @param length
         * 
         * @return {TrackMania.Model.PlayerRanking} for a specific path and environment.
         **/
        public PlayerRanking GetPlayerRanking(String path = "World", String environment = "Merge", int offset = 0, int length = 10)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // With the defaults this gives
            // "/tmf/rankings/multiplayer/World/Merge/?offset=0&length=10"; path and environment
            // are inserted unescaped.
            queryBuilder.AppendFormat("/tmf/rankings/multiplayer/{0}/{1}/?offset={2:D}&length={3:D}", path, environment, offset, length);

            PlayerRanking playerRanking = null;

            // Any network, HTTP or JSON failure is swallowed, and the method returns null.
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
         * @param path
         * @param offset
         * @param length
         * 
         * @return {TrackMania.Model.ZoneRanking} for a specific path and environment.
         **/
        public ZoneRanking GetZoneRanking(String path = "World", int offset = 0, int length = 10)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // With the defaults this gives
            // "/tmf/rankings/multiplayer/zones/World/?offset=0&length=10".
            queryBuilder.AppendFormat("/tmf/rankings/multiplayer/zones/{0}/?offset={1:D}&length={2:D}", path, offset, length);

            ZoneRanking zoneRanking = null;

            // Any failure is swallowed, and the method returns null.
            try
            {

                client.execute("GET", queryBuilder.ToString());
                zoneRanking = (ZoneRanking)client.getResponseObject(typeof(ZoneRanking));

            }
            catch (Exception)
            {
            }

            return zoneRanking;
        }
    }
}
