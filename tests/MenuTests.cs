/*
 * Checks the menu. The chosen entry is drawn at x scale 1.25 and the others at 0.8. W and S move
 * the choice and wrap around at the ends. Space quits on Salir and starts GameScene on Play.
 */
using UnityEngine;
using Xunit;

// The engine's scene is one for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void KeysMoveWrappingAndSpaceActsOnTheChosenEntry()
    {
        Game.Load("Menu");
        var menu = Game.One<Menu>();
        Assert.Equal(1.25f, menu.Play.transform.localScale.x);
        Assert.Equal(0.8f, menu.Salir.transform.localScale.x);

        // W from Play, the first entry, wraps to Salir.
        Game.Command("W");
        Assert.Equal(1.25f, menu.Salir.transform.localScale.x);
        Assert.Equal(0.8f, menu.Play.transform.localScale.x);
        Game.Command("S");
        Assert.Equal(1.25f, menu.Play.transform.localScale.x);
        Game.Command("S");
        // Two S presses from Play reach Salir.
        Game.Command("Space");
        Assert.True(Application.quitAsked);

        Game.Load("Menu");
        Game.Command("Space");
        Assert.Equal("GameScene", Game.Level);
    }
}
