/*
 * Drives the example's scenes end to end. Each test opens a scene with Program.Launch or starts a
 * run with Play, then feeds input through Line. Line takes keys, clicks, slider, dropdown, mouse
 * and type commands. An xN suffix repeats the input N times, and an empty string only advances.
 * Each test checks the status text Line returns, along with live objects such as Player,
 * Controller, Stats, PlayerPrefs, the camera and the loaded scene index. Stand puts the player at
 * x and z, then an optional height, with frames letting it settle; the coordinates in Job15 and
 * Job16 bear out that order.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, through the example's scenes.</summary>
public class JobTests : GameTest
{
    [Theory]
    [InlineData("Space")]
    [InlineData("Return")]
    [InlineData("click try")]
    public void Job01_MenuStartsTheGame(string input)
    {
        Program.Launch(0);
        Line("");
        // Space, Return and the try button must each load scene 1 at its cutscene.
        Assert.StartsWith("scene 1 | cutscene", Line(input));
    }

    [Fact]
    public void Job02_SettingsPanelAndQuit()
    {
        Program.Launch(0);
        Assert.Contains("panels: settingsPanel |", Line("click settings"));
        // Escape first only closes the open settings panel, so quit must still be false afterward.
        Assert.Contains("panels:  |", Line("Escape"));
        Assert.False(PlayerLoop.quit);
        Line("");
        // A second Escape, with no panel open, quits from the menu.
        Assert.EndsWith("| quit", Line("Escape"));
        Program.Launch(0);
        Line("click exit");
        // The exit button quits as well, without Escape.
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void Job03_PreferencesAreWrittenSavedAndLoaded()
    {
        Program.Launch(0);
        // The first frame writes the default 0.5 preferences and the gameEnter key.
        Assert.Contains("sens 0.50 | volume 0.50", Line(""));
        Assert.True(PlayerPrefs.HasKey("gameEnter"));
        Line("click settings");
        Line("slider sens 0.3");
        Line("slider volume 0.7");
        // The volume slider sets AudioListener.volume at once, before any relaunch.
        Assert.Equal(0.7f, AudioListener.volume);
        Program.Launch(0);
        // After a relaunch the saved 0.3 and 0.7 are read back, and the volume is applied to the
        // listener again.
        Assert.Contains("sens 0.30 | volume 0.70 | listener 0.70", Line(""));
    }

    [Theory]
    [InlineData("R")]
    [InlineData(" x151")]
    public void Job04_CutsceneEndsOnROrWhenItsAnimationEnds(string input)
    {
        Program.Launch(0);
        Line("Space");
        Assert.Contains("cutscene | player hidden | HUD hidden", Line(""));
        // During the cutscene no object is named Camera, and the rocks are only found once play
        // starts.
        Assert.False(GameObject.Find("Camera"));
        // 151 empty frames outlast the cutscene's animation, so they end it as R does; both leave
        // the player at its start, 0.9 high.
        Assert.Contains("playing | player (0.0, 0.9, 0.0)", Line(input));
        Assert.True(GameObject.Find("rocks"));
    }

    [Fact]
    public void Job05_PauseHoldsTheBodyAndResumesItsMotion()
    {
        Play();
        Line("W x30");
        Assert.Contains("paused", Line("Escape"));
        // Five frames after Escape the pause panel is up and the ui sound is listed.
        Assert.Contains("panels: pausePanel | sounds: ui |", Line(" x5"));
        Assert.True(Cursor.visible);
        float z = Player.transform.position.z;
        Line(" x20");
        // Twenty paused frames must leave z unchanged, so the body is held in place.
        Assert.Equal(z, Player.transform.position.z);
        Assert.Contains("pausePanel settingsPanel", Line("click settings"));
        Line("slider sens 0.8");
        // A slider moved inside the pause menu saves to PlayerPrefs at once.
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("sens"));
        Assert.Contains("playing", Line("click resume"));
        Line("");
        // W is no longer held, so the z gain of more than 0.05 comes only from the motion kept
        // across the pause.
        Assert.True(Player.transform.position.z > z + 0.05f);
        Line("mouse 10 0");
        // The expected yaw fits mouse x times sens times 2: 10 × 0.8 × 2 = 16 here, and 40 × 0.5 ×
        // 2 = 40 in Job06.
        Assert.Equal(16f, GameObject.Find("Camera").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void Job06_QuestPanelFreesTheCursorAndStopsTurning()
    {
        Play();
        Assert.Contains("panels: questPanel", Line("Tab"));
        Assert.True(Cursor.visible);
        Line("mouse 40 0");
        Line("W x5");
        // While the quest panel is open, neither the mouse nor W turns the camera or the body.
        Assert.Equal(0f, GameObject.Find("Camera").transform.eulerAngles.y);
        Assert.Equal(0f, Player.transform.eulerAngles.y);
        Assert.Contains("panels:  |", Line("Tab"));
        Line("mouse 40 0");
        Assert.Equal(40f, GameObject.Find("Camera").transform.eulerAngles.y, 3);
        // Pausing closes the open panel; the first Tab after resuming opens it again.
        Line("Tab");
        Line("Escape");
        Line("");
        Line("Escape");
        Assert.Contains("panels: questPanel", Line("Tab"));
    }

    [Fact]
    public void Job07_MovementFollowsTheCameraSprintsAndCrouches()
    {
        Play();
        Line("W x50");
        // Walking speed is 5 along z while the camera faces forward.
        Assert.InRange(Controller.rb.velocity.z, 4.9f, 5.1f);
        Line("W LeftShift x50");
        // Holding Shift raises the speed to 6.
        Assert.InRange(Controller.rb.velocity.z, 5.9f, 6.1f);
        Line("mouse 90 0");
        Line("W x50");
        // After a 90 degree turn, W drives the body along x instead.
        Assert.InRange(Controller.rb.velocity.x, 4.9f, 5.1f);
        Line("C x50");
        // Crouching shrinks the body to 0.4 high.
        Assert.Equal(0.4f, Player.transform.Find("body").localScale.y);
        Line("C W x50");
        // Walking while crouched cuts the speed to 2.
        Assert.InRange(Controller.rb.velocity.x, 1.9f, 2.1f);
        Line("");
        // Releasing C restores full height when nothing is overhead.
        Assert.Equal(1f, Player.transform.Find("body").localScale.y);
        // Under the low roof the player stays crouched until out from under it.
        Stand(-6, -12);
        Line("C");
        Line(" x5");
        Assert.True(Controller.Move.isCrouching);
        // Moving out to x 0 lets the next frame stand the player up.
        Stand(0, -12);
        Line("");
        Assert.False(Controller.Move.isCrouching);
    }

    [Fact]
    public void Job08_JumpOnceFromTheGroundAndLand()
    {
        Play();
        // Five frames first settle the player on the ground.
        Line(" x5");
        Line("Space x10");
        Assert.False(Controller.States.isGrounded);
        // After ten frames of held Space the body is airborne, with a vertical speed between 1.5
        // and 2.5.
        Assert.InRange(Controller.rb.velocity.y, 1.5f, 2.5f);
        Line(" x60");
        Assert.True(Controller.States.isGrounded);
        // Sixty frames later it has landed back at height 0.9.
        Assert.Equal(0.9f, Player.transform.position.y, 2);
    }

    [Fact]
    public void Job09_MouseLookIsHeldWithinItsPitchAndFollowsTheHead()
    {
        Play();
        Line("mouse 0 1000");
        // Pitch is held between -80 and 85 degrees, and eulerAngles reports -80 as 280. A positive
        // mouse y raises the view.
        Assert.Equal(280f, GameObject.Find("Camera").transform.eulerAngles.x, 2);
        Line("mouse 0 -1000");
        Assert.Equal(85f, GameObject.Find("Camera").transform.eulerAngles.x, 2);
        Stand(5, 5);
        // After Stand moves the body, the camera is at the head's position, not left where it
        // spawned.
        Assert.Equal(Player.transform.Find("body").Find("head").position.z, GameObject.Find("Camera").transform.position.z, 2);
    }

    [Fact]
    public void Job10_SurvivalStatsDrainAndShow()
    {
        Play();
        // After 49 frames warmth has fallen to 96 and hunger to 99, with nothing yet in the
        // inventory.
        Assert.Contains("HUD torch 0, warmth 96, hunger 99, Stick x0, Root x0, Flint x0, Rope x0", Line(" x49"));
        Stand(15, -13, frames: 1);
        float warm = Player.warm;
        Line(" x50");
        // At (15, -13) warmth drops by 16 over 50 frames.
        Assert.Equal(warm - 16, Player.warm, 1);
        Line("cheats");
        // The cheats command tops torch, warmth and hunger up to 99 and gives 100 of each item.
        Assert.Contains("HUD torch 99, warmth 99, hunger 99, Stick x100, Root x100, Flint x100, Rope x100", Line(""));
    }

    [Fact]
    public void Job11_HazardsKillSwitchStepsAndReload()
    {
        Play();
        Stand(-14, 0, frames: 1);
        // Near x -14 the steps turn wet and wind is heard.
        Assert.Contains("sounds: wetSteps wind", Line("W x5"));
        Stand(-18, 0, frames: 20);
        // Twenty frames at x -18 still leave the run going; walking left for 30 frames then ends
        // it, with the deathWet sound.
        Assert.Equal(GameStates.playing, Stats.gameState);
        Assert.Contains("ended", Line("A x30"));
        Assert.Contains("panels: endPanel | sounds: ui deathWet |", Line(""));

        Play();
        Stand(30, -3.7f, 28, 1);
        // Placed 28 high, the player is marked to die on landing, and the landing within 200
        // frames ends the run.
        Assert.True(Player.dieOnLand);
        Line(" x200");
        Assert.Equal(GameStates.ended, Stats.gameState);

        Play();
        Stand(60, 0, frames: 200);
        // Two hundred frames at x 60 reload scene 1 from its cutscene.
        Assert.StartsWith("scene 1 | cutscene", Line(""));
    }

    [Fact]
    public void Job12_SpawnItemsKeepsItsCountsOfWhatIsPlaced()
    {
        Play();
        var counts = new[] { "Roots", "Mushrooms", "Bushes", "Oils", "Flints" }
            .Select(n => GameObject.Find("ItemsContainer").transform.Find(n).childCount);
        // Each container must hold exactly what was placed: 10 roots, 3 mushrooms, 2 bushes, 2
        // oils and 3 flints.
        Assert.Equal(new[] { 10, 3, 2, 2, 3 }, counts);
    }

    [Fact]
    public void Job13_PickupsAddTheirValues()
    {
        Play();
        Stand(0, 7);
        Player.hunger = 50;
        Line("E");
        // E at (0, 7) adds 15 hunger, from 50 to 65.
        Assert.Equal(65, Player.hunger, 0);
        var root = GameObject.Find("Roots").transform.GetChild(0).position;
        Stand(root.x, root.z - 1);
        Line("Mouse0");
        // Mouse0 picks up as well; here it takes a root one unit ahead.
        Assert.Equal(1, Player.root);
        Stand(-1, 11);
        Player.hunger = 50;
        Line("F");
        // The first F on the bush adds 10 hunger.
        Assert.Equal(60, Player.hunger, 0);
        Line("");
        Line("F");
        Assert.Equal(1, Player.stick);
        // A second F, one frame later, yields a stick and hides the bush's main child.
        Assert.False(GameObject.Find("bush0").transform.Find("main").gameObject.activeSelf);
        var flint = GameObject.Find("Flints").transform.GetChild(0);
        Stand(flint.position.x, 19);
        Line("E");
        Assert.Equal(1, Player.flint);
        // After the pickup, no child named trigger is left under the flint.
        Assert.Null(flint.Find("trigger"));
    }

    [Fact]
    public void Job14_CraftTorchAndRope()
    {
        Play();
        Player.stick = 2;
        Line("Q");
        Line("");
        Line("Q");
        Assert.True(Player.torchOn);
        Assert.Equal(1, Player.stick);
        // Two Q presses with a frame between them leave one torch lit: sticks go from 2 to 1, fuel
        // to 20, fog end distance to 40.
        Assert.Equal(20f, Player.torch, 0);
        Assert.Equal(40f, RenderSettings.fogEndDistance);
        Assert.True(GameObject.Find("torch"));
        Player.torch = 0.01f;
        Line(" x2");
        // Fuel of 0.01 runs out within two frames, which puts the torch out and leaves the
        // directional light at 0.
        Assert.False(Player.torchOn);
        Assert.Equal(0f, Find<Light>("Directional Light").intensity);
        Player.root = 10;
        Player.flint = 2;
        Line("click craft2");
        // Rope costs all 10 roots and 2 flints here, leaving none.
        Assert.Equal((1, 0, 0), (Player.rope, Player.root, Player.flint));
    }

    [Fact]
    public void Job15_RopeIsPlacedThenClimbed()
    {
        Play();
        Player.rope = 1;
        Line("mouse 90 0");
        Stand(18.5f, -3.7f);
        Line("E");
        // Facing +x at (18.5, -3.7), E sets the rope.
        Assert.True(Stats.isRopeSet);
        Assert.True(GameObject.Find("rope"));
        Line("");
        // The next E climbs the rope to the top at (22.5, 32.3, -3.7).
        Assert.Contains("player (22.5, 32.3, -3.7)", Line("E"));
    }

    [Fact]
    public void Job16_FinishHidesTheHudThenThePlayer()
    {
        Play();
        Line("mouse 90 0");
        Stand(22.5f, -3.7f, 32.3f);
        Line("W x15");
        // Fifteen frames of W from the top finish the run.
        Assert.Equal(GameStates.finished, Stats.gameState);
        Assert.Contains("HUD hidden | panels:  | sounds: finish |", Line(""));
        // About 100 frames later the win panel shows and the player object is inactive.
        Assert.Contains("HUD hidden | panels: winPanel", Line(" x100"));
        Assert.False(Player.gameObject.activeSelf);
        Assert.True(Cursor.visible);
        // Escape on the win screen goes back to scene 0.
        Assert.StartsWith("scene 0", Line("Escape"));
    }

    [Theory]
    [InlineData("click retry", 1)]
    [InlineData("click exit2", 0)]
    [InlineData("Escape", 0)]
    public void Job17_AfterTheRunRetryOrExit(string input, int scene)
    {
        Play();
        Player.hunger = 0;
        Line("");
        // Zero hunger ends the run on the empty frame; the input then picks scene 1 to retry or
        // scene 0 to exit.
        Assert.StartsWith($"scene {scene} | ", Line(input));
        Assert.Equal(scene, SceneManager.loadedIndex);
    }

    [Fact]
    public void Job18_PauseFreezesParticlesAndMutesTheTorch()
    {
        Play();
        Player.stick = 1;
        Line("Q");
        var torchSound = Find<AudioSource>("torch");
        Line("Escape");
        // Pausing sets the snow's simulation speed and the torch volume to 0, and resuming sets
        // both back to 1.
        Assert.Equal(0f, Find<ParticleSystem>("snow").main.simulationSpeed);
        Assert.Equal(0f, torchSound.volume);
        Line("");
        Line("Escape");
        Assert.Equal(1f, Find<ParticleSystem>("snow").main.simulationSpeed);
        Assert.Equal(1f, torchSound.volume);
    }

    [Fact]
    public void Job19_DropdownSampleShowsTheValuesOrTheError()
    {
        Program.Launch(2);
        // Clicking with nothing chosen shows the error text.
        Assert.Contains("text \"Error: Please make a selection\"", Line("click button"));
        Line("dropdown dropdown 2");
        Line("dropdown placeholderDropdown 1");
        // Choices 2 and 1 appear after a line break, joined as "2 - 1".
        Assert.Contains("text \"Selected values:\\n2 - 1\"", Line("click button"));
    }

    [Fact]
    public void Job20_DigitValidatorKeepsOnlyDigits()
    {
        Program.Launch(2);
        // The letter is dropped and the caret sits after the 2 digits kept.
        Assert.Contains("digits \"12\"", Line("type digits 1a2"));
        Assert.Equal(2, Find<TMP_InputField>("digits").caretPosition);
    }

    [Fact]
    public void Job21_PhoneNumberValidatorShapesTheDigits()
    {
        Program.Launch(2);
        // Ten digits are shaped as (555) 123-4567, and the caret ends at 14, the length of that
        // text.
        Assert.Contains("phone \"(555) 123-4567\"", Line("type phone 555-123x4567"));
        Assert.Equal(14, Find<TMP_InputField>("phone").caretPosition);
    }
}
