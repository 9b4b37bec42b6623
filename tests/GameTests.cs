/*
 * Runs the game end to end without Unity. Each test clicks button lines through Host.Click, runs
 * SceneManager frames in real time, and checks either the text from Host.Screen or the GlobalData
 * fields. Play runs one frame per click. FramesUntil keeps running frames until some text appears,
 * which the battle needs because its countdown and explosion follow elapsed time.
 */
using System;
using System.Threading;
using AssemblyCSharp;
using UnityEngine.SceneManagement;
using Xunit;

// GlobalData is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test starts from a freshly loaded scene
    /// 0 followed by one Home_OnClick click.
    /// </summary>
    public GameTests()
    {
        Host.Register();
        SceneManager.LoadScene(0);
        Play("Home_OnClick");
    }

    /// <summary>
    /// Clicks each line as the start does, with a frame after each.
    /// </summary>
    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            // A non-null answer means no button method matched the line or its scene index was
            // missing, so a mistyped line fails the test here instead of being skipped.
            Assert.Null(Host.Click(line));
            SceneManager.RunFrame();
            // The 16 ms sleep matches the pace of Main's loop, which time-based steps rely on.
            Thread.Sleep(16);
        }
    }

    /// <summary>
    /// Runs frames in real time until the screen shows the text; returns when it did.
    /// </summary>
    static DateTime FramesUntil(string shown)
    {
        // Past this deadline the assert fails and prints the screen as it stands.
        DateTime end = DateTime.Now.AddSeconds(8);
        while (!Host.Screen().Contains(shown))
        {
            Assert.True(DateTime.Now < end, "never shown: " + shown + "\n" + Host.Screen());
            SceneManager.RunFrame();
            Thread.Sleep(16);
        }
        return DateTime.Now;
    }

    /// <summary>
    /// Player one takes Venus, items 1 and 1; player two Mercury, items 0 and 1; then the battle.
    /// </summary>
    static void ChooseBoth()
    {
        Play("SceneChange 1", "NextPlanet", "Choose_OnClick", "NextItem1", "Ready_OnClick", "Choose_OnClick", "Ready_OnClick");
    }

    [Fact]
    public void PlanetsBrowseBothWaysWithWrap()
    {
        Play("NextScene");
        Assert.Contains("Planet: spriteMercury\n  Description: Mercury", Host.Screen());
        Play("PreviousPlanet");
        // PreviousPlanet from the first planet wraps to the last, and two NextPlanet clicks from
        // there wrap past the first to Venus.
        Assert.Contains("Planet: spriteNepture\n  Description: Neptune", Host.Screen());
        Play("NextPlanet", "NextPlanet");
        Assert.Contains("Planet: spriteVenus\n  Description: Venus", Host.Screen());
    }

    [Fact]
    public void ChoosingAPlanetOpensTheItems()
    {
        Play("SceneChange 1", "PreviousPlanet", "Choose_OnClick");
        // Index 7 is that wrapped last planet.
        Assert.Equal(7, GlobalData.playerOnePlanetIndex);
        // Buttons shows neither a sprite nor text, so Screen lists only the two item slots.
        Assert.Equal("scene 2\n  Item1: spriteCape\n  Item2: spriteDeviltail\n", Host.Screen());
    }

    [Fact]
    public void ItemSlotsBrowseApart()
    {
        Play("SceneChange 2", "PreviousItem1", "NextItem2");
        Assert.Equal("scene 2\n  Item1: spriteSpaceStation\n  Item2: spriteFan\n", Host.Screen());
        Play("NextItem1", "PreviousItem2", "PreviousItem2", "PreviousItem2");
        Assert.Equal("scene 2\n  Item1: spriteCape\n  Item2: spriteSpaceStation\n", Host.Screen());
    }

    [Fact]
    public void ReadyHandsOverThenOpensTheBattle()
    {
        Play("SceneChange 1", "NextPlanet", "Choose_OnClick", "NextItem1", "Ready_OnClick");
        Assert.StartsWith("scene 1\n  Planet: spriteMercury", Host.Screen());
        Play("Choose_OnClick", "Ready_OnClick");
        // One NextPlanet gives Venus, index 1. NextItem1 moves slot one from 0 to 1, and slot two
        // keeps its starting 1. Player two keeps Mercury, 0, and the starting items 0 and 1.
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 1 }, new[] { GlobalData.playerOnePlanetIndex, GlobalData.playerOneItemOneIndex, GlobalData.playerOneItemTwoIndex,
            GlobalData.playerTwoPlanetIndex, GlobalData.playerTwoItemOneIndex, GlobalData.playerTwoItemTwoIndex });
        Assert.StartsWith("scene 3\n  Player1: x -4.0\n  Player1Planet: spriteVenus\n  Player1Item1: spriteDeviltail", Host.Screen());
    }

    [Fact]
    public void ButtonsMoveBetweenScenes()
    {
        Play("NextScene", "NextScene");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Play("Back");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Play("SceneChange 3", "Home_OnClick");
        Assert.Equal("scene 0\n", Host.Screen());
        // Fly names no button method and SceneChange lacks its index, so both get an answer
        // instead of a click.
        Assert.NotNull(Host.Click("Fly"));
        Assert.NotNull(Host.Click("SceneChange"));
    }

    [Fact]
    public void BattleCountsDownAndDestroysTheSlowerPlanet()
    {
        ChooseBoth();
        FramesUntil("Countdown: 3");
        FramesUntil("Countdown: 2");
        FramesUntil("Countdown: 1");
        Play("Player2_OnClick");
        FramesUntil("Countdown: SMASH");
        // A tap during the countdown leaves no click time once SMASH shows.
        Assert.Null(GlobalData.playerTwoClickTime);
        Play("Player1_OnClick");
        DateTime? firstTap = GlobalData.playerOneClickTime;
        Play("Player2_OnClick", "Player1_OnClick");
        Assert.Equal(firstTap, GlobalData.playerOneClickTime);
        Assert.Contains("Player1: x -3.6", Host.Screen());

        DateTime appeared = FramesUntil("Explosion: explosion");
        Assert.Contains("Player1: x 0.0", Host.Screen());
        // Player one tapped first, so player two's planet turns dead and its items leave the
        // screen.
        FramesUntil("Player2Planet: spriteMercuryDead");
        Assert.DoesNotContain("Player2Item", Host.Screen());
        Assert.Contains("Player1Planet: spriteVenus\n  Player1Item1: spriteDeviltail", Host.Screen());

        while (SceneManager.objects.Exists(o => o.name == "Explosion"))
        {
            SceneManager.RunFrame();
            Thread.Sleep(16);
        }
        // The explosion's removal is found by polling frames, so the range allows for frame
        // timing.
        Assert.InRange((DateTime.Now - appeared).TotalSeconds, 2.3, 2.8);
    }

    [Fact]
    public void EachRoundStartsClean()
    {
        ChooseBoth();
        FramesUntil("Countdown: SMASH");
        Play("Player1_OnClick", "Player2_OnClick");
        FramesUntil("Player2Planet: spriteMercuryDead");

        // The battle again without Home: player two confirms the items once more.
        Play("Back", "Ready_OnClick");
        FramesUntil("Countdown: 3");
        FramesUntil("Countdown: SMASH");
        Play("Player2_OnClick", "Player1_OnClick");
        // This time player two tapped first, so player one's planet is the one destroyed.
        FramesUntil("Player1Planet: spriteVenusDead");
        Assert.Contains("Player2Planet: spriteMercury\n  Player2Item1: spriteCape", Host.Screen());

        Play("Home_OnClick", "NextScene", "Choose_OnClick", "Ready_OnClick", "PreviousPlanet", "Choose_OnClick", "Ready_OnClick");
        Assert.StartsWith("scene 3\n  Player1: x -4.0\n  Player1Planet: spriteMercury\n", Host.Screen());
        Assert.Contains("Player2Planet: spriteNepture\n", Host.Screen());
    }
}
