/*
 * Checks the menu, name form, score, top list and credits screens, each built from bare objects
 * and Label texts. Scene changes are read through SceneIndex, and data moves between screens
 * through PlayerPrefs: "PlayerName", a key per player name holding that player's time, and
 * "Player_i_Name"/"Player_i_Time" together with "NumberOfPlayers" for the saved list.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    /// <summary>A UI text reading "-", as the scene's rows do before a script fills them.</summary>
    static Text Label()
    {
        var label = new GameObject("Label").AddComponent<Text>();
        label.text = "-";
        return label;
    }

    [Fact]
    public void MenuExitQuitsThroughEveryBehaviourAndNewGameLoadsTheForm()
    {
        // The file is deleted first, so its existence after exitGame shows that the save system
        // wrote the profile on quit.
        File.Delete("Profile.bin");
        new GameObject("Save System").AddComponent<SaveSystemSetup>();
        var menu = new GameObject("Menu").AddComponent<MenuFunction>();
        Frame();
        menu.exitGame();
        Assert.True(File.Exists("Profile.bin"));
        menu.playNewGame();
        Assert.Equal(1, SceneIndex);
    }

    [Fact]
    public void NameFormWipesPrefsStoresTheNameAndLoadsTheLevel()
    {
        // "Bo" is set to 12 so the form's start-up can be seen wiping it to 0.
        PlayerPrefs.SetInt("Bo", 12);
        new GameObject("Form").AddComponent<ClearData_FormScene>();
        var input = new GameObject("Name Input").AddComponent<InfoPlayer>();
        Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Bo"));
        input.readStringInput("Ana");
        input.changeScence();
        Assert.Equal("Ana", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal(2, SceneIndex);
    }

    [Fact]
    public void ScoreShowsThePlayersTimeOrZeroAndNextLoadsTheTopList()
    {
        PlayerPrefs.SetString("PlayerName", "Ana");
        PlayerPrefs.SetInt("Ana", 12);
        var score = new GameObject("Score").AddComponent<Score>();
        (score.playerName_Show, score.time_Show) = (Label(), Label());
        Frame();
        Assert.Equal("Ana 12", score.playerName_Show.text + " " + score.time_Show.text);
        PlayerPrefs.SetString("PlayerName", "Bo");
        var other = new GameObject("Score").AddComponent<Score>();
        (other.playerName_Show, other.time_Show) = (Label(), Label());
        Frame();
        // "Bo" has no time key stored, so the time shows 0.
        Assert.Equal("Bo 0", other.playerName_Show.text + " " + other.time_Show.text);
        score.loadToNextScene();
        Assert.Equal(5, SceneIndex);
    }

    /// <summary>ManagePlayer then TopListManage with its ten rows reading "-", as in scene 5.</summary>
    static string TopList(string player, int time, params (string name, int time)[] saved)
    {
        // Saved players fill slots 0 to n-1.
        for (int i = 0; i < saved.Length; i++)
        {
            PlayerPrefs.SetString("Player_" + i + "_Name", saved[i].name);
            PlayerPrefs.SetInt("Player_" + i + "_Time", saved[i].time);
        }
        PlayerPrefs.SetInt("NumberOfPlayers", saved.Length);
        PlayerPrefs.SetString("PlayerName", player);
        PlayerPrefs.SetInt(player, time);
        new GameObject("Players").AddComponent<ManagePlayer>();
        var top = new GameObject("Top List").AddComponent<TopListManage>();
        // Every public field of TopListManage is taken to be a Text row and is given a "-" label.
        foreach (var field in typeof(TopListManage).GetFields()) field.SetValue(top, Label());
        Frame();
        // Rows 1 to 5 are read back as "name time" and joined with commas.
        return string.Join(", ", Enumerable.Range(1, 5).Select(row =>
            ((Text)typeof(TopListManage).GetField("playerName_Top" + row).GetValue(top)).text + " " +
            ((Text)typeof(TopListManage).GetField("playerTime_Top" + row).GetValue(top)).text));
    }

    [Fact]
    public void TopListAddsThePlayerAndShowsTheFiveFastest()
    {
        // Ana's 15 joins the six saved players; sorted ascending, the top five are B 10, Ana 15, E
        // 20, D 30, C 40, and Ana is saved in slot 6 with the count at 7.
        string rows = TopList("Ana", 15, ("A", 50), ("B", 10), ("C", 40), ("D", 30), ("E", 20), ("F", 60));
        Assert.Equal("B 10, Ana 15, E 20, D 30, C 40", rows);
        Assert.Equal(7, PlayerPrefs.GetInt("NumberOfPlayers"));
        Assert.Equal("Ana", PlayerPrefs.GetString("Player_6_Name"));
        new GameObject("Button").AddComponent<BtnForLastScene>().clickToLastScene();
        Assert.Equal(6, SceneIndex);
    }

    [Fact]
    public void TopListWithFewPlayersLeavesTheOtherRowsAlone()
    {
        // With only two entries, rows 3 to 5 keep their "-" text.
        Assert.Equal("B 10, Ana 15, - -, - -, - -", TopList("Ana", 15, ("B", 10)));
    }

    [Fact]
    public void CreditsPlayTheOutroAndRiseUntilPastTheDestination()
    {
        var credits = new GameObject("Credits");
        var creditSound = credits.AddComponent<CreditSound>();
        (creditSound.musicAudioSource, creditSound.outroClip) = (credits.AddComponent<AudioSource>(), new AudioClip());
        var movement = credits.AddComponent<CreditMovement>();
        (movement.speed, movement.destination) = (2f, new GameObject("Destination"));
        movement.destination.transform.position = new Vector3(0, 1, 0);
        // At speed 2 one frame raises the credits 0.5, so after it y is 0.5.
        Frame();
        Assert.True(creditSound.musicAudioSource.isPlaying);
        Assert.Same(creditSound.outroClip, creditSound.musicAudioSource.clip);
        Assert.Equal(0.5f, credits.transform.position.y);
        // Twelve more frames would reach 6.5, but the credits stop at 1.5, the first step past the
        // destination at y = 1.
        Run(3f);
        Assert.Equal(1.5f, credits.transform.position.y);
    }
}
