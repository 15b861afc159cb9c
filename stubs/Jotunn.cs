// Stand-in for Jotunn, the modding library: keeps what the plugin hands it, and lets the host say that the game's content is loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Jotunn.Configs;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public static class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }

    public static class Logger
    {
        /// <summary>
        /// Writes straight to the console, whereas Jotunn's logger writes through a BepInEx log
        /// source.
        /// </summary>
        public static void LogInfo(object data) => Console.WriteLine(data);
    }
}

namespace Jotunn.Configs
{
    public class CreatureConfig
    {
        public string Name;
        public Character.Faction? Faction;
        public List<SpawnConfig> Spawns = new List<SpawnConfig>();

        public void AddSpawnConfig(SpawnConfig spawnConfig) => Spawns.Add(spawnConfig);
    }

    public class SpawnConfig
    {
        public string Name;
        public float SpawnChance;
        public int MaxSpawned;
        public Heightmap.Biome Biome;
    }
}

namespace Jotunn.Entities
{
    public class CustomLocalization
    {
        readonly Dictionary<string, string> translations = new Dictionary<string, string>();

        public void AddTranslation(string language, Dictionary<string, string> tokenValue)
        {
            foreach (var pair in tokenValue)
                translations[language + pair.Key] = pair.Value;
        }

        public string TryTranslate(string token, string language = "English") =>
            translations.TryGetValue(language + token.TrimStart('$'), out var value) ? value : token;
    }

    public class CustomCreature
    {
        public GameObject Prefab;
        public CreatureConfig Config;

        /// <summary>
        /// fixReference is ignored here; in Jotunn, true makes it resolve the prefab's mock
        /// references to vanilla objects.
        /// </summary>
        public CustomCreature(GameObject creaturePrefab, bool fixReference, CreatureConfig creatureConfig)
        {
            Prefab = creaturePrefab;
            Config = creatureConfig;
        }

        /// <summary>
        /// Jotunn clones the base prefab through its prefab manager and applies the config to the
        /// clone, but this stub only copies the prefab and sets both names.
        /// </summary>
        public CustomCreature(string creatureName, string basePrefabName, CreatureConfig creatureConfig)
            : this(UnityEngine.Object.Instantiate(Managers.PrefabManager.Instance.GetPrefab(basePrefabName)), false, creatureConfig)
        {
            Prefab.name = Config.Name = creatureName;
        }
    }
}

namespace Jotunn.Managers
{
    public class LocalizationManager
    {
        public static LocalizationManager Instance = new LocalizationManager();
        readonly CustomLocalization localization = new CustomLocalization();

        public CustomLocalization GetLocalization() => localization;
    }

    public class PrefabManager
    {
        public static PrefabManager Instance = new PrefabManager();
        public static event Action OnVanillaPrefabsAvailable;
        readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public GameObject GetPrefab(string name) => prefabs.TryGetValue(name, out var prefab) ? prefab : null;

        public static void LoadVanillaPrefabs(params GameObject[] vanillaPrefabs)
        {
            foreach (var prefab in vanillaPrefabs)
                Instance.prefabs[prefab.name] = prefab;
            OnVanillaPrefabsAvailable?.Invoke();
        }
    }

    public class CreatureManager
    {
        public static CreatureManager Instance = new CreatureManager();
        public static event Action OnVanillaCreaturesAvailable;
        public List<CustomCreature> Creatures = new List<CustomCreature>();

        public void AddCreature(CustomCreature customCreature) => Creatures.Add(customCreature);

        public static void LoadVanillaCreatures() => OnVanillaCreaturesAvailable?.Invoke();
    }
}

namespace Jotunn.Utils
{
    public static class AssetUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AssetBundle LoadAssetBundleFromResources(string bundleName)
        {
            var assembly = Assembly.GetCallingAssembly();
            var resource = assembly.GetManifestResourceNames().First(name => name.EndsWith(bundleName));
            return AssetBundle.LoadFromStream(assembly.GetManifestResourceStream(resource));
        }
    }

    public class NetworkCompatibility : Attribute
    {
        public NetworkCompatibility(CompatibilityLevel enforceModOnClients, VersionStrictness enforceSameVersion) { }
    }

    public enum CompatibilityLevel { EveryoneMustHaveMod }

    public enum VersionStrictness { Minor }
}

namespace Jotunn.Extensions
{
    public static class GameObjectExtension { }
}
