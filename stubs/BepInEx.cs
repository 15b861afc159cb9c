// Stand-in for BepInEx, the plugin loader: the plugin's base class and attributes.
using System;

namespace BepInEx
{
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID) { }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile { }
}
