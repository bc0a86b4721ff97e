using System;
using System.Linq;
using TrackMania.Model;
using Xunit;

namespace TrackMania.Tests
{
    [Collection("web services")]
    public class ZoneTests
    {
        private readonly ZoneService zones = new ZoneService(StandIn.Username, StandIn.Password);

        [Fact]
        public void GetId_gives_the_id_of_the_zone_at_the_path()
        {
            Assert.Equal(2, zones.GetId("World|France"));
        }

        [Fact]
        public void Get_by_id_reads_the_zone()
        {
            Zone zone = zones.Get(2);

            Assert.Equal((2, "France", "World|France"), (zone.id, zone.name, zone.path));
        }

        [Fact]
        public void Get_by_path_reads_the_zone()
        {
            Assert.Equal(3, zones.Get("World|Germany").id);
        }

        [Fact]
        public void GetChildren_by_id_lists_the_direct_children()
        {
            Assert.Equal(new[] { "World|France", "World|Germany" }, zones.GetChildren(1).Select(z => z.path));
        }

        [Fact]
        public void GetChildren_by_path_lists_the_direct_children()
        {
            // With no sort given, children come in ascending id order, so Paris before Lyon.
            Assert.Equal(new[] { "Paris", "Lyon" }, zones.GetChildren("World|France").Select(z => z.name));
        }

        [Fact]
        public void Get_lists_every_zone()
        {
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, zones.Get().Select(z => z.id));
        }

        [Fact]
        public void Get_sorts_by_name_descending()
        {
            Assert.Equal(new[] { "World", "Paris", "Lyon", "Germany", "France", "Berlin" }, zones.Get(sort: "name", order: -1).Select(z => z.name));
        }

        [Fact]
        public void Get_cuts_the_list_by_offset_and_length()
        {
            // Offset 2 skips ids 1 and 2, and length 3 keeps the next three.
            Assert.Equal(new[] { 3, 4, 5 }, zones.Get(2, 3).Select(z => z.id));
        }

        [Fact]
        public void An_unknown_path_gives_0_from_GetId_and_null_from_Get()
        {
            Assert.Equal(0, zones.GetId("World|Nowhere"));
            Assert.Null(zones.Get("World|Nowhere"));
        }
    }
}
