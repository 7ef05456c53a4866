// The host's part, and no more: starts the game stand-in with its content, has the loader stand-in
// start the plugin, lets the game reach the stages that raise the two events, crafts a few times,
// runs an animation update, and prints what each job changed.
using System;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using Jotunn.Managers;
using UnityEngine;

internal static class Program
{
    private static void Main()
    {
        GameContent.Load();
        Chainloader.LoadPlugins(Assembly.Load("Purge3Tweaks"));
        Console.WriteLine($"Registered status effects ({ItemManager.Instance.StatusEffects.Count}):");
        Console.WriteLine(string.Join(", ", ItemManager.Instance.StatusEffects.Select(effect => effect.StatusEffect.name)));

        new GameObject("_NetScene").AddComponent<ZNetScene>();
        new GameObject("_ZoneSystem").AddComponent<ZoneSystem>();

        Console.WriteLine("\nArmor sets: equip effect / armor / per level / movement / set name / set size / set effect");
        foreach (string name in new[] { "ArmorBronzeChest", "ArmorIronLegs", "trollhelm", "warlordhelm", "warlordchest" })
        {
            ItemDrop.ItemData.SharedData shared = PrefabManager.Cache.GetPrefab<ItemDrop>(name).m_itemData.m_shared;
            Console.WriteLine($"  {name}: {shared.m_equipStatusEffect?.name ?? "-"} / {shared.m_armor} / {shared.m_armorPerLevel} / {shared.m_movementModifier} / \"{shared.m_setName}\" / {shared.m_setSize} / {shared.m_setStatusEffect?.name ?? "-"}");
        }

        Console.WriteLine("\nCrop biomes:");
        foreach (string name in new[] { "Plant_Potato_NB", "Plant_Tomato_NB" })
        {
            Plant plant = PrefabManager.Cache.GetPrefab<Plant>(name);
            Console.WriteLine($"  {name}: {plant.m_biome}, grow radius {plant.m_growRadius}");
        }

        Console.WriteLine("\nCreature attacks (damage multiplier):");
        foreach (string name in new[] { "Out_Yeti_punch", "Out_VoidCultist_voidball", "Eikthyr_antler", "dragon_bite" })
        {
            Console.WriteLine($"  {name}: x{PrefabManager.Cache.GetPrefab<ItemDrop>(name).m_itemData.m_shared.m_attack.m_damageMultiplier}");
        }

        Console.WriteLine("\nOcean tiers, ore rocks and retiered rocks (tool tier):");
        foreach (string name in new[] { "CoralStone1_RtD", "Sponge11_RtD", "Ore_MoonIron_BF", "rock_lava", "rock_ice", "rock_plain" })
        {
            Destructible destructible = PrefabManager.Cache.GetPrefab<Destructible>(name);
            Console.WriteLine($"  {name}: tier {destructible.m_minToolTier}, health {destructible.m_health}");
        }
        Console.WriteLine($"  MineRock_GlacierFragment_TW: tier {PrefabManager.Cache.GetPrefab<MineRock>("MineRock_GlacierFragment_TW").m_minToolTier}");

        Console.WriteLine("\nHarvesting drops (item weight):");
        Console.WriteLine($"  Leviathan: {Drops(PrefabManager.Cache.GetPrefab<MineRock>("Leviathan").m_dropItems)}");
        DropTable pickable = PrefabManager.Cache.GetPrefab<Pickable>("Pickable_Mushroom").m_extraDrops;
        Console.WriteLine($"  Pickable_Mushroom: {Drops(pickable)}; drop chance {pickable.m_dropChance}");
        Console.WriteLine($"  rock4_copper: {Drops(PrefabManager.Cache.GetPrefab<MineRock5>("rock4_copper").m_dropItems)}");

        OfferingBowl altar = ZoneManager.Instance.GetZoneLocation("SpiritShrine_RtD").m_location.GetComponentInChildren<OfferingBowl>();
        Console.WriteLine($"\nBoss altar: \"{altar.name}\" takes {altar.m_bossItems} {altar.m_bossItem.name}, summons {altar.m_bossPrefab.name}, says \"{altar.m_useItemText}\"");

        Console.WriteLine("\nSeekers (lightning):");
        foreach (string name in new[] { "Seeker", "SeekerBrood", "SeekerBrute" })
        {
            Console.WriteLine($"  {name}: {PrefabManager.Cache.GetPrefab<Humanoid>(name).m_damageModifiers.m_lightning}");
        }

        Player player = new GameObject("Player").AddComponent<Player>();
        InventoryGui gui = new GameObject("InventoryGui").AddComponent<InventoryGui>();
        gui.m_craftItem = PrefabManager.Instance.GetPrefab("KnifeFlint");
        for (int i = 0; i < 30; i++)
        {
            gui.DoCrafting(player);
        }
        Console.WriteLine("\nAfter 30 crafts:");
        foreach (string name in new[] { "KnifeFlint", "EssenceMagic", "EssenceRare", "EssenceEpic", "EssenceLegendary" })
        {
            Console.WriteLine($"  {name}: {player.GetInventory().CountItems(name)}");
        }

        Console.WriteLine("\nAnimator speed after an animation update:");
        foreach (bool wolfArmor in new[] { true, false })
        {
            GameObject character = new GameObject("Character");
            character.AddComponent<Humanoid>();
            Animator animator = character.AddComponent<Animator>();
            if (wolfArmor)
            {
                character.GetComponent<Humanoid>().GetSEMan().AddStatusEffect(new StatusEffect { name = "SetEffect_WolfArmor 1" });
            }
            character.AddComponent<CharacterAnimEvent>().CustomFixedUpdate(0.02f);
            Console.WriteLine($"  {(wolfArmor ? "with" : "without")} SetEffect_WolfArmor 1: {animator.speed}");
        }
    }

    private static string Drops(DropTable table)
    {
        return string.Join(", ", table.m_drops.Select(drop => $"{drop.m_item.name} {drop.m_weight}"));
    }
}
