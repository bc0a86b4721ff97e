/*
 * Player record filled from JSON by DataContractJsonSerializer, matching properties by name.
 */
using System;

namespace TrackMania.Model
{
    public class Player
    {
        public int id { get; set; }
        public String login { get; set; }
        public String nickname { get; set; }
        public Boolean united { get; set; }
        public String path { get; set; }

        public int idZone { get; set; }
    }
}
