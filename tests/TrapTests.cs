/*
 * Runs stage traps and the boss through the test host one step at a time, using faked trigger and
 * collision contacts, and checks positions, sprites, tags, object counts and the last SE entry at
 * exact step counts. Each fact builds its own scene. The scene comes either from a stage loaded
 * with Game or from bare objects. The test wires the prefabs and sensors that the scripts read,
 * then touches a sensor to start the sequence. RunUntil waits for events whose step is not pinned
 * down but still fails if they never come. Count counts live transforms by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// Falling blocks, the bridge, the bomb run, the sinking ship, the moving platform and
/// the boss fight.
/// </summary>
public class TrapTests : Play
{
    /// <summary>
    /// Runs steps until the condition holds; fails past the bound.
    /// </summary>
    static void RunUntil(Func<bool> condition, int bound = 3000)
    {
        // The condition is checked before every step, so a condition that already holds costs no
        // step. With bound 3000, up to 3000 steps run before the assertion fails at i = 3000.
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < bound, "never happened");
            Host.Steps(1);
        }
    }

    /// <summary>
    /// Names must match exactly, so spawned copies are counted under their "(Clone)" names only.
    /// </summary>
    static int Count(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);

    [Fact]
    public void FallingBlockScriptDropsARowEvery30StepsUntilTheNextDeath()
    {
        Game("Stage1");
        Host.Steps(1);
        var figure = Make("Suisei", 0, 0);
        figure.AddComponent<SpriteRenderer>();
        var trap = figure.AddComponent<Suisei1>();
        trap.player = Sensor(figure);
        trap.suisei = Prefab("Figure");
        trap.suisei.GetComponent<Rigidbody2D>().gravityScale = 0;
        trap.suisei.AddComponent<SuiseiEntity>().pictures = Sprites(2);
        trap.Minos = Host.Prefab("Spawner");
        var spawner = trap.Minos.AddComponent<SpawnMino>();
        for (int i = 0; i < 7; i++) spawner.Minos.Add(Prefab("Mino" + i, "Mino"));
        Host.Steps(1);
        // Before any touch, the spawner clone already sits at y 30, one step after the trap was
        // built.
        Assert.Equal(30, Find("Spawner(Clone)").transform.position.y);

        // One step after the touch, the magic1 SE entry and the first row exist, with Mino1's
        // clone at x -3 * 2.875 = -8.625.
        Touch(trap.player, PlayerObject, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal("SE/magic1", SE[^1]);
        Assert.Equal(-3 * 2.875f, Find("Mino1(Clone)").transform.position.x, 4);
        // Mino0 stays absent for 29 more steps and appears on the 30th, at x -7.5 * 2.875 =
        // -21.5625 and turned 270 degrees about z.
        Host.Steps(29);
        Assert.Null(Find("Mino0(Clone)"));
        Host.Steps(1);
        var piece = Find("Mino0(Clone)").transform;
        Assert.Equal(-7.5f * 2.875f, piece.position.x, 4);
        Assert.Equal(Quaternion.Euler(0, 0, 270).z, piece.rotation.z, 4);

        // Raising the death count stops the drops: 60 steps later, two full 30-step intervals, no
        // Mino2 clone exists and the figure shows sprite 1.
        StCo.deathCount++;
        Host.Steps(60);
        Assert.Null(Find("Mino2(Clone)"));
        Assert.Equal("sprite 1", Find("Figure(Clone)").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void APieceKillsOnlyWhileItMovesAndSettlesAfterAHit()
    {
        Game("Stage1");
        Host.Steps(3);
        // Gravity is off, so the piece moves only by the contacts faked below.
        var settled = Make("Settled", 0, 1.5f, "Mino");
        settled.AddComponent<Rigidbody2D>().gravityScale = 0;
        settled.AddComponent<MinoFlg>();
        // Three steps after the floor bump, the piece's move flag is false and SE ends with
        // pickup02.
        Bump(settled, Find("Floor"));
        Host.Steps(3);
        Assert.False(settled.GetComponent<MinoFlg>().move);
        Assert.Equal("SE/pickup02", SE[^1]);
        // A head touch plus a bump from a piece that has settled leaves the player alive. The same
        // pair from a fresh piece that never hit anything removes PlayerObject.
        Touch(PlayerScript.head, settled, "OnTriggerEnter2D");
        Host.Steps(1);
        Bump(PlayerObject, settled);
        Host.Steps(1);
        Assert.NotNull(PlayerObject);

        var falling = Make("Falling", 0, 1.5f, "Mino");
        falling.AddComponent<Rigidbody2D>().gravityScale = 0;
        falling.AddComponent<MinoFlg>();
        Touch(PlayerScript.head, falling, "OnTriggerEnter2D");
        Host.Steps(1);
        Bump(PlayerObject, falling);
        Host.Steps(1);
        Assert.Null(PlayerObject);
    }

    [Fact]
    public void BridgeFigureStepsThroughItsPicturesAndTheBridgeFallsFromStepTwo()
    {
        var player = Make("Player", 0, 0, "Player");
        var rusia = Make("Rusia").AddComponent<Rusia>();
        rusia.player = Sensor(rusia.gameObject);
        var figure = Make("Figure", 0, 0, parent: rusia.gameObject);
        figure.AddComponent<SpriteRenderer>();
        var entity = figure.AddComponent<RusiaEntity>();
        entity.pictures = Sprites(4);
        // offsetY is read per picture index, so picture 1 puts the figure at y 0.5 and picture 2
        // at y 1.
        entity.offsetY = new List<float> { 0, 0.5f, 1, 1.5f };
        var bridge = Make("Bridge", 3, 0, parent: rusia.gameObject);
        bridge.AddComponent<Bridge>();
        var sprite = figure.GetComponent<SpriteRenderer>();

        Touch(rusia.player, player, "OnTriggerEnter2D");
        Host.Steps(1);
        // After the touch: at step 1 the figure shows picture 1 at y 0.5. At step 10 it shows
        // picture 2 at y 1, the SE entry is punch2 and the bridge's gravity scale is 4. At step 35
        // it shows picture 3 and the bridge is below y -1.
        Assert.Equal(("sprite 1", 0.5f), (sprite.sprite.name, figure.transform.position.y));
        Host.Steps(9);
        Assert.Equal(("sprite 2", 1f, "SE/punch2"), (sprite.sprite.name, figure.transform.position.y, SE[^1]));
        Assert.Equal(4, bridge.GetComponent<Rigidbody2D>().gravityScale);
        Host.Steps(25);
        Assert.Equal("sprite 3", sprite.sprite.name);
        Assert.True(bridge.transform.position.y < -1);
        // The bridge still exists 208 steps after the touch and is gone at step 209. The Unity
        // bool conversion reports false for a destroyed object.
        Host.Steps(173);
        Assert.True(bridge);
        Host.Steps(1);
        AssertGone(bridge);
    }

    static Akua BombRun(float x, int deathFrame)
    {
        // Each run lives at its own x, so two runs can step side by side. The carrier starts 10
        // left and 10 up, and the building starts 5 right with simulation off. deathFrame picks
        // the ending checked in the fact below.
        var akua = Make("Akua", x).AddComponent<Akua>();
        akua.player = Sensor(akua.gameObject);
        akua.deathFrame = deathFrame;
        var figure = Make("Figure", x, 0, parent: akua.gameObject);
        figure.AddComponent<SpriteRenderer>();
        var entity = figure.AddComponent<AkuaEntity>();
        entity.pictures = Sprites(6);
        entity.offsetY = new List<float> { 0, 0, 0, 0, 0, 0 };
        entity.bom = Host.Prefab("HeldBomb");
        entity.aura = Host.Prefab("Aura");
        entity.death = Host.Prefab("FigureDeath");
        var carrier = Make("Carrier", x - 10, 10, parent: akua.gameObject);
        carrier.AddComponent<TNTFall>().bom = Host.Prefab("CarrierBomb");
        var building = Make("Building", x + 5, 0, parent: akua.gameObject);
        building.AddComponent<Rigidbody2D>().simulated = false;
        building.AddComponent<BuildBurst>().bom = Host.Prefab("BuildingBomb");
        Touch(akua.player, Make("Player", x, 0, "Player"), "OnTriggerEnter2D");
        return akua;
    }

    [Fact]
    public void BombRunStepsTurnTheFigureIntoATrapDropBombsAndEndInDeathOrANewBomb()
    {
        // Both runs are touched during setup and advance together, so the clone counts below cover
        // both.
        var returning = BombRun(0, 0);
        var dying = BombRun(100, 150);
        var figure = returning.transform.GetChild(1).gameObject;
        Host.Steps(1);
        // At step 1, bomStep is 1, the figure carries the Trap tag and the aura is parented to it.
        Assert.Equal((1, "Trap", "SE/magic1"), (returning.bomStep, figure.tag, SE[^1]));
        Assert.Equal(figure.transform, Find("Aura(Clone)").transform.parent);
        Host.Steps(29);
        // At step 30, bomStep is 3 and the SE entry is Kati. At step 80, bomStep is 4. At step
        // 110, there are 6 carrier bombs and 2 building bombs in all, and a building is turned 3
        // degrees.
        Assert.Equal((3, "SE/Kati"), (returning.bomStep, SE[^1]));
        Host.Steps(50);
        Assert.Equal(4, returning.bomStep);
        Host.Steps(30);
        Assert.Equal((6, 2), (Count("CarrierBomb(Clone)"), Count("BuildingBomb(Clone)")));
        Assert.Equal(Quaternion.Euler(0, 0, 3).z, Find("Building").transform.rotation.z, 4);

        // 1 + 29 + 50 + 30 + 39 = 149 steps, so FigureDeath first appears at step 150, the dying
        // run's deathFrame. One AkuaEntity remains, and there are six building bombs.
        Host.Steps(39);
        Assert.Null(Find("FigureDeath(Clone)"));
        Host.Steps(1);
        Assert.NotNull(Find("FigureDeath(Clone)"));
        Assert.Equal((1, 6), (UnityEngine.Object.FindObjectsOfType<AkuaEntity>().Length, Count("BuildingBomb(Clone)")));
        // At step 200, the returning run is back at bomStep 0 with a new held bomb on its figure.
        Host.Steps(50);
        Assert.Equal(0, returning.bomStep);
        Assert.Equal(figure.transform, Find("HeldBomb(Clone)").transform.parent);
    }

    [Fact]
    public void ShipSinksStraightDownOnALandingAndMarineSplashesFourUnitsDown()
    {
        var ship = Make("Ship", 0, 0).AddComponent<Ship>();
        var marine = Make("Marine", 0, 1, parent: ship.gameObject);
        marine.AddComponent<SpriteRenderer>();
        marine.AddComponent<Marine>().pictures = Sprites(3);
        Host.Steps(1);
        Assert.Equal("sprite 0", marine.GetComponent<SpriteRenderer>().sprite.name);
        // The marine starts as the ship's child at y 1. A player bump from 2 units up starts the
        // sink.
        Bump(ship.gameObject, Make("Player", 0, 2, "Player"));
        Host.Steps(1);
        // One step after the landing, the marine has no parent and shows sprite 1.
        Assert.Equal(("SE/wall-destruction1", "sprite 1"), (SE[^1], marine.GetComponent<SpriteRenderer>().sprite.name));
        Assert.Null(marine.transform.parent);
        Host.Steps(30);
        // After 30 more steps the ship is still at x 0 and below y -1.
        Assert.Equal(0, ship.transform.position.x);
        Assert.True(ship.transform.position.y < -1);
        // The splash must come within 100 steps. At that point the marine is between y -3.2 and
        // -3, about four units below its start. It shows sprite 2 and has no vertical velocity.
        RunUntil(() => SE[^1] == "SE/splash-big1", 100);
        Assert.InRange(marine.transform.position.y, -3.2f, -3f);
        Assert.Equal(("sprite 2", 0f), (marine.GetComponent<SpriteRenderer>().sprite.name, marine.GetComponent<Rigidbody2D>().velocity.y));
    }

    [Fact]
    public void PlatformRisesHoldsAndComesBack()
    {
        var trap = Make("Platform").AddComponent<MoveTrap>();
        // The platform is at 2.28 after 114 steps, which is 0.02 per step. It is still at 2.28
        // after 151 steps with upFlg false, and back at 0 after 265.
        trap.moveFrame = 2;
        trap.FreezeFrame = 10;
        Host.Steps(114);
        Assert.Equal(2.28f, trap.transform.position.y, 3);
        Host.Steps(37);
        Assert.Equal(2.28f, trap.transform.position.y, 3);
        Assert.False(trap.upFlg);
        Host.Steps(114);
        Assert.Equal(0, trap.transform.position.y, 3);
    }

    [Fact]
    public void BossWaitsGrowsShrinksAndLosesALifeToEachStompUntilItLeavesTheClearItem()
    {
        Game("Stage6");
        Host.Steps(3);
        var floor = Find("Floor");
        var minion = Prefab("Minion", "EnemyBody");
        minion.AddComponent<EnemyInfo>();
        var boss = Prefab("Boss", "EnemyBody");
        boss.AddComponent<EnemyInfo>().bodyHeight = 10;
        var script = boss.AddComponent<Boss>();
        script.moveSpeed = 4;
        script.jumpSpeed = 8;
        script.front = Host.Prefab("Front", boss).AddComponent<TouchCheck>();
        script.ground = Host.Prefab("Ground", boss).AddComponent<TouchCheck>();
        script.animeController = Host.Prefab("BossAnime");
        script.animeController.AddComponent<Animator>();
        script.animeController.AddComponent<PlayerAnime>();
        script.auraObj1 = Host.Prefab("Aura1");
        script.auraObj2 = Host.Prefab("Aura2");
        script.auraBurst = Prefab("Burst");
        script.auraBurst.AddComponent<AuraBurst>().enemy.Add(minion);
        script.bossHeart = Host.Prefab("Heart");
        script.bossHeart.AddComponent<BossHeart>();
        script.clearItem = Host.Prefab("ClearItem");
        // The pop point sits at x 20, and the clear item later lands between x 20 and 21.
        var pop = Make("BossPop", 20).AddComponent<BossPop>();
        pop.popObject = boss;
        pop.objScale = 1;

        // As the physics engine would: the floor holds the boss until it falls through as a
        // trigger, and a wall stops it at x 14.
        Host.PhysicsStepped += () =>
        {
            var fighter = Find("Boss(Clone)");
            if (!fighter) return;
            var fight = fighter.GetComponent<Boss>();
            var body = fighter.GetComponent<Rigidbody2D>();
            var p = fighter.transform.position;
            // Only downward speed is cleared, so an upward jump from the floor is kept. The ground
            // sensor gets an exit whenever the boss is above the floor or its collider is a
            // trigger.
            if (p.y <= 0 && !fighter.GetComponent<BoxCollider2D>().isTrigger)
            {
                fighter.transform.position = new Vector3(p.x, 0, p.z);
                if (body.velocity.y < 0) body.velocity.y = 0;
                Touch(fight.ground, floor, "OnTriggerStay2D");
            }
            else Touch(fight.ground, floor, "OnTriggerExit2D");
            // The front sensor fires only while the boss moves left at or past x 14.
            if (p.x <= 14 && body.velocity.x < 0) Touch(fight.front, floor, "OnTriggerStay2D");
        };
        // The heart count stands in for the boss's remaining stomps in the loop below.
        Func<int> hearts = () => UnityEngine.Object.FindObjectsOfType<BossHeart>().Length;

        // At step 150, SE ends with magic_wave3 and the boss clone exists. The BGM must switch
        // within 101 more steps.
        Host.Steps(150);
        Assert.Equal("SE/magic_wave3", SE[^1]);
        var live = Find("Boss(Clone)");
        RunUntil(() => BGM == "BGM/ethnic31", 101);
        // The boss first grows past 4 in x. By the time three hearts exist, it is back between 0.9
        // and 1 and a Burst clone exists.
        RunUntil(() => live.transform.localScale.x > 4);
        RunUntil(() => hearts() == 3);
        Assert.InRange(live.transform.localScale.x, 0.9f, 1f);
        Assert.NotNull(Find("Burst(Clone)"));
        // A plain EnemyBody that the boss bumps gets its deathFlg set.
        var victim = Make("Enemy", 0, 0, "EnemyBody").AddComponent<EnemyInfo>();
        Bump(live, victim.gameObject);
        Assert.True(victim.deathFlg);

        // Each pass stomps from above at the boss's x and checks the stamp1 SE entry. It also
        // checks moveSpeed rising by 2 per stomp: 4 + 2 * (4 - 3) = 6 after the first, then 8 and
        // 10.
        for (int life = 3; life > 0; life--)
        {
            RunUntil(() => hearts() == life);
            float feet = Airborne();
            Bump(PlayerObject, live, new Vector2(live.transform.position.x, feet));
            Host.Steps(1);
            Assert.Equal("SE/stamp1", SE[^1]);
            Assert.Equal(4 + 2 * (4 - life), live.GetComponent<Boss>().moveSpeed);
            // A heart must go within 60 steps. Before the next pass, all hearts clear to 0, and
            // that pass waits for them to return.
            RunUntil(() => hearts() == life - 1, 60);
            if (life > 1) RunUntil(() => hearts() == 0);
        }
        // After the last stomp the collider is a trigger, so the physics hook stops holding the
        // boss up. The clear item must appear within 101 steps, and the boss is then gone.
        Assert.True(live.GetComponent<BoxCollider2D>().isTrigger);
        RunUntil(() => Find("ClearItem(Clone)") != null, 101);
        var item = Find("ClearItem(Clone)").transform.position;
        Assert.InRange(item.x, 20f, 21f);
        Assert.Equal(1, item.y);
        AssertGone(live);
    }
}
