// Stand-in for the game's own types that the plugin names.
using UnityEngine;

public class Heightmap
{
    public enum Biome { Meadows, BlackForest, Plains }
}

public class Character : MonoBehaviour
{
    public enum Faction { ForestMonsters }
}

public class Humanoid : Character
{
    public GameObject[] m_defaultItems;
}

public class BaseAI : MonoBehaviour
{
    public EffectList m_idleSound;
}

public class MonsterAI : BaseAI { }

public class AnimalAI : BaseAI { }

public class EffectList
{
    public EffectData[] m_effectPrefabs;

    public class EffectData
    {
        public GameObject m_prefab;
    }
}
