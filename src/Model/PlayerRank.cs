/*
 * One ranking entry: a position, a points score and the ranked player.
 */
using System;

namespace TrackMania.Model
{
    public class PlayerRank
    {
        public int rank { get; set; }
        public Single points { get; set; }
        public Player player { get; set; }
    }
}
