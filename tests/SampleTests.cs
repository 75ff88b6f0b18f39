/*
 * Checks sample and asset scripts on objects built in each test with Make rather than in a
 * laid-out scene. The checks cover the mouse-wheel time scale, a walker held on a sphere,
 * Cinemachine camera activation and a timeline trigger, the audio assistants, and the defaults of
 * two ScriptableObject assets. The audio checks read the same BGM and SE managers as the Play
 * helpers.
 */
using Cinemachine;
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityEngine.Playables;
using UnityStandIn;
using Xunit;

/// <summary>
/// The time-scale wheel, walking on a sphere, the camera and timeline samples, the
/// audio assistants and the data assets.
/// </summary>
public class SampleTests : Play
{
    [Fact]
    public void WheelStepsTheTimeScaleWithinItsRangeAndQuittingRestoresIt()
    {
        // Each frame of wheel -1 lowers the time scale by 0.1, so three frames give 0.7. The fixed
        // step scales with it: 0.02 × 0.7 = 0.014.
        var label = Make("Label");
        var text = label.AddComponent<TMPro.TextMeshProUGUI>();
        label.AddComponent<AdjustTimeScale>();
        Host.SetAxis("Mouse ScrollWheel", -1);
        Host.Frames(3);
        Assert.Equal(0.7f, Time.timeScale, 4);
        Assert.Equal(0.014f, Time.fixedDeltaTime, 4);
        Assert.Equal("Time Scale : 0.7", text.text);
        // Twenty more frames hold it near its lower end, and twenty upward frames near 1. Quitting
        // puts back 1 and 0.02 even after a last downward frame.
        Host.Frames(20);
        Assert.InRange(Time.timeScale, 0.09f, 0.21f);
        Host.SetAxis("Mouse ScrollWheel", 1);
        Host.Frames(20);
        Assert.InRange(Time.timeScale, 0.99f, 1.01f);
        Host.SetAxis("Mouse ScrollWheel", -1);
        Host.Frames(1);
        Host.Quit();
        Assert.Equal((1f, 0.02f), (Time.timeScale, Time.fixedDeltaTime));
    }

    [Fact]
    public void WalkerMovesRelativeToTheCameraTurnsTowardTheMoveAndStaysUprightOnTheSphere()
    {
        // Yawed 90° about Y, the camera's right axis points along -Z, so Horizontal +1 carries the
        // walker toward negative z with x near 0.
        var camera = Make("Camera", 0, 0, "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.rotation = Quaternion.Euler(0, 90, 0);
        var planet = Make("Planet", 0, 0).AddComponent<SphereCollider>();
        planet.radius = 5;
        var walker = Make("Walker", 0, 8).AddComponent<PlayerMoveOnSphere>();
        walker.Sphere = planet;
        // On the first frame the walker at y 8 is pulled to 5.5, the radius 5 plus 0.5. It keeps
        // that distance while moving, with its up along the surface normal.
        Host.Frames(1);
        Assert.Equal(5.5f, walker.transform.position.y, 4);

        Host.SetAxis("Horizontal", 1);
        Host.Frames(30);
        var position = walker.transform.position;
        Assert.Equal(5.5f, position.magnitude, 3);
        Assert.True(position.z < -1 && Mathf.Abs(position.x) < 0.01f);
        var up = walker.transform.up;
        Assert.Equal(1, Vector3.Dot(up, position.normalized), 3);
        Assert.True(Vector3.Dot(walker.transform.forward, new Vector3(0, 0, -1)) > 0.5f);
    }

    [Fact]
    public void CameraGoesToTheTopOfItsPriorityAndThePlayerRestartsOrSkipsTheTimeline()
    {
        var first = Make("First").AddComponent<CinemachineVirtualCamera>();
        var second = Make("Second").AddComponent<CinemachineVirtualCamera>();
        // Of the two equal cameras, the later one starts live; ActivateCamOnPlay makes the first
        // live after a frame.
        Assert.True(second.IsLive);
        Make("Activate").AddComponent<Cinemachine.Examples.ActivateCamOnPlay>().vcam = first;
        Host.Frames(1);
        Assert.True(first.IsLive);
        Assert.False(second.IsLive);

        var stage = Make("Stage");
        var director = stage.AddComponent<PlayableDirector>();
        stage.AddComponent<Cinemachine.Examples.GenericTrigger>();
        var player = Make("Player3D", 0, 0, "Player").AddComponent<SphereCollider>();
        var other = Make("Other").AddComponent<SphereCollider>();
        Host.Frames(1);
        director.time = 12;
        // An untagged collider is ignored. The Player-tagged one restarts the paused director from
        // 0, and its exit sets the time to 27.
        stage.SendMessage("OnTriggerEnter", other);
        Assert.Equal((PlayState.Paused, 12.0), (director.state, director.time));
        stage.SendMessage("OnTriggerEnter", player);
        Assert.Equal((PlayState.Playing, 0.0), (director.state, director.time));
        stage.SendMessage("OnTriggerExit", player);
        Assert.Equal(27.0, director.time);
    }

    [Fact]
    public void AssistantsAutoplayThroughThePackagesManagersAndTheButtonTogglesTheSample()
    {
        // With autoplay on, the BGM assistant starts its clip within a frame; the SE assistant
        // plays only when Play is called.
        var music = Make("Music").AddComponent<BGMAssistant>();
        music.AudioClip = new AudioClip { name = "BGM/haruyo" };
        music.IsAutoPlay = true;
        var sound = Make("Sound").AddComponent<SEAssistant>();
        sound.AudioClip = new AudioClip { name = "SE/enter" };
        Host.Frames(1);
        Assert.Equal("BGM/haruyo", BGM);
        Assert.Empty(SE);
        sound.Play();
        Assert.Equal("SE/enter", SE[^1]);

        Host.Open("AssistantSample1");
        // LoadScene flips between the two sample scenes, each change taking effect after one
        // frame.
        Make("Button").AddComponent<AssistantSampleButton>().LoadScene();
        Host.Frames(1);
        Assert.Equal("AssistantSample2", Scene);
        Make("Button").AddComponent<AssistantSampleButton>().LoadScene();
        Host.Frames(1);
        Assert.Equal("AssistantSample1", Scene);
    }

    [Fact]
    public void DataAssetsStartWithTheirDefaults()
    {
        var ramp = ScriptableObject.CreateInstance<RampAsset>();
        Assert.NotNull(ramp.gradient);
        Assert.Equal((16, true, false), (ramp.size, ramp.overwriteExisting, ramp.up));
        var readme = ScriptableObject.CreateInstance<Readme>();
        Assert.Empty(readme.sections);
        Assert.False(readme.loadedLayout);
    }
}
