using System.IO;
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    public Tests() => PlayerPrefs.DeleteAll();

    private static void Start()
    {
        Scene.Load();
        Engine.Frame(0.02f);
    }

    private static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    private static AudioSource[] Sources() => Find<AudioController>("Audio").GetComponents<AudioSource>();
    private static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    [Fact]
    public void AudioPlaysEachKindOnItsSource()
    {
        Start();
        var audio = AudioController.Instance;
        var sources = Sources();
        audio.Play("EXPLOSION");
        audio.Play("explosion");
        audio.PlayLongEffect("jetpack");
        Assert.True(sources[1].isPlaying && sources[2].isPlaying && sources[3].isPlaying && sources[3].loop);
        audio.StopLongEffect();
        audio.PauseMusic();
        Assert.False(sources[3].isPlaying || sources[0].isPlaying);
        audio.UnPauseMusic();
        Assert.True(sources[0].isPlaying);
        audio.StopMusic();
        sources[1].Stop();
        audio.Play("unknown");
        Assert.False(sources[0].isPlaying || sources[1].isPlaying);

        PlayerPrefs.SetInt("SOUND", 0);
        Start();
        AudioController.Instance.Play("explosion");
        AudioController.Instance.PlayLongEffect("jetpack");
        Assert.DoesNotContain(Sources(), s => s.isPlaying && s.clip.name != "music");
    }

    [Fact]
    public void SettingShowsAndSavesTheValues()
    {
        PlayerPrefs.SetFloat("SOUND_VOL", 0.4f);
        PlayerPrefs.SetInt("MUSIC", 0);
        Start();
        var sources = Sources();
        Assert.Equal(0.4f, Find<Slider>("SoundEffect").value);
        Assert.False(Find<Toggle>("cbMusic").isOn);
        Assert.True(sources[0].mute);

        Find<Slider>("SoundEffect").value = 0.3f;
        Find<Setting>("Settings").OnSoundEffectChange();
        Find<Toggle>("cbMusic").isOn = true;
        Find<Setting>("Settings").OnMusicToggle();
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("SOUND_VOL", 1));
        Assert.All(sources.Skip(1), s => Assert.Equal(0.3f, s.volume));
        Assert.False(sources[0].mute);
    }

    [Fact]
    public void BulletBlowsUpCarsAndObstacles()
    {
        Start();
        new GameObject("Crate").AddComponent<Collider>().transform.position = new Vector3(0, 0, 6);
        var bullet = Program.Fire(Vector3.zero);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(0, 0, 4), bullet.transform.position);
        for (int i = 0; i < 5; i++) Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("Car"));
        Assert.Null(GameObject.Find("Bullet"));
        Assert.NotNull(GameObject.Find("Crate"));
        Assert.Equal(1, Count("ExplosionMobile(Clone)"));
        Assert.Equal("Explosion", Sources()[1].clip.name);

        Program.Fire(new Vector3(3, 0, 0));
        for (int i = 0; i < 30 && GameObject.Find("Obstacle") != null; i++) Engine.Frame(0.02f);
        var explosion = Engine.Objects.Last(o => o.name == "ExplosionMobile(Clone)");
        Assert.InRange(explosion.transform.position.z, 8.5f, 9f);
    }

    [Fact]
    public void DeadAfterTimeCountsOnlyWhileRunning()
    {
        Start();
        GameManager.Instance.State = GameState.Pause;
        Engine.Frame(1f);
        Assert.NotNull(GameObject.Find("Smoke"));
        GameManager.Instance.State = GameState.Run;
        Engine.Frame(0.4f);
        Assert.NotNull(GameObject.Find("Smoke"));
        Engine.Frame(0.1f);
        Assert.Null(GameObject.Find("Smoke"));
    }

    [Fact]
    public void MoveCameraFollowsTheHeldAxes()
    {
        Start();
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 1);
        Engine.Frame(0.5f);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 0);
        Assert.Equal(new Vector3(-1.5f, 5, -8.5f), Camera.main.transform.position);
    }

    [Fact]
    public void ProgressItemCountsDownAndFinishesOnce()
    {
        Start();
        var bar = Find<ProgressItem>("ItemBar");
        int finished = 0;
        bar.Run("shield", 1f, (sender, e) => finished++);
        Assert.Equal("ShieldIcon", bar.ItemImage.sprite.name);
        Engine.Frame(0.25f);
        Assert.Equal(0.75f, bar.Value.transform.localScale.x);
        GameManager.Instance.State = GameState.Pause;
        Engine.Frame(0.5f);
        Assert.Equal(0.75f, bar.Value.transform.localScale.x);
        GameManager.Instance.State = GameState.Run;
        Engine.Frame(0.75f);
        Engine.Frame(0.5f);
        Assert.Equal(1, finished);
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void ReflectionMirrorsTheCamera()
    {
        Start();
        var probe = Find<ReflectionProbe>("Reflection Probe");
        Assert.Equal(new Vector3(0, -5, -10), probe.transform.position);
        Assert.Equal(1, probe.renders);
    }

    [Fact]
    public void RotateSpinsOneAxisAndWraps()
    {
        Start();
        var coin = Find<Rotate>("Coin");
        coin.angle = 359.5f;
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(10, 0.5f, 30), coin.transform.rotation.eulerAngles);
        coin.isZAxit = coin.isXAxit = true;
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(10, 20, 1.5f), coin.transform.rotation.eulerAngles);
        coin.isZAxit = false;
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(2.5f, 20, 30), coin.transform.rotation.eulerAngles);
    }

    [Fact]
    public void XftSimpleStartSpawnsAnEffectPerClick()
    {
        Start();
        Assert.Equal(0, Count("YourEffect(Clone)"));
        Assert.Contains("just click mouse button to instantiate a new Effect!", GUI.labels);
        Input.Click(0);
        Engine.Frame(0.02f);
        Assert.Equal(1, Count("YourEffect(Clone)"));
        Assert.Equal(Vector3.zero, GameObject.Find("YourEffect(Clone)").transform.position);
    }

    [Fact]
    public void TheMenuTakesScreenshotsPastTheTakenOnes()
    {
        var shot = TakeScreenshotInEditor.fileName = Directory.CreateTempSubdirectory().FullName + "/shot ";
        TakeScreenshotInEditor.startNumber = 1;
        File.WriteAllText(shot + "1.png", "");
        Assert.True(EditorApplication.ExecuteMenuItem("Tools/Take Screenshot"));
        Assert.True(File.Exists(shot + "2.png"));
        EditorApplication.ExecuteMenuItem("Tools/Take Screenshot");
        Assert.True(File.Exists(shot + "3.png"));
    }
}
