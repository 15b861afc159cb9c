// Stand-in for the Unity engine: objects, components and asset bundles, a bundle being a JSON list of prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal static readonly JsonSerializerSettings Json = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        /// <summary>
        /// Copies by a JSON round trip that keeps the name unchanged, whereas Unity names the clone
        /// with a "(Clone)" suffix.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(original, Json), Json);
    }

    public class Component : Object { }

    public class MonoBehaviour : Component { }

    public class AudioSource : Component
    {
        public Audio.AudioMixerGroup outputAudioMixerGroup;
    }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            components.Add(component);
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class AssetBundle : Object
    {
        public GameObject[] prefabs;

        public T LoadAsset<T>(string name) where T : Object => prefabs.OfType<T>().FirstOrDefault(prefab => prefab.name == name);

        public static AssetBundle LoadFromStream(Stream stream) =>
            new AssetBundle { prefabs = JsonConvert.DeserializeObject<GameObject[]>(new StreamReader(stream).ReadToEnd(), Json) };
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
