/*
 * Starts the host once with console output captured, then checks what the plugin registered: its
 * load message, English names, each creature's description, its idle sound's mixer group, its
 * default items, and that raising both events again adds nothing. The static constructor runs
 * before any test, so all tests share one registered state.
 */
using System;
using System.IO;
using System.Linq;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using Xunit;

public class Tests
{
    static readonly StringWriter Output = new StringWriter();

    static Tests()
    {
        // Redirected before Start so the plugin's log line lands in Output.
        Console.SetOut(Output);
        Program.Start();
    }

    static CustomCreature Creature(string name) => CreatureManager.Instance.Creatures.Single(creature => creature.Prefab.name == name);

    /// <summary>
    /// Follows the first idle sound effect to its AudioSource and returns the mixer group's name,
    /// or null if none is set.
    /// </summary>
    static string IdleSoundMixerGroup(BaseAI ai) => ai.m_idleSound.m_effectPrefabs[0].m_prefab.GetComponent<AudioSource>().outputAudioMixerGroup?.name;

    [Fact]
    public void PluginLoadsAndNamesInEnglish()
    {
        Assert.Contains("Yarpheim has landed", Output.ToString());
        Assert.Equal("Cat", LocalizationManager.Instance.GetLocalization().TryTranslate("$yarp_cat"));
        Assert.Equal("Kitten", LocalizationManager.Instance.GetLocalization().TryTranslate("$yarp_cat_kitten"));
    }

    [Fact]
    public void Cat()
    {
        var cat = Creature("YarpCatAnimal");
        Assert.Equal("YarpCatAnimal: Cat, ForestMonsters; Yarpheim_CatSpawn1 BlackForest 35% up to 2; Yarpheim_CatSpawn2 Meadows 20% up to 2", Program.Describe(cat));
        Assert.Equal("SFX", IdleSoundMixerGroup(cat.Prefab.GetComponent<MonsterAI>()));
    }

    [Fact]
    public void Kitten()
    {
        var kitten = Creature("YarpCatAnimal_kitten");
        Assert.Equal("YarpCatAnimal_kitten: Kitten, ForestMonsters; ", Program.Describe(kitten));
        Assert.Equal("SFX", IdleSoundMixerGroup(kitten.Prefab.GetComponent<AnimalAI>()));
    }

    [Fact]
    public void Yarpsquito()
    {
        var yarpsquito = Creature("Yarpsquito");
        Assert.Equal("Yarpsquito: Yarpsquito, ; Yarpheim_YarpsquitoSpawn1 Plains 50% up to 1", Program.Describe(yarpsquito));
        Assert.Equal("Yarpsquito_sting", yarpsquito.Prefab.GetComponent<Humanoid>().m_defaultItems[0].name);
        // The base Deathsquito keeps its own sting, so the changed items belong to a copy.
        Assert.Equal("Deathsquito_sting", PrefabManager.Instance.GetPrefab("Deathsquito").GetComponent<Humanoid>().m_defaultItems[0].name);
    }

    [Fact]
    public void SecondWorldEntryRegistersNothingTwice()
    {
        PrefabManager.LoadVanillaPrefabs();
        CreatureManager.LoadVanillaCreatures();
        // Cat, kitten and Yarpsquito; a handler still subscribed would add them again.
        Assert.Equal(3, CreatureManager.Instance.Creatures.Count);
    }
}
