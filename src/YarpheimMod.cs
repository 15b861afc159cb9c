using BepInEx;
using BepInEx.Configuration;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Extensions;
using Jotunn.Managers;
using Jotunn.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

namespace Dorvolix.Yarpheim
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    internal class YarpheimMod : BaseUnityPlugin
    {
        public const string PluginGUID = "com.dorvolix.yarpheim";
        public const string PluginName = "Yarpheim";
        public const string PluginVersion = "0.2.2";

        /// <summary>
        /// The translations are added to this instance in Awake, before any creature registration
        /// event fires.
        /// </summary>
        public static CustomLocalization Localization = LocalizationManager.Instance.GetLocalization();

        public static AssetBundle MonstersBundle;
        public static AssetBundle AnimalsBundle;
        public static AudioMixerGroup MixerSfx;

        // Awake is called when your plugin is created. Use this to set up your mod.
        private void Awake()
        {
            Jotunn.Logger.LogInfo("Yarpheim has landed");

            // Translations are added first, so the names exist before any prefab or creature that
            // uses them is registered.
            AddLocalization();

            // Loading assets
            MonstersBundle = AssetUtils.LoadAssetBundleFromResources("monsters");
            AnimalsBundle = AssetUtils.LoadAssetBundleFromResources("animals");

            // Event subscription
            // VanillaPrefabsAvailable happens early with non-vanilla content not yet loaded apart from the first batch.
            // Load here anything that relies on the vanilla game content.
            PrefabManager.OnVanillaPrefabsAvailable += VanillaPrefabsReady;
            // Notice about vanilla CreaturesAvailable event:
            // Never use a postfix on ZNetScene.Awake or ZNetScene.Shutdown to register creatures!
            // Inting characters like the CreatureManager does by accessing the protected SetupGameObject is similarly unsafe.
            // Register your local creatures to the Jotunn CreatureManager 
            CreatureManager.OnVanillaCreaturesAvailable += VanillaCreaturesReady;
        }

        private void AddLocalization()
        {
            //string my dictionary to replace localization manually
            Localization.AddTranslation("English", new Dictionary<string, string>
            {
                {"enemy_yarpsquito", "Yarpsquito" },
                {"sfx_yarpsquito_attack", "Tricked by the Yarpsquito"},
                {"yarp_cat", "Cat"},
                {"yarp_cat_kitten", "Kitten"},
                {"caption_yarp_cat_meow", "Cat"},
            });
        }

        private void VanillaPrefabsReady()
        {
            // Setup references all around
            LoadVanillaPrefabReferences();

            // Add new game content requiring vanilla prefabs
            CreateCat();
            CreateKitten();

            // Don't call it again
            PrefabManager.OnVanillaPrefabsAvailable -= VanillaPrefabsReady;
        }

        private void VanillaCreaturesReady()
        {
            // Add new game content
            CreateYarpsquito();

            // Don't call it again
            CreatureManager.OnVanillaCreaturesAvailable -= VanillaCreaturesReady;
        }

        private void LoadVanillaPrefabReferences()
        {
            // Takes the audio mixer group from a vanilla sound effect so that custom sounds play
            // through the game's effects mixer. This has to run before CreateCat and CreateKitten,
            // which assign MixerSfx to their idle sounds. If it runs later, those sounds keep a
            // null group.
            MixerSfx = PrefabManager.Instance.GetPrefab("sfx_creature_consume").GetComponent<AudioSource>().outputAudioMixerGroup;
        }

        private void CreateYarpsquito()
        {

            // Create and add a custom creature

            CreatureConfig YarpsquitoConfig = new CreatureConfig();
            YarpsquitoConfig.AddSpawnConfig(new SpawnConfig
            {
                Name = "Yarpheim_YarpsquitoSpawn1",
                SpawnChance = 50,
                MaxSpawned = 1,
                Biome = Heightmap.Biome.Plains
            });
            GameObject stingPrefab = MonstersBundle.LoadAsset<GameObject>("Yarpsquito_sting");
            // Clones the vanilla Deathsquito under the name "Yarpsquito". Because it is a clone,
            // it needs the vanilla creatures to be available, so this runs from
            // OnVanillaCreaturesAvailable.
            CustomCreature Yarpsquito = new CustomCreature("Yarpsquito", "Deathsquito", YarpsquitoConfig);
            // Swaps the first default item, which is the cloned creature's attack, for the
            // bundle's sting. This assumes the cloned Humanoid has at least one default item.
            Yarpsquito.Prefab.GetComponent<Humanoid>().m_defaultItems[0] = stingPrefab;
            CreatureManager.Instance.AddCreature(Yarpsquito);

        }

        private void CreateCat()
        {
            GameObject catPrefab = AnimalsBundle.LoadAsset<GameObject>("YarpCatAnimal");
            CreatureConfig catConfig = new CreatureConfig()
            {
                Name = "$yarp_cat",
                Faction = Character.Faction.ForestMonsters
            };

            // The two spawn entries are independent. Each allows up to 2 cats, at 35% in the Black
            // Forest and 20% in the Meadows.
            catConfig.AddSpawnConfig(new SpawnConfig
            {
                Name = "Yarpheim_CatSpawn1",
                SpawnChance = 35,
                MaxSpawned = 2,
                Biome = Heightmap.Biome.BlackForest
            });

            catConfig.AddSpawnConfig(new SpawnConfig
            {
                Name = "Yarpheim_CatSpawn2",
                SpawnChance = 20,
                MaxSpawned = 2,
                Biome = Heightmap.Biome.Meadows
            });

            //set sound mixer group here because we need it to exist (game has loaded)
            catPrefab.GetComponent<MonsterAI>().m_idleSound.m_effectPrefabs[0].m_prefab.GetComponent<AudioSource>().outputAudioMixerGroup = MixerSfx;
            CustomCreature cat = new CustomCreature(catPrefab, true, catConfig);

            CreatureManager.Instance.AddCreature(cat);
        }

        private void CreateKitten()
        {
            // The kitten gets no spawn config, so it is registered but never spawns naturally.
            GameObject catKittenPrefab = AnimalsBundle.LoadAsset<GameObject>("YarpCatAnimal_kitten");
            CreatureConfig catKittenConfig = new CreatureConfig()
            {
                Name = "$yarp_cat_kitten",
                Faction = Character.Faction.ForestMonsters
            };



            //set sound mixer group here because we need it to exist (game has loaded)
            catKittenPrefab.GetComponent<AnimalAI>().m_idleSound.m_effectPrefabs[0].m_prefab.GetComponent<AudioSource>().outputAudioMixerGroup = MixerSfx;

            CustomCreature kitten = new CustomCreature(catKittenPrefab, true, catKittenConfig);

            CreatureManager.Instance.AddCreature(kitten);
        }

    }
}
