/*
 * Rebalances armor, crops, creature attacks, underwater and ore rocks, drop tables and one
 * location's offering bowl, and adds two Harmony patches. Awake loads an embedded asset bundle,
 * turns its SE_Stats assets into Jotunn CustomStatusEffect objects, registers them, subscribes the
 * edit handlers to Jotunn's prefab and location events, and applies the Harmony patches in the
 * assembly. The status-effect fields are state shared between methods: AddStatusEffects fills them
 * during Awake, and EditArmorSets and EditArmorPieces read them when the prefab event fires later,
 * so the bundle must load before AddStatusEffects runs. Each handler removes itself from its event
 * after a complete pass; AddHarvestingDrops does so even when it fails. The patches give a random
 * essence reward after crafting and speed up the animator of any character that has one named
 * status effect.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using System;
using UnityEngine;
using System.Reflection;
using Jotunn.Managers;
using Jotunn.Entities;
using System.Collections.Generic;
using System.Linq;
using static Skills;
using Jotunn.Utils;
using System.Security.Cryptography;

namespace Purge3Tweaks
{
    /// <summary>
    /// BepInEx loads this class as a plugin under PluginGUID, only after Jotunn is present because
    /// of the dependency attribute. The NetworkCompatibility attribute makes Jotunn require the mod
    /// on every peer and compare versions down to the minor part, so a client whose major or minor
    /// version differs from the server's is refused.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]

    internal class Purge3 : BaseUnityPlugin
    {
        /// <summary>
        /// Serves as both the BepInEx plugin id and the Harmony instance id created in Awake, so
        /// changing it also changes the owner id of every patch this plugin applies.
        /// </summary>
        public const string PluginGUID = "peldelia.Purge3Tweaks";
        public const string PluginName = "Purge 3 Tweaks";
        /// <summary>
        /// Jotunn's version check reads this value; with Minor strictness, 0.0.1 and 0.0.2 count as
        /// compatible but 0.0.1 and 0.1.0 do not.
        /// </summary>
        public const string PluginVersion = "0.0.1";
        public static bool isModded = true;
        /// <summary>
        /// Holds the bundle that LoadBundle reads; AddStatusEffects loads every SE_Stats asset from
        /// it, so it must be assigned before that call. If loading throws, the exception is only
        /// logged and the field keeps its default value.
        /// </summary>
        public AssetBundle Purge3Assets;
        /// <summary>
        /// Unity calls this once when the plugin component starts. The subscriptions only register
        /// handlers; the events fire after plugin loading, when Jotunn has registered prefabs or
        /// made vanilla locations available. Handlers of one event run in subscription order, so
        /// EditArmorSets runs before EditArmorPieces, and both read fields that AddStatusEffects
        /// fills further down in this method.
        /// </summary>
        void Awake()
        {
            // Seven of these handlers take the prefab event and each ends by removing itself, so a
            // later firing of the event does not apply the same edits a second time after a
            // complete pass.
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditArmorSets;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditArmorPieces;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditPickables;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditAttacks;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditOceanTiers;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += AddHarvestingDrops;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditOreRockTiers;
            Jotunn.Managers.PrefabManager.OnPrefabsRegistered += EditSeekers;
            // The boss altar edit listens to a different event because it reads a zone location
            // through ZoneManager rather than a plain prefab.
            Jotunn.Managers.ZoneManager.OnVanillaLocationsAvailable += EditBossAltars;
            // LoadBundle must come before AddStatusEffects, which reads Purge3Assets for each of
            // its assets.
            LoadBundle();
            AddStatusEffects();
            // PatchAll scans this assembly for classes marked [HarmonyPatch], CraftingPatching and
            // CheckForAttack among them, and applies them under the plugin's id.
            Harmony harmony = new Harmony(PluginGUID);
            harmony.PatchAll();
        }

        /// <summary>
        /// Reads the bundle named purge3 from the resources embedded in this assembly. A failure is
        /// caught and logged as a warning so that Awake continues, and AddStatusEffects then runs
        /// against whatever the field holds.
        /// </summary>
        private void LoadBundle()
        {
            try
            {
                Purge3Assets = AssetUtils.LoadAssetBundleFromResources("purge3", Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                // Logger here is the plugin's own instance logger from BaseUnityPlugin, which tags
                // messages with the plugin name.
                Logger.LogWarning($"Exception caught while loading bundle: {ex}");
            }
        }

        /// <summary>
        /// Each biome group holds three per-piece effects and one set effect. The numeric suffix
        /// maps to the asset name loaded in AddStatusEffects: 1 is the _P3 asset, 2 is _P4, 3 is
        /// _P5, and Set is the Set_P3 asset. Bronze has only Medium and Heavy groups; from Iron on
        /// each tier also has a Light group.
        /// </summary>
        CustomStatusEffect BronzeMedium1;
        CustomStatusEffect BronzeMedium2;
        CustomStatusEffect BronzeMedium3;
        CustomStatusEffect BronzeMediumSet;
        CustomStatusEffect BronzeHeavy1;
        CustomStatusEffect BronzeHeavy2;
        CustomStatusEffect BronzeHeavy3;
        CustomStatusEffect BronzeHeavySet;

        CustomStatusEffect IronMedium1;
        CustomStatusEffect IronMedium2;
        CustomStatusEffect IronMedium3;
        CustomStatusEffect IronMediumSet;
        CustomStatusEffect IronHeavy1;
        CustomStatusEffect IronHeavy2;
        CustomStatusEffect IronHeavy3;
        CustomStatusEffect IronHeavySet;
        CustomStatusEffect IronLight1;
        CustomStatusEffect IronLight2;
        CustomStatusEffect IronLight3;
        CustomStatusEffect IronLightSet;

        CustomStatusEffect SilverMedium1;
        CustomStatusEffect SilverMedium2;
        CustomStatusEffect SilverMedium3;
        CustomStatusEffect SilverMediumSet;
        CustomStatusEffect SilverHeavy1;
        CustomStatusEffect SilverHeavy2;
        CustomStatusEffect SilverHeavy3;
        CustomStatusEffect SilverHeavySet;
        CustomStatusEffect SilverLight1;
        CustomStatusEffect SilverLight2;
        CustomStatusEffect SilverLight3;
        CustomStatusEffect SilverLightSet;

        CustomStatusEffect BlackMetalMedium1;
        CustomStatusEffect BlackMetalMedium2;
        CustomStatusEffect BlackMetalMedium3;
        CustomStatusEffect BlackMetalMediumSet;
        CustomStatusEffect BlackMetalHeavy1;
        CustomStatusEffect BlackMetalHeavy2;
        CustomStatusEffect BlackMetalHeavy3;
        CustomStatusEffect BlackMetalHeavySet;
        CustomStatusEffect BlackMetalLight1;
        CustomStatusEffect BlackMetalLight2;
        CustomStatusEffect BlackMetalLight3;
        CustomStatusEffect BlackMetalLightSet;

        CustomStatusEffect MistlandsMedium1;
        CustomStatusEffect MistlandsMedium2;
        CustomStatusEffect MistlandsMedium3;
        CustomStatusEffect MistlandsMediumSet;
        CustomStatusEffect MistlandsHeavy1;
        CustomStatusEffect MistlandsHeavy2;
        CustomStatusEffect MistlandsHeavy3;
        CustomStatusEffect MistlandsHeavySet;
        CustomStatusEffect MistlandsLight1;
        CustomStatusEffect MistlandsLight2;
        CustomStatusEffect MistlandsLight3;
        CustomStatusEffect MistlandsLightSet;

        CustomStatusEffect AshlandsMedium1;
        CustomStatusEffect AshlandsMedium2;
        CustomStatusEffect AshlandsMedium3;
        CustomStatusEffect AshlandsMediumSet;
        CustomStatusEffect AshlandsHeavy1;
        CustomStatusEffect AshlandsHeavy2;
        CustomStatusEffect AshlandsHeavy3;
        CustomStatusEffect AshlandsHeavySet;
        CustomStatusEffect AshlandsLight1;
        CustomStatusEffect AshlandsLight2;
        CustomStatusEffect AshlandsLight3;
        CustomStatusEffect AshlandsLightSet;


        CustomStatusEffect DeepNorthMedium1;
        CustomStatusEffect DeepNorthMedium2;
        CustomStatusEffect DeepNorthMedium3;
        CustomStatusEffect DeepNorthMediumSet;
        CustomStatusEffect DeepNorthHeavy1;
        CustomStatusEffect DeepNorthHeavy2;
        CustomStatusEffect DeepNorthHeavy3;
        CustomStatusEffect DeepNorthHeavySet;
        CustomStatusEffect DeepNorthLight1;
        CustomStatusEffect DeepNorthLight2;
        CustomStatusEffect DeepNorthLight3;
        CustomStatusEffect DeepNorthLightSet;

        /// <summary>
        /// Ocean effects are named OceanArmorXY, where X is the tier from 1 to 3 (the OceanArmorX
        /// asset) and Y the slot from 1 to 3 (the _P3 to _P5 asset). There is no separate set
        /// field; EditArmorSets uses the Y=1 effect as the helmet's equip effect and Y=2 and Y=3 as
        /// the set effects of chest and legs.
        /// </summary>
        CustomStatusEffect OceanArmor11;
        CustomStatusEffect OceanArmor12;
        CustomStatusEffect OceanArmor13;
        CustomStatusEffect OceanArmor21;
        CustomStatusEffect OceanArmor22;
        CustomStatusEffect OceanArmor23;
        CustomStatusEffect OceanArmor31;
        CustomStatusEffect OceanArmor32;
        CustomStatusEffect OceanArmor33;

        /// <summary>
        /// Loaded from the PoisonResist_P3 asset and registered in AddStatusEffects alongside the
        /// armor effects.
        /// </summary>
        CustomStatusEffect PoisonResist;

        /// <summary>
        /// Turns each SE_Stats asset into a Jotunn CustomStatusEffect, keeps the wrapper in its
        /// field and registers it with ItemManager, which adds it to the game's object database.
        /// The local effect is reused for every asset; it only carries the loaded asset into the
        /// constructor, while the field keeps the wrapper that EditArmorSets reads through
        /// StatusEffect. Asset names follow tier, weight and _P3, _P4 or _P5 for the three pieces
        /// and tier, weight and Set_P3 for the set bonus.
        /// </summary>
        private void AddStatusEffects()
        {
            // LoadAsset looks the asset up by name and type at run time, so a misspelled name is
            // not caught by the compiler; these strings must match the bundle exactly.
            SE_Stats effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeMedium_P3");
            // The true argument is Jotunn's fixReference flag, which asks Jotunn to replace mock
            // references inside the asset with the real game objects when the effect is added.
            BronzeMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeMedium_P4");
            BronzeMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeMedium_P5");
            BronzeMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeMediumSet_P3");
            BronzeMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeMediumSet);

            // Heavy assets follow the same three-piece-plus-set pattern and fill the Heavy fields
            // used for the Warrior sets in EditArmorSets.
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeHeavy_P3");
            BronzeHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeHeavy_P4");
            BronzeHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeHeavy_P5");
            BronzeHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BronzeHeavySet_P3");
            BronzeHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BronzeHeavySet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("IronMedium_P3");
            IronMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronMedium_P4");
            IronMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronMedium_P5");
            IronMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronMediumSet_P3");
            IronMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronMediumSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("IronHeavy_P3");
            IronHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronHeavy_P4");
            IronHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronHeavy_P5");
            IronHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronHeavySet_P3");
            IronHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronHeavySet);

            // Iron is the first tier with Light assets, so from here each tier loads twelve
            // effects: four each for Medium, Heavy and Light.
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronLight_P3");
            IronLight1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronLight1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronLight_P4");
            IronLight2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronLight2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronLight_P5");
            IronLight3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronLight3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("IronLightSet_P3");
            IronLightSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(IronLightSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverMedium_P3");
            SilverMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverMedium_P4");
            SilverMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverMedium_P5");
            SilverMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverMediumSet_P3");
            SilverMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverMediumSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverHeavy_P3");
            SilverHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverHeavy_P4");
            SilverHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverHeavy_P5");
            SilverHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverHeavySet_P3");
            SilverHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverHeavySet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverLight_P3");
            SilverLight1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverLight1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverLight_P4");
            SilverLight2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverLight2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverLight_P5");
            SilverLight3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverLight3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("SilverLightSet_P3");
            SilverLightSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(SilverLightSet);

            // Black metal effects are loaded in the same order as the other tiers; EditArmorSets
            // spreads them over four heavy and four light prefabs.
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalMedium_P3");
            BlackMetalMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalMedium_P4");
            BlackMetalMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalMedium_P5");
            BlackMetalMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalMediumSet_P3");
            BlackMetalMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalMediumSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalHeavy_P3");
            BlackMetalHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalHeavy_P4");
            BlackMetalHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalHeavy_P5");
            BlackMetalHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalHeavySet_P3");
            BlackMetalHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalHeavySet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalLight_P3");
            BlackMetalLight1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalLight1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalLight_P4");
            BlackMetalLight2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalLight2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalLight_P5");
            BlackMetalLight3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalLight3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("BlackMetalLightSet_P3");
            BlackMetalLightSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(BlackMetalLightSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsMedium_P3");
            MistlandsMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsMedium_P4");
            MistlandsMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsMedium_P5");
            MistlandsMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsMediumSet_P3");
            MistlandsMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsMediumSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsHeavy_P3");
            MistlandsHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsHeavy_P4");
            MistlandsHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsHeavy_P5");
            MistlandsHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsHeavySet_P3");
            MistlandsHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsHeavySet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsLight_P3");
            MistlandsLight1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsLight1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsLight_P4");
            MistlandsLight2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsLight2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsLight_P5");
            MistlandsLight3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsLight3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("MistlandsLightSet_P3");
            MistlandsLightSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(MistlandsLightSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsMedium_P3");
            AshlandsMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsMedium_P4");
            AshlandsMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsMedium_P5");
            AshlandsMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsMediumSet_P3");
            AshlandsMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsMediumSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsHeavy_P3");
            AshlandsHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsHeavy_P4");
            AshlandsHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsHeavy_P5");
            AshlandsHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsHeavySet_P3");
            AshlandsHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsHeavySet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsLight_P3");
            AshlandsLight1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsLight1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsLight_P4");
            AshlandsLight2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsLight2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsLight_P5");
            AshlandsLight3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsLight3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("AshlandsLightSet_P3");
            AshlandsLightSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(AshlandsLightSet);

            // Deep North is the last biome tier; its effects back the highest armor values set in
            // EditArmorSets.
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthMedium_P3");
            DeepNorthMedium1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthMedium1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthMedium_P4");
            DeepNorthMedium2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthMedium2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthMedium_P5");
            DeepNorthMedium3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthMedium3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthMediumSet_P3");
            DeepNorthMediumSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthMediumSet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthHeavy_P3");
            DeepNorthHeavy1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthHeavy1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthHeavy_P4");
            DeepNorthHeavy2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthHeavy2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthHeavy_P5");
            DeepNorthHeavy3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthHeavy3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthHeavySet_P3");
            DeepNorthHeavySet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthHeavySet);

            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthLight_P3");
            DeepNorthLight1 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthLight1);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthLight_P4");
            DeepNorthLight2 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthLight2);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthLight_P5");
            DeepNorthLight3 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthLight3);
            effect = Purge3Assets.LoadAsset<SE_Stats>("DeepNorthLightSet_P3");
            DeepNorthLightSet = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(DeepNorthLightSet);

            // Ocean tiers load three per-piece assets each and no Set asset, matching the nine
            // OceanArmor fields.
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor1_P3");
            OceanArmor11 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor11);
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor1_P4");
            OceanArmor12 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor12);
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor1_P5");
            OceanArmor13 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor13);

            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor2_P3");
            OceanArmor21 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor21);
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor2_P4");
            OceanArmor22 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor22);
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor2_P5");
            OceanArmor23 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor23);

            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor3_P3");
            OceanArmor31 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor31);
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor3_P4");
            OceanArmor32 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor32);
            effect = Purge3Assets.LoadAsset<SE_Stats>("OceanArmor3_P5");
            OceanArmor33 = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(OceanArmor33);

            // The single poison resistance effect is registered like the others, so it is
            // available in the object database by its asset's name.
            effect = Purge3Assets.LoadAsset<SE_Stats>("PoisonResist_P3");
            PoisonResist = new CustomStatusEffect(effect, true);
            ItemManager.Instance.AddStatusEffect(PoisonResist);
        }

        /// <summary>
        /// Harmony finds this class through the attribute when PatchAll runs; the method attributes
        /// name the target method and the patch kind.
        /// </summary>
        [HarmonyPatch]
        public class CraftingPatching
        {
            /// <summary>
            /// Postfix on InventoryGui.DoCrafting: Harmony fills player from the patched method's
            /// parameter of the same name, so the parameter must keep the name player. It runs each
            /// time DoCrafting returns; the roll below does not look at what was crafted.
            /// </summary>
            [HarmonyPatch(typeof(InventoryGui), nameof(InventoryGui.DoCrafting))]
            [HarmonyPostfix]
            static private void DidCrafting(Player player)
            {
                // Any exception is caught and logged through Jotunn.Logger, because the plugin's
                // instance Logger is not reachable from this static method in a nested class.
                try
                {
                    // The four essence prefabs are looked up on every call by name, so they must
                    // be registered by the time the player crafts.
                    GameObject magicessence = PrefabManager.Instance.GetPrefab("EssenceMagic");
                    GameObject rareessence = PrefabManager.Instance.GetPrefab("EssenceRare");
                    GameObject epicessence = PrefabManager.Instance.GetPrefab("EssenceEpic");
                    GameObject legendaryessence = PrefabManager.Instance.GetPrefab("EssenceLegendary");
                    // Next(0, 1000) returns 0 to 999. The chain tests tiers from rarest to
                    // commonest and takes the first whose threshold and inventory room both pass.
                    // With room for everything, 0 to 5 (6 in 1000) gives 2 legendary, 6 to 100
                    // gives 2 epic, 101 to 200 gives 2 rare, 201 to 350 gives 1 magic, and 351 to
                    // 999 gives nothing; a roll of 150 therefore gives 2 rare essence.
                    var rolls = new System.Random().Next(0, 1000);
                    // Each threshold includes all lower rolls, so when the inventory has no room
                    // for the legendary item, a roll of 0 to 5 falls through to the epic check and
                    // can still reward.
                    if (player.GetInventory().CanAddItem(legendaryessence, 1) && rolls <= 5)
                    {
                        // PickupPrefab adds the stack straight to the player's inventory; the
                        // false argument is its autoequip flag, so nothing gets equipped.
                        player.PickupPrefab(legendaryessence, 2, false);
                    }
                    else if (player.GetInventory().CanAddItem(epicessence, 1) && rolls <= 100)
                    {
                        // Epic pays 2 essence, the same count as legendary and rare; only magic
                        // pays 1.
                        player.PickupPrefab(epicessence, 2, false);
                    }
                    else if (player.GetInventory().CanAddItem(rareessence, 1) && rolls <= 200)
                    {
                        player.PickupPrefab(rareessence, 2, false);
                    }
                    else if (player.GetInventory().CanAddItem(magicessence, 1) && rolls <= 350)
                    {
                        // Magic is the last fallback; a roll above 350, or no room for any tier
                        // that the roll reaches, ends the method with no reward.
                        player.PickupPrefab(magicessence, 1, false);
                    }
                }
                catch (Exception ex)
                {
                    Jotunn.Logger.LogWarning($"Exception caught while trying to craft: {ex}");
                }
            }
        }

        /// <summary>
        /// Harmony applies this static class through PatchAll like CraftingPatching.
        /// </summary>
        [HarmonyPatch]
        public static class CheckForAttack
        {
            /// <summary>
            /// Prefix on CharacterAnimEvent's CustomFixedUpdate, named by string because it is not
            /// public. The triple-underscore parameters tell Harmony to inject the instance's
            /// private fields m_character and m_animator; ref gives the prefix the field itself.
            /// </summary>
            [HarmonyPatch(typeof(CharacterAnimEvent), "CustomFixedUpdate")]
            [HarmonyPrefix]
            private static void Prefix(Character ___m_character, ref Animator ___m_animator)
            {
                // The status effect is matched by this exact name, and the test covers any
                // Character, player or creature, that carries it; renaming that effect stops the
                // speed change.
                if (___m_character.GetSEMan().HaveStatusEffect("SetEffect_WolfArmor 1"))
                {
                    // Animator speed scales playback, so every animation driven by this animator
                    // plays at 1.3 times normal speed while the branch is taken.
                    ___m_animator.speed = 1.3f;
                }
            }
        }

        /// <summary>
        /// Rewrites the shared item data of each armor prefab listed below: equip effect, base
        /// armor, armor per level, movement modifier and set membership. m_shared is the item
        /// kind's SharedData, so the values hold for every item of that kind made from the prefab.
        /// Armor rises by tier, heavy is always medium plus 2, and light pieces are lower and keep
        /// their own movement value. The effect fields come from AddStatusEffects, so this must run
        /// after Awake.
        /// </summary>
        private void EditArmorSets()
        {
            // Each array lists the prefab names for one tier and weight, and the code below
            // indexes them by position, so the order fixes which piece receives which numbered
            // effect.
            string[] bronzeMedium = { "ArmorBronzeChest", "HelmetBronze", "ArmorBronzeLegs" };
            string[] bronzeHeavy = { "bronzetrollhelm", "trollchest", "trolllegs" };
            string[] ironMedium = { "HelmetIron", "ArmorIronChest", "ArmorIronLegs" };
            string[] ironHeavy = { "swampchest", "swamplegs", "swamphelm" };
            string[] ironLight = { "MonkRobeViking", "MonkPants", "MonkHood" };
            string[] silverMedium = { "ArmorWolfChest", "ArmorWolfLegs", "HelmetDrake" };
            string[] silverHeavy = { "heavywolfhelm", "heavywolfchest", "heavywolflegs" };
            string[] silverLight = { "BMP_PolarWolfHood", "BMP_PolarWolfChest", "BMP_PolarWolfLegs" };
            string[] blackMetalMedium = { "HelmetPadded", "ArmorPaddedGreaves", "ArmorPaddedCuirass" };
            // Black metal heavy and light list four names each instead of three, and all four of
            // each are edited below.
            string[] blackMetalHeavy = { "sven2", "sven3", "sven2chest", "sven2legs" };
            string[] blackMetalLight = { "norahhelmalt", "norahhelm", "norahlegs", "norahchest" };
            string[] mistlandsMedium = { "HelmetCarapace", "ArmorCarapaceChest", "ArmorCarapaceLegs" };
            string[] mistlandsHeavy = { "heavycarchest", "heavycarlegs", "heavycarhelm" };
            string[] mistlandsLight = { "ArmorMageChest", "ArmorMageLegs", "HelmetMage" };
            string[] ashlandsMedium = { "lagihelmalt", "lagichest", "lagipants" };
            string[] ashlandsHeavy = { "loxhuntchest", "loxhuntlegs", "loxhunthelm" };
            string[] ashlandsLight = { "BMP_RedWizardHelm", "BMP_RedWizardChest", "BMP_RedWizardLegs" };
            string[] deepNorthMedium = { "runeknighthelm", "runeknightchest", "runeknightlegs" };
            string[] deepNorthHeavy = { "skoghelm", "skogchest", "skoglegs" };
            string[] deepNorthLight = { "obswolfhelm", "obswolfchest", "obswolflegs" };
            // A trailing comma in a C# array initializer adds no element, so each ocean array
            // holds three names.
            string[] oceanArmor1 = { "warlordhelm", "warlordchest", "warlordlegs", };
            string[] oceanArmor2 = { "bphelm", "bpchest", "bplegs", };
            string[] oceanArmor3 = { "stjudehelm", "stjudechest", "stjudelegs", };
            SE_Stats eitr = PrefabManager.Cache.GetPrefab<SE_Stats>("vds_oxygenbuble");
            // The ! only silences nullable warnings and adds no check; if a prefab is not
            // registered, GetPrefab's null makes GetComponent throw, which ends the method before
            // the unsubscribe at its end.
            ItemDrop bronzemedium = PrefabManager.Instance.GetPrefab(bronzeMedium[0])!.GetComponent<ItemDrop>();
            bronzemedium.m_itemData.m_shared.m_equipStatusEffect = BronzeMedium1.StatusEffect;
            // Base armor 8 with 2 per level: the game adds m_armorPerLevel for each quality level
            // above 1, so a quality 3 piece gives 8 + 2 × 2 = 12 armor.
            bronzemedium.m_itemData.m_shared.m_armor = 8;
            bronzemedium.m_itemData.m_shared.m_armorPerLevel = 2;
            // Zero clears any speed change the prefab had, so pieces in the Medium groups never
            // slow the wearer.
            bronzemedium.m_itemData.m_shared.m_movementModifier = 0;
            // Sets are linked by matching m_setName strings. With m_setSize 2, wearing any two
            // equipped pieces that share this name grants the set effect, which is why all three
            // pieces carry the same name, size and set effect.
            bronzemedium.m_itemData.m_shared.m_setName = "Bronze Fighter";
            bronzemedium.m_itemData.m_shared.m_setSize = 2;
            // StatusEffect is the SE_Stats wrapped by the CustomStatusEffect, the object the game
            // applies when the set condition holds.
            bronzemedium.m_itemData.m_shared.m_setStatusEffect = BronzeMediumSet.StatusEffect;

            ItemDrop medium2 = PrefabManager.Instance.GetPrefab(bronzeMedium[1])!.GetComponent<ItemDrop>();
            medium2.m_itemData.m_shared.m_equipStatusEffect = BronzeMedium2.StatusEffect;
            medium2.m_itemData.m_shared.m_armor = 8;
            medium2.m_itemData.m_shared.m_armorPerLevel = 2;
            medium2.m_itemData.m_shared.m_movementModifier = 0;
            medium2.m_itemData.m_shared.m_setName = "Bronze Fighter";
            medium2.m_itemData.m_shared.m_setSize = 2;
            medium2.m_itemData.m_shared.m_setStatusEffect = BronzeMediumSet.StatusEffect;

            ItemDrop medium3 = PrefabManager.Instance.GetPrefab(bronzeMedium[2])!.GetComponent<ItemDrop>();
            medium3.m_itemData.m_shared.m_equipStatusEffect = BronzeMedium3.StatusEffect;
            medium3.m_itemData.m_shared.m_armor = 8;
            medium3.m_itemData.m_shared.m_armorPerLevel = 2;
            medium3.m_itemData.m_shared.m_movementModifier = 0;
            medium3.m_itemData.m_shared.m_setName = "Bronze Fighter";
            medium3.m_itemData.m_shared.m_setSize = 2;
            medium3.m_itemData.m_shared.m_setStatusEffect = BronzeMediumSet.StatusEffect;


            // Heavy pieces slow the wearer: each equipped piece adds -0.05, so three worn together
            // give -0.15, about 15% slower.
            ItemDrop heavy1 = PrefabManager.Instance.GetPrefab(bronzeHeavy[0])!.GetComponent<ItemDrop>();
            heavy1.m_itemData.m_shared.m_equipStatusEffect = BronzeHeavy1.StatusEffect;
            // Heavy armor is always 2 above the medium armor of the same tier, here 10 against
            // bronze medium's 8.
            heavy1.m_itemData.m_shared.m_armor = 10;
            heavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            heavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            heavy1.m_itemData.m_shared.m_setName = "Bronze Warrior";
            heavy1.m_itemData.m_shared.m_setSize = 2;
            heavy1.m_itemData.m_shared.m_setStatusEffect = BronzeHeavySet.StatusEffect;

            ItemDrop heavy2 = PrefabManager.Instance.GetPrefab(bronzeHeavy[1])!.GetComponent<ItemDrop>();
            heavy2.m_itemData.m_shared.m_equipStatusEffect = BronzeHeavy2.StatusEffect;
            heavy2.m_itemData.m_shared.m_armor = 10;
            heavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            heavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            heavy2.m_itemData.m_shared.m_setName = "Bronze Warrior";
            heavy2.m_itemData.m_shared.m_setSize = 2;
            heavy2.m_itemData.m_shared.m_setStatusEffect = BronzeHeavySet.StatusEffect;

            ItemDrop heavy3 = PrefabManager.Instance.GetPrefab(bronzeHeavy[2])!.GetComponent<ItemDrop>();
            heavy3.m_itemData.m_shared.m_equipStatusEffect = BronzeHeavy3.StatusEffect;
            heavy3.m_itemData.m_shared.m_armor = 10;
            heavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            heavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            heavy3.m_itemData.m_shared.m_setName = "Bronze Warrior";
            heavy3.m_itemData.m_shared.m_setSize = 2;
            heavy3.m_itemData.m_shared.m_setStatusEffect = BronzeHeavySet.StatusEffect;

            // Iron pieces use Swamp set names; the set name is what links pieces, so it must be
            // identical across a set, and a typo would split it.
            ItemDrop Imedium1 = PrefabManager.Instance.GetPrefab(ironMedium[0])!.GetComponent<ItemDrop>();
            Imedium1.m_itemData.m_shared.m_equipStatusEffect = IronMedium1.StatusEffect;
            Imedium1.m_itemData.m_shared.m_armor = 14;
            Imedium1.m_itemData.m_shared.m_armorPerLevel = 2;
            Imedium1.m_itemData.m_shared.m_movementModifier = 0;
            Imedium1.m_itemData.m_shared.m_setName = "Swamp Fighter";
            Imedium1.m_itemData.m_shared.m_setSize = 2;
            Imedium1.m_itemData.m_shared.m_setStatusEffect = IronMediumSet.StatusEffect;

            ItemDrop Imedium2 = PrefabManager.Instance.GetPrefab(ironMedium[1])!.GetComponent<ItemDrop>();
            Imedium2.m_itemData.m_shared.m_equipStatusEffect = IronMedium2.StatusEffect;
            Imedium2.m_itemData.m_shared.m_armor = 14;
            Imedium2.m_itemData.m_shared.m_armorPerLevel = 2;
            Imedium2.m_itemData.m_shared.m_movementModifier = 0;
            Imedium2.m_itemData.m_shared.m_setName = "Swamp Fighter";
            Imedium2.m_itemData.m_shared.m_setSize = 2;
            Imedium2.m_itemData.m_shared.m_setStatusEffect = IronMediumSet.StatusEffect;

            ItemDrop Imedium3 = PrefabManager.Instance.GetPrefab(ironMedium[2])!.GetComponent<ItemDrop>();
            Imedium3.m_itemData.m_shared.m_equipStatusEffect = IronMedium3.StatusEffect;
            Imedium3.m_itemData.m_shared.m_armor = 14;
            Imedium3.m_itemData.m_shared.m_armorPerLevel = 2;
            Imedium3.m_itemData.m_shared.m_movementModifier = 0;
            Imedium3.m_itemData.m_shared.m_setName = "Swamp Fighter";
            Imedium3.m_itemData.m_shared.m_setSize = 2;
            Imedium3.m_itemData.m_shared.m_setStatusEffect = IronMediumSet.StatusEffect;

            ItemDrop Iheavy1 = PrefabManager.Instance.GetPrefab(ironHeavy[0])!.GetComponent<ItemDrop>();
            Iheavy1.m_itemData.m_shared.m_equipStatusEffect = IronHeavy1.StatusEffect;
            Iheavy1.m_itemData.m_shared.m_armor = 16;
            Iheavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            Iheavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            Iheavy1.m_itemData.m_shared.m_setName = "Swamp Warrior";
            Iheavy1.m_itemData.m_shared.m_setSize = 2;
            Iheavy1.m_itemData.m_shared.m_setStatusEffect = IronHeavySet.StatusEffect;

            ItemDrop Iheavy2 = PrefabManager.Instance.GetPrefab(ironHeavy[1])!.GetComponent<ItemDrop>();
            Iheavy2.m_itemData.m_shared.m_equipStatusEffect = IronHeavy2.StatusEffect;
            Iheavy2.m_itemData.m_shared.m_armor = 16;
            Iheavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            Iheavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            Iheavy2.m_itemData.m_shared.m_setName = "Swamp Warrior";
            Iheavy2.m_itemData.m_shared.m_setSize = 2;
            Iheavy2.m_itemData.m_shared.m_setStatusEffect = IronHeavySet.StatusEffect;

            ItemDrop Iheavy3 = PrefabManager.Instance.GetPrefab(ironHeavy[2])!.GetComponent<ItemDrop>();
            Iheavy3.m_itemData.m_shared.m_equipStatusEffect = IronHeavy3.StatusEffect;
            Iheavy3.m_itemData.m_shared.m_armor = 16;
            Iheavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            Iheavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            Iheavy3.m_itemData.m_shared.m_setName = "Swamp Warrior";
            Iheavy3.m_itemData.m_shared.m_setSize = 2;
            Iheavy3.m_itemData.m_shared.m_setStatusEffect = IronHeavySet.StatusEffect;

            // Light-group pieces never set m_movementModifier in this method, so whatever value
            // the prefab already has stays in place.
            ItemDrop Ilight1 = PrefabManager.Instance.GetPrefab(ironLight[0])!.GetComponent<ItemDrop>();
            Ilight1.m_itemData.m_shared.m_equipStatusEffect = IronLight1.StatusEffect;
            // Light armor lags the medium armor of its tier: 12 against 14 here, and the gap grows
            // to 20 by the Ashlands tier.
            Ilight1.m_itemData.m_shared.m_armor = 12;
            Ilight1.m_itemData.m_shared.m_armorPerLevel = 2;
            Ilight1.m_itemData.m_shared.m_setName = "Swamp Mage";
            Ilight1.m_itemData.m_shared.m_setSize = 2;
            Ilight1.m_itemData.m_shared.m_setStatusEffect = IronLightSet.StatusEffect;

            ItemDrop Ilight2 = PrefabManager.Instance.GetPrefab(ironLight[1])!.GetComponent<ItemDrop>();
            Ilight2.m_itemData.m_shared.m_equipStatusEffect = IronLight2.StatusEffect;
            Ilight2.m_itemData.m_shared.m_armor = 12;
            Ilight2.m_itemData.m_shared.m_armorPerLevel = 2;
            Ilight2.m_itemData.m_shared.m_setName = "Swamp Mage";
            Ilight2.m_itemData.m_shared.m_setSize = 2;
            Ilight2.m_itemData.m_shared.m_setStatusEffect = IronLightSet.StatusEffect;

            ItemDrop Ilight3 = PrefabManager.Instance.GetPrefab(ironLight[2])!.GetComponent<ItemDrop>();
            Ilight3.m_itemData.m_shared.m_equipStatusEffect = IronLight3.StatusEffect;
            Ilight3.m_itemData.m_shared.m_armor = 12;
            Ilight3.m_itemData.m_shared.m_armorPerLevel = 2;
            Ilight3.m_itemData.m_shared.m_setName = "Swamp Mage";
            Ilight3.m_itemData.m_shared.m_setSize = 2;
            Ilight3.m_itemData.m_shared.m_setStatusEffect = IronLightSet.StatusEffect;

            // Silver pieces form the Mountain sets; the medium set mixes wolf chest and legs with
            // the drake helmet.
            ItemDrop Smedium1 = PrefabManager.Instance.GetPrefab(silverMedium[0])!.GetComponent<ItemDrop>();
            Smedium1.m_itemData.m_shared.m_equipStatusEffect = SilverMedium1.StatusEffect;
            Smedium1.m_itemData.m_shared.m_armor = 20;
            Smedium1.m_itemData.m_shared.m_armorPerLevel = 2;
            Smedium1.m_itemData.m_shared.m_movementModifier = 0;
            Smedium1.m_itemData.m_shared.m_setName = "Mountain Fighter";
            Smedium1.m_itemData.m_shared.m_setSize = 2;
            Smedium1.m_itemData.m_shared.m_setStatusEffect = SilverMediumSet.StatusEffect;

            ItemDrop Smedium2 = PrefabManager.Instance.GetPrefab(silverMedium[1])!.GetComponent<ItemDrop>();
            Smedium2.m_itemData.m_shared.m_equipStatusEffect = SilverMedium2.StatusEffect;
            Smedium2.m_itemData.m_shared.m_armor = 20;
            Smedium2.m_itemData.m_shared.m_armorPerLevel = 2;
            Smedium2.m_itemData.m_shared.m_movementModifier = 0;
            Smedium2.m_itemData.m_shared.m_setName = "Mountain Fighter";
            Smedium2.m_itemData.m_shared.m_setSize = 2;
            Smedium2.m_itemData.m_shared.m_setStatusEffect = SilverMediumSet.StatusEffect;

            ItemDrop Smedium3 = PrefabManager.Instance.GetPrefab(silverMedium[2])!.GetComponent<ItemDrop>();
            Smedium3.m_itemData.m_shared.m_equipStatusEffect = SilverMedium3.StatusEffect;
            Smedium3.m_itemData.m_shared.m_armor = 20;
            Smedium3.m_itemData.m_shared.m_armorPerLevel = 2;
            Smedium3.m_itemData.m_shared.m_movementModifier = 0;
            Smedium3.m_itemData.m_shared.m_setName = "Mountain Fighter";
            Smedium3.m_itemData.m_shared.m_setSize = 2;
            Smedium3.m_itemData.m_shared.m_setStatusEffect = SilverMediumSet.StatusEffect;

            // The heavywolf pieces form the Mountain Warrior set with 22 armor, 2 above the
            // Mountain Fighter pieces.
            ItemDrop Sheavy1 = PrefabManager.Instance.GetPrefab(silverHeavy[0])!.GetComponent<ItemDrop>();
            Sheavy1.m_itemData.m_shared.m_equipStatusEffect = SilverHeavy1.StatusEffect;
            Sheavy1.m_itemData.m_shared.m_armor = 22;
            Sheavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            Sheavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            Sheavy1.m_itemData.m_shared.m_setName = "Mountain Warrior";
            Sheavy1.m_itemData.m_shared.m_setSize = 2;
            Sheavy1.m_itemData.m_shared.m_setStatusEffect = SilverHeavySet.StatusEffect;

            ItemDrop Sheavy2 = PrefabManager.Instance.GetPrefab(silverHeavy[1])!.GetComponent<ItemDrop>();
            Sheavy2.m_itemData.m_shared.m_equipStatusEffect = SilverHeavy2.StatusEffect;
            Sheavy2.m_itemData.m_shared.m_armor = 22;
            Sheavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            Sheavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            Sheavy2.m_itemData.m_shared.m_setName = "Mountain Warrior";
            Sheavy2.m_itemData.m_shared.m_setSize = 2;
            Sheavy2.m_itemData.m_shared.m_setStatusEffect = SilverHeavySet.StatusEffect;

            ItemDrop Sheavy3 = PrefabManager.Instance.GetPrefab(silverHeavy[2])!.GetComponent<ItemDrop>();
            Sheavy3.m_itemData.m_shared.m_equipStatusEffect = SilverHeavy3.StatusEffect;
            Sheavy3.m_itemData.m_shared.m_armor = 22;
            Sheavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            Sheavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            Sheavy3.m_itemData.m_shared.m_setName = "Mountain Warrior";
            Sheavy3.m_itemData.m_shared.m_setSize = 2;
            Sheavy3.m_itemData.m_shared.m_setStatusEffect = SilverHeavySet.StatusEffect;

            // Mountain Mage pieces keep the same 12 armor as the Swamp Mage pieces of the tier
            // below.
            ItemDrop Slight1 = PrefabManager.Instance.GetPrefab(silverLight[0])!.GetComponent<ItemDrop>();
            Slight1.m_itemData.m_shared.m_equipStatusEffect = SilverLight1.StatusEffect;
            Slight1.m_itemData.m_shared.m_armor = 12;
            Slight1.m_itemData.m_shared.m_armorPerLevel = 2;
            Slight1.m_itemData.m_shared.m_setName = "Mountain Mage";
            Slight1.m_itemData.m_shared.m_setSize = 2;
            Slight1.m_itemData.m_shared.m_setStatusEffect = SilverLightSet.StatusEffect;

            ItemDrop Slight2 = PrefabManager.Instance.GetPrefab(silverLight[1])!.GetComponent<ItemDrop>();
            Slight2.m_itemData.m_shared.m_equipStatusEffect = SilverLight2.StatusEffect;
            Slight2.m_itemData.m_shared.m_armor = 12;
            Slight2.m_itemData.m_shared.m_armorPerLevel = 2;
            Slight2.m_itemData.m_shared.m_setName = "Mountain Mage";
            Slight2.m_itemData.m_shared.m_setSize = 2;
            Slight2.m_itemData.m_shared.m_setStatusEffect = SilverLightSet.StatusEffect;

            ItemDrop Slight3 = PrefabManager.Instance.GetPrefab(silverLight[2])!.GetComponent<ItemDrop>();
            Slight3.m_itemData.m_shared.m_equipStatusEffect = SilverLight3.StatusEffect;
            Slight3.m_itemData.m_shared.m_armor = 12;
            Slight3.m_itemData.m_shared.m_armorPerLevel = 2;
            Slight3.m_itemData.m_shared.m_setName = "Mountain Mage";
            Slight3.m_itemData.m_shared.m_setSize = 2;
            Slight3.m_itemData.m_shared.m_setStatusEffect = SilverLightSet.StatusEffect;

            // Plains Fighter uses the padded pieces with 26 armor each.
            ItemDrop BMmedium1 = PrefabManager.Instance.GetPrefab(blackMetalMedium[0])!.GetComponent<ItemDrop>();
            BMmedium1.m_itemData.m_shared.m_equipStatusEffect = BlackMetalMedium1.StatusEffect;
            BMmedium1.m_itemData.m_shared.m_armor = 26;
            BMmedium1.m_itemData.m_shared.m_armorPerLevel = 2;
            BMmedium1.m_itemData.m_shared.m_movementModifier = 0;
            BMmedium1.m_itemData.m_shared.m_setName = "Plains Fighter";
            BMmedium1.m_itemData.m_shared.m_setSize = 2;
            BMmedium1.m_itemData.m_shared.m_setStatusEffect = BlackMetalMediumSet.StatusEffect;

            ItemDrop BMmedium2 = PrefabManager.Instance.GetPrefab(blackMetalMedium[1])!.GetComponent<ItemDrop>();
            BMmedium2.m_itemData.m_shared.m_equipStatusEffect = BlackMetalMedium2.StatusEffect;
            BMmedium2.m_itemData.m_shared.m_armor = 26;
            BMmedium2.m_itemData.m_shared.m_armorPerLevel = 2;
            BMmedium2.m_itemData.m_shared.m_movementModifier = 0;
            BMmedium2.m_itemData.m_shared.m_setName = "Plains Fighter";
            BMmedium2.m_itemData.m_shared.m_setSize = 2;
            BMmedium2.m_itemData.m_shared.m_setStatusEffect = BlackMetalMediumSet.StatusEffect;

            ItemDrop BMmedium3 = PrefabManager.Instance.GetPrefab(blackMetalMedium[2])!.GetComponent<ItemDrop>();
            BMmedium3.m_itemData.m_shared.m_equipStatusEffect = BlackMetalMedium3.StatusEffect;
            BMmedium3.m_itemData.m_shared.m_armor = 26;
            BMmedium3.m_itemData.m_shared.m_armorPerLevel = 2;
            BMmedium3.m_itemData.m_shared.m_movementModifier = 0;
            BMmedium3.m_itemData.m_shared.m_setName = "Plains Fighter";
            BMmedium3.m_itemData.m_shared.m_setSize = 2;
            BMmedium3.m_itemData.m_shared.m_setStatusEffect = BlackMetalMediumSet.StatusEffect;

            // The blackMetalHeavy array has four entries, so four pieces get the Plains Warrior
            // values; read each block by its array index rather than its variable name.
            ItemDrop BMheavy1 = PrefabManager.Instance.GetPrefab(blackMetalHeavy[0])!.GetComponent<ItemDrop>();
            BMheavy1.m_itemData.m_shared.m_equipStatusEffect = BlackMetalHeavy1.StatusEffect;
            BMheavy1.m_itemData.m_shared.m_armor = 28;
            BMheavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            BMheavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            BMheavy1.m_itemData.m_shared.m_setName = "Plains Warrior";
            BMheavy1.m_itemData.m_shared.m_setSize = 2;
            BMheavy1.m_itemData.m_shared.m_setStatusEffect = BlackMetalHeavySet.StatusEffect;

            ItemDrop BMheavy2 = PrefabManager.Instance.GetPrefab(blackMetalHeavy[1])!.GetComponent<ItemDrop>();
            BMheavy2.m_itemData.m_shared.m_equipStatusEffect = BlackMetalHeavy1.StatusEffect;
            BMheavy2.m_itemData.m_shared.m_armor = 28;
            BMheavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            BMheavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            BMheavy2.m_itemData.m_shared.m_setName = "Plains Warrior";
            BMheavy2.m_itemData.m_shared.m_setSize = 2;
            BMheavy2.m_itemData.m_shared.m_setStatusEffect = BlackMetalHeavySet.StatusEffect;

            ItemDrop BMheavy3 = PrefabManager.Instance.GetPrefab(blackMetalHeavy[2])!.GetComponent<ItemDrop>();
            BMheavy3.m_itemData.m_shared.m_equipStatusEffect = BlackMetalHeavy2.StatusEffect;
            BMheavy3.m_itemData.m_shared.m_armor = 28;
            BMheavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            BMheavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            BMheavy3.m_itemData.m_shared.m_setName = "Plains Warrior";
            BMheavy3.m_itemData.m_shared.m_setSize = 2;
            BMheavy3.m_itemData.m_shared.m_setStatusEffect = BlackMetalHeavySet.StatusEffect;

            // This block reads blackMetalHeavy[3] and so gives that piece the heavy values, the
            // slowdown and the Plains Warrior set, despite the variable name BMlight1.
            ItemDrop BMlight1 = PrefabManager.Instance.GetPrefab(blackMetalHeavy[3])!.GetComponent<ItemDrop>();
            BMlight1.m_itemData.m_shared.m_equipStatusEffect = BlackMetalHeavy3.StatusEffect;
            BMlight1.m_itemData.m_shared.m_armor = 28;
            BMlight1.m_itemData.m_shared.m_armorPerLevel = 2;
            BMlight1.m_itemData.m_shared.m_movementModifier = -0.05f;
            BMlight1.m_itemData.m_shared.m_setName = "Plains Warrior";
            BMlight1.m_itemData.m_shared.m_setSize = 2;
            BMlight1.m_itemData.m_shared.m_setStatusEffect = BlackMetalHeavySet.StatusEffect;

            // From here the BMlight variables cover the four blackMetalLight names, all in the
            // Plains Mage set with 14 armor.
            ItemDrop BMlight2 = PrefabManager.Instance.GetPrefab(blackMetalLight[0])!.GetComponent<ItemDrop>();
            BMlight2.m_itemData.m_shared.m_equipStatusEffect = BlackMetalLight1.StatusEffect;
            BMlight2.m_itemData.m_shared.m_armor = 14;
            BMlight2.m_itemData.m_shared.m_armorPerLevel = 2;
            BMlight2.m_itemData.m_shared.m_setName = "Plains Mage";
            BMlight2.m_itemData.m_shared.m_setSize = 2;
            BMlight2.m_itemData.m_shared.m_setStatusEffect = BlackMetalLightSet.StatusEffect;

            ItemDrop BMlight3 = PrefabManager.Instance.GetPrefab(blackMetalLight[1])!.GetComponent<ItemDrop>();
            BMlight3.m_itemData.m_shared.m_equipStatusEffect = BlackMetalLight1.StatusEffect;
            BMlight3.m_itemData.m_shared.m_armor = 14;
            BMlight3.m_itemData.m_shared.m_armorPerLevel = 2;
            BMlight3.m_itemData.m_shared.m_setName = "Plains Mage";
            BMlight3.m_itemData.m_shared.m_setSize = 2;
            BMlight3.m_itemData.m_shared.m_setStatusEffect = BlackMetalLightSet.StatusEffect;

            ItemDrop BMlight4 = PrefabManager.Instance.GetPrefab(blackMetalLight[2])!.GetComponent<ItemDrop>();
            BMlight4.m_itemData.m_shared.m_equipStatusEffect = BlackMetalLight2.StatusEffect;
            BMlight4.m_itemData.m_shared.m_armor = 14;
            BMlight4.m_itemData.m_shared.m_armorPerLevel = 2;
            BMlight4.m_itemData.m_shared.m_setName = "Plains Mage";
            BMlight4.m_itemData.m_shared.m_setSize = 2;
            BMlight4.m_itemData.m_shared.m_setStatusEffect = BlackMetalLightSet.StatusEffect;

            ItemDrop BMlight5 = PrefabManager.Instance.GetPrefab(blackMetalLight[3])!.GetComponent<ItemDrop>();
            BMlight5.m_itemData.m_shared.m_equipStatusEffect = BlackMetalLight3.StatusEffect;
            BMlight5.m_itemData.m_shared.m_armor = 14;
            BMlight5.m_itemData.m_shared.m_armorPerLevel = 2;
            BMlight5.m_itemData.m_shared.m_setName = "Plains Mage";
            BMlight5.m_itemData.m_shared.m_setSize = 2;
            BMlight5.m_itemData.m_shared.m_setStatusEffect = BlackMetalLightSet.StatusEffect;

            // Mistlands Fighter uses the carapace pieces at 32 armor.
            ItemDrop mMmedium1 = PrefabManager.Instance.GetPrefab(mistlandsMedium[0])!.GetComponent<ItemDrop>();
            mMmedium1.m_itemData.m_shared.m_equipStatusEffect = MistlandsMedium1.StatusEffect;
            mMmedium1.m_itemData.m_shared.m_armor = 32;
            mMmedium1.m_itemData.m_shared.m_armorPerLevel = 2;
            mMmedium1.m_itemData.m_shared.m_movementModifier = 0;
            mMmedium1.m_itemData.m_shared.m_setName = "Mistlands Fighter";
            mMmedium1.m_itemData.m_shared.m_setSize = 2;
            mMmedium1.m_itemData.m_shared.m_setStatusEffect = MistlandsMediumSet.StatusEffect;

            ItemDrop mMmedium2 = PrefabManager.Instance.GetPrefab(mistlandsMedium[1])!.GetComponent<ItemDrop>();
            mMmedium2.m_itemData.m_shared.m_equipStatusEffect = MistlandsMedium2.StatusEffect;
            mMmedium2.m_itemData.m_shared.m_armor = 32;
            mMmedium2.m_itemData.m_shared.m_armorPerLevel = 2;
            mMmedium2.m_itemData.m_shared.m_movementModifier = 0;
            mMmedium2.m_itemData.m_shared.m_setName = "Mistlands Fighter";
            mMmedium2.m_itemData.m_shared.m_setSize = 2;
            mMmedium2.m_itemData.m_shared.m_setStatusEffect = MistlandsMediumSet.StatusEffect;

            ItemDrop mMmedium3 = PrefabManager.Instance.GetPrefab(mistlandsMedium[2])!.GetComponent<ItemDrop>();
            mMmedium3.m_itemData.m_shared.m_equipStatusEffect = MistlandsMedium3.StatusEffect;
            mMmedium3.m_itemData.m_shared.m_armor = 32;
            mMmedium3.m_itemData.m_shared.m_armorPerLevel = 2;
            mMmedium3.m_itemData.m_shared.m_movementModifier = 0;
            mMmedium3.m_itemData.m_shared.m_setName = "Mistlands Fighter";
            mMmedium3.m_itemData.m_shared.m_setSize = 2;
            mMmedium3.m_itemData.m_shared.m_setStatusEffect = MistlandsMediumSet.StatusEffect;

            // Mistlands Warrior pieces sit at 34 armor with the heavy slowdown.
            ItemDrop mMheavy1 = PrefabManager.Instance.GetPrefab(mistlandsHeavy[0])!.GetComponent<ItemDrop>();
            mMheavy1.m_itemData.m_shared.m_equipStatusEffect = MistlandsHeavy1.StatusEffect;
            mMheavy1.m_itemData.m_shared.m_armor = 34;
            mMheavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            mMheavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            mMheavy1.m_itemData.m_shared.m_setName = "Mistlands Warrior";
            mMheavy1.m_itemData.m_shared.m_setSize = 2;
            mMheavy1.m_itemData.m_shared.m_setStatusEffect = MistlandsHeavySet.StatusEffect;

            ItemDrop mMheavy2 = PrefabManager.Instance.GetPrefab(mistlandsHeavy[1])!.GetComponent<ItemDrop>();
            mMheavy2.m_itemData.m_shared.m_equipStatusEffect = MistlandsHeavy2.StatusEffect;
            mMheavy2.m_itemData.m_shared.m_armor = 34;
            mMheavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            mMheavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            mMheavy2.m_itemData.m_shared.m_setName = "Mistlands Warrior";
            mMheavy2.m_itemData.m_shared.m_setSize = 2;
            mMheavy2.m_itemData.m_shared.m_setStatusEffect = MistlandsHeavySet.StatusEffect;

            ItemDrop mMheavy3 = PrefabManager.Instance.GetPrefab(mistlandsHeavy[2])!.GetComponent<ItemDrop>();
            mMheavy3.m_itemData.m_shared.m_equipStatusEffect = MistlandsHeavy3.StatusEffect;
            mMheavy3.m_itemData.m_shared.m_armor = 34;
            mMheavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            mMheavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            mMheavy3.m_itemData.m_shared.m_setName = "Mistlands Warrior";
            mMheavy3.m_itemData.m_shared.m_setSize = 2;
            mMheavy3.m_itemData.m_shared.m_setStatusEffect = MistlandsHeavySet.StatusEffect;

            // Mistlands Mage pieces get 16 armor and no movement change.
            ItemDrop mMlight1 = PrefabManager.Instance.GetPrefab(mistlandsLight[0])!.GetComponent<ItemDrop>();
            mMlight1.m_itemData.m_shared.m_equipStatusEffect = MistlandsLight1.StatusEffect;
            mMlight1.m_itemData.m_shared.m_armor = 16;
            mMlight1.m_itemData.m_shared.m_armorPerLevel = 2;
            mMlight1.m_itemData.m_shared.m_setName = "Mistlands Mage";
            mMlight1.m_itemData.m_shared.m_setSize = 2;
            mMlight1.m_itemData.m_shared.m_setStatusEffect = MistlandsLightSet.StatusEffect;

            ItemDrop mMlight2 = PrefabManager.Instance.GetPrefab(mistlandsLight[1])!.GetComponent<ItemDrop>();
            mMlight2.m_itemData.m_shared.m_equipStatusEffect = MistlandsLight2.StatusEffect;
            mMlight2.m_itemData.m_shared.m_armor = 16;
            mMlight2.m_itemData.m_shared.m_armorPerLevel = 2;
            mMlight2.m_itemData.m_shared.m_setName = "Mistlands Mage";
            mMlight2.m_itemData.m_shared.m_setSize = 2;
            mMlight2.m_itemData.m_shared.m_setStatusEffect = MistlandsLightSet.StatusEffect;

            ItemDrop mMlight3 = PrefabManager.Instance.GetPrefab(mistlandsLight[2])!.GetComponent<ItemDrop>();
            mMlight3.m_itemData.m_shared.m_equipStatusEffect = MistlandsLight3.StatusEffect;
            mMlight3.m_itemData.m_shared.m_armor = 16;
            mMlight3.m_itemData.m_shared.m_armorPerLevel = 2;
            mMlight3.m_itemData.m_shared.m_setName = "Mistlands Mage";
            mMlight3.m_itemData.m_shared.m_setSize = 2;
            mMlight3.m_itemData.m_shared.m_setStatusEffect = MistlandsLightSet.StatusEffect;

            // Ashlands Fighter pieces start at 38 armor, 6 above the Mistlands medium tier,
            // keeping the step of 6 used from Iron onward.
            ItemDrop aMmedium1 = PrefabManager.Instance.GetPrefab(ashlandsMedium[0])!.GetComponent<ItemDrop>();
            aMmedium1.m_itemData.m_shared.m_equipStatusEffect = AshlandsMedium1.StatusEffect;
            aMmedium1.m_itemData.m_shared.m_armor = 38;
            aMmedium1.m_itemData.m_shared.m_armorPerLevel = 2;
            aMmedium1.m_itemData.m_shared.m_movementModifier = 0;
            aMmedium1.m_itemData.m_shared.m_setName = "Ashlands Fighter";
            aMmedium1.m_itemData.m_shared.m_setSize = 2;
            aMmedium1.m_itemData.m_shared.m_setStatusEffect = AshlandsMediumSet.StatusEffect;

            ItemDrop aMmedium2 = PrefabManager.Instance.GetPrefab(ashlandsMedium[1])!.GetComponent<ItemDrop>();
            aMmedium2.m_itemData.m_shared.m_equipStatusEffect = AshlandsMedium2.StatusEffect;
            aMmedium2.m_itemData.m_shared.m_armor = 38;
            aMmedium2.m_itemData.m_shared.m_armorPerLevel = 2;
            aMmedium2.m_itemData.m_shared.m_movementModifier = 0;
            aMmedium2.m_itemData.m_shared.m_setName = "Ashlands Fighter";
            aMmedium2.m_itemData.m_shared.m_setSize = 2;
            aMmedium2.m_itemData.m_shared.m_setStatusEffect = AshlandsMediumSet.StatusEffect;

            ItemDrop aMmedium3 = PrefabManager.Instance.GetPrefab(ashlandsMedium[2])!.GetComponent<ItemDrop>();
            aMmedium3.m_itemData.m_shared.m_equipStatusEffect = AshlandsMedium3.StatusEffect;
            aMmedium3.m_itemData.m_shared.m_armor = 38;
            aMmedium3.m_itemData.m_shared.m_armorPerLevel = 2;
            aMmedium3.m_itemData.m_shared.m_movementModifier = 0;
            aMmedium3.m_itemData.m_shared.m_setName = "Ashlands Fighter";
            aMmedium3.m_itemData.m_shared.m_setSize = 2;
            aMmedium3.m_itemData.m_shared.m_setStatusEffect = AshlandsMediumSet.StatusEffect;

            // Ashlands Warrior pieces get 40 armor; a quality 4 piece reaches 40 + 2 × 3 = 46.
            ItemDrop aMheavy1 = PrefabManager.Instance.GetPrefab(ashlandsHeavy[0])!.GetComponent<ItemDrop>();
            aMheavy1.m_itemData.m_shared.m_equipStatusEffect = AshlandsHeavy1.StatusEffect;
            aMheavy1.m_itemData.m_shared.m_armor = 40;
            aMheavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            aMheavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            aMheavy1.m_itemData.m_shared.m_setName = "Ashlands Warrior";
            aMheavy1.m_itemData.m_shared.m_setSize = 2;
            aMheavy1.m_itemData.m_shared.m_setStatusEffect = AshlandsHeavySet.StatusEffect;

            ItemDrop aMheavy2 = PrefabManager.Instance.GetPrefab(ashlandsHeavy[1])!.GetComponent<ItemDrop>();
            aMheavy2.m_itemData.m_shared.m_equipStatusEffect = AshlandsHeavy2.StatusEffect;
            aMheavy2.m_itemData.m_shared.m_armor = 40;
            aMheavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            aMheavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            aMheavy2.m_itemData.m_shared.m_setName = "Ashlands Warrior";
            aMheavy2.m_itemData.m_shared.m_setSize = 2;
            aMheavy2.m_itemData.m_shared.m_setStatusEffect = AshlandsHeavySet.StatusEffect;

            ItemDrop aMheavy3 = PrefabManager.Instance.GetPrefab(ashlandsHeavy[2])!.GetComponent<ItemDrop>();
            aMheavy3.m_itemData.m_shared.m_equipStatusEffect = AshlandsHeavy3.StatusEffect;
            aMheavy3.m_itemData.m_shared.m_armor = 40;
            aMheavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            aMheavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            aMheavy3.m_itemData.m_shared.m_setName = "Ashlands Warrior";
            aMheavy3.m_itemData.m_shared.m_setSize = 2;
            aMheavy3.m_itemData.m_shared.m_setStatusEffect = AshlandsHeavySet.StatusEffect;

            // Ashlands Mage pieces get 18 armor, 20 below the medium pieces of the same tier.
            ItemDrop aMlight1 = PrefabManager.Instance.GetPrefab(ashlandsLight[0])!.GetComponent<ItemDrop>();
            aMlight1.m_itemData.m_shared.m_equipStatusEffect = AshlandsLight1.StatusEffect;
            aMlight1.m_itemData.m_shared.m_armor = 18;
            aMlight1.m_itemData.m_shared.m_armorPerLevel = 2;
            aMlight1.m_itemData.m_shared.m_setName = "Ashlands Mage";
            aMlight1.m_itemData.m_shared.m_setSize = 2;
            aMlight1.m_itemData.m_shared.m_setStatusEffect = AshlandsLightSet.StatusEffect;

            ItemDrop aMlight2 = PrefabManager.Instance.GetPrefab(ashlandsLight[1])!.GetComponent<ItemDrop>();
            aMlight2.m_itemData.m_shared.m_equipStatusEffect = AshlandsLight2.StatusEffect;
            aMlight2.m_itemData.m_shared.m_armor = 18;
            aMlight2.m_itemData.m_shared.m_armorPerLevel = 2;
            aMlight2.m_itemData.m_shared.m_setName = "Ashlands Mage";
            aMlight2.m_itemData.m_shared.m_setSize = 2;
            aMlight2.m_itemData.m_shared.m_setStatusEffect = AshlandsLightSet.StatusEffect;

            ItemDrop aMlight3 = PrefabManager.Instance.GetPrefab(ashlandsLight[2])!.GetComponent<ItemDrop>();
            aMlight3.m_itemData.m_shared.m_equipStatusEffect = AshlandsLight3.StatusEffect;
            aMlight3.m_itemData.m_shared.m_armor = 18;
            aMlight3.m_itemData.m_shared.m_armorPerLevel = 2;
            aMlight3.m_itemData.m_shared.m_setName = "Ashlands Mage";
            aMlight3.m_itemData.m_shared.m_setSize = 2;
            aMlight3.m_itemData.m_shared.m_setStatusEffect = AshlandsLightSet.StatusEffect;

            // Deep North Fighter pieces are the top medium tier at 44 armor.
            ItemDrop DNmedium1 = PrefabManager.Instance.GetPrefab(deepNorthMedium[0])!.GetComponent<ItemDrop>();
            DNmedium1.m_itemData.m_shared.m_equipStatusEffect = DeepNorthMedium1.StatusEffect;
            DNmedium1.m_itemData.m_shared.m_armor = 44;
            DNmedium1.m_itemData.m_shared.m_armorPerLevel = 2;
            DNmedium1.m_itemData.m_shared.m_movementModifier = 0;
            DNmedium1.m_itemData.m_shared.m_setName = "Deep North Fighter";
            DNmedium1.m_itemData.m_shared.m_setSize = 2;
            DNmedium1.m_itemData.m_shared.m_setStatusEffect = DeepNorthMediumSet.StatusEffect;

            ItemDrop DNmedium2 = PrefabManager.Instance.GetPrefab(deepNorthMedium[1])!.GetComponent<ItemDrop>();
            DNmedium2.m_itemData.m_shared.m_equipStatusEffect = DeepNorthMedium2.StatusEffect;
            DNmedium2.m_itemData.m_shared.m_armor = 44;
            DNmedium2.m_itemData.m_shared.m_armorPerLevel = 2;
            DNmedium2.m_itemData.m_shared.m_movementModifier = 0;
            DNmedium2.m_itemData.m_shared.m_setName = "Deep North Fighter";
            DNmedium2.m_itemData.m_shared.m_setSize = 2;
            DNmedium2.m_itemData.m_shared.m_setStatusEffect = DeepNorthMediumSet.StatusEffect;

            ItemDrop DNmedium3 = PrefabManager.Instance.GetPrefab(deepNorthMedium[2])!.GetComponent<ItemDrop>();
            DNmedium3.m_itemData.m_shared.m_equipStatusEffect = DeepNorthMedium3.StatusEffect;
            DNmedium3.m_itemData.m_shared.m_armor = 44;
            DNmedium3.m_itemData.m_shared.m_armorPerLevel = 2;
            DNmedium3.m_itemData.m_shared.m_movementModifier = 0;
            DNmedium3.m_itemData.m_shared.m_setName = "Deep North Fighter";
            DNmedium3.m_itemData.m_shared.m_setSize = 2;
            DNmedium3.m_itemData.m_shared.m_setStatusEffect = DeepNorthMediumSet.StatusEffect;

            // Deep North Warrior pieces are the top heavy tier at 46 armor.
            ItemDrop DNMheavy1 = PrefabManager.Instance.GetPrefab(deepNorthHeavy[0])!.GetComponent<ItemDrop>();
            DNMheavy1.m_itemData.m_shared.m_equipStatusEffect = DeepNorthHeavy1.StatusEffect;
            DNMheavy1.m_itemData.m_shared.m_armor = 46;
            DNMheavy1.m_itemData.m_shared.m_armorPerLevel = 2;
            DNMheavy1.m_itemData.m_shared.m_movementModifier = -0.05f;
            DNMheavy1.m_itemData.m_shared.m_setName = "Deep North Warrior";
            DNMheavy1.m_itemData.m_shared.m_setSize = 2;
            DNMheavy1.m_itemData.m_shared.m_setStatusEffect = DeepNorthHeavySet.StatusEffect;

            ItemDrop DNMheavy2 = PrefabManager.Instance.GetPrefab(deepNorthHeavy[1])!.GetComponent<ItemDrop>();
            DNMheavy2.m_itemData.m_shared.m_equipStatusEffect = DeepNorthHeavy2.StatusEffect;
            DNMheavy2.m_itemData.m_shared.m_armor = 46;
            DNMheavy2.m_itemData.m_shared.m_armorPerLevel = 2;
            DNMheavy2.m_itemData.m_shared.m_movementModifier = -0.05f;
            DNMheavy2.m_itemData.m_shared.m_setName = "Deep North Warrior";
            DNMheavy2.m_itemData.m_shared.m_setSize = 2;
            DNMheavy2.m_itemData.m_shared.m_setStatusEffect = DeepNorthHeavySet.StatusEffect;

            ItemDrop DNMheavy3 = PrefabManager.Instance.GetPrefab(deepNorthHeavy[2])!.GetComponent<ItemDrop>();
            DNMheavy3.m_itemData.m_shared.m_equipStatusEffect = DeepNorthHeavy3.StatusEffect;
            DNMheavy3.m_itemData.m_shared.m_armor = 46;
            DNMheavy3.m_itemData.m_shared.m_armorPerLevel = 2;
            DNMheavy3.m_itemData.m_shared.m_movementModifier = -0.05f;
            DNMheavy3.m_itemData.m_shared.m_setName = "Deep North Warrior";
            DNMheavy3.m_itemData.m_shared.m_setSize = 2;
            DNMheavy3.m_itemData.m_shared.m_setStatusEffect = DeepNorthHeavySet.StatusEffect;

            // Deep North light armor is 28, well above the 12 to 18 of lower light tiers but still
            // 16 below the medium pieces of the tier.
            ItemDrop DNMlight1 = PrefabManager.Instance.GetPrefab(deepNorthLight[0])!.GetComponent<ItemDrop>();
            DNMlight1.m_itemData.m_shared.m_equipStatusEffect = DeepNorthLight1.StatusEffect;
            DNMlight1.m_itemData.m_shared.m_armor = 28;
            DNMlight1.m_itemData.m_shared.m_armorPerLevel = 2;
            DNMlight1.m_itemData.m_shared.m_setName = "Deep North Mage";
            DNMlight1.m_itemData.m_shared.m_setSize = 2;
            DNMlight1.m_itemData.m_shared.m_setStatusEffect = DeepNorthLightSet.StatusEffect;

            ItemDrop DNMlight2 = PrefabManager.Instance.GetPrefab(deepNorthLight[1])!.GetComponent<ItemDrop>();
            DNMlight2.m_itemData.m_shared.m_equipStatusEffect = DeepNorthLight2.StatusEffect;
            DNMlight2.m_itemData.m_shared.m_armor = 28;
            DNMlight2.m_itemData.m_shared.m_armorPerLevel = 2;
            DNMlight2.m_itemData.m_shared.m_setName = "Deep North Mage";
            DNMlight2.m_itemData.m_shared.m_setSize = 2;
            DNMlight2.m_itemData.m_shared.m_setStatusEffect = DeepNorthLightSet.StatusEffect;

            ItemDrop DNMlight3 = PrefabManager.Instance.GetPrefab(deepNorthLight[2])!.GetComponent<ItemDrop>();
            DNMlight3.m_itemData.m_shared.m_equipStatusEffect = DeepNorthLight3.StatusEffect;
            DNMlight3.m_itemData.m_shared.m_armor = 28;
            DNMlight3.m_itemData.m_shared.m_armorPerLevel = 2;
            DNMlight3.m_itemData.m_shared.m_setName = "Deep North Mage";
            DNMlight3.m_itemData.m_shared.m_setSize = 2;
            DNMlight3.m_itemData.m_shared.m_setStatusEffect = DeepNorthLightSet.StatusEffect;

            // Ocean tiers differ from the biome sets: 4 armor per level instead of 2, every piece
            // slows by 0.05, the helmet gets an equip effect but no set name, and only chest and
            // legs form the set. A tier 1 helmet at quality 4 gives 14 + 4 × 3 = 26 armor.
            ItemDrop OA1 = PrefabManager.Instance.GetPrefab(oceanArmor1[0])!.GetComponent<ItemDrop>();
            OA1.m_itemData.m_shared.m_equipStatusEffect = OceanArmor11.StatusEffect;
            OA1.m_itemData.m_shared.m_armor = 14;
            OA1.m_itemData.m_shared.m_armorPerLevel = 4;
            OA1.m_itemData.m_shared.m_movementModifier = -0.05f;

            ItemDrop OA2 = PrefabManager.Instance.GetPrefab(oceanArmor1[1])!.GetComponent<ItemDrop>();
            OA2.m_itemData.m_shared.m_armor = 14;
            OA2.m_itemData.m_shared.m_armorPerLevel = 4;
            OA2.m_itemData.m_shared.m_movementModifier = -0.05f;
            // Only chest and legs carry the Aquaman Tier 1 name, so with set size 2 both must be
            // worn and the helmet does not count. Chest and legs name different set effects,
            // OceanArmor12 here and OceanArmor13 below.
            OA2.m_itemData.m_shared.m_setName = "Aquaman Tier 1";
            OA2.m_itemData.m_shared.m_setSize = 2;
            OA2.m_itemData.m_shared.m_setStatusEffect = OceanArmor12.StatusEffect;

            ItemDrop OA3 = PrefabManager.Instance.GetPrefab(oceanArmor1[2])!.GetComponent<ItemDrop>();
            OA3.m_itemData.m_shared.m_armor = 14;
            OA3.m_itemData.m_shared.m_armorPerLevel = 4;
            OA3.m_itemData.m_shared.m_movementModifier = -0.05f;
            OA3.m_itemData.m_shared.m_setName = "Aquaman Tier 1";
            OA3.m_itemData.m_shared.m_setSize = 2;
            OA3.m_itemData.m_shared.m_setStatusEffect = OceanArmor13.StatusEffect;


            // Tier 2 repeats the tier 1 layout with 26 base armor.
            ItemDrop OA4 = PrefabManager.Instance.GetPrefab(oceanArmor2[0])!.GetComponent<ItemDrop>();
            OA4.m_itemData.m_shared.m_equipStatusEffect = OceanArmor21.StatusEffect;
            OA4.m_itemData.m_shared.m_armor = 26;
            OA4.m_itemData.m_shared.m_armorPerLevel = 4;
            OA4.m_itemData.m_shared.m_movementModifier = -0.05f;

            ItemDrop OA5 = PrefabManager.Instance.GetPrefab(oceanArmor2[1])!.GetComponent<ItemDrop>();
            OA5.m_itemData.m_shared.m_armor = 26;
            OA5.m_itemData.m_shared.m_armorPerLevel = 4;
            OA5.m_itemData.m_shared.m_movementModifier = -0.05f;
            OA5.m_itemData.m_shared.m_setName = "Aquaman Tier 2";
            OA5.m_itemData.m_shared.m_setSize = 2;
            OA5.m_itemData.m_shared.m_setStatusEffect = OceanArmor22.StatusEffect;

            ItemDrop OA6 = PrefabManager.Instance.GetPrefab(oceanArmor2[2])!.GetComponent<ItemDrop>();
            OA6.m_itemData.m_shared.m_armor = 26;
            OA6.m_itemData.m_shared.m_armorPerLevel = 4;
            OA6.m_itemData.m_shared.m_movementModifier = -0.05f;
            OA6.m_itemData.m_shared.m_setName = "Aquaman Tier 2";
            OA6.m_itemData.m_shared.m_setSize = 2;
            OA6.m_itemData.m_shared.m_setStatusEffect = OceanArmor23.StatusEffect;

            // Tier 3 repeats the layout with 34 base armor, so a quality 4 piece reaches 34 + 4 ×
            // 3 = 46.
            ItemDrop OA7 = PrefabManager.Instance.GetPrefab(oceanArmor3[0])!.GetComponent<ItemDrop>();
            OA7.m_itemData.m_shared.m_equipStatusEffect = OceanArmor31.StatusEffect;
            OA7.m_itemData.m_shared.m_armor = 34;
            OA7.m_itemData.m_shared.m_armorPerLevel = 4;
            OA7.m_itemData.m_shared.m_movementModifier = -0.05f;

            ItemDrop OA8 = PrefabManager.Instance.GetPrefab(oceanArmor3[1])!.GetComponent<ItemDrop>();
            OA8.m_itemData.m_shared.m_armor = 34;
            OA8.m_itemData.m_shared.m_armorPerLevel = 4;
            OA8.m_itemData.m_shared.m_movementModifier = -0.05f;
            OA8.m_itemData.m_shared.m_setName = "Aquaman Tier 3";
            OA8.m_itemData.m_shared.m_setSize = 2;
            OA8.m_itemData.m_shared.m_setStatusEffect = OceanArmor32.StatusEffect;

            ItemDrop OA9 = PrefabManager.Instance.GetPrefab(oceanArmor3[2])!.GetComponent<ItemDrop>();
            OA9.m_itemData.m_shared.m_armor = 34;
            OA9.m_itemData.m_shared.m_armorPerLevel = 4;
            OA9.m_itemData.m_shared.m_movementModifier = -0.05f;
            OA9.m_itemData.m_shared.m_setName = "Aquaman Tier 3";
            OA9.m_itemData.m_shared.m_setSize = 2;
            OA9.m_itemData.m_shared.m_setStatusEffect = OceanArmor33.StatusEffect;
            // Removing the handler keeps later firings of OnPrefabsRegistered from editing the
            // prefabs again; it is reached only when every lookup above succeeded.
            PrefabManager.OnPrefabsRegistered -= EditArmorSets;
        }

        /// <summary>
        /// Adds trollhelm to the Bronze Warrior set with the same name, size and set effect as the
        /// bronzeHeavy pieces, so any two of the four pieces complete the set. Its armor and equip
        /// effect stay as the prefab has them. It reads BronzeHeavySet, which AddStatusEffects
        /// fills during Awake.
        /// </summary>
        private void EditArmorPieces()
        {
            ItemDrop bronze2 = PrefabManager.Instance.GetPrefab("trollhelm")!.GetComponent<ItemDrop>();
            bronze2.m_itemData.m_shared.m_setName = "Bronze Warrior";
            bronze2.m_itemData.m_shared.m_setSize = 2;
            bronze2.m_itemData.m_shared.m_setStatusEffect = BronzeHeavySet.StatusEffect;
            // As in the other handlers, the unsubscribe runs only if the lookup above did not
            // throw.
            PrefabManager.OnPrefabsRegistered -= EditArmorPieces;
        }

        /// <summary>
        /// Widens where six crop plants may grow and packs them tighter. m_biome is a flag enum, so
        /// the OR joins biomes and a sapling grows in any of the listed ones; m_growRadius is the
        /// free space a plant needs around it, and 0.5 lets neighbours stand that close.
        /// </summary>
        private void EditPickables()
        {
            // Cache.GetPrefab<Plant> returns the Plant component of the named prefab; a missing
            // name leaves the field write below to throw, which skips the unsubscribe at the end.
            Plant beetroot = PrefabManager.Cache.GetPrefab<Plant>("Plant_Beetroot_NB");
            beetroot.m_biome = Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains;
            beetroot.m_growRadius = 0.5f;

            Plant garlic = PrefabManager.Cache.GetPrefab<Plant>("Plant_Garlic_NB");
            garlic.m_biome = Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains;
            garlic.m_growRadius = 0.5f;

            Plant potato = PrefabManager.Cache.GetPrefab<Plant>("Plant_Potato_NB");
            // Potato and pumpkin also allow Deep North, and radish and tomato allow Ash Lands, on
            // top of the three biomes all six share.
            potato.m_biome = Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains | Heightmap.Biome.DeepNorth;
            potato.m_growRadius = 0.5f;

            Plant radish = PrefabManager.Cache.GetPrefab<Plant>("Plant_Radish_NB");
            radish.m_biome = Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains | Heightmap.Biome.AshLands;
            radish.m_growRadius = 0.5f;

            Plant pumpkin = PrefabManager.Cache.GetPrefab<Plant>("Plant_Pumpkin_NB");
            pumpkin.m_biome = Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains | Heightmap.Biome.DeepNorth;
            pumpkin.m_growRadius = 0.5f;

            Plant tomato = PrefabManager.Cache.GetPrefab<Plant>("Plant_Tomato_NB");
            tomato.m_biome = Heightmap.Biome.Meadows | Heightmap.Biome.BlackForest | Heightmap.Biome.Plains | Heightmap.Biome.AshLands;
            tomato.m_growRadius = 0.5f;
            // Runs after all six plants have been edited; any failed lookup above leaves the
            // handler subscribed.
            PrefabManager.OnPrefabsRegistered -= EditPickables;
        }

        /// <summary>
        /// Raises creature attack damage by setting each attack item's m_damageMultiplier: the
        /// first list to 2 and the second to 1.5. The multiplier scales the attack's damage, so a
        /// 60-damage hit becomes 120 under the first list or 90 under the second.
        /// </summary>
        private void EditAttacks()
        {
            string[] attacks2 =
            {
                "Out_Yeti_punch",
                "Out_Yeti_groundslam",
                "Out_Yeti_throw",
                "Out_Voidling_claw",
                "Out_VoidCultist_voidball"
            };
            foreach (string attack in attacks2)
            {
                // SharedData is a class, so the local is a reference and writing through it
                // changes the prefab's own attack data.
                ItemDrop.ItemData.SharedData itemData = PrefabManager.Cache.GetPrefab<ItemDrop>(attack).m_itemData.m_shared;
                itemData.m_attack.m_damageMultiplier = 2;
            }

            // The second list gets the smaller 1.5 multiplier; each name must match a registered
            // attack prefab exactly or the lookup fails.
            string[] attacks =
            {
                "Fairy_Attack1",
                "Eikthyr_antler",
                "Eikthyr_charge",
                "Eikthyr_stomp",
                "gd_king_rootspawn",
                "gd_king_scream",
                "gd_king_shoot",
                "gd_king_stomp",
                "bonemass_attack_aoe",
                "bonemass_attack_punch",
                "bonemass_attack_throw",
                "dragon_taunt",
                "dragon_bite",
                "dragon_claw_left",
                "dragon_claw_right",
                "dragon_spit_shotgun",
                "dragon_coldbreath"
            };

            // The loop stops at the first missing name, leaving later entries untouched and the
            // handler still subscribed.
            foreach (string attack in attacks)
            {
                ItemDrop.ItemData.SharedData itemData = PrefabManager.Cache.GetPrefab<ItemDrop>(attack).m_itemData.m_shared;
                itemData.m_attack.m_damageMultiplier = 1.5f;
            }

            PrefabManager.OnPrefabsRegistered -= EditAttacks;
        }

        /// <summary>
        /// Sets each listed underwater destructible to need a tool of tier 2 or higher and to have
        /// 60 health. Only the names in the list are touched; other prefabs keep their values.
        /// </summary>
        private void EditOceanTiers()
        {
            string[] stones =
            {
                "SeaWeed1_RtD", "SeaWeed2_RtD", "SeaWeed3_RtD", "SeaWeed4_RtD", "SeaWeed5_RtD", "SeaWeed6_RtD",
                "SeaWeed7_RtD", "SeaWeed8_RtD", "SeaWeed9_RtD", "SeaWeed10_RtD", "SeaWeed11_RtD", "SeaWeed12_RtD",
                "SeaWeed13_RtD", "SeaWeed14_RtD", "SeaWeed15_RtD", "SeaWeed16_RtD", "CoralStone1_RtD",
                "CoralStone2_RtD", "CoralStone3_RtD", "CoralStone4_RtD", "CoralStone5_RtD", "CoralStone6_RtD",
                "CoralStone7_RtD", "CoralStone8_RtD", "CoralStone9_RtD", "CoralStone10_RtD", "CoralStone11_RtD",
                "CoralStone12_RtD", "CoralStone13_RtD", "CoralStone15_RtD", "CoralStone16_RtD", "CoralStone17_RtD",
                "CoralStone18_RtD", "CoralStone19_RtD", "CoralStone20_RtD", "CoralStone21_RtD", "CoralStone22_RtD",
                "CoralStone23_RtD", "CoralStone24_RtD", "CoralStone25_RtD", "CoralStone26_RtD", "CoralStone27_RtD",
                "CoralStone28_RtD", "CoralStone29_RtD", "CoralStone30_RtD", "Sponge1_RtD", "Sponge2_RtD", "Sponge3_RtD",
                "Sponge4_RtD", "Sponge5_RtD", "Sponge6_RtD", "Sponge7_RtD", "Sponge8_RtD", "Sponge9_RtD", "Sponge10_RtD",
                "Sponge11_RtD", "CoralReef1_RtD", "CoralReef2_RtD", "CoralReef3_RtD", "CoralReef4_RtD", "CoralReef5_RtD",
                "CoralReef6_RtD", "CoralReef7_RtD", "CoralReef8_RtD", "CoralReef9_RtD"
            };
            foreach (string Item in stones)
            {
                // Cache.GetPrefab<Destructible> returns the Destructible component; a tool below
                // m_minToolTier deals it no damage, and once it can be hit, 60 points of damage
                // destroy it.
                Destructible prefab = PrefabManager.Cache.GetPrefab<Destructible>(Item);
                prefab.m_minToolTier = 2;
                prefab.m_health = 60;
            }

            // Reached only when every name in the list resolved.
            PrefabManager.OnPrefabsRegistered -= EditOceanTiers;
        }
        /// <summary>
        /// Adds random material drops to gatherable and mineable prefabs and raises the tool tier
        /// of some rocks. It walks every prefab in ZNetScene when the event fires, so prefabs from
        /// other mods registered by then are changed as well. The try and finally let one failure
        /// stop the remaining edits but still unsubscribe the handler.
        /// </summary>
        private void AddHarvestingDrops()
        {
            try
            {
                // gameObject to gameObject4 are the dust prefabs and gameObject5 to gameObject8
                // the reagent prefabs, each from magic to legendary; the rest of the method uses
                // these positional names.
                GameObject gameObject = PrefabManager.Instance.GetPrefab("DustMagic");
                GameObject gameObject2 = PrefabManager.Instance.GetPrefab("DustRare");
                GameObject gameObject3 = PrefabManager.Instance.GetPrefab("DustEpic");
                GameObject gameObject4 = PrefabManager.Instance.GetPrefab("DustLegendary");
                GameObject gameObject5 = PrefabManager.Instance.GetPrefab("ReagentMagic");
                GameObject gameObject6 = PrefabManager.Instance.GetPrefab("ReagentRare");
                GameObject gameObject7 = PrefabManager.Instance.GetPrefab("ReagentEpic");
                GameObject gameObject8 = PrefabManager.Instance.GetPrefab("ReagentLegendary");
                // The Leviathan's MineRock table gets one DustRare entry of weight 0.5, added
                // before the loop so it happens once.
                List<DropTable.DropData> drops = PrefabManager.Instance.GetPrefab("Leviathan").GetComponent<MineRock>().m_dropItems.m_drops;
                // DropData is a struct, so Add stores a copy; resetting item to default and
                // reusing it for the next entry leaves entries already in a list unchanged.
                DropTable.DropData item = default;
                item.m_item = gameObject2;
                // Stack min and max of 1 make each drop of this entry a single item.
                item.m_stackMin = 1;
                item.m_stackMax = 1;
                item.m_weight = 0.5f;
                drops.Add(item);
                // Pickable, MineRock5 and Destructible are tested separately, so a prefab with
                // more than one of them is edited by every branch that applies.
                foreach (GameObject prefab in ZNetScene.instance.m_prefabs)
                {
                    Pickable component = prefab.GetComponent<Pickable>();
                    MineRock5 component2 = prefab.GetComponent<MineRock5>();
                    Destructible component3 = prefab.GetComponent<Destructible>();
                    // Pickables get four reagent entries in their extra-drop table and a 5% drop
                    // chance. Weights are relative: with no earlier entries the total is 1201.1,
                    // so an extra drop is magic about 83.3%, rare 16.7%, epic 0.083% and legendary
                    // 0.0083% of the time, and a pick yields a magic reagent about 0.05 × 83.3% ≈
                    // 4.2% of the time.
                    if (component != null)
                    {
                        List<DropTable.DropData> drops2 = component.m_extraDrops.m_drops;
                        item = default;
                        item.m_item = gameObject5;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 1000f;
                        drops2.Add(item);
                        List<DropTable.DropData> drops3 = component.m_extraDrops.m_drops;
                        item = default;
                        item.m_item = gameObject6;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 200f;
                        drops3.Add(item);
                        List<DropTable.DropData> drops4 = component.m_extraDrops.m_drops;
                        item = default;
                        item.m_item = gameObject7;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        // Epic weight 1 against magic's 1000 makes epic a thousand times less
                        // likely than magic in the same roll.
                        item.m_weight = 1f;
                        drops4.Add(item);
                        List<DropTable.DropData> drops5 = component.m_extraDrops.m_drops;
                        item = default;
                        item.m_item = gameObject8;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 0.1f;
                        drops5.Add(item);
                        // This replaces any earlier chance on the extra table, so extra drops that
                        // were already there now roll at 5% as well.
                        component.m_extraDrops.m_dropChance = 0.05f;
                    }
                    // MineRock5 rocks first get weight 1 on every existing entry, so the old drops
                    // are equally likely, then four dust entries with small weights.
                    if (component2 != null)
                    {
                        for (int i = 0; i < component2.m_dropItems.m_drops.Count(); i++)
                        {
                            // Indexing a list of structs returns a copy, so the changed value must
                            // be written back by index or the edit is lost.
                            DropTable.DropData value = component2.m_dropItems.m_drops[i];
                            value.m_weight = 1f;
                            component2.m_dropItems.m_drops[i] = value;
                        }
                        // A rock with two existing drops then weighs 2 + 0.1 + 0.01 + 0.0001 +
                        // 0.00001 = 2.11011 in total, so each weighted pick gives magic dust about
                        // 4.74%, rare about 0.47%, epic about 0.0047% and legendary about 0.00047%
                        // of the time.
                        List<DropTable.DropData> drops6 = component2.m_dropItems.m_drops;
                        item = default;
                        item.m_item = gameObject;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 0.1f;
                        drops6.Add(item);
                        List<DropTable.DropData> drops7 = component2.m_dropItems.m_drops;
                        item = default;
                        item.m_item = gameObject2;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 0.01f;
                        drops7.Add(item);
                        List<DropTable.DropData> drops8 = component2.m_dropItems.m_drops;
                        item = default;
                        item.m_item = gameObject3;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 0.0001f;
                        drops8.Add(item);
                        List<DropTable.DropData> drops9 = component2.m_dropItems.m_drops;
                        item = default;
                        item.m_item = gameObject4;
                        item.m_stackMin = 1;
                        item.m_stackMax = 1;
                        item.m_weight = 0.00001f;
                        drops9.Add(item);
                    }
                    // Destructibles with an object to spawn on destruction get their tool tier
                    // raised by a name test on that object. Each such name is also written to the
                    // log as a warning, once per prefab per run of the handler.
                    if (component3 != null && component3.m_spawnWhenDestroyed != null)
                    {
                        Logger.LogWarning(component3.m_spawnWhenDestroyed.name);
                        // Contains is an ordinal, case-sensitive test. The three lava names
                        // require tier 6 and IceRock tier 7; a name matching both would end at 7
                        // because the IceRock test comes last.
                        if (component3.m_spawnWhenDestroyed.name.Contains("LavaRock"))
                        {
                            component3.m_minToolTier = 6;
                        }
                        if (component3.m_spawnWhenDestroyed.name.Contains("LavaStone"))
                        {
                            component3.m_minToolTier = 6;
                        }
                        if (component3.m_spawnWhenDestroyed.name.Contains("LavaCliff"))
                        {
                            component3.m_minToolTier = 6;
                        }
                        if (component3.m_spawnWhenDestroyed.name.Contains("IceRock"))
                        {
                            component3.m_minToolTier = 7;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the edits made so far in place and skips every prefab after
                // the one that failed.
                Logger.LogWarning($"Exception caught while picking pickables: {ex}");
            }
            finally
            {
                // finally removes the handler whatever happened, so this handler runs on the first
                // firing only, even after a failure.
                PrefabManager.OnPrefabsRegistered -= AddHarvestingDrops;
            }
        }

        /// <summary>
        /// Turns the offering bowl of the SpiritShrine_RtD location into a summoning point for
        /// IceGolem. It reads the location through ZoneManager, which provides it when
        /// OnVanillaLocationsAvailable fires.
        /// </summary>
        private void EditBossAltars()
        {
            // GetComponentInChildren returns the first OfferingBowl in the location's hierarchy,
            // so if there are several, only that one changes; a missing location or bowl makes
            // this line throw and leaves the handler subscribed.
            OfferingBowl component = ZoneManager.Instance.GetZoneLocation("SpiritShrine_RtD").m_location.GetComponentInChildren<OfferingBowl>();
            // Setting name on a component renames the GameObject it sits on.
            component.name = "Glacial Altar";
            component.m_bossItem = PrefabManager.Cache.GetPrefab<ItemDrop>("FaeNectar_RtD");
            // With m_bossItems 10 and FaeNectar_RtD as the boss item, ten of those items are taken
            // per offering before the bowl spawns the boss prefab.
            component.m_bossItems = 10;
            component.m_bossPrefab = PrefabManager.Instance.GetPrefab("IceGolem");
            component.m_useItemText = "Give Him Sweets";
            // Removing the handler keeps a later firing of the location event from reapplying the
            // edit.
            ZoneManager.OnVanillaLocationsAvailable -= EditBossAltars;
        }

        /// <summary>
        /// Raises the required tool tier of two ore prefabs: 8 for the Destructible and 7 for the
        /// MineRock. The component type in each call must match the one the prefab carries, or the
        /// lookup finds nothing and the assignment throws.
        /// </summary>
        private void EditOreRockTiers()
        {
            PrefabManager.Cache.GetPrefab<Destructible>("Ore_MoonIron_BF").m_minToolTier = 8;
            PrefabManager.Cache.GetPrefab<MineRock>("MineRock_GlacierFragment_TW").m_minToolTier = 7;
            PrefabManager.OnPrefabsRegistered -= EditOreRockTiers;
        }

        /// <summary>
        /// Makes three seeker creatures VeryWeak to lightning, so they take more lightning damage.
        /// m_damageModifiers is a struct field, but assigning a member through the field path
        /// changes the stored value in place, with no copy to write back, unlike the list elements
        /// in AddHarvestingDrops.
        /// </summary>
        private void EditSeekers()
        {
            PrefabManager.Cache.GetPrefab<Humanoid>("Seeker").m_damageModifiers.m_lightning = HitData.DamageModifier.VeryWeak;
            PrefabManager.Cache.GetPrefab<Humanoid>("SeekerBrood").m_damageModifiers.m_lightning = HitData.DamageModifier.VeryWeak;
            PrefabManager.Cache.GetPrefab<Humanoid>("SeekerBrute").m_damageModifiers.m_lightning = HitData.DamageModifier.VeryWeak;
            // Reached only when all three creature lookups resolved; otherwise the handler stays
            // subscribed for the next firing.
            PrefabManager.OnPrefabsRegistered -= EditSeekers;
        }
    }
}
