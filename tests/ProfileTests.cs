using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests : SceneTest
{
    [Fact]
    public void QuitWritesTheProfileAndInitializeLoadsItBack()
    {
        File.Delete("Profile.bin");
        new GameObject("Save System").AddComponent<SaveSystemSetup>();
        EngineHost.Frame(0.25f);
        Application.Quit();
        Assert.Equal("{\"items\":[]}", File.ReadAllText("Profile.bin"));

        File.WriteAllText("Profile.bin", "{\"items\":[{},{}]}");
        SaveSystem.Initialize("Profile.bin");
        SaveSystem.SaveToDisk();
        Assert.Equal("{\"items\":[{},{}]}", File.ReadAllText("Profile.bin"));
    }
}
