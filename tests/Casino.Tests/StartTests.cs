/*
 * Starting lands in EntryPoint, which within two frames loads Loading without any engine errors.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void EntryPointLoadsBuildIndexOne()
    {
        H.Start();
        Assert.Equal("EntryPoint", H.Scene);
        H.Frames(2);
        Assert.Equal("Loading", H.Scene);
        Assert.Empty(UnityEngine.EngineLoop.Errors);
    }
}
