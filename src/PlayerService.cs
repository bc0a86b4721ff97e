using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TrackMania.Model;

namespace TrackMania
{
    /**
     * Provide status and rating informations about a player.
     * 
     * Allow to access /tmf/players/.* web services.
     * 
     * You can access to the rank of a player, the list of up to five other players ranked from one rank less to one rank greater than the player,
     * the ratings, and the websites declared on TMInterface or TMNation. For one player you can access only one rank by ratings but you can every websites declared.
     **/
    public class PlayerService
    {
        /// <summary>
        /// Each service owns its own client, so its last response is not shared with other
        /// services.
        /// </summary>
        private Client client;

        public PlayerService(String username, String password)
        {
            client = new Client(username, password);
        }

        /**
         * @param login
         *
         * @return a {TrackMania.Model.Player} for the specific player.
         **/
        public Player GetPlayerInfo(String login)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // The login goes into the path as given, unescaped; for example "abc" gives
            // "/tmf/players/abc/".
            queryBuilder.AppendFormat("/tmf/players/{0}/", login);

            Player player = null;
            
            // Any failure is swallowed, and the method returns null.
            try
            {
                client.execute("GET", queryBuilder.ToString());
                player = (Player)client.getResponseObject(typeof(Player));
            }
            catch (Exception)
            {
            }

            return player;
        }

        /**
         * @param login
         *
         * @return a list of {TrackMania.Model.Tag}.
         **/
        public List<Tag> GetTags(String login)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("/tmf/players/{0}/tags/", login);

            List<Tag> tags = null;

            try
            {

                client.execute("GET", queryBuilder.ToString());
                // The body is read as a JSON array of Tag objects, one per declared website.
                tags = (List<Tag>)client.getResponseObject(typeof(List<Tag>));

            }
            catch (Exception)
            {
            }

            return tags;
        }

        /**
         * @param login
         *
         * @return {TrackMania.Model.PlayerRating} in the "Solo" environment for a specific player.
         **/
        public PlayerRating GetSoloRanking(String login)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("/tmf/players/{0}/rankings/solo/", login);

            PlayerRating playerRating = null;

            // Any failure is swallowed, and the method returns null.
            try
            {

                client.execute("GET", queryBuilder.ToString());
                playerRating = (PlayerRating)client.getResponseObject(typeof(PlayerRating));

            }
            catch (Exception)
            {
            }

            return playerRating;
        }

        /**
         * @param login
         * @param environment
         *
         * @return {TrackMania.Model.PlayerRating} in the "multiplayer" environment for a specific player.
         **/
        public PlayerRating GetMultiplayerRanking(String login, String environment = "Merge")
        {
            StringBuilder queryBuilder = new StringBuilder();
            // With the default environment this gives
            // "/tmf/players/{login}/rankings/multiplayer/Merge/".
            queryBuilder.AppendFormat("/tmf/players/{0}/rankings/multiplayer/{1}/", login, environment);

            PlayerRating playerRating = null;

            // Any failure is swallowed, and the method returns null.
            try
            {

                client.execute("GET", queryBuilder.ToString());
                playerRating = (PlayerRating)client.getResponseObject(typeof(PlayerRating));

            }
            catch (Exception)
            {
            }

            return playerRating;
        }
    }
}
