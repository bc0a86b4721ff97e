/*
 * Plain data holder with three settable string properties and no logic.
 */
using System;

namespace TrackMania.Model
{
    public class Manialink
    {
        public String code { get; set; }
        public String url { get; set; }
        public String login { get; set; }
    }
}
