/*
 * Looks up a single server by login through its own Client and returns the deserialized record.
 */
using System;
using System.Text;
using TrackMania.Model;

namespace TrackMania
{
    public class ServerService
    {
        private Client client;

        /// <summary>
        /// Each service builds its own Client, so credentials and the last response are not shared
        /// with other services.
        /// </summary>
        public ServerService(String username, String password)
        {
            client = new Client(username, password);
        }

        /**
         * @param login
         * 
         * @return {TrackMania.Model.Server} for the sepcific server.
         **/
        public Server Get(String login)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // The login is inserted as is, so "abc" gives "/tmf/servers/abc/".
            queryBuilder.AppendFormat("/tmf/servers/{0}/", login);

            Server server = null;

            // Any failure, whether in the request or in deserialization, is swallowed, so callers
            // get null instead of an exception.
            try
            {
                client.execute("GET", queryBuilder.ToString());
                server = (Server)client.getResponseObject(typeof(Server));
            }
            catch (Exception)
            {
            }

            return server;
        }
    }
}
