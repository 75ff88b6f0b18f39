/*
 * Drives the game's menu scenes through the shared Play helpers. Each test opens a scene with
 * Game, feeds keys with Press, HoldSteps or Host.Hold, and advances time with Host.Steps or
 * Host.Frames. It then checks scene names, StCo fields, PlayerPrefs, label text and the last sound
 * played. Settings carry over only through the PlayerPrefs file, so a Launch between checks stands
 * for quitting and starting the game again. Press waits for a sound before it lets go, so a key
 * the menu answers with silence costs up to 16 frames.
 */
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// The title, pause menu, select, loading, ending, staff roll and gallery.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void TitleSavesDefaultsOnFirstLaunchShowsTheStoryAndReadsSavesOnTheNext()
    {
        Game("Title");
        // On a first launch with no saved prefs, the defaults are written and applied within 199
        // steps, before any story appears: SE 0.5, monitor 2 giving 1152×648, BGM base volume 0.5
        // and the puzzle track.
        Host.Steps(199);
        Assert.Null(Find("Story(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("SAVE"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SE"));
        Assert.Equal(2, PlayerPrefs.GetInt("MONITOR"));
        Assert.Equal((1152, 648), (Screen.width, Screen.height));
        Assert.Equal(0.5f, BGMManager.Instance.BaseVolume);
        Assert.Equal("BGM/puzzle", BGM);

        // The story appears on the 200th step at scale 7.2 and sits at y 0.45 ten steps later;
        // Escape removes it.
        Host.Steps(1);
        var story = Find("Story(Clone)").transform;
        Assert.Equal(7.2f, story.localScale.x);
        Host.Steps(10);
        Assert.Equal(0.45f, story.position.y, 3);
        Press(KeyCode.Escape);
        Assert.Null(Find("Story(Clone)"));

        // With the story gone, Space held for a single step plays the enter sound and goes to
        // character select.
        Press(KeyCode.Escape);
        HoldSteps(KeyCode.Space, 1);
        Assert.Equal("SE/enter", SE[^1]);
        Assert.Equal("CharSelect", Scene);

        // Values are written straight to the prefs file and read back by a fresh Launch: BGM 0.3,
        // high score 900, and ATN 1, which comes back as clearFlg[1] being true. The BGM manager's
        // base volume follows the loaded 0.3.
        PlayerPrefs.SetFloat("BGM", 0.3f);
        PlayerPrefs.SetInt("HIGH_SCORE", 900);
        PlayerPrefs.SetInt("ATN", 1);
        PlayerPrefs.Save();
        Launch();
        Game("Title");
        Host.Frames(1);
        Assert.Equal((0.3f, 900, true), (StCo.bgmVol, StCo.highScore, StCo.clearFlg[1]));
        Assert.Equal(0.3f, BGMManager.Instance.BaseVolume);
    }

    [Fact]
    public void TitleTextBlinksEvery76Frames()
    {
        Game("Title");
        var text = Find("PressSpace").GetComponent<UnityEngine.UI.Text>();
        // The text is off for the first 30 frames, turns on at frame 31, stays on through frame
        // 106 (76 frames), and turns off at frame 107.
        Host.Frames(30);
        Assert.False(text.enabled);
        Host.Frames(1);
        Assert.True(text.enabled);
        Host.Frames(75);
        Assert.True(text.enabled);
        Host.Frames(1);
        Assert.False(text.enabled);
    }

    [Fact]
    public void PauseMenuStopsTimeChangesTheSettingsAndSavesThemOnClose()
    {
        Game("Title");
        // An Escape right after the Title opens leaves the time scale at 1. Only the one after 20
        // more frames stops time, opens the pause layer and plays the pause sound.
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Host.Frames(20);
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("PauseLayer(Clone)"));
        Assert.Equal("SE/pause", SE[^1]);

        // From the Launch defaults (both volumes 0.5, monitor 2), the presses do three things.
        // Right on row 0 raises BGM to 0.6. Down then Left lowers SE to 0.4. Down then Right moves
        // the monitor to 3, which is 1280×720, leaving the cursor on the third row.
        Press(KeyCode.RightArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.LeftArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.RightArrow);
        Assert.Equal("\n\n▶\n", Label("Cursor"));
        Assert.Equal(0.6f, BGMManager.Instance.BaseVolume, 5);
        Assert.Equal(0.4f, SEManager.Instance.BaseVolume, 5);
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        // Each volume shows as ten squares, one filled per 0.1, after the indent; the third line
        // shows the resolution.
        Assert.Equal("　　　　　■■■■■■□□□□\n　　　　　■■■■□□□□□□\n　　　　　1280×720\n", Label("Values"));

        // Closing the layer restores time and writes all three changed settings to PlayerPrefs.
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseLayer(Clone)"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("BGM"), 5);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("SE"), 5);
        Assert.Equal(3, PlayerPrefs.GetInt("MONITOR"));
    }

    [Fact]
    public void VolumesStayWithinZeroAndOneAndResolutionWithinItsSizes()
    {
        Game("Stage1");
        Press(KeyCode.Escape);
        // Seven Lefts from 0.5 reach zero after five 0.1 steps, and the last two change nothing;
        // twelve Rights then stop at 1. The ranges absorb float drift from repeated steps.
        for (int i = 0; i < 7; i++) Press(KeyCode.LeftArrow);
        Assert.InRange(StCo.bgmVol, 0f, 0.01f);
        for (int i = 0; i < 12; i++) Press(KeyCode.RightArrow);
        Assert.InRange(StCo.bgmVol, 0.99f, 1.01f);

        // On row 2 the monitor index stays within 0 to 8. Eight Rights from 2 stop at 8 (1920
        // wide), and ten Lefts stop at 0 (896 wide).
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        for (int i = 0; i < 8; i++) Press(KeyCode.RightArrow);
        Assert.Equal((8, 1920), (StCo.monitor, Screen.width));
        for (int i = 0; i < 10; i++) Press(KeyCode.LeftArrow);
        Assert.Equal((0, 896), (StCo.monitor, Screen.width));

        // On the WebGL platform the resolution row no longer moves, and its value line ends with
        // the browser notice instead of a size.
        Application.platform = RuntimePlatform.WebGLPlayer;
        Press(KeyCode.RightArrow);
        Assert.Equal(0, StCo.monitor);
        Press(KeyCode.UpArrow);
        Press(KeyCode.UpArrow);
        Press(KeyCode.LeftArrow);
        Assert.EndsWith("ブラウザ版は固定\n", Label("Values"));
    }

    [Fact]
    public void CursorWrapsAndTheFourthRowLeavesForTheTitleOrTheGallery()
    {
        // Up from the first row wraps to the fourth. Inside a stage that row returns to the Title,
        // and choosing it resets gameScore from 500 to 0.
        Game("Stage1");
        StCo.gameScore = 500;
        Press(KeyCode.Escape);
        Press(KeyCode.UpArrow);
        Assert.Equal("\n\n\n▶", Label("Cursor"));
        Assert.EndsWith("タイトルへ戻る", Label("Rows"));
        Press(KeyCode.Space);
        Assert.Equal(("Title", 0), (Scene, StCo.gameScore));

        // Reopened on the Title, the cursor starts again at the first row, and there the fourth
        // row leads to the Garally scene.
        Host.Frames(30);
        Press(KeyCode.Escape);
        Press(KeyCode.DownArrow);
        Assert.Equal("\n▶\n\n", Label("Cursor"));
        Press(KeyCode.UpArrow);
        Press(KeyCode.UpArrow);
        Assert.EndsWith("ギャラリー", Label("Rows"));
        Press(KeyCode.Space);
        Assert.Equal("Garally", Scene);
    }

    [Fact]
    public void SelectScreenChangesCharacterAndDifficultyAndStartsTheChosenStage()
    {
        Game("CharSelect");
        // Holding Left changes nothing for 40 steps. On the 41st the character wraps from 0 to 2,
        // selectRight turns false, and the button sound, name and catch copy follow.
        Host.Hold(KeyCode.LeftArrow);
        Host.Steps(40);
        Assert.Equal(0, StCo.selectChar);
        Host.Steps(1);
        Host.Hold();
        Assert.Equal((2, false), (StCo.selectChar, StCo.selectRight));
        Assert.Equal("SE/button", SE[^1]);
        Assert.Equal(StCo.charName[2], Label("CharName"));
        Assert.Equal(StCo.catchCopy[2], Label("CatchCopy"));

        // The new portrait reaches x 0 after 19 more steps, and the old one is destroyed on the
        // step after that.
        Host.Steps(19);
        Assert.Equal(0, Find("Portrait2(Clone)").transform.position.x);
        Assert.NotNull(Find("Portrait0(Clone)"));
        Host.Steps(1);
        Assert.Null(Find("Portrait0(Clone)"));

        // Down from difficulty 0 wraps to 2, shown as HARD. Holding the 4 key picks map 4 and
        // reaches StageLoad within 21 steps.
        HoldSteps(KeyCode.DownArrow, 1);
        Assert.Equal("HARD", Label("Difficulty"));
        HoldSteps(KeyCode.Alpha4, 21);
        Assert.Equal((4, "StageLoad"), (StCo.selectMap, Scene));
    }

    [Fact]
    public void SwitchingAgainBeforeTheSlideEndsLeavesNoStrayPicture()
    {
        Game("CharSelect");
        // Pictures stop 10 left of the holder, so a slide to the left outlasts the key repeat.
        Find("Portrait").GetComponent<SelectCharDrow>().xPosi = -10;
        // Held for 62 steps, Left switches twice, 0 to 2 and then 2 to 1, during the first slide;
        // 30 steps later neither earlier portrait remains.
        HoldSteps(KeyCode.LeftArrow, 62);
        Host.Steps(30);
        Assert.Equal(1, StCo.selectChar);
        Assert.Null(Find("Portrait0(Clone)"));
        Assert.Null(Find("Portrait2(Clone)"));
    }

    [Fact]
    public void SelectionsWrapBothWaysAndSpaceStartsStageOne()
    {
        // From character 2 and difficulty 2, one switch each way wraps both to 0; Space then
        // starts map 1 with the enter sound.
        StCo.selectChar = 2;
        StCo.difficulty = 2;
        Game("CharSelect");
        HoldSteps(KeyCode.RightArrow, 41);
        HoldSteps(KeyCode.UpArrow, 21);
        Assert.Equal((0, 0), (StCo.selectChar, StCo.difficulty));
        HoldSteps(KeyCode.Space, 21);
        Assert.Equal((1, "StageLoad", "SE/enter"), (StCo.selectMap, Scene, SE[^1]));
    }

    [Fact]
    public void LoadingScreenShowsTheRunKeepsTheHighScoreAndGoesToTheStage()
    {
        // Score 700 beats the high score of 500, so 700 is shown and saved as the high score, and
        // the music playing before the load stops by the first frame.
        StCo.selectMap = 2;
        StCo.gameScore = 700;
        StCo.highScore = 500;
        BGMManager.Instance.Play("BGM/puzzle");
        Game("StageLoad");
        Host.Frames(1);
        Assert.Null(BGM);
        // With the death count as StCo.reset leaves it, the attempt label reads 1 and no skip logo
        // is shown.
        Assert.Null(Find("SkipLogo"));
        Assert.Equal(("1 回目の挑戦", "Stage 2", "SCORE:700", "HIGHSCORE:700"),
            (Label("Attempt"), Label("Stage"), Label("Score"), Label("HighScore")));
        Assert.Equal(700, PlayerPrefs.GetInt("HIGH_SCORE"));

        // Without the logo, even a held Space leaves the scene for 119 steps; two steps later it
        // is Stage2 with its own track.
        Host.Hold(KeyCode.Space);
        Host.Steps(119);
        Assert.Equal("StageLoad", Scene);
        Host.Steps(2);
        Assert.Equal(("Stage2", "BGM/tanosiiKaerimiti"), (Scene, BGM));

        Host.Hold();
        // With deathCount 2 the skip logo appears, and a single held step of Space goes straight
        // to Stage2.
        StCo.deathCount = 2;
        Host.Open("StageLoad");
        Host.Frames(1);
        Assert.NotNull(Find("SkipLogo"));
        HoldSteps(KeyCode.Space, 1);
        Assert.Equal("Stage2", Scene);
    }

    [Fact]
    public void EndingShowsTheCharacterSavesItsClearFlagAndGoesToTheStaffRoll()
    {
        // The Title runs a frame, then character 1 is chosen and the Ending opened. It shows the
        // ending 1 sprite at scale 1.2, the logo at y -28 and the acoustic44 track.
        Game("Title");
        Host.Frames(1);
        StCo.selectChar = 1;
        Host.Open("Ending");
        Host.Steps(1);
        var ending = Find("Ending");
        Assert.Equal(("ending 1", 1.2f), (ending.GetComponent<SpriteRenderer>().sprite.name, ending.transform.localScale.x));
        Assert.Equal(-28, Find("Logo").transform.position.y);
        Assert.Equal("BGM/acoustic44", BGM);

        // At 49 held steps of Space the Ending remains; at 50 it plays the enter sound and loads
        // EndRoll.
        Host.Hold(KeyCode.Space);
        Host.Steps(49);
        Assert.Equal("Ending", Scene);
        Host.Steps(1);
        Host.Hold();
        Assert.Equal(("EndRoll", "SE/enter"), (Scene, SE[^1]));

        // A fresh launch reads clearFlg[1] back as true, so the Ending wrote it to PlayerPrefs.
        Launch();
        Game("Title");
        Host.Frames(1);
        Assert.True(StCo.clearFlg[1]);
    }

    [Fact]
    public void StaffRollPlaysScrollsFasterWithSpaceAndReturnsToTitleWithTheRunReset()
    {
        StCo.selectMap = 7;
        StCo.gameScore = 3000;
        BGMManager.Instance.Play("BGM/acoustic44");
        Game("EndRoll");
        var roll = Find("StaffRoll").transform;
        // The previous track goes silent at once and haruyo starts on the 50th step.
        Host.Steps(49);
        Assert.Null(BGM);
        Host.Steps(1);
        Assert.Equal("BGM/haruyo", BGM);
        // Holding Space moves the roll up 3.0 in 10 steps, from y 1.1 to 4.1.
        Host.Steps(60);
        Assert.Equal(1.1f, roll.position.y, 3);
        HoldSteps(KeyCode.Space, 10);
        Assert.Equal(4.1f, roll.position.y, 3);

        // After 1810 more steps the music stops while the roll stays; 50 steps later the Title
        // loads with selectMap and gameScore reset to 0.
        Host.Steps(1810);
        Assert.Null(BGM);
        Assert.Equal("EndRoll", Scene);
        Host.Steps(50);
        Assert.Equal(("Title", 0, 0), (Scene, StCo.selectMap, StCo.gameScore));
    }

    [Fact]
    public void GalleryBrowsesZoomsAndScrollsAndLeavesWithEscape()
    {
        // Only clearFlg[1] is set. Left held 26 steps from the first picture lands on a locked one
        // labelled 7, for which Space opens nothing.
        StCo.clearFlg[1] = true;
        Game("Garally");
        var picture = Find("Gallery");
        HoldSteps(KeyCode.LeftArrow, 26);
        Host.Frames(1);
        Assert.Equal(("locked", "7"), (picture.GetComponent<SpriteRenderer>().sprite.name, Label("PicName")));
        HoldSteps(KeyCode.Space, 26);
        Assert.Null(Find("Back(Clone)"));

        // One more Left shows picture 5, which is unlocked. Space opens it with a Back object at
        // scale 1, and Space again closes it.
        HoldSteps(KeyCode.LeftArrow, 26);
        Assert.Equal("picture 5", picture.GetComponent<SpriteRenderer>().sprite.name);
        HoldSteps(KeyCode.Space, 26);
        Assert.NotNull(Find("Back(Clone)"));
        Assert.Equal(1, picture.transform.localScale.x);
        HoldSteps(KeyCode.Space, 26);
        Host.Frames(1);
        Assert.Null(Find("Back(Clone)"));

        // With selectPic set to 1 directly, Space zooms to scale 2.5 at y -20, and holding Down
        // moves the picture up until it stops at y 25.
        StCo.selectPic = 1;
        Host.Steps(26);
        HoldSteps(KeyCode.Space, 1);
        Assert.Equal((2.5f, -20f), (picture.transform.localScale.x, picture.transform.position.y));
        HoldSteps(KeyCode.DownArrow, 100);
        Assert.Equal(25, picture.transform.position.y);

        // Close the zoom first; then Escape held 26 steps returns to the Title.
        HoldSteps(KeyCode.Space, 1);
        HoldSteps(KeyCode.Escape, 26);
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void LockedPictureStaysLockedWhenTheGalleryOpensOnIt()
    {
        // Opened directly on selectPic 6 with no clear flags, the gallery shows the locked sprite,
        // and Space does not open it.
        StCo.selectPic = 6;
        Game("Garally");
        Host.Steps(1);
        Assert.Equal("locked", Find("Gallery").GetComponent<SpriteRenderer>().sprite.name);
        HoldSteps(KeyCode.Space, 30);
        Assert.Null(Find("Back(Clone)"));
    }
}
