using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartFromP006MarksTheFirstRun()
    {
        World.Fresh();
        Assert.Equal(1, PlayerPrefs.GetInt("IsFirst", 1));
        Program.Run("P006", 5);
        Assert.Equal("P006", Host.ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFirst", 1));
    }
}
