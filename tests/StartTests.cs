/*
 * Each test resets the world with World.Fresh, runs the program from a scene key, then checks the
 * active scene, prefs or scene objects.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartFromP006MarksTheFirstRun()
    {
        World.Fresh();
        // After a fresh world, IsFirst reads as 1 whether unset or stored, so the check after the
        // run shows the run itself wrote 0.
        Assert.Equal(1, PlayerPrefs.GetInt("IsFirst", 1));
        Program.Run("P006", 5);
        Assert.Equal("P006", Host.ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFirst", 1));
    }

    // The bath's page takes its tray controller from its own object.
    [Fact]
    public void TheBathSceneHoldsItsTrayControllerBesideItsPage()
    {
        World.Fresh();
        Program.Run("P001", 1);
        Assert.NotNull(GameObject.Find("PBase").GetComponent<P001Scene>().GetComponent<P001TrayContorller>());
    }
}
