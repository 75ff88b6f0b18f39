using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// Bombs, springs and the robot, shooters and spawners.
/// </summary>
public class EnemyTests : Play
{
    /// <summary>
    /// Builds the explosion prefab the bomb tests hand to their scripts, with gravity off on its
    /// body and an ExplosionEffect added, so each clone of it is a blast that a test can touch
    /// against a victim.
    /// </summary>
    static GameObject Explosion()
    {
        var explosion = Prefab("Explosion", "Bom");
        explosion.GetComponent<Rigidbody2D>().gravityScale = 0;
        explosion.AddComponent<ExplosionEffect>();
        return explosion;
    }

    [Fact]
    public void BombLightsOnLandingBlowsUpAfterBomFrameAndTheBlastKillsEnemiesInIt()
    {
        var floor = Make("Floor", 0, -1, "Block");
        var bomb = Enemy<HtnBom>();
        // With BomFrame at 60 and the landing touch after 10 steps, the blast must not exist after
        // 60 more steps and must exist after the 61st, when the bomb itself is gone.
        bomb.BomFrame = 60;
        bomb.ground = Sensor(bomb.gameObject);
        bomb.explosionPrefab = Explosion();
        Host.Steps(10);
        Touch(bomb.ground, floor, "OnTriggerEnter2D");
        Host.Steps(60);
        Assert.Null(Find("Explosion(Clone)"));
        Host.Steps(1);
        Assert.Null(Find("HtnBom"));
        var blast = Find("Explosion(Clone)").GetComponent<ExplosionEffect>();

        // An Htn made after the blast appears; the explosion sound is checked one step later,
        // touching the blast kills the victim within one step, and the blast itself is expected
        // gone 25 steps after that.
        var victim = Enemy<Htn>(1);
        victim.ground = Sensor(victim.gameObject);
        Host.Steps(1);
        Assert.Equal("SE/explosion", SE[^1]);
        Touch(blast, victim.gameObject);
        Host.Steps(1);
        Assert.Null(Find("Htn"));
        Host.Steps(25);
        Assert.Null(Find("Explosion(Clone)"));
    }

    [Fact]
    public void WalkingBombLightsOnThePlayerAndAnOutsideKillShortensItsFuse()
    {
        var player = Make("Player", 0, 0, "Player");
        var bomb = Enemy<HtnWalkBom>(3);
        // With moveSpeed 2 the bomb walks left, so velocity.x is -2 after 20 steps.
        bomb.moveSpeed = 2;
        bomb.BomFrame = 100;
        bomb.front = Sensor(bomb.gameObject, "Front");
        bomb.playerTouch = Sensor(bomb.gameObject, "Touch");
        bomb.explosionPrefab = Explosion();
        Host.Steps(20);
        Assert.Equal(-2, bomb.GetComponent<Rigidbody2D>().velocity.x);
        // Entering and then leaving the player touch sensor lights the fuse, and the animator's
        // bom flag is set within 10 steps.
        Touch(bomb.playerTouch, player, "OnTriggerEnter2D");
        Touch(bomb.playerTouch, player, "OnTriggerExit2D");
        Host.Steps(10);
        Assert.True(bomb.GetComponent<Animator>().GetBool("bom"));
        // Setting deathFlg from outside cuts the fuse short: although BomFrame is 100 and only 10
        // steps have passed since lighting, the explosion must be absent after five steps and
        // present after the sixth.
        bomb.GetComponent<EnemyInfo>().deathFlg = true;
        Host.Steps(5);
        Assert.Null(Find("Explosion(Clone)"));
        Host.Steps(1);
        Assert.NotNull(Find("Explosion(Clone)"));
    }

    [Fact]
    public void TntFlashesAndBlowsAtStep90OrTenStepsAfterAnotherBlast()
    {
        // The Tnt prefab gets two sprites, the shared explosion and a ground TouchCheck, and is
        // then cloned twice.
        var tnt = Prefab("Tnt");
        var script = tnt.AddComponent<Tnt>();
        script.pictures = Sprites(2);
        script.explosionPrefab = Explosion();
        script.ground = Host.Prefab("Ground", tnt).AddComponent<TouchCheck>();
        var first = Object.Instantiate(tnt, Vector3.zero, Quaternion.identity);
        // After 15 steps the flashing shows the second sprite, named "sprite 1".
        Host.Steps(15);
        Assert.Equal("sprite 1", first.GetComponent<SpriteRenderer>().sprite.name);
        // The second clone starts 15 steps after the first; the first still stands at step 89 and
        // is gone at step 90.
        var second = Object.Instantiate(tnt, Vector3.zero, Quaternion.identity);
        Host.Steps(74);
        Assert.True(first);
        Host.Steps(1);
        AssertGone(first);
        // Touching the second clone with the first one's blast starts a short fuse: it is alive
        // after 9 steps and gone on the 10th, well before its own 90 steps would run out.
        Touch(second.GetComponent<Tnt>(), Find("Explosion(Clone)"));
        Host.Steps(9);
        Assert.True(second);
        Host.Steps(1);
        AssertGone(second);
    }

    [Fact]
    public void SpringBouncesTheStompingPlayerAndAddsItsRisingSteps()
    {
        Game("Stage1");
        Host.Steps(3);
        var spring = Enemy<Pyy>(0);
        spring.injectionFrame = 10;
        spring.ground = Sensor(spring.gameObject, "Ground");
        spring.fall = Sensor(spring.gameObject, "Fall");
        spring.front = Sensor(spring.gameObject, "Front");
        float feet = Airborne();
        Host.Hold(KeyCode.Space);
        // Holding Space and bumping the player onto the spring with a contact at the height
        // Airborne returned counts as a stomp, and the bounce sets the player's upward velocity to
        // 12 at once.
        Bump(PlayerObject, spring.gameObject, new Vector2(0, feet));
        Bump(spring.gameObject, PlayerObject);
        Assert.Equal(12, PlayerBody.velocity.y);
        // Counts the steps in which the player still rises faster than 9.2: with injectionFrame 10
        // the test expects 20 of the 30, and afterwards the spring must survive, have played
        // SE/bane and have cleared its playerStepOn flag.
        int rising = 0;
        for (int i = 0; i < 30; i++)
        {
            Host.Steps(1);
            if (PlayerBody.velocity.y > 9.2f) rising++;
        }
        Assert.Equal(20, rising);
        Assert.NotNull(Find("Pyy"));
        Assert.Contains("SE/bane", SE);
        Assert.False(spring.GetComponent<EnemyInfo>().playerStepOn);

        // PyyFall hands its injectionFrame straight to the player, so after the bump
        // PlayerScript.injectionFlame is 4; setting playerStepOn by hand then makes the next step
        // set the stamp animator flag and clear playerStepOn.
        var other = Enemy<PyyFall>(3);
        other.injectionFrame = 4;
        other.ground = Sensor(other.gameObject, "Ground");
        other.front = Sensor(other.gameObject, "Front");
        Bump(other.gameObject, PlayerObject);
        Assert.Equal(4, PlayerScript.injectionFlame);
        other.GetComponent<EnemyInfo>().playerStepOn = true;
        Host.Steps(1);
        Assert.True(other.GetComponent<Animator>().GetBool("stamp"));
        Assert.False(other.GetComponent<EnemyInfo>().playerStepOn);
    }

    [Fact]
    public void RobotRunsUntilBlockedTurnsOnABackTouchAndKillsEnemiesItHits()
    {
        var floor = Make("Wall", 0, 0, "Block");
        var robot = Enemy<Htt>();
        robot.moveSpeed = 3;
        robot.front = Sensor(robot.gameObject, "Front");
        robot.back = Sensor(robot.gameObject, "Back");
        var body = robot.GetComponent<Rigidbody2D>();
        Host.Steps(1);
        // On the first step the robot plays SE/jinari and runs left at its moveSpeed, so
        // velocity.x is -3.
        Assert.Equal(("SE/jinari", -3f), (SE[^1], body.velocity.x));
        // A blocked front stops it within two steps and plays SE/crash exactly once.
        Touch(robot.front, floor, "OnTriggerEnter2D");
        Host.Steps(2);
        Assert.Equal(0, body.velocity.x);
        Assert.Single(SE, "SE/crash");
        // A back touch turns it, playing SE/jinari again and flipping localScale.x to -1; once
        // both sensors clear it runs right at +3.
        Touch(robot.back, floor, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal(("SE/jinari", -1f), (SE[^1], robot.transform.localScale.x));
        Touch(robot.front, floor, "OnTriggerExit2D");
        Touch(robot.back, floor, "OnTriggerExit2D");
        Host.Steps(1);
        Assert.Equal(3, body.velocity.x);

        var victim = Enemy<Htn>(2);
        victim.ground = Sensor(victim.gameObject);
        // Running into an Htn kills it within one step.
        Bump(robot.gameObject, victim.gameObject);
        Host.Steps(1);
        Assert.Null(Find("Htn"));
    }

    [Fact]
    public void ShootersFireBubblesAndArrowsAndTheArrowHooksPullsAndLetsGoOfThePlayer()
    {
        Game("Stage1");
        Host.Steps(3);
        var bubbler = Enemy<Sbd>(10, 0);
        // With onpaFrame 10 the first bubble exists after 11 steps at (6, 1), and on the next step
        // it moves at -5, its moveSpeed taken leftward.
        bubbler.onpaFrame = 10;
        bubbler.head = Sensor(bubbler.gameObject);
        bubbler.onpa = Prefab("Onpa");
        bubbler.onpa.GetComponent<Rigidbody2D>().gravityScale = 0;
        bubbler.onpa.AddComponent<Onpa>().moveSpeed = 5;
        Host.Steps(11);
        var bubble = Find("Onpa(Clone)");
        Assert.Equal((6f, 1f), (bubble.transform.position.x, bubble.transform.position.y));
        Host.Steps(1);
        Assert.Equal(-5, bubble.GetComponent<Rigidbody2D>().velocity.x);
        // A bubble touching the Floor is gone after one frame.
        Touch(bubble.GetComponent<Onpa>(), Find("Floor"));
        Host.Frames(1);
        Assert.Null(Find("Onpa(Clone)"));

        var patrol = Enemy<SbdWalk>(20);
        patrol.moveSpeed = 2;
        patrol.head = Sensor(patrol.gameObject, "Head");
        patrol.ground = Sensor(patrol.gameObject, "Ground");
        patrol.fall = Sensor(patrol.gameObject, "Fall");
        patrol.front = Sensor(patrol.gameObject, "Front");
        var roamer = Enemy<SbdWalkFall>(30);
        roamer.moveSpeed = 2;
        roamer.head = Sensor(roamer.gameObject, "Head");
        roamer.ground = Sensor(roamer.gameObject, "Ground");
        roamer.front = Sensor(roamer.gameObject, "Front");
        // With moveSpeed 2 both walkers move at -1 after one step, and a player entering their
        // head sensors sets animator status 2 on each.
        Host.Steps(1);
        Assert.Equal((-1f, -1f), (patrol.GetComponent<Rigidbody2D>().velocity.x, roamer.GetComponent<Rigidbody2D>().velocity.x));
        Touch(patrol.head, PlayerObject, "OnTriggerEnter2D");
        Touch(roamer.head, PlayerObject, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal((2, 2), (patrol.GetComponent<Animator>().GetInteger("status"), roamer.GetComponent<Animator>().GetInteger("status")));

        var archer = Enemy<Watame>(5);
        archer.arrowFrame = 5;
        archer.arrow = Host.Prefab("Arrow");
        archer.arrow.AddComponent<LineRenderer>();
        archer.arrow.AddComponent<WatameArrow>().moveSpeed = 0.5f;
        // With arrowFrame 5 the arrow exists within two steps as a child of the archer.
        Host.Steps(2);
        var arrow = Find("Arrow(Clone)").GetComponent<WatameArrow>();
        Assert.Equal(archer.transform, arrow.transform.parent);
        Host.Steps(1);
        // Hooking the player takes away keyInput and plays SE/KenHit; the next step pulls the
        // player at -40 with the archer in status 3, and the step after hands keyInput back and
        // removes the arrow.
        Touch(arrow, PlayerObject, "OnTriggerEnter2D");
        Assert.Equal((false, "SE/KenHit"), (PlayerScript.keyInput, SE[^1]));
        Host.Steps(1);
        Assert.Equal(-40, PlayerBody.velocity.x);
        Assert.Equal(3, archer.GetComponent<Animator>().GetInteger("status"));
        Host.Steps(1);
        Assert.True(PlayerScript.keyInput);
        Assert.Null(Find("Arrow(Clone)"));
    }

    [Fact]
    public void ThrowersLobUntilThePlayerIsNearThenThrowFlatAndTheirGoodsBreakOnBlocks()
    {
        var player = Make("Player", 0, 0, "Player");
        var coco = Make("Coco");
        coco.AddComponent<SpriteRenderer>();
        var thrower = coco.AddComponent<Coco2>();
        thrower.pictures = Sprites(2);
        thrower.ascFrame = 10;
        thrower.player1 = Sensor(coco, "Near");
        thrower.player2 = Sensor(coco, "Below");
        thrower.asacoco = Prefab("Goods");
        thrower.asacoco.AddComponent<AsaCocoGoods>().pictures = Sprites(3);
        // Near and Below are the two player sensors, and OnBecameVisible is sent by hand to start
        // the throwing.
        thrower.SendMessage("OnBecameVisible");
        // With no player near, the first throw is a lob at -8 with SE/defense1; after the Near
        // sensor fires, the throw 11 steps later goes flat at -30, and after Below the next one
        // leaves at +3.
        Host.Steps(1);
        var lob = Find("Goods(Clone)");
        Assert.Equal(-8, lob.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal("SE/defense1", SE[^1]);
        Touch(thrower.player1, player, "OnTriggerEnter2D");
        Host.Steps(11);
        Assert.Equal(-30, Object.FindObjectsOfType<AsaCocoGoods>()[1].GetComponent<Rigidbody2D>().velocity.x);
        Touch(thrower.player2, player, "OnTriggerEnter2D");
        Host.Steps(11);
        Assert.Equal(3, Object.FindObjectsOfType<AsaCocoGoods>()[2].GetComponent<Rigidbody2D>().velocity.x);
        // The first lob breaks on a Block and is gone after one frame.
        Touch(lob.GetComponent<AsaCocoGoods>(), Make("Block", 0, 0, "Block"));
        Host.Frames(1);
        AssertGone(lob);
    }

    [Fact]
    public void PekomikoSpeedsUpAtEachTurnAndSlipsOnStoneToItsDeath()
    {
        var floor = Make("Floor", 0, -1, "Block");
        var peko = Enemy<Pekomiko>();
        peko.moveSpeed = 2;
        peko.throwFrame = 40;
        peko.pictures = Sprites(4);
        peko.ground = Sensor(peko.gameObject, "Ground");
        peko.fall = Sensor(peko.gameObject, "Fall");
        peko.front = Sensor(peko.gameObject, "Front");
        peko.pkmkGoods = Prefab("Goods");
        peko.pkrDeath = Prefab("Pkr");
        peko.pkrDeath.AddComponent<PkrDeath>();
        peko.mkDeath = Prefab("Mk");
        peko.mkDeath.AddComponent<HoloDeath>();
        var body = peko.GetComponent<Rigidbody2D>();
        // With ground and fall both on the floor, Pekomiko walks left at its moveSpeed, -2.
        Touch(peko.ground, floor, "OnTriggerEnter2D");
        Touch(peko.fall, floor, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal(-2, body.velocity.x);
        // A front touch turns it, sets velocity.x to 14 and halves throwFrame from 40 to 20; 19
        // steps later the thrown goods move at 17.
        Touch(peko.front, floor, "OnTriggerEnter2D");
        Host.Steps(1);
        Assert.Equal((14f, 20), (body.velocity.x, peko.throwFrame));
        Host.Steps(19);
        Assert.Equal(17, Find("Goods(Clone)").GetComponent<Rigidbody2D>().velocity.x);

        // Touching Stone plays SE/kungfu_wind1; 25 steps later it still slides at 16, and on the
        // next step it is gone, leaving an Mk clone moving at 8 and a Pkr clone.
        Touch(peko, Make("Stone", 0, 0, "Stone"));
        Assert.Equal("SE/kungfu_wind1", SE[^1]);
        Host.Steps(25);
        Assert.Equal(16, body.velocity.x);
        Host.Steps(1);
        Assert.Null(Find("Pekomiko"));
        Assert.Equal(8, Find("Mk(Clone)").GetComponent<Rigidbody2D>().velocity.x);
        Assert.NotNull(Find("Pkr(Clone)"));
    }

    [Fact]
    public void SpawnersPlaceTheirEnemyFacingAndSizedAndGuraLeapsSpinsAndGoes()
    {
        var player = Make("Player", 0, 0, "Player");
        var gura = Prefab("Gura", "EnemyBody");
        gura.GetComponent<Rigidbody2D>().gravityScale = 0;
        gura.AddComponent<EnemyInfo>();
        gura.AddComponent<Gura>();
        var pop = Make("TouchPop", 10).AddComponent<TouchPop>();
        pop.popObject = gura;
        pop.startRightFlg = true;
        pop.objScale = 2;
        pop.y = 2;
        // The TouchPop at x 10 with startRightFlg, objScale 2 and y 2 spawns on touch: the Gura
        // clone is at (10, 2) with localScale (-2, 2), facing right by a negative x scale.
        Touch(pop, player);
        var leaper = Find("Gura(Clone)");
        Assert.Equal((10f, 2f, -2f, 2f), (leaper.transform.position.x, leaper.transform.position.y, leaper.transform.localScale.x, leaper.transform.localScale.y));
        // One step later the spawner is gone and the Gura leaps at (9, 42) with SE/splash-big1 and
        // a rotation; it lasts 400 more steps and is gone on the 401st.
        Host.Steps(1);
        Assert.Null(Find("TouchPop"));
        Assert.Equal((9f, 42f, "SE/splash-big1"), (leaper.GetComponent<Rigidbody2D>().velocity.x, leaper.GetComponent<Rigidbody2D>().velocity.y, SE[^1]));
        Assert.NotEqual(Quaternion.identity.z, leaper.transform.rotation.z);
        Host.Steps(400);
        Assert.True(leaper);
        Host.Steps(1);
        AssertGone(leaper);

        var cameraPop = Make("CameraPop", 3).AddComponent<CameraPop>();
        cameraPop.popObject = gura;
        cameraPop.objScale = 1;
        // CameraPop spawns on OnBecameVisible; with objScale 1 and no right flag set, the clone
        // keeps localScale.x at 1.
        cameraPop.SendMessage("OnBecameVisible");
        Host.Frames(1);
        Assert.Equal(1, Find("Gura(Clone)").transform.localScale.x);

        var aura = Prefab("Aura");
        aura.AddComponent<AuraBurst>().enemy.Add(gura);
        // With spawnFrame 3 and rightFlg, the AuraBurst spawns its listed enemy after 3 steps,
        // flipped to localScale.x -1, while its own body moves at moveX, -5.
        var burst = Object.Instantiate(aura, Vector3.zero, Quaternion.identity).GetComponent<AuraBurst>();
        burst.spawnFrame = 3;
        burst.rightFlg = true;
        burst.moveX = -5;
        Host.Steps(3);
        Assert.Equal(2, Object.FindObjectsOfType<Gura>().Length);
        Assert.Equal(-1, Object.FindObjectsOfType<Gura>()[1].transform.localScale.x);
        Assert.Equal(-5, burst.GetComponent<Rigidbody2D>().velocity.x);
    }
}
