// A small working replacement for the Jotunn modding library, which no registry here serves. It is
// not Jotunn: it is written from what src/purge3.cs calls and holds only those members. As the
// library does, it hooks the game (through Harmony) to raise OnPrefabsRegistered when ZNetScene has
// registered the game's prefabs and OnVanillaLocationsAvailable when ZoneSystem has its locations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public static class Main
    {
        public const string ModGuid = "Jotunn";
    }

    public static class Logger
    {
        private static readonly BepInEx.Logging.ManualLogSource Source = new BepInEx.Logging.ManualLogSource("Jotunn");

        public static void LogWarning(object data)
        {
            Source.LogWarning(data);
        }
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        Minor
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibility : Attribute
    {
        public NetworkCompatibility(CompatibilityLevel enforce, VersionStrictness strictness)
        {
        }
    }

    public static class AssetUtils
    {
        /// <summary>
        /// Loads the bundle embedded in the assembly as the resource whose name ends with the
        /// bundle's name.
        /// </summary>
        public static AssetBundle LoadAssetBundleFromResources(string bundleName, Assembly resourceAssembly)
        {
            string resourceName = resourceAssembly.GetManifestResourceNames().Single(name => name.EndsWith(bundleName));
            using Stream stream = resourceAssembly.GetManifestResourceStream(resourceName);
            return AssetBundle.LoadFromStream(stream);
        }
    }
}

namespace Jotunn.Entities
{
    public class CustomStatusEffect
    {
        public CustomStatusEffect(StatusEffect statusEffect, bool fixReference)
        {
            StatusEffect = statusEffect;
        }

        public StatusEffect StatusEffect { get; }
    }
}

namespace Jotunn.Managers
{
    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();

        public List<CustomStatusEffect> StatusEffects { get; } = new List<CustomStatusEffect>();

        public bool AddStatusEffect(CustomStatusEffect customStatusEffect)
        {
            StatusEffects.Add(customStatusEffect);
            return true;
        }
    }

    public class PrefabManager
    {
        static PrefabManager()
        {
            new Harmony(Main.ModGuid).Patch(AccessTools.Method(typeof(ZNetScene), "Awake"), postfix: new HarmonyMethod(typeof(PrefabManager), nameof(PrefabsRegistered)));
        }

        public static PrefabManager Instance { get; } = new PrefabManager();

        public static event Action OnPrefabsRegistered;

        public GameObject GetPrefab(string name)
        {
            return ZNetScene.instance?.m_prefabs.Find(prefab => prefab.name == name);
        }

        public static class Cache
        {
            public static T GetPrefab<T>(string name) where T : UnityEngine.Object
            {
                return Instance.GetPrefab(name)?.GetComponent<T>();
            }
        }

        private static void PrefabsRegistered()
        {
            InvokeEach(OnPrefabsRegistered, nameof(OnPrefabsRegistered));
        }

        /// <summary>
        /// Calls each handler on its own, so one that throws is logged and the others still run.
        /// </summary>
        internal static void InvokeEach(Action handlers, string eventName)
        {
            foreach (Action handler in handlers?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                try
                {
                    handler();
                }
                catch (Exception ex)
                {
                    Logger.LogWarning($"Exception thrown at event {eventName} in {handler.Method.Name}: {ex}");
                }
            }
        }
    }

    public class ZoneManager
    {
        static ZoneManager()
        {
            new Harmony(Main.ModGuid).Patch(AccessTools.Method(typeof(ZoneSystem), "Awake"), postfix: new HarmonyMethod(typeof(ZoneManager), nameof(LocationsAvailable)));
        }

        public static ZoneManager Instance { get; } = new ZoneManager();

        public static event Action OnVanillaLocationsAvailable;

        public ZoneSystem.ZoneLocation GetZoneLocation(string name)
        {
            return ZoneSystem.instance?.m_locations.Find(location => location.m_prefabName == name);
        }

        private static void LocationsAvailable()
        {
            PrefabManager.InvokeEach(OnVanillaLocationsAvailable, nameof(OnVanillaLocationsAvailable));
        }
    }
}
