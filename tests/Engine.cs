using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared stand-in, as after a scene load, and builds its scene the way
/// the scene files would. Frames last a quarter second.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest() => EngineHost.Reset();

    protected static void Frame() => EngineHost.Frame(0.25f);

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.25f) Frame();
    }

    protected static int SceneIndex => SceneManager.GetActiveScene().buildIndex;

    protected static void Touch(GameObject target, GameObject other) =>
        target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

    protected static bool InState(GameObject obj, string state) =>
        obj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    protected static GameObject Box(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<Collider2D>();
        return box;
    }

    /// <summary>A Sound tagged "Sound" with its sources and clips; the first one built survives.</summary>
    protected static Sound MakeSound()
    {
        var obj = new GameObject("Sound") { tag = "Sound" };
        var sound = obj.AddComponent<Sound>();
        sound.musicAudioSource = obj.AddComponent<AudioSource>();
        sound.sfxAudioSource = obj.AddComponent<AudioSource>();
        (sound.musicClip, sound.ATKClip, sound.jumpClip) = (new AudioClip(), new AudioClip(), new AudioClip());
        (sound.upgradeClip, sound.teleClip) = (new AudioClip(), new AudioClip());
        return sound;
    }

    /// <summary>The inactive blood effect prefab.</summary>
    protected static GameObject BloodPrefab()
    {
        var blood = new GameObject("Blood");
        blood.AddComponent<BloodCtrl>();
        blood.SetActive(false);
        return blood;
    }

    protected static AudioSource Sfx => Sound.GetInstance().sfxAudioSource;

    /// <summary>The hero "Samurai" on a Ground floor, with its components in the scene's order.</summary>
    protected static GameObject Hero()
    {
        MakeSound();
        var floor = Box("Ground", "Untagged", 0, -1);
        floor.layer = LayerMask.NameToLayer("Ground");
        floor.transform.localScale = new Vector3(100, 1, 1);
        var hero = Box("Samurai", "Player");
        hero.transform.localScale = new Vector3(3, 3, 3);
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<PlayerStatus>();
        var bar = new GameObject("HP Bar").AddComponent<HP>();
        bar.HP_Bar = bar.gameObject.AddComponent<Image>();
        hero.AddComponent<DamageReceiver>().HealthBar = bar;
        var action = hero.AddComponent<PlayerAction>();
        (action.speed, action.height) = (5f, 5f);
        hero.AddComponent<WinCheck>();
        hero.AddComponent<CheckEndGame>();
        hero.AddComponent<Teleport>();
        hero.AddComponent<PlayerCtrl>();
        return hero;
    }

    protected static float Bar(GameObject hero) => hero.GetComponent<DamageReceiver>().HealthBar.HP_Bar.fillAmount;
}
