/*
 * Checks what outlives a scene: the save system's profile file, the single Sound object and the
 * ScoreGame singleton. The tests delete or write Profile.bin in the working directory themselves,
 * so each file assert reads back only what that test produced. Where no accessor exists, private
 * fields are reached by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProfileTests : SceneTest
{
    [Fact]
    public void QuitWritesTheProfileAndInitializeLoadsItBack()
    {
        // With the file removed, any text read back later can only come from the quit.
        File.Delete("Profile.bin");
        var setup = new GameObject("Save System").AddComponent<SaveSystemSetup>();
        // The private dontDestroyOnLoad flag is set so the setup object should survive LoadScene.
        typeof(SaveSystemSetup).GetField("dontDestroyOnLoad", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setup, true);
        Frame();
        SceneManager.LoadScene(1);
        Assert.True(setup);
        Application.Quit();
        UnityEngine.Object.Destroy(setup.gameObject);
        // An empty profile is written as an empty items list.
        Assert.Equal("{\"items\":[]}", File.ReadAllText("Profile.bin"));

        // A file with two empty items is read by Initialize and then written back unchanged by
        // SaveToDisk.
        File.WriteAllText("Profile.bin", "{\"items\":[{},{}]}");
        SaveSystem.Initialize("Profile.bin");
        SaveSystem.SaveToDisk();
        Assert.Equal("{\"items\":[{},{}]}", File.ReadAllText("Profile.bin"));
    }

    [Fact]
    public void FirstSoundSurvivesLoadsAndPlaysMusicAndACopyRemovesItself()
    {
        // The object built here may or may not become the instance, so the last assert only
        // applies when it did not.
        var built = MakeSound();
        Frame();
        var sound = Sound.GetInstance();
        Assert.True(sound.musicAudioSource.isPlaying);
        Assert.Same(sound.musicClip, sound.musicAudioSource.clip);
        SceneManager.LoadScene(1);
        Assert.True(sound);
        Assert.Same(sound.gameObject, GameObject.FindGameObjectWithTag("Sound"));
        // A second Sound tagged "Sound" is expected to remove itself within one frame, leaving the
        // first as the instance.
        var copy = MakeSound();
        Frame();
        Assert.False(copy);
        Assert.Same(sound, Sound.GetInstance());
        if (built != sound) Assert.False(built);
    }

    [Fact]
    public void SfxVolumeIsKeptInZeroToOneAndUsedForEachEffect()
    {
        MakeSound();
        Frame();
        var sound = Sound.GetInstance();
        sound.SetSFXVolume(0.4f);
        sound.PlaySFX(sound.teleClip);
        Assert.Equal(0.4f, Sfx.volume);
        Assert.Same(sound.teleClip, Sfx.clip);
        // Out-of-range volumes are clamped, so 1.5 gives 1 and -0.2 gives 0.
        sound.SetSFXVolume(1.5f);
        sound.PlaySFX(sound.ATKClip);
        Assert.Equal(1f, Sfx.volume);
        sound.SetSFXVolume(-0.2f);
        sound.PlaySFX(sound.ATKClip);
        Assert.Equal(0f, Sfx.volume);
    }

    /// <summary>
    /// This reads a private instance field of ScoreGame by name.
    /// </summary>
    static object Field(ScoreGame game, string name) =>
        typeof(ScoreGame).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);

    [Fact]
    public void KillsCountAndJsonRestoresTheScoreButEmptyTextChangesNothing()
    {
        var game = new GameObject("Score Game").AddComponent<ScoreGame>();
        Frame();
        game.Kill();
        game.Kill();
        Assert.Equal(2, game.GetKill());
        game.FromJson("{\"playerName\":\"Ana\",\"kill\":5,\"score\":30}");
        Assert.Equal(5, game.GetKill());
        Assert.Equal("Ana", Field(game, "namePlayer"));
        Assert.Equal(30, Field(game, "score"));
        // Empty JSON text must leave the kill count and the name as they were.
        game.FromJson("");
        Assert.Equal(5, game.GetKill());
        Assert.Equal("Ana", Field(game, "namePlayer"));

        // The error stream is captured to catch the message a second ScoreGame logs; the instance
        // then points to that second one.
        var log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        var second = new GameObject("Score Game").AddComponent<ScoreGame>();
        Frame();
        Console.SetError(error);
        Assert.Contains("Only 1 ScoreGame allow", log.ToString());
        Assert.Same(second, ScoreGame.instance);
    }
}
