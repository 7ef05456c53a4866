// Stand-in for the game's own types (its main assembly), which can't be had here. It is not the
// game: it holds only the members that src/purge3.cs, the other stand-ins, the example and the jobs
// call, with the plainest body that does the work. Its content, the prefabs and zone locations,
// is plain data in content.txt, which GameContent reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Skills
{
}

public class StatusEffect : ScriptableObject
{
}

public class SE_Stats : StatusEffect
{
}

public class Attack
{
    public float m_damageMultiplier = 1f;
}

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();

        public class SharedData
        {
            public float m_armor;
            public float m_armorPerLevel;
            public float m_movementModifier;
            public StatusEffect m_equipStatusEffect;
            public string m_setName = "";
            public int m_setSize;
            public StatusEffect m_setStatusEffect;
            public Attack m_attack = new Attack();
        }
    }
}

public class Heightmap : MonoBehaviour
{
    [Flags]
    public enum Biome
    {
        None = 0,
        Meadows = 1,
        BlackForest = 8,
        Plains = 16,
        AshLands = 32,
        DeepNorth = 64
    }
}

public class Plant : MonoBehaviour
{
    public float m_growRadius = 1f;
    public Heightmap.Biome m_biome;
}

public class DropTable
{
    public List<DropData> m_drops = new List<DropData>();
    public float m_dropChance = 1f;

    public struct DropData
    {
        public GameObject m_item;
        public int m_stackMin;
        public int m_stackMax;
        public float m_weight;
    }
}

public class Destructible : MonoBehaviour
{
    public float m_health = 1f;
    public int m_minToolTier;
    public GameObject m_spawnWhenDestroyed;
}

public class MineRock : MonoBehaviour
{
    public int m_minToolTier;
    public DropTable m_dropItems = new DropTable();
}

public class MineRock5 : MonoBehaviour
{
    public DropTable m_dropItems = new DropTable();
}

public class Pickable : MonoBehaviour
{
    public DropTable m_extraDrops = new DropTable();
}

public class OfferingBowl : MonoBehaviour
{
    public string m_useItemText = "";
    public ItemDrop m_bossItem;
    public int m_bossItems = 1;
    public GameObject m_bossPrefab;
}

public class HitData
{
    public enum DamageModifier
    {
        Normal,
        VeryWeak
    }

    public struct DamageModifiers
    {
        public DamageModifier m_lightning;
    }
}

public class SEMan
{
    private readonly List<StatusEffect> m_statusEffects = new List<StatusEffect>();

    public void AddStatusEffect(StatusEffect statusEffect)
    {
        m_statusEffects.Add(statusEffect);
    }

    public bool HaveStatusEffect(string name)
    {
        return m_statusEffects.Exists(statusEffect => statusEffect.name == name);
    }
}

public class Character : MonoBehaviour
{
    public HitData.DamageModifiers m_damageModifiers;
    private readonly SEMan m_seman = new SEMan();

    public SEMan GetSEMan()
    {
        return m_seman;
    }
}

public class Humanoid : Character
{
}

/// <summary>
/// A plain inventory: each kind of item fills one slot, however many of it there are.
/// </summary>
public class Inventory
{
    private readonly int m_slots;
    private readonly Dictionary<string, int> m_items = new Dictionary<string, int>();

    public Inventory(int slots)
    {
        m_slots = slots;
    }

    public bool CanAddItem(GameObject prefab, int stack)
    {
        return prefab.GetComponent<ItemDrop>() != null && (m_items.ContainsKey(prefab.name) || m_items.Count < m_slots);
    }

    public void AddItem(GameObject prefab, int amount)
    {
        if (CanAddItem(prefab, amount))
        {
            m_items[prefab.name] = CountItems(prefab.name) + amount;
        }
    }

    public int CountItems(string name)
    {
        return m_items.GetValueOrDefault(name);
    }
}

public class Player : Humanoid
{
    private readonly Inventory m_inventory = new Inventory(32);

    public Inventory GetInventory()
    {
        return m_inventory;
    }

    public void PickupPrefab(GameObject prefab, int stackSize, bool autoequip)
    {
        m_inventory.AddItem(prefab, stackSize);
    }
}

public class InventoryGui : MonoBehaviour
{
    /// <summary>
    /// The item of the recipe chosen for crafting.
    /// </summary>
    public GameObject m_craftItem;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoCrafting(Player player)
    {
        player.GetInventory().AddItem(m_craftItem, 1);
    }
}

public class CharacterAnimEvent : MonoBehaviour
{
    private Character m_character;
    private Animator m_animator;

    private void Awake()
    {
        m_character = gameObject.GetComponent<Character>();
        m_animator = gameObject.GetComponent<Animator>();
    }

    /// <summary>
    /// The game's fixed update calls this for every animated character; the stand-in has no
    /// animation events of its own to run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CustomFixedUpdate(float fixedDeltaTime)
    {
    }
}

public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance;
    public List<GameObject> m_prefabs = new List<GameObject>();

    private void Awake()
    {
        instance = this;
        m_prefabs.AddRange(GameContent.Prefabs);
    }
}

public class ZoneSystem : MonoBehaviour
{
    public static ZoneSystem instance;
    public List<ZoneLocation> m_locations = new List<ZoneLocation>();

    public class ZoneLocation
    {
        public string m_prefabName;
        public GameObject m_location;
    }

    private void Awake()
    {
        instance = this;
        m_locations.AddRange(GameContent.Locations);
    }
}

/// <summary>
/// Not a game type: the stand-in's own content, read from content.txt beside the assembly. Each line
/// is "Component name [arguments]": a Destructible's argument names its spawn-on-destroy object, a
/// MineRock's, MineRock5's or Pickable's are its drops as item=weight (the items named on earlier
/// lines), and a Location's names the component on its child object.
/// </summary>
public static class GameContent
{
    public static readonly List<GameObject> Prefabs = new List<GameObject>();
    public static readonly List<ZoneSystem.ZoneLocation> Locations = new List<ZoneSystem.ZoneLocation>();

    public static void Load()
    {
        Prefabs.Clear();
        Locations.Clear();
        foreach (string line in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "content.txt")))
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#"))
            {
                continue;
            }
            GameObject prefab = new GameObject(parts[1]);
            if (parts[0] == "Location")
            {
                GameObject child = new GameObject(parts[2]);
                child.transform.SetParent(prefab.transform);
                child.AddComponent(typeof(GameContent).Assembly.GetType(parts[2]));
                Locations.Add(new ZoneSystem.ZoneLocation { m_prefabName = parts[1], m_location = prefab });
                continue;
            }
            Component component = prefab.AddComponent(typeof(GameContent).Assembly.GetType(parts[0]));
            if (component is Destructible destructible && parts.Length > 2)
            {
                destructible.m_spawnWhenDestroyed = new GameObject(parts[2]);
            }
            DropTable drops = (component as MineRock)?.m_dropItems ?? (component as MineRock5)?.m_dropItems ?? (component as Pickable)?.m_extraDrops;
            foreach (string drop in drops == null ? Array.Empty<string>() : parts.Skip(2))
            {
                string[] itemWeight = drop.Split('=');
                drops.m_drops.Add(new DropTable.DropData
                {
                    m_item = Prefabs.Single(item => item.name == itemWeight[0]),
                    m_stackMin = 1,
                    m_stackMax = 1,
                    m_weight = float.Parse(itemWeight[1], CultureInfo.InvariantCulture)
                });
            }
            Prefabs.Add(prefab);
        }
    }
}
