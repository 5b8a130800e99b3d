// Shared test helpers: every test starts from an empty world, builds the objects its scene would hold
// through the engine stand-in, and runs frames. The engine's state is static, so tests run one at a time.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
    }

    /// <summary>An inactive root: activate it once its scripts' fields are set, as a scene loads.</summary>
    protected static GameObject Root(string name = "Scene")
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    protected static GameObject Obj(string name, GameObject parent, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    protected static T Add<T>(GameObject parent, string name = null) where T : Component
    {
        return Obj(name ?? typeof(T).Name, parent).AddComponent<T>();
    }

    protected static AudioSource Source(GameObject g, float seconds = 1f)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        source.clip = AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);
        return source;
    }

    /// <summary>The music and click player most menus call, with its three sources.</summary>
    protected static soundMain Sound(GameObject parent)
    {
        soundMain sound = Add<soundMain>(parent);
        sound.clickSound = Source(sound.gameObject, 0.2f);
        sound.bgMusic = Source(sound.gameObject, 60f);
        sound.pauseMusic = Source(sound.gameObject, 60f);
        return sound;
    }

    protected static AdmobInterstitial Admob(GameObject parent)
    {
        return Add<AdmobInterstitial>(parent, "admob");
    }

    protected static Text Label(GameObject parent, string name = "Label")
    {
        return Add<Text>(parent, name);
    }

    /// <summary>The coroutines the engine is running, read from its private list.</summary>
    protected static int Coroutines()
    {
        System.Reflection.FieldInfo list = typeof(GameObject).Assembly.GetType("UnityEngine.Engine").GetField("coroutines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        return ((System.Collections.IList)list.GetValue(null)).Count;
    }

    /// <summary>Runs frames of 1/30 s for the given real seconds.</summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Mathf.RoundToInt(seconds * 30); i++) EngineHost.Frame();
    }
}
