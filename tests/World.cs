using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx.Bootstrap;
using HarmonyLib;
using Jotunn.Managers;
using UnityEngine;
using Xunit;

// The game, the loader and Jotunn each hold one state for the process, as in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Purge3Tweaks.Tests
{
    /// <summary>
    /// Starts a world as the host does: the game stand-in's content, the plugin through the loader,
    /// then the game's two stages that raise OnPrefabsRegistered and OnVanillaLocationsAvailable.
    /// </summary>
    internal static class World
    {
        public const string Purge3PluginGuid = "peldelia.Purge3Tweaks";

        public static void Start(Action<List<GameObject>> editContent = null)
        {
            // The game starts the plugin once a process; each test starts it anew, so the
            // patches of the one before go first.
            new Harmony(Purge3PluginGuid).UnpatchAll(Purge3PluginGuid);
            GameContent.Load();
            editContent?.Invoke(GameContent.Prefabs);
            Chainloader.LoadPlugins(Assembly.Load("Purge3Tweaks"));
            RegisterPrefabs();
            new GameObject("_ZoneSystem").AddComponent<ZoneSystem>();
        }

        public static void RegisterPrefabs()
        {
            new GameObject("_NetScene").AddComponent<ZNetScene>();
        }

        public static T Get<T>(string name) where T : UnityEngine.Object
        {
            return PrefabManager.Cache.GetPrefab<T>(name);
        }

        public static GameObject Remove(List<GameObject> prefabs, string name)
        {
            GameObject prefab = prefabs.Find(p => p.name == name);
            prefabs.Remove(prefab);
            return prefab;
        }

        public static string Log(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }
    }
}
