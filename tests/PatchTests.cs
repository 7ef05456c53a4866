using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Purge3Tweaks.Tests
{
    public class PatchTests
    {
        private static readonly string[] Essences = { "EssenceLegendary", "EssenceEpic", "EssenceRare", "EssenceMagic" };

        private static (Player, InventoryGui) Crafter()
        {
            Player player = new GameObject("Player").AddComponent<Player>();
            InventoryGui gui = new GameObject("InventoryGui").AddComponent<InventoryGui>();
            gui.m_craftItem = GameContent.Prefabs.Find(prefab => prefab.name == "KnifeFlint");
            return (player, gui);
        }

        /// <summary>
        /// Crafts the given times and counts each craft by what it gave: an essence and its amount,
        /// or "nothing".
        /// </summary>
        private static Dictionary<string, int> Craft(Player player, InventoryGui gui, int crafts)
        {
            Dictionary<string, int> gains = new Dictionary<string, int>();
            for (int i = 0; i < crafts; i++)
            {
                int[] before = Essences.Select(player.GetInventory().CountItems).ToArray();
                gui.DoCrafting(player);
                string gain = string.Join(" ", Essences.Select((essence, tier) => (essence, amount: player.GetInventory().CountItems(essence) - before[tier]))
                    .Where(gained => gained.amount != 0).Select(gained => $"{gained.essence} +{gained.amount}"));
                gain = gain == "" ? "nothing" : gain;
                gains[gain] = gains.GetValueOrDefault(gain) + 1;
            }
            return gains;
        }

        [Fact]
        public void AboutAThirdOfCraftsPayEssence()
        {
            World.Start();
            (Player player, InventoryGui gui) = Crafter();
            Dictionary<string, int> gains = Craft(player, gui, 5000);
            Assert.Equal(new[] { "EssenceEpic +2", "EssenceLegendary +2", "EssenceMagic +1", "EssenceRare +2", "nothing" }, gains.Keys.OrderBy(key => key, System.StringComparer.Ordinal));
            // Expected: 30, 475, 500 and 750 of 5000, and 1755 paying; each bound is six deviations
            // or more away.
            Assert.InRange(gains["EssenceLegendary +2"], 3, 75);
            Assert.InRange(gains["EssenceEpic +2"], 350, 600);
            Assert.InRange(gains["EssenceRare +2"], 370, 630);
            Assert.InRange(gains["EssenceMagic +1"], 600, 900);
            Assert.InRange(5000 - gains["nothing"], 1550, 1960);
            Assert.Equal(5000, player.GetInventory().CountItems("KnifeFlint"));
        }

        private static void Fill(Player player, int slots)
        {
            foreach (GameObject item in GameContent.Prefabs.Where(prefab => prefab.GetComponent<ItemDrop>() != null && !Essences.Contains(prefab.name)).Take(slots))
            {
                player.GetInventory().AddItem(item, 1);
            }
        }

        [Fact]
        public void AFullInventoryGainsNothing()
        {
            World.Start();
            (Player player, InventoryGui gui) = Crafter();
            Fill(player, 32);
            Assert.Equal(new[] { "nothing" }, Craft(player, gui, 1000).Keys);
        }

        [Fact]
        public void ATierWithoutRoomFallsThrough()
        {
            World.Start();
            (Player player, InventoryGui gui) = Crafter();
            Fill(player, 31);
            player.GetInventory().AddItem(GameContent.Prefabs.Find(prefab => prefab.name == "EssenceMagic"), 1);
            Dictionary<string, int> gains = Craft(player, gui, 2000);
            Assert.Equal(new[] { "EssenceMagic +1", "nothing" }, gains.Keys.OrderBy(key => key, System.StringComparer.Ordinal));
            // Every roll up to 350 falls through to magic: expected 702 of 2000, where the magic
            // band alone would give 300.
            Assert.InRange(gains["EssenceMagic +1"], 570, 840);
        }

        [Fact]
        public void AMissingEssenceIsLoggedAndCraftingGoesOn()
        {
            string log = World.Log(() =>
            {
                World.Start(prefabs => prefabs.RemoveAll(prefab => Essences.Contains(prefab.name)));
                (Player player, InventoryGui gui) = Crafter();
                gui.DoCrafting(player);
                Assert.Equal(1, player.GetInventory().CountItems("KnifeFlint"));
            });
            Assert.Contains("Exception caught while trying to craft", log);
        }

        [Fact]
        public void WolfArmorRaisesAnimatorSpeed()
        {
            World.Start();
            float[] speeds = new[] { true, false }.Select(wolfArmor =>
            {
                GameObject character = new GameObject("Character");
                character.AddComponent<Humanoid>();
                Animator animator = character.AddComponent<Animator>();
                animator.speed = 0.8f;
                if (wolfArmor)
                {
                    character.GetComponent<Humanoid>().GetSEMan().AddStatusEffect(new StatusEffect { name = "SetEffect_WolfArmor 1" });
                }
                character.AddComponent<CharacterAnimEvent>().CustomFixedUpdate(0.02f);
                return animator.speed;
            }).ToArray();
            Assert.Equal(new[] { 1.3f, 0.8f }, speeds);
        }
    }
}
