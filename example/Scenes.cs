// Plays the part of the built game's scenes, which are not here: when SceneManager.sceneLoaded says
// so, it lays the scene with the scripts of src/ that belong there and the prefabs they instantiate
// (blank sprites for art), and, as the physics engine would, holds the player on the floor.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;

public static class Scenes
{
    public static void Install()
    {
        SceneManager.sceneLoaded += (scene, mode) => Lay(scene.name);
        // Host.Reset sets PhysicsStepped to null, so after a Reset this handler is gone until
        // Install runs again; it fires after every FixedUpdate step's physics, where the engine
        // would report contacts.
        Host.PhysicsStepped += HoldPlayerOnFloor;
    }

    /// <summary>
    /// Host has destroyed every live object before SceneManager reports the load, so each scene is
    /// built from nothing. A name that no branch matches gets only the StCo object.
    /// </summary>
    static void Lay(string scene)
    {
        new GameObject("StCo").AddComponent<StCo>();
        if (scene == "Title")
        {
            var title = new GameObject("Title").AddComponent<TitleSceneController>();
            // Host.Prefab keeps Story out of the live list, so it runs no Start or Update. Only
            // copies made by Instantiate run, and they take the Story script and sprite added
            // here, with their serialized fields.
            title.story = Host.Prefab("Story");
            title.story.AddComponent<Story>();
            title.story.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "story" };
            // Label returns the TextFlash itself, so visivleFrame is set on the component that
            // shares its object with the PUSH SPACE Text.
            Label<TextFlash>("PressSpace", "PUSH SPACE").visivleFrame = 30;
            Pause();
        }
        else if (scene == "CharSelect")
        {
            // Characters builds a new set of templates on each call, so CharSelect and every stage
            // each get their own.
            new GameObject("CharSelect").AddComponent<CharSelect>().animeController = Characters();
            var pictures = new GameObject("Portrait").AddComponent<SelectCharDrow>();
            // Indices 0 to 2 match the three characters that Characters makes.
            for (int i = 0; i < 3; i++) pictures.pictures.Add(Portrait(i));
            Label<CharNamePrint>("CharName");
            Label<CatchCopyPrint>("CatchCopy");
            Label<DifficultyPrint>("Difficulty");
        }
        else if (scene == "StageLoad")
        {
            new GameObject("Load").AddComponent<LoadSceneController>();
            Label<LoadSkipLogo>("SkipLogo", "SPACE: SKIP");
            Label<DeathPrint>("Attempt");
            Label<StagePrint>("Stage");
            Label<ScorePrint>("Score");
            Label<HighScorePrint>("HighScore");
        }
        else if (scene.StartsWith("Stage"))
        {
            // This branch sees only names starting with Stage other than StageLoad, which the
            // branch above takes first; Stage1, for instance, gets the stage and a pause layer.
            Stage();
            Pause();
        }
        else if (scene == "Ending")
        {
            var ending = new GameObject("Ending");
            ending.AddComponent<SpriteRenderer>();
            var controller = ending.AddComponent<EndingSceneController>();
            controller.pictures = Blanks("ending", 3);
            // Three sizes, one for each of the three pictures from Blanks.
            controller.size = new List<float> { 1, 1.2f, 1 };
            new GameObject("Logo").AddComponent<EndingLogo>();
        }
        else if (scene == "EndRoll")
        {
            new GameObject("StaffRoll").AddComponent<EndRollController>();
        }
        else if (scene == "Garally")
        {
            var gallery = new GameObject("Gallery");
            gallery.AddComponent<SpriteRenderer>();
            var pictures = gallery.AddComponent<SelectPicDrow>();
            pictures.pictures = Blanks("picture", 7);
            pictures.pictures.Add(new Sprite { name = "locked" });
            // Blanks gives seven pictures and locked makes the eighth, so pictureSize has eight
            // entries while names has seven.
            pictures.pictureSize = new List<float> { 1, 1, 1, 1, 1, 1, 1, 1 };
            pictures.back = Host.Prefab("Back");
            Label<PicNamePrint>("PicName").names = new List<string> { "1", "2", "3", "4", "5", "6", "7" };
        }
    }

    /// <summary>
    /// The player with its sensors and animation, a floor, a goal and an abyss.
    /// </summary>
    static void Stage()
    {
        var player = new GameObject("Player") { tag = "Player" };
        // At the default step length, Host's Physics adds -9.81 × 4 × 0.02, about -0.78, to the
        // vertical velocity each fixed step.
        player.AddComponent<Rigidbody2D>().gravityScale = 4;
        player.AddComponent<BoxCollider2D>();
        var script = player.AddComponent<Player>();
        script.moveSpeed = 6;
        script.jumpSpeed = 10;
        script.jumpFlameLimit = 20;
        // The ground sensor sits half a unit below the player's centre and the head sensor half a
        // unit above; only the head answers the Hatena and Mino tags.
        script.ground = Sensor("Ground", player, -0.5f, "Block");
        script.head = Sensor("Head", player, 0.5f, "Block", "Hatena", "Mino");
        script.animeController = Characters();
        // No collision holds the player up: HoldPlayerOnFloor clamps the player at y 0 and reports
        // this floor as the contact. With no Rigidbody2D, the floor is never moved by Physics.
        new GameObject("Floor") { tag = "Block" }.AddComponent<BoxCollider2D>().transform.position = new Vector3(0, -1, 0);
        var goal = new GameObject("Goal") { tag = "Goal" };
        // Nothing checks the distance to the goal or the abyss; contact with them comes only from
        // Touch.
        goal.transform.position = new Vector3(40, 0, 0);
        goal.AddComponent<BoxCollider2D>().isTrigger = true;
        goal.AddComponent<SpriteRenderer>();
        goal.AddComponent<GoalSprite>().pictures = Blanks("goal", 7);
        new GameObject("Abyss") { tag = "Abyss" }.AddComponent<BoxCollider2D>().isTrigger = true;
    }

    static TouchCheck Sensor(string name, GameObject player, float y, params string[] tags)
    {
        var sensor = new GameObject(name);
        // The parent is set first, so the localPosition that follows is taken relative to the
        // player.
        sensor.transform.parent = player.transform;
        sensor.transform.localPosition = new Vector3(0, y, 0);
        var check = sensor.AddComponent<TouchCheck>();
        check.targetTag.AddRange(tags);
        return check;
    }

    /// <summary>
    /// The animation prefab that holds the three characters, each with its death and clear movies.
    /// </summary>
    static GameObject Characters()
    {
        // The character prefabs are not children of Anime, so when Anime is instantiated, Remap
        // leaves charSets pointing at these templates rather than at copies.
        var anime = Host.Prefab("Anime");
        var controller = anime.AddComponent<AnimeController>();
        for (int i = 0; i < 3; i++)
        {
            var character = Host.Prefab("Character" + i);
            character.AddComponent<SpriteRenderer>();
            character.AddComponent<Animator>();
            var animation = character.AddComponent<PlayerAnime>();
            animation.playerDeath = Host.Prefab("Death");
            animation.playerDeath.AddComponent<Rigidbody2D>();
            // Death and clear each get their own portrait template for the same character index.
            animation.playerDeath.AddComponent<PlayerDeath>().charPics = Portrait(i);
            animation.playerClear = Host.Prefab("Clear");
            animation.playerClear.AddComponent<PlayerClear>().charPics = Portrait(i);
            controller.charSets.Add(character);
        }
        return anime;
    }

    static GameObject Portrait(int character)
    {
        var portrait = Host.Prefab("Portrait" + character);
        portrait.AddComponent<SpriteRenderer>();
        var drow = portrait.AddComponent<CharDrow>();
        // For character 1, the sprite names come out as character1 pose 0 to character1 pose 2.
        drow.pictures = Blanks("character" + character + " pose", 3);
        drow.pictureSize = 1;
        return portrait;
    }

    /// <summary>
    /// The pause layer: the cursor, the row labels and the values.
    /// </summary>
    static void Pause()
    {
        // Prefab with a parent hangs each child under the layer; none of them is live, so the
        // whole layer runs only as a copy.
        var layer = Host.Prefab("PauseLayer");
        var cursor = Host.Prefab("Cursor", layer);
        cursor.AddComponent<Text>();
        cursor.AddComponent<PauseSelect>();
        var rows = Host.Prefab("Rows", layer);
        rows.AddComponent<Text>();
        rows.AddComponent<OptionPrint>();
        var values = Host.Prefab("Values", layer);
        values.AddComponent<Text>();
        values.AddComponent<VolumePrint>();
        // PauseController is the one live object here, and it holds the layer template.
        new GameObject("Pause").AddComponent<PauseController>().pauseLayer = layer;
    }

    /// <summary>
    /// The Text is added before T, so both sit on one object, and the caller gets T to set its
    /// fields.
    /// </summary>
    static T Label<T>(string name, string text = "") where T : Component
    {
        var label = new GameObject(name);
        label.AddComponent<Text>().text = text;
        return label.AddComponent<T>();
    }

    /// <summary>
    /// Names are numbered from 0: Blanks("goal", 7) gives goal 0 to goal 6, and a count of 0 gives
    /// an empty list.
    /// </summary>
    static List<Sprite> Blanks(string name, int count)
    {
        var sprites = new List<Sprite>();
        for (int i = 0; i < count; i++) sprites.Add(new Sprite { name = name + " " + i });
        return sprites;
    }

    /// <summary>
    /// Records whether the last physics step found the player at or below y 0. It picks Enter or
    /// Stay for the ground sensor, and lets Exit be sent once when the player leaves.
    /// </summary>
    static bool onFloor;

    static void HoldPlayerOnFloor()
    {
        var player = GameObject.Find("Player");
        var floor = GameObject.Find("Floor");
        // Outside a stage there is no Player or Floor, and the method does nothing.
        if (!player || !floor) return;
        var ground = player.GetComponent<Player>().ground;
        var body = player.GetComponent<Rigidbody2D>();
        var position = player.transform.position;
        if (position.y <= 0)
        {
            // For a player standing at y 0 with no velocity, one step leaves velocity -0.78 and y
            // about -0.016; this puts y back to 0 and zeroes the fall, so the ground sensor gets
            // Stay each step. A jump's upward velocity is kept, since only a downward one is
            // zeroed.
            player.transform.position = new Vector3(position.x, 0, position.z);
            if (body.velocity.y < 0) body.velocity.y = 0;
            ground.SendMessage(onFloor ? "OnTriggerStay2D" : "OnTriggerEnter2D", floor.GetComponent<Collider2D>());
            // The contact point is given at the player's x, half a unit down, level with the
            // ground sensor.
            player.SendMessage("OnCollisionStay2D", new Collision2D(floor, new Vector2(position.x, -0.5f)));
            onFloor = true;
        }
        else if (onFloor)
        {
            ground.SendMessage("OnTriggerExit2D", floor.GetComponent<Collider2D>());
            onFloor = false;
        }
    }

    /// <summary>
    /// Reports the player's contact with the named object, as a trigger.
    /// </summary>
    public static void Touch(string name)
    {
        // Only Stay is sent, never Enter or Exit. If the player or the named object is not in the
        // scene, as with touch Goal on the title, nothing happens.
        var player = GameObject.Find("Player");
        var other = GameObject.Find(name);
        if (player && other) player.SendMessage("OnTriggerStay2D", other.GetComponent<Collider2D>());
    }
}
