using System;
using System.Collections.Generic;
using System.IO;
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

// StCo and the engine are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine, StCo and audio, with PlayerPrefs in a file of its own.
/// </summary>
public abstract class Play : IDisposable
{
    protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests.prefs");

    protected Play()
    {
        File.Delete(PrefsFile);
        Launch();
        BGMManager.Instance.Stop();
        BGMManager.Instance.ChangeBaseVolume(1);
        SEManager.Instance.Played.Clear();
        SEManager.Instance.ChangeBaseVolume(1);
    }

    public void Dispose()
    {
        File.Delete(PrefsFile);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// A new launch of the game: a fresh engine and StCo, PlayerPrefs read from the file.
    /// </summary>
    protected static void Launch()
    {
        Host.Reset(PrefsFile);
        StCo.reset();
        StCo.highScore = StCo.difficulty = StCo.selectPic = 0;
        StCo.selectRight = true;
        StCo.bgmVol = StCo.seVol = 0.5f;
        StCo.monitor = 2;
        StCo.clearFlg = new bool[3];
    }

    /// <summary>
    /// Opens a scene of the game, laid by the example as the built game lays it.
    /// </summary>
    protected static void Game(string scene)
    {
        Scenes.Install();
        Host.Open(scene);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static List<string> SE => SEManager.Instance.Played;
    protected static string BGM => BGMManager.Instance.Current;
    protected static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static GameObject PlayerObject => Find("Player");
    protected static Player PlayerScript => PlayerObject.GetComponent<Player>();
    protected static Rigidbody2D PlayerBody => PlayerObject.GetComponent<Rigidbody2D>();

    /// <summary>
    /// Lifts the stage's player into the air, falling, for a stomp or a hit; returns where its
    /// feet are.
    /// </summary>
    protected static float Airborne(float y = 2)
    {
        PlayerObject.transform.position = new Vector3(PlayerObject.transform.position.x, y, 0);
        Host.Steps(2);
        return PlayerObject.transform.position.y - 0.5f;
    }

    /// <summary>
    /// Holds the key until a sound answers it (the menus' repeat gap is at most 16 frames), then
    /// lets go for a frame.
    /// </summary>
    protected static void Press(KeyCode key)
    {
        Host.Hold(key);
        for (int heard = SE.Count, i = 0; i < 16 && SE.Count == heard; i++) Host.Frame();
        Host.Hold();
        Host.Frame();
    }

    protected static void HoldSteps(KeyCode key, int steps)
    {
        Host.Hold(key);
        Host.Steps(steps);
        Host.Hold();
    }

    /// <summary>
    /// Unity's null: a destroyed object compares equal to null.
    /// </summary>
    protected static void AssertGone(UnityEngine.Object part) => Assert.True(part == null, "still live");

    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider2D>();
        if (parent) go.transform.parent = parent.transform;
        return go;
    }

    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<SpriteRenderer>();
        return prefab;
    }

    protected static TouchCheck Sensor(GameObject owner, string name = "Sensor")
    {
        return Make(name, parent: owner).AddComponent<TouchCheck>();
    }

    /// <summary>
    /// An enemy as the stages hold it: tagged EnemyBody, with a body, an Animator, EnemyInfo and its
    /// script; its death object is a prefab.
    /// </summary>
    protected static T Enemy<T>(float x = 0, float y = 0) where T : Component
    {
        var enemy = Make(typeof(T).Name, x, y, "EnemyBody");
        enemy.AddComponent<Rigidbody2D>().gravityScale = 0;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>();
        var info = enemy.AddComponent<EnemyInfo>();
        info.deathObj = Prefab("Dead");
        info.deathObj.AddComponent<EnemyDeath>();
        info.boundPower = 12;
        return enemy.AddComponent<T>();
    }

    protected static List<Sprite> Sprites(int count)
    {
        var sprites = new List<Sprite>();
        for (int i = 0; i < count; i++) sprites.Add(new Sprite { name = "sprite " + i });
        return sprites;
    }

    /// <summary>
    /// Reports a trigger contact of other to target, as the physics engine would.
    /// </summary>
    protected static void Touch(Component target, GameObject other, string message = "OnTriggerStay2D")
    {
        target.SendMessage(message, other.GetComponent<Collider2D>());
    }

    protected static void Bump(GameObject target, GameObject other, params Vector2[] points)
    {
        target.SendMessage("OnCollisionEnter2D", new Collision2D(other, points));
    }
}
