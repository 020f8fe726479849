/*
 * Checks the game's scripts through the host. Each test starts from a freshly loaded GameScene,
 * drives it with Game.Command, Game.Frame and Game.Wait, and reads the results back from script
 * fields, audio sources, animator flags and HUD image alphas. Parts and cans come from spawners
 * that use Engine's Random. Tests that need one therefore step frames with Until until enough of
 * them exist. All tests share one static scene, and the constructor's reload replaces whatever the
 * last test left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, and the rules under it, run on the example's scenes.</summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets the Osito of its own fresh
    /// scene.
    /// </summary>
    readonly Osito osito;

    public JobTests()
    {
        Game.Load("GameScene");
        osito = Game.One<Osito>();
    }

    /// <summary>
    /// Scene order makes this the oldest object with that tag that is still present, which is also
    /// the one that "touch" picks.
    /// </summary>
    static GameObject First(string tag) => Engine.Scene.Find(o => o.tag == tag);

    /// <summary>
    /// The condition is checked before each frame, so no frame runs if it already holds. The cap is
    /// 6000 frames × 0.02 s = 120 s.
    /// </summary>
    static void Until(Func<bool> condition)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < 6000, "not reached in 120 s of play");
            Game.Frame();
        }
    }

    static float Alpha<T>() where T : Component => Game.One<T>().GetComponent<Image>().color.a;

    [Fact]
    public void OsitoJumpsOnlyFromTheFloor()
    {
        // A Space before any floor contact must not jump, so the velocity stays 0.
        Game.Command("Space");
        Assert.Equal(0, osito.rb.velocity.y);

        Game.Command("touch Piso");
        Assert.Equal("walk", osito.Sonidos.played.name);
        Assert.True(osito.Sonidos.loop);
        Game.Command("Space");
        Assert.Equal(5, osito.rb.velocity.y);
        Assert.Equal("jump", osito.Sonidos.played.name);
        // A second Space without a new floor contact must leave the velocity at 5, which means one
        // jump per landing.
        Game.Command("Space");
        Assert.Equal(5, osito.rb.velocity.y);

        Assert.False(osito.anim.GetBool("Salto"));
        Game.Command("leave Piso");
        Assert.True(osito.anim.GetBool("Salto"));
    }

    /// <summary>
    /// Each row gives seconds waited, robots scored, expected speed and expected pitch. For
    /// example, 10.1 s with no robots expects speed 2 and pitch 1.2.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 1, 1)]
    [InlineData(10.1f, 0, 2, 1.2f)]
    [InlineData(0, 2, 3, 1.5f)]
    [InlineData(0, 5, 3, 1.8f)]
    public void OsitoSpeedsUpWithTimeAndScore(float seconds, int robots, int speed, float pitch)
    {
        osito.Puntuacion = robots;
        Game.Wait(seconds);
        // This extra frame lets Update see Puntuacion even when Wait runs no frame, as with 0 s.
        Game.Frame();
        Assert.Equal(speed, osito.Speed);
        Assert.Equal(speed, osito.anim.speed);
        Assert.Equal(pitch, osito.Sonidos.pitch);
    }

    [Fact]
    public void AFullSetOfPartsScoresOneRobot()
    {
        // Two Heads are needed because the second "touch Head" must find a Head after the first
        // one is gone.
        Until(() => Engine.Scene.Count(o => o.tag == "Head") >= 2 && First("Body") != null && First("Legs") != null);
        var touched = new List<GameObject>();
        foreach (var tag in new[] { "Head", "Head", "Body" })
        {
            touched.Add(First(tag));
            Game.Command("touch " + tag);
        }
        Assert.Equal("pickup", osito.Points.played.name);
        Assert.True(osito.Head && osito.Body);
        // A duplicate Head does not complete a set, so Head, Head and Body still score 0.
        Assert.Equal("0", osito.Puntos.text);

        touched.Add(First("Legs"));
        Game.Command("touch Legs");
        Assert.Equal("1", osito.Puntos.text);
        Assert.Equal("robot", osito.Points.played.name);
        Assert.False(osito.Head || osito.Body || osito.Legs);
        // The duplicate Head is expected to be gone too, along with the three parts of the set.
        Assert.All(touched, part => Assert.DoesNotContain(part, Engine.Scene));
    }

    [Fact]
    public void TrashCansCostLivesAndTurnTheirColliderOnAndOff()
    {
        // With 3 lives, one hit leaves 2 and the level stays GameScene.
        Game.Command("enter BoteBasura");
        Assert.Equal(2, osito.Vidas);
        Assert.Equal("hit", osito.Auch.played.name);
        Assert.True(osito.anim.GetBool("Daño"));
        Game.Command("exit BoteBasura");
        Assert.False(osito.anim.GetBool("Daño"));
        Assert.Equal("GameScene", Game.Level);

        var collider = First("BoteBasura").GetComponent<Collider2D>();
        // Each touch flips the captured can's collider, off and then back on.
        Game.Command("touch BoteBasura");
        Assert.False(collider.enabled);
        Game.Command("touch BoteBasura");
        Assert.True(collider.enabled);
    }

    [Theory]
    [InlineData(4, "Endgame")]
    [InlineData(5, "FinalBueno")]
    [InlineData(10, "FinalMalo")]
    public void TheLastLifeLeadsToTheScoresEnding(int robots, string ending)
    {
        osito.Puntuacion = robots;
        osito.Vidas = 1;
        Game.Command("enter BoteBasura");
        // The ending's Load happens inside the same Command, so Level has already changed. For
        // example, 5 robots lead to FinalBueno and 10 lead to FinalMalo.
        Assert.Equal(ending, Game.Level);
    }

    [Fact]
    public void TheHudShowsHeldPartsAndLives()
    {
        // Two Bodies are needed because Body is touched twice.
        Until(() => First("Head") != null && Engine.Scene.Count(o => o.tag == "Body") >= 2 && First("Legs") != null);
        Assert.Equal(0.5f, Alpha<AlphaA>());
        Game.Command("touch Head");
        Game.Command("touch Legs");
        Assert.Equal((1f, 0.5f, 1f), (Alpha<AlphaA>(), Alpha<AlphaB>(), Alpha<AlphaC>()));
        Game.Command("touch Body");
        // A Body that completes the set resets all slots to 0.5. The next Body lights only slot B.
        Assert.Equal((0.5f, 0.5f, 0.5f), (Alpha<AlphaA>(), Alpha<AlphaB>(), Alpha<AlphaC>()));
        Game.Command("touch Body");
        Assert.Equal((0.5f, 1f, 0.5f), (Alpha<AlphaA>(), Alpha<AlphaB>(), Alpha<AlphaC>()));

        var heart = Game.One<Corazon>();
        // The values are checked before each hit: 3 lives gives alpha 1, 2 gives 0.75, and 1 gives
        // 0.25.
        foreach (var (lives, alpha) in new[] { ("3", 1f), ("2", 0.75f), ("1", 0.25f) })
        {
            Assert.Equal(lives, heart.VidaT.text);
            Assert.Equal(alpha, Alpha<Corazon>());
            Game.Command("enter BoteBasura");
        }
    }

    /// <summary>
    /// Speeds are in units per second, taken as the change in x over one frame divided by 0.02. So
    /// −3 means −0.06 per frame.
    /// </summary>
    [Theory]
    [InlineData(0, 0, -1)]
    [InlineData(10.1f, 0, -2)]
    [InlineData(0, 2, -3)]
    [InlineData(0, 5, -4)]
    [InlineData(0, 8, -5)]
    [InlineData(0, 10, -7)]
    public void TheWorldScrollsFasterWithTimeAndScore(float seconds, int robots, float speed)
    {
        osito.Puntuacion = robots;
        Game.Wait(seconds);
        Game.Frame();
        var moving = new Component[] { Game.One<Piso>(), Game.One<Obstaculo>(), Game.One<PRobot>() };
        var before = moving.Select(c => c.transform.position.x).ToList();
        // The positions are sampled exactly one frame apart.
        Game.Frame();
        for (int i = 0; i < moving.Length; i++)
            Assert.Equal(speed, (moving[i].transform.position.x - before[i]) / Time.deltaTime, 0.01f);
    }

    [Fact]
    public void PartsAndTrashCansLastTenSecondsAndCloudsDriftFasterWithTime()
    {
        Game.Frame();
        var (floor, can, part) = (First("Piso"), First("BoteBasura"), Game.One<PRobot>().gameObject);
        // After 10.1 s, or 505 frames, the first can and the first part are expected to be gone,
        // while the first floor stays.
        Game.Wait(10.1f);
        Assert.Contains(floor, Engine.Scene);
        Assert.DoesNotContain(can, Engine.Scene);
        Assert.DoesNotContain(part, Engine.Scene);

        var cloud = Game.One<Nube>().transform;
        foreach (var (time, speed) in new[] { (10.1f, -0.5f), (20.1f, -0.8f), (30.1f, -1f), (40.1f, -1.5f), (60.1f, -2f) })
        {
            // Setting TiempoGeneral directly jumps the play time past each threshold without
            // waiting it out.
            osito.TiempoGeneral = time;
            Game.Frame();
            float before = cloud.position.x;
            Game.Frame();
            Assert.Equal(speed, (cloud.position.x - before) / Time.deltaTime, 0.01f);
        }
    }

    [Fact]
    public void EachPartSpawnerGivesItsOwnParts()
    {
        var fondo = new HashSet<GameObject>();
        var inst = new HashSet<GameObject>();
        // 3000 frames are 60 s. Parts at y 3 are counted as GeneradorFondo's, which is expected to
        // give only Head and Body. Parts at other heights are counted as Inst's.
        for (int frame = 0; frame < 3000; frame++)
        {
            Game.Frame();
            foreach (var part in Engine.Scene.Where(o => o.GetComponent<PRobot>() != null))
                (part.transform.position.y == 3 ? fondo : inst).Add(part);
        }
        Assert.Equal(new[] { "Body", "Head" }, fondo.Select(p => p.tag).Distinct().OrderBy(t => t));
        Assert.Equal(new[] { "Body", "Head", "Legs" }, inst.Select(p => p.tag).Distinct().OrderBy(t => t));
    }

    /// <summary>
    /// Each row gives robots, time, and the expected tiempomax of GeneradorFondo and of MovNubes.
    /// BuildGameScene started them at 3 and 8.
    /// </summary>
    [Theory]
    [InlineData(1, 30.1f, 5, 5)]
    [InlineData(3, 40.1f, 3, 2)]
    [InlineData(5, 60.1f, 2, 1)]
    public void SpawnDelaysShortenWithScoreAndTime(int robots, float time, float partCeiling, float cloudCeiling)
    {
        osito.Puntuacion = robots;
        osito.TiempoGeneral = time;
        Game.Frame();
        Assert.Equal(partCeiling, Game.One<GeneradorFondo>().tiempomax);
        Assert.Equal(cloudCeiling, Game.One<MovNubes>().tiempomax);
    }

    [Fact]
    public void GenerarPisoSpawnsEveryTiempomaxSecondsAtItsPosition()
    {
        int floors = Game.Count<Piso>();
        // 2.1 s, or 105 frames, covers one 2 s delay. The x is rounded because the new floor may
        // already have scrolled a little.
        Game.Wait(2.1f);
        Assert.Equal(floors + 1, Game.Count<Piso>());
        var newest = Engine.Scene.Last(o => o.tag == "Piso").transform.position;
        Assert.Equal((12f, 0f), (MathF.Round(newest.x), newest.y));
        Game.Wait(2);
        Assert.Equal(floors + 2, Game.Count<Piso>());
    }

    [Fact]
    public void EndScreensReturnToTheMenuOnlyAfterThreeSeconds()
    {
        Game.Load("Endgame");
        // The 2.9 s wait plus the command's own frame stays under 3 s. Another 0.1 s passes 3 s,
        // and then Space reaches the menu.
        Game.Wait(2.9f);
        Game.Command("Space");
        Assert.Equal("Endgame", Game.Level);
        Game.Wait(0.1f);
        Game.Command("Space");
        Assert.Equal("Menu", Game.Level);
    }

    [Fact]
    public void PlayerRisesOncePerFloorContactBelowMaxHeight()
    {
        var player = Game.One<Player>();
        var heights = new List<float>();
        foreach (var command in new[] { "UpArrow", "touch Floor", "UpArrow", "UpArrow", "touch Floor", "UpArrow", "touch Floor", "UpArrow" })
        {
            Game.Command(command);
            heights.Add(player.transform.position.y);
        }
        // UpArrow raises the player by 5 only after a Floor contact, once per contact, and only
        // while below maxHeight 8. At 5 it rises to 10; at 10 it does not rise.
        Assert.Equal(new float[] { 0, 0, 5, 5, 5, 10, 10, 10 }, heights);
        Assert.True(player.GetComponent<Rigidbody>().velocity.y > 0);
    }
}
