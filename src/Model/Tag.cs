/*
 * Holds one URL; the player tags request returns a list of these.
 */
using System;

namespace TrackMania.Model
{
    public class Tag
    {
        public String url { get; set; }
    }
}
