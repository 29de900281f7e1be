// The host's part: builds in code the objects that the scene would hold, then runs the frames and
// does what the rest of the game and the player's devices would.
using System;
using System.IO;
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

public static class Scene
{
    private static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    private static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        var child = Add<T>(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // A parent with a child collider, both at the same place.
    private static GameObject Target(string name, Vector3 at)
    {
        var target = new GameObject(name);
        var body = Child<Collider>(target, name + "Body");
        target.transform.position = body.transform.position = at;
        return body.gameObject;
    }

    public static void Load()
    {
        Engine.Objects.Clear();
        Add<GameManager>("GameManager");

        var audio = new GameObject("Audio");
        for (int i = 0; i < 4; i++) audio.AddComponent<AudioSource>();
        audio.GetComponent<AudioSource>().clip = new AudioClip { name = "music" };
        audio.GetComponent<AudioSource>().Play();
        audio.AddComponent<AudioController>().audioClips = new[] { new AudioClip { name = "Explosion" }, new AudioClip { name = "JetPack" } };

        var panel = new GameObject("Settings");
        Child<Slider>(panel, "SoundEffect");
        Child<Slider>(panel, "Music");
        Child<Toggle>(panel, "cbSound");
        Child<Toggle>(panel, "cbMusic");
        panel.AddComponent<Setting>();

        var camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 5, -10);
        camera.gameObject.AddComponent<MoveCamera>();

        Add<ReflectionProbe>("Reflection Probe").gameObject.AddComponent<Reflection>();
        Add<Rotate>("Coin").transform.rotation = Quaternion.Euler(10, 20, 30);
        Add<DeadAfterTime>("Smoke").totalTime = 0.5f;

        var bar = Add<ProgressItem>("ItemBar");
        bar.ItemImage = Child<Image>(bar.gameObject, "Icon");
        bar.Value = new GameObject("Value");
        bar.Value.transform.parent = bar.transform;
        bar.items = Enum.GetNames(typeof(Item)).Skip(1).Select(n => new Sprite { name = n + "Icon" }).ToArray();

        var effect = Add<XffectComponent>("YourEffect");
        effect.gameObject.SetActive(false);
        Add<XftSimpleStart>("XftSimpleStart").YourEffect = effect;

        Target("Car", new Vector3(0, 0, 10)).tag = "Car";
        Target("Obstacle", new Vector3(3, 0, 10)).layer = LayerMask.NameToLayer("Obstacle");
    }
}

public static class Program
{
    public static GameObject Fire(Vector3 from)
    {
        var bullet = new GameObject("Bullet");
        bullet.transform.position = from;
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        bullet.AddComponent<Bullet>();
        return bullet;
    }

    private static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    private static string Left(string name) => GameObject.Find(name) != null ? "left" : "gone";
    private static string At(string name) => string.Join(" ", Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.transform.position));

    public static void Main()
    {
        Scene.Load();
        Fire(Vector3.zero);
        Fire(new Vector3(3, 0, 0));
        var bar = Find<ProgressItem>("ItemBar");
        bar.Run("shield", 0.6f, (sender, e) => WriteLine("ProgressItem: over, the bar hides"));
        Input.SetAxis("Vertical", 1);
        for (int frame = 0; frame < 50; frame++)
        {
            if (frame == 10)
            {
                Input.SetAxis("Vertical", 0);
                Input.Click(0);
                Find<Slider>("SoundEffect").value = 0.5f;
                Find<Setting>("Settings").OnSoundEffectChange();
            }
            Engine.Frame(0.02f);
            if (frame == 20) WriteLine($"ProgressItem: icon {bar.ItemImage.sprite.name}, bar x scale {bar.Value.transform.localScale.x:0.##} at 0.42 s");
        }
        WriteLine($"Bullet: car {Left("Car")}, obstacle {Left("Obstacle")}, bullets {Left("Bullet")}, explosions at {At("ExplosionMobile(Clone)")}");
        WriteLine("AudioController: " + string.Join(", ", Find<AudioController>("Audio").GetComponents<AudioSource>()
            .Select(s => $"{s.clip?.name} {(s.isPlaying ? "playing" : "stopped")} at {s.volume}")));
        WriteLine($"Setting: SOUND_VOL saved as {PlayerPrefs.GetFloat("SOUND_VOL", 1)}");
        WriteLine($"DeadAfterTime: smoke {Left("Smoke")}");
        WriteLine($"MoveCamera: camera at {Camera.main.transform.position}");
        var probe = Find<ReflectionProbe>("Reflection Probe");
        WriteLine($"Reflection: probe at {probe.transform.position}, rendered {probe.renders} times");
        WriteLine($"Rotate: coin angles {GameObject.Find("Coin").transform.rotation.eulerAngles}");
        TakeScreenshotInEditor.fileName = Path.Combine(Path.GetTempPath(), "Editor Screenshot ");
        EditorApplication.ExecuteMenuItem("Tools/Take Screenshot");
        WriteLine($"TakeScreenshotInEditor: wrote {TakeScreenshotInEditor.fileName}{TakeScreenshotInEditor.startNumber - 1}.png");
        WriteLine($"XftSimpleStart: effect copies active at {At("YourEffect(Clone)")}, label \"{GUI.labels.Single()}\"");
    }
}
