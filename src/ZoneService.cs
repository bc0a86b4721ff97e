using System;
using System.Collections.Generic;
using System.Text;
using TrackMania.Model;

namespace TrackMania
{
    /**
     * Provide trackmania zone informations.
     * 
     * Allow to access /tmf/zones/.* web services.
     * 
     * All information about the zones of Trackmania.
     **/
    public class ZoneService
    {
        /// <summary>
        /// Each service owns its own client, so its last response is not shared with other
        /// services.
        /// </summary>
        private Client client;

        public ZoneService(String username, String password)
        {
            client = new Client(username, password);
        }

        /**
         * @param path
         * 
         * @return the identifier (int) in Trackmania Web Services of the zone at the path specify.
         **/
        public int GetId(String path)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("/tmf/zones/path/{0}/id/", path);

            // 0 doubles as the failure value, and Get(String) relies on this to return null.
            int idZone = 0;

            try
            {
                client.execute("GET", queryBuilder.ToString());
                // The body must be a bare JSON number; the unboxing cast needs an exact int.
                idZone = (int)client.getResponseObject(typeof(int));
            }
            catch (Exception)
            {
            }

            return idZone;
        }

        /**
         * @param id 
         * 
         * @return {Trackmania.Model.Zone} of the zone.
         **/
        public Zone Get(int id)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // For id 42 this gives "/tmf/zones/id/42/".
            queryBuilder.AppendFormat("/tmf/zones/id/{0:D}/", id);

            Zone zone = null;

            try
            {
                client.execute("GET", queryBuilder.ToString());
                zone = (Zone)client.getResponseObject(typeof(Zone));
            }
            catch (Exception)
            {
            }

            return zone;
        }

        /**
         * @param path
         * 
         * @return {Trackmania.Model.Zone} of the zone.
         **/
        public Zone Get(String path)
        {
            int idZone = this.GetId(path);
            // An id of 0 is treated as a failed lookup, and no second request is made.
            return idZone == 0 ? null : this.Get(idZone);
        }

        /**
         * @param idZone
         * @param offset (optionnal, default 0)
         * @param length (optionnal, default 10)
         * @param string (optionnal, default null, allowed values : 'name', 'id', 'path')
         * @param order (optionnal, default 1, Ascending = 1, Descending = -1)
         * 
         * @return the list of children zone.
         **/
        public List<Zone> GetChildren(int idZone, int offset = 0, int length = 10, String sort = null, int order = 1)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // For id 5 with the defaults this gives
            // "/tmf/zones/id/5/children/?offset=0&length=10".
            queryBuilder.AppendFormat("/tmf/zones/id/{0:D}/children/?offset={1:D}&length={2:D}", idZone, offset, length);

            // sort is sent only when given and is not checked against the allowed names.
            if (sort != null)
                queryBuilder.AppendFormat("&sort={0}", sort);

            // order 1 is the server default and is left out; any other value, for example -1,
            // appends "&order=-1".
            if (order != 1)
                queryBuilder.AppendFormat("&order={0}", order);

            List<Zone> zones = null;

            // Any failure is swallowed, and the method returns null.
            try
            {
                client.execute("GET", queryBuilder.ToString());
                zones = (List<Zone>)client.getResponseObject(typeof(List<Zone>));
            }
            catch (Exception)
            {
            }

            return zones;
        }

        /**
         * @param path
         * @param offset (optionnal, default 0)
         * @param length (optionnal, default 10)
         * @param string (optionnal, default null, allowed values : 'name', 'id', 'path')
         * @param order (optionnal, default 1, Ascending = 1, Descending = -1)
         * 
         * @return the list of children zone.
         **/
        public List<Zone> GetChildren(String path, int offset = 0, int length = 10, String sort = null, int order = 1)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // Same query as the id overload, but the zone is addressed by its path, inserted
            // unescaped.
            queryBuilder.AppendFormat("/tmf/zones/path/{0}/children/?offset={1:D}&length={2:D}", path, offset, length);

            if (sort != null)
                queryBuilder.AppendFormat("&sort={0}", sort);

            if (order != 1)
                queryBuilder.AppendFormat("&order={0}", order);

            List<Zone> zones = null;

            try
            {
                client.execute("GET", queryBuilder.ToString());
                zones = (List<Zone>)client.getResponseObject(typeof(List<Zone>));
            }
            catch (Exception)
            {
            }

            return zones;
        }


        /**
         * @param offset (optionnal, default 0)
         * @param length (optionnal, default 10)
         * @param string (optionnal, default null, allowed values : 'name', 'id', 'path')
         * @param order (optionnal, default 1, Ascending = 1, Descending = -1)
         * 
         * @return the list of children zone.
         **/
        public List<Zone> Get(int offset = 0, int length = 10, String sort = null, int order = 1)
        {
            StringBuilder queryBuilder = new StringBuilder();
            // Pages through every zone; sort and order follow the same rules as GetChildren.
            queryBuilder.AppendFormat("/tmf/zones/all/?offset={0:D}&length={1:D}", offset, length);

            if (sort != null)
                queryBuilder.AppendFormat("&sort={0}", sort);

            if(order != 1)
                queryBuilder.AppendFormat("&order={0}", order);

            List<Zone> zones = null;

            // Any failure is swallowed, and the method returns null.
            try
            {
                client.execute("GET", queryBuilder.ToString());
                zones = (List<Zone>)client.getResponseObject(typeof(List<Zone>));
            }
            catch (Exception)
            {
            }

            return zones;
        }
    }
}
