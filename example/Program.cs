// The start: plays the host's part, BepInEx loading the plugin and the game making its content available.
using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using UnityEngine.Audio;

public static class Program
{
    public static void Start()
    {
        // Loads the plugin assembly by name and, for each type marked with BepInPlugin, attaches
        // that type to a new GameObject named after it; AddComponent then calls its Awake.
        foreach (var type in Assembly.Load("Yarpheim").GetTypes().Where(type => type.IsDefined(typeof(BepInPlugin))))
            new GameObject { name = type.Name }.AddComponent(type);
        // Registers these prefabs by name and then raises OnVanillaPrefabsAvailable, so
        // subscribers that look prefabs up by name can find only these two.
        PrefabManager.LoadVanillaPrefabs(
            new GameObject { name = "sfx_creature_consume", components = { new AudioSource { outputAudioMixerGroup = new AudioMixerGroup { name = "SFX" } } } },
            new GameObject { name = "Deathsquito", components = { new Humanoid { m_defaultItems = new[] { new GameObject { name = "Deathsquito_sting" } } } } });
        // Raised after the prefabs, so creature handlers can rely on them.
        CreatureManager.LoadVanillaCreatures();
    }

    /// <summary>
    /// Produces one line per creature with prefab name, translated config name and faction, then
    /// each spawn's name, biome, chance and cap; a null faction prints as empty, as in "Yarpsquito:
    /// Yarpsquito, ; …".
    /// </summary>
    public static string Describe(CustomCreature creature) =>
        $"{creature.Prefab.name}: {LocalizationManager.Instance.GetLocalization().TryTranslate(creature.Config.Name)}, {creature.Config.Faction}; " +
        string.Join("; ", creature.Config.Spawns.Select(spawn => $"{spawn.Name} {spawn.Biome} {spawn.SpawnChance}% up to {spawn.MaxSpawned}"));

    static void Main()
    {
        Start();
        foreach (var creature in CreatureManager.Instance.Creatures)
            Console.WriteLine(Describe(creature));
    }
}
