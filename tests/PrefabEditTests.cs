/*
 * Tests that starting the world with the plugin changes game prefabs as expected. Each test calls
 * World.Start, which removes earlier patches, reloads content, loads the plugin and registers
 * prefabs; the test then reads the edited prefabs back through World.Get. Loader and Jotunn state
 * lasts for the whole process, so checks either count only what the latest start added or compare
 * the fields each start writes.
 */
using System.Linq;
using Jotunn.Managers;
using UnityEngine;
using Xunit;

namespace Purge3Tweaks.Tests
{
    public class PrefabEditTests
    {
        [Fact]
        public void StartRegistersTheBundlesStatusEffects()
        {
            // ItemManager keeps effects from earlier tests, so the count taken before Start lets
            // Skip keep only this start's 90 additions.
            int before = ItemManager.Instance.StatusEffects.Count;
            World.Start();
            string[] names = ItemManager.Instance.StatusEffects.Skip(before).Select(effect => effect.StatusEffect.name).ToArray();
            Assert.Equal(90, names.Length);
            // Two entries with the same name would make the distinct count fall below 90.
            Assert.Equal(90, names.Distinct().Count());
            Assert.Equal("BronzeMedium_P3", names[0]);
            Assert.Equal("IronMediumSet_P3", names[11]);
            Assert.Equal("PoisonResist_P3", names[89]);
        }

        private static void AssertPiece(string piece, string equip, float armor, float perLevel, float movement, string setName, string setEffect)
        {
            ItemDrop.ItemData.SharedData shared = World.Get<ItemDrop>(piece).m_itemData.m_shared;
            // The ?.name form lets a piece with no equip effect compare equal to null.
            Assert.Equal(equip, shared.m_equipStatusEffect?.name);
            Assert.Equal((armor, perLevel, movement), (shared.m_armor, shared.m_armorPerLevel, shared.m_movementModifier));
            Assert.Equal(setName, shared.m_setName);
            // A named set must have size 2 and an empty name must have size 0; warlordhelm passes
            // "" and so expects 0.
            Assert.Equal(setName == "" ? 0 : 2, shared.m_setSize);
            Assert.Equal(setEffect, shared.m_setStatusEffect?.name);
        }

        [Fact]
        public void ArmorPiecesGetTheirEffectsAndSets()
        {
            World.Start();
            AssertPiece("ArmorBronzeChest", "BronzeMedium_P3", 8, 2, 0, "Bronze Fighter", "BronzeMediumSet_P3");
            AssertPiece("ArmorIronLegs", "IronMedium_P5", 14, 2, 0, "Swamp Fighter", "IronMediumSet_P3");
            AssertPiece("warlordhelm", "OceanArmor1_P3", 14, 4, -0.05f, "", null);
            AssertPiece("warlordchest", null, 14, 4, -0.05f, "Aquaman Tier 1", "OceanArmor1_P4");
            AssertPiece("trollhelm", null, 0, 0, 0, "Bronze Warrior", "BronzeHeavySet_P3");
        }

        [Fact]
        public void CropsGrowInTheirBiomes()
        {
            World.Start();
            Plant potato = World.Get<Plant>("Plant_Potato_NB");
            // The biome field is a flag set, so the four biomes must match together as one
            // combined value.
            Assert.Equal(Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains | Heightmap.Biome.DeepNorth, potato.m_biome);
            Assert.Equal(0.5f, potato.m_growRadius);
        }

        [Fact]
        public void CreatureAttacksDealMore()
        {
            World.Start();
            Assert.Equal(2f, World.Get<ItemDrop>("Out_Yeti_punch").m_itemData.m_shared.m_attack.m_damageMultiplier);
            Assert.Equal(1.5f, World.Get<ItemDrop>("dragon_bite").m_itemData.m_shared.m_attack.m_damageMultiplier);
        }

        [Fact]
        public void OceanObjectsNeedTierTwo()
        {
            World.Start();
            Destructible coral = World.Get<Destructible>("CoralStone1_RtD");
            // The tuple checks the tool tier and health together.
            Assert.Equal((2, 60f), (coral.m_minToolTier, coral.m_health));
        }

        [Fact]
        public void OreRocksAreRetiered()
        {
            World.Start();
            Assert.Equal(8, World.Get<Destructible>("Ore_MoonIron_BF").m_minToolTier);
            Assert.Equal(7, World.Get<MineRock>("MineRock_GlacierFragment_TW").m_minToolTier);
        }

        [Fact]
        public void SeekersAreVeryWeakToLightning()
        {
            World.Start();
            Assert.Equal(HitData.DamageModifier.VeryWeak, World.Get<Humanoid>("Seeker").m_damageModifiers.m_lightning);
        }

        [Fact]
        public void AHandlerThatMeetsAMissingPrefabIsLoggedAndStaysSubscribed()
        {
            GameObject dragonBite = null;
            // The callback removes dragon_bite before the plugin loads, and the console output
            // from that start is captured. The log must name EditAttacks, while the Seeker and
            // coral edits must still be applied.
            string log = World.Log(() => World.Start(prefabs => dragonBite = World.Remove(prefabs, "dragon_bite")));
            Assert.Contains("EditAttacks", log);
            Assert.Equal(HitData.DamageModifier.VeryWeak, World.Get<Humanoid>("Seeker").m_damageModifiers.m_lightning);
            Assert.Equal(2, World.Get<Destructible>("CoralStone1_RtD").m_minToolTier);

            // Putting the prefab back and creating the net scene again checks that the handler
            // runs a second time and now raises the bite multiplier.
            GameContent.Prefabs.Add(dragonBite);
            World.RegisterPrefabs();
            Assert.Equal(1.5f, World.Get<ItemDrop>("dragon_bite").m_itemData.m_shared.m_attack.m_damageMultiplier);
        }
    }
}
