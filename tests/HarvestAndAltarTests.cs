using System.Linq;
using UnityEngine;
using Xunit;

namespace Purge3Tweaks.Tests
{
    public class HarvestAndAltarTests
    {
        private static string Drops(DropTable table)
        {
            return string.Join(", ", table.m_drops.Select(drop => $"{drop.m_item.name} {drop.m_weight}"));
        }

        [Fact]
        public void HarvestingGainsDropsAndRocksAreRetiered()
        {
            World.Start();
            Assert.Equal("Chitin 1, DustRare 0.5", Drops(World.Get<MineRock>("Leviathan").m_dropItems));
            DropTable pickable = World.Get<Pickable>("Pickable_Mushroom").m_extraDrops;
            Assert.Equal("Mushroom 1, ReagentMagic 1000, ReagentRare 200, ReagentEpic 1, ReagentLegendary 0.1", Drops(pickable));
            Assert.Equal(0.05f, pickable.m_dropChance);
            Assert.Equal("CopperOre 1, Stone 1, DustMagic 0.1, DustRare 0.01, DustEpic 0.0001, DustLegendary 1E-05", Drops(World.Get<MineRock5>("rock4_copper").m_dropItems));
            string[] rocks = { "rock_lava", "rock_lavastone", "cliff_lava", "rock_ice", "rock_plain", "CoralStone1_RtD" };
            Assert.Equal(new[] { 6, 6, 6, 7, 0, 2 }, rocks.Select(rock => World.Get<Destructible>(rock).m_minToolTier));
        }

        [Fact]
        public void ASecondRegistrationAddsNothing()
        {
            World.Start();
            World.RegisterPrefabs();
            Assert.Equal(2, World.Get<MineRock>("Leviathan").m_dropItems.m_drops.Count);
            Assert.Equal(5, World.Get<Pickable>("Pickable_Mushroom").m_extraDrops.m_drops.Count);
            Assert.Equal(6, World.Get<MineRock5>("rock4_copper").m_dropItems.m_drops.Count);
        }

        [Fact]
        public void AFailureIsLoggedAndTheHandlerStillUnsubscribes()
        {
            GameObject leviathan = null;
            string log = World.Log(() => World.Start(prefabs => leviathan = World.Remove(prefabs, "Leviathan")));
            Assert.Contains("Exception caught while picking pickables", log);

            GameContent.Prefabs.Add(leviathan);
            World.RegisterPrefabs();
            Assert.Equal("Chitin 1", Drops(World.Get<MineRock>("Leviathan").m_dropItems));
        }

        [Fact]
        public void TheSpiritShrineBecomesTheGlacialAltar()
        {
            World.Start();
            OfferingBowl altar = Jotunn.Managers.ZoneManager.Instance.GetZoneLocation("SpiritShrine_RtD").m_location.GetComponentInChildren<OfferingBowl>();
            Assert.Equal("Glacial Altar", altar.name);
            Assert.Equal(("FaeNectar_RtD", 10), (altar.m_bossItem.name, altar.m_bossItems));
            Assert.Equal("IceGolem", altar.m_bossPrefab.name);
            Assert.Equal("Give Him Sweets", altar.m_useItemText);
        }
    }
}
