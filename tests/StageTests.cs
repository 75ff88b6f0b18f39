/*
 * Runs stages opened through Game as the game lays them and adds enemies, sensors, blocks and
 * checkpoints with the Play helpers. The player is driven with held keys, while trigger and
 * collision messages are fired by hand through Touch, Bump and Scenes.Touch. Results are read from
 * the player's position and Rigidbody2D, spawned clones, the sound list, StCo's score, map and
 * death count, and the loaded scene. Points depend on difficulty: 200 per coin on difficulty 1,
 * 150 per stomp on difficulty 2, 100 for a hidden block on difficulty 0.
 */
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// In a stage laid as the game lays it: the player, dying, clearing, stomping, coins and
/// blocks, and the checkpoint.
/// </summary>
public class StageTests : Play
{
    [Fact]
    public void PlayerSpawnsMovesTurnsJumpsAndAnimatesTheChosenCharacter()
    {
        StCo.selectChar = 2;
        StCo.startX = 3;
        Game("Stage1");
        Host.Steps(2);
        var animator = Find("Character2(Clone)").GetComponent<Animator>();
        Assert.Equal(3, PlayerObject.transform.position.x);
        Assert.Equal(0, animator.GetInteger("status"));

        // Holding Right for 10 steps moves the player from 3 to 4.2, flips localScale.x to -1 and
        // sets status 1. After release the body still has 4 along x for a step, and one step of
        // Left flips the scale back.
        Host.Hold(KeyCode.RightArrow);
        Host.Steps(10);
        Assert.Equal(4.2f, PlayerObject.transform.position.x, 3);
        Assert.Equal((-1f, 1), (PlayerObject.transform.localScale.x, animator.GetInteger("status")));
        Host.Hold();
        Host.Steps(1);
        Assert.Equal(4, PlayerBody.velocity.x, 3);
        HoldSteps(KeyCode.LeftArrow, 1);
        Assert.Equal(1, PlayerObject.transform.localScale.x);

        // Two held steps of Space play the jump sound, set status 2 and lift the player above 0.
        HoldSteps(KeyCode.Space, 2);
        Assert.Equal(("SE/jump", 2), (SE[^1], animator.GetInteger("status")));
        Assert.True(PlayerObject.transform.position.y > 0);
    }

    [Fact]
    public void JumpRisesForItsWindowAndACeilingEndsTheRise()
    {
        Game("Stage1");
        Host.Steps(3);
        Host.Hold(KeyCode.Space);
        // Within the held window the vertical speed is the jump speed 10 less one step of gravity
        // at scale 4: 10 − 9.81 × 4 × 0.02 ≈ 9.215. One step later the window is over and the
        // speed falls below that.
        Host.Steps(20);
        float rising = PlayerBody.velocity.y;
        Assert.Equal(10 - 9.81f * 4 * 0.02f, rising, 3);
        Host.Steps(1);
        Assert.True(PlayerBody.velocity.y < rising);

        Host.Hold();
        // After landing, a new jump shows the same speed 5 steps in. Touching the head sensor to
        // the floor makes the speed drop on the next step, before the window ends.
        Host.Steps(100);
        Host.Hold(KeyCode.Space);
        Host.Steps(5);
        Assert.Equal(rising, PlayerBody.velocity.y, 3);
        Touch(PlayerScript.head, Find("Floor"), "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.True(PlayerBody.velocity.y < rising);
    }

    [Fact]
    public void DyingStopsTheMusicCutsTheScorePlaysTheMovieAndRetries()
    {
        StCo.gameScore = 300;
        BGMManager.Instance.Play("BGM/tanosiiKaerimiti");
        Game("Stage1");
        Host.Steps(2);
        // Touching the abyss removes the player, stops the music, plays the death sound, cuts 300
        // to 200 and raises the death count to 2. Pose 2 of character 0 then shows, and StageLoad
        // follows within 133 more steps.
        Scenes.Touch("Abyss");
        Host.Steps(1);
        Assert.Null(PlayerObject);
        Assert.Equal((null, "SE/death", 200, 2), (BGM, SE[^1], StCo.gameScore, StCo.deathCount));
        Host.Steps(2);
        Assert.Equal("character0 pose 2", Find("Portrait0(Clone)").GetComponent<SpriteRenderer>().sprite.name);
        Host.Steps(130);
        Assert.Equal("StageLoad", Scene);
    }

    [Theory]
    [InlineData(2, 3, 2)]
    [InlineData(2, 1, 1)]
    [InlineData(1, 3, 3)]
    public void OnlyHardSendsTheRetryBackAMapAndNotBeforeMapTwo(int difficulty, int map, int retried)
    {
        // On difficulty 2, map 3 goes back to 2 but map 1 stays at 1; difficulty 1 keeps map 3.
        StCo.difficulty = difficulty;
        StCo.selectMap = map;
        StCo.DeathStage();
        Host.Frames(1);
        Assert.Equal((retried, "StageLoad"), (StCo.selectMap, Scene));
    }

    [Theory]
    [InlineData(6, "SE/decision21", "Ending")]
    [InlineData(1, "SE/Clear", "StageLoad")]
    public void ClearingScoresThreeCoinsPlaysTheMovieAndLoadsTheNextMapOrAfterTheLastTheEnding(int map, string sound, string next)
    {
        // At 200 per coin on difficulty 1, three coins make 600. Map 6 plays decision21 and leads
        // to the Ending; map 1 plays Clear and leads to StageLoad; both raise selectMap by one.
        StCo.selectMap = map;
        StCo.difficulty = 1;
        Game("Stage" + map);
        Host.Steps(2);
        Assert.Equal("goal " + map, Find("Goal").GetComponent<SpriteRenderer>().sprite.name);
        Scenes.Touch("Goal");
        Host.Steps(1);
        Assert.Null(Find("Goal"));
        Assert.Equal((sound, 600), (SE[^1], StCo.gameScore));
        Host.Steps(2);
        Assert.Equal("character0 pose 1", Find("Portrait0(Clone)").GetComponent<SpriteRenderer>().sprite.name);
        Host.Steps(150);
        Assert.Equal((next, map + 1), (Scene, StCo.selectMap));
    }

    [Fact]
    public void WalkerTurnsAtItsFrontSensorAndDiesToAStompWithPointsAndItsDeathObject()
    {
        StCo.difficulty = 2;
        Game("Stage1");
        Host.Steps(2);
        // With speed 2 the walker moves left at -2. A floor contact on its front sensor turns it
        // to +2 and flips its scale to -1.
        var walker = Enemy<Ebf>(5);
        walker.moveSpeed = 2;
        walker.front = Sensor(walker.gameObject);
        Host.Steps(1);
        Assert.Equal(-2, walker.GetComponent<Rigidbody2D>().velocity.x);
        Touch(walker.front, Find("Floor"), "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal((2f, -1f), (walker.GetComponent<Rigidbody2D>().velocity.x, walker.transform.localScale.x));

        // A contact at the player's feet while falling is a stomp. The player bounces at the
        // enemy's boundPower of 12, the enemy gives way to its death object, and the stamp sound
        // plays with 150 points.
        float feet = Airborne();
        Bump(PlayerObject, walker.gameObject, new Vector2(5, feet));
        Assert.Equal(12, PlayerBody.velocity.y);
        Host.Steps(1);
        Assert.Null(Find("Ebf"));
        Assert.NotNull(Find("Dead(Clone)"));
        Assert.NotNull(PlayerObject);
        Assert.Equal(("SE/stamp1", 150), (SE[^1], StCo.gameScore));
    }

    [Theory]
    [InlineData(0f, false, true)]
    [InlineData(0.6f, false, false)]
    [InlineData(0f, true, false)]
    public void OnlyAFallOnTheEnemysTopStompsItElseItKillsThePlayer(float contactAboveFeet, bool rising, bool stomped)
    {
        // A contact at the feet while falling stomps. A contact 0.6 above the feet, or at the feet
        // while still rising from a jump, removes the player and leaves the enemy.
        Game("Stage1");
        Host.Steps(3);
        var walker = Enemy<Htn>(2);
        walker.GetComponent<EnemyInfo>().bodyHeight = 0.2f;
        walker.ground = Sensor(walker.gameObject);
        if (rising) HoldSteps(KeyCode.Space, 3);
        float feet = rising ? PlayerObject.transform.position.y - 0.5f : Airborne();
        Bump(PlayerObject, walker.gameObject, new Vector2(2, feet + contactAboveFeet));
        Host.Steps(1);
        Assert.Equal(stomped, Find("Htn") == null);
        Assert.Equal(stomped, PlayerObject != null);
    }

    [Fact]
    public void WalkersTurnAtLedgesSlowInTheAirHopDieSilentlyAndFallIntoTheAbyss()
    {
        Game("Stage1");
        var floor = Find("Floor");
        var walker = Enemy<OryWalk>();
        walker.moveSpeed = 2;
        walker.ground = Sensor(walker.gameObject, "Ground");
        walker.fall = Sensor(walker.gameObject, "Fall");
        walker.front = Sensor(walker.gameObject, "Front");
        var body = walker.GetComponent<Rigidbody2D>();
        var faller = Enemy<OryWalkFall>(8);
        faller.moveSpeed = 2;
        faller.ground = Sensor(faller.gameObject, "Ground");
        faller.front = Sensor(faller.gameObject, "Front");
        // Before its ground sensor touches anything the walker moves at -1, half its speed; once
        // grounded, both walkers move at -2.
        Host.Steps(1);
        Assert.Equal(-1, body.velocity.x);
        Touch(walker.ground, floor, "OnTriggerEnter2D");
        Touch(walker.fall, floor, "OnTriggerEnter2D");
        Touch(faller.ground, floor, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal((-2f, -2f), (body.velocity.x, faller.GetComponent<Rigidbody2D>().velocity.x));
        // When its fall sensor loses the floor at a ledge, OryWalk turns to +2; OryWalkFall keeps
        // its direction and slows to -1 once its ground sensor loses the floor.
        Touch(walker.fall, floor, "OnTriggerExit2D");
        Touch(faller.ground, floor, "OnTriggerExit2D");
        Host.Steps(1);
        Assert.Equal((2f, -1f), (body.velocity.x, faller.GetComponent<Rigidbody2D>().velocity.x));

        var hopper = Enemy<Ory>(4);
        hopper.jumpSpeed = 8;
        // With an interval of 3, the grounded hopper has no vertical speed for three steps and
        // jumps at 8 on the fourth.
        hopper.jumpIntervalFlame = 3;
        hopper.ground = Sensor(hopper.gameObject, "Ground");
        hopper.front = Sensor(hopper.gameObject, "Front");
        Touch(hopper.ground, floor, "OnTriggerEnter2D");
        Host.Steps(3);
        Assert.Equal(0, hopper.GetComponent<Rigidbody2D>().velocity.y);
        Host.Steps(1);
        Assert.Equal(8, hopper.GetComponent<Rigidbody2D>().velocity.y);

        // A set deathFlg and an abyss contact each remove their enemy without points or the stamp
        // sound, yet a death object still appears.
        walker.GetComponent<EnemyInfo>().deathFlg = true;
        Touch(hopper, Find("Abyss"));
        Host.Steps(1);
        Assert.Null(Find("OryWalk"));
        Assert.Null(Find("Ory"));
        Assert.NotNull(Find("Dead(Clone)"));
        Assert.Equal(0, StCo.gameScore);
        Assert.DoesNotContain("SE/stamp1", SE);
    }

    [Fact]
    public void CoinsAndQuestionBlocksGivePointsAndTheBlockTurnsIntoAUsedBlockAndARisingCoin()
    {
        StCo.difficulty = 1;
        Game("Stage1");
        Host.Steps(2);
        // A coin touched by the player gives 200 on difficulty 1 and plays the pick sound.
        var coin = Make("Coin", 3).AddComponent<CoinGet>();
        Touch(coin, PlayerObject);
        Host.Frames(1);
        Assert.Null(Find("Coin"));
        Assert.Equal(("SE/coinPick", 200), (SE[^1], StCo.gameScore));

        var block = Make("Hatena", 0, 1.5f, "Hatena").AddComponent<HatenaBlock>();
        block.hatenaBlock = Prefab("Used");
        block.hatenaBlock.AddComponent<HatenaSprite>().pictures = Sprites(4);
        block.hatenaCoin = Prefab("Rising");
        block.hatenaCoin.GetComponent<Rigidbody2D>().gravityScale = 0;
        block.hatenaCoin.AddComponent<HatenaCoin>();
        // A bump alone leaves the block in place; it opens only after the head sensor's trigger
        // and a bump on a later step.
        Bump(PlayerObject, block.gameObject);
        Host.Frames(1);
        Assert.NotNull(Find("Hatena"));

        Touch(PlayerScript.head, block.gameObject, "OnTriggerEnter2D");
        Host.Steps(1);
        Bump(PlayerObject, block.gameObject);
        // Opening replaces the block with the used block, whose sprite comes from its list. It
        // plays the appear sound, adds 200 more to reach 400, and launches a coin upward at 4 that
        // is gone within 25 frames.
        Host.Frames(2);
        Assert.Null(Find("Hatena"));
        Assert.NotNull(Find("Used(Clone)").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(("SE/coinAppear", 400), (SE[^1], StCo.gameScore));
        Assert.Equal(4, Find("Rising(Clone)").GetComponent<Rigidbody2D>().velocity.y);
        Host.Frames(25);
        Assert.Null(Find("Rising(Clone)"));
    }

    [Theory]
    [InlineData(true, false, true)]
    [InlineData(false, false, false)]
    [InlineData(true, true, false)]
    public void HiddenBlockOpensOnlyToAJumpFromBelowWithNothingAbove(bool jumping, bool somethingAbove, bool opens)
    {
        // The hidden block yields the used block and 100 points only when the player is jumping
        // and its upper sensor has touched nothing; otherwise it stays shut.
        Game("Stage1");
        Host.Steps(3);
        var hidden = Make("Hidden", 0, 2).AddComponent<KoumeiCheck>();
        hidden.upper = Sensor(hidden.gameObject, "Upper");
        hidden.bottom = Sensor(hidden.gameObject, "Bottom");
        hidden.bottom.tag = "Koumei";
        hidden.hatenaBlock = Prefab("Used");
        hidden.hatenaCoin = Prefab("Rising");
        if (jumping) HoldSteps(KeyCode.Space, 3);
        if (somethingAbove) Touch(hidden.upper, Find("Floor"), "OnTriggerEnter2D");
        Touch(PlayerScript, hidden.bottom.gameObject);
        Touch(hidden.bottom, PlayerObject, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal(opens, Find("Used(Clone)") != null);
        Assert.Equal(opens ? 100 : 0, StCo.gameScore);
    }

    [Theory]
    [InlineData(0, 12, 3)]
    [InlineData(1, 0, 0)]
    public void CheckpointGoesOnTouchAndKeepsTheRespawnPointOnEasyOnly(int difficulty, float x, float y)
    {
        // Touching the save point removes it. On difficulty 0 the reopened stage spawns the player
        // at (12, 3), on difficulty 1 at (0, 0), with y checked to one decimal place.
        StCo.difficulty = difficulty;
        Game("Stage1");
        Host.Steps(1);
        var save = Make("SavePoint", 12, 3).AddComponent<SavePoint>();
        Touch(save, PlayerObject, "OnTriggerEnter2D");
        Host.Frames(1);
        Assert.Null(Find("SavePoint"));
        Host.Open("Stage1");
        Host.Steps(1);
        Assert.Equal(x, PlayerObject.transform.position.x);
        Assert.Equal(y, PlayerObject.transform.position.y, 1);
    }
}
