/*
 * Drives the example's scene frame by frame through Play, holding named keys, and checks each job
 * by what the scene shows afterwards: live clones found by name, state-machine state names, flag
 * colours, health and slider values, and Debug.Log output. Each test gets a freshly built scene
 * from the field initialiser, because xUnit makes a new class instance per test. At 0.1 s a frame,
 * frame counts stand for time: 10 frames make one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, run through the example's scene with held keys.
/// </summary>
public class JobTests
{
    private readonly GameScene _scene = GameScene.Build();

    /// <summary>
    /// A snapshot of every Transform whose name matches exactly, so clones are looked up with their
    /// "(Clone)" suffix.
    /// </summary>
    private static Transform[] Alive(string name)
    {
        return Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToArray();
    }

    /// <summary>
    /// Each press holds the key for one frame and then runs one frame with nothing held, so
    /// repeated presses stay apart; times presses take 2 × times frames.
    /// </summary>
    private static void Press(string key, int times)
    {
        for (var i = 0; i < times; i++)
        {
            Play.Frames(1, key);
            Play.Frames(1);
        }
    }

    /// <summary>
    /// Drops a FireBolt clone on Medusa's position and runs one frame, in which the hit lands; the
    /// tests read one hit as 10 health.
    /// </summary>
    private void HitMedusaWithBolt()
    {
        Object.Instantiate(_scene.FireBolt, _scene.Medusa.transform.position, Quaternion.identity);
        Play.Frames(1);
    }

    [Fact]
    public void KeysShootOnceACooldownWithABoltTurnedToTheFacing()
    {
        Play.Frames(11);
        // The facing is turned left one frame before z is held, so the bolt leaves turned that
        // way, with a forward.x of -1.
        Play.Frames(1, "left");
        Play.Frames(1, "z");
        var bolt = Assert.Single(Alive("FireBolt(Clone)"));
        // The bolt appears one unit above the player; positions are compared as rounded strings.
        Assert.Equal((_scene.Player.transform.position + new Vector3(0, 1, 0)).ToString(), bolt.position.ToString());
        Assert.Equal(-1, bolt.forward.x, 3);

        Play.Frames(1);
        // A second z one frame after the first still leaves one bolt, because the cooldown is
        // still running.
        Play.Frames(1, "z");
        Assert.Single(Alive("FireBolt(Clone)"));
        Assert.Contains("Player Atirou 2", Play.Frames(1, "x"));

        // After 50 frames, five seconds, the bolt is gone.
        Play.Frames(50);
        Assert.Empty(Alive("FireBolt(Clone)"));

        // After a reload, the keys reach the new player alone.
        GameScene.Build();
        Play.Frames(25);
        Play.Frames(1, "z");
        Assert.Single(Alive("FireBolt(Clone)"));
    }

    [Fact]
    public void PoisonHealAndDeathKeepTheHealthSliderInStep()
    {
        Play.Frames(1);
        // The poison shot is dropped on the player, and one frame later it has taken 10 of 100
        // health.
        Object.Instantiate(_scene.PoisonShot, _scene.Player.transform.position, Quaternion.identity);
        Play.Frames(1);
        Assert.Equal(90, _scene.Player.currentHealth);
        Assert.Equal(90, _scene.HealthSlider.value);

        // Healing 50 from 90 stops at 100, and the slider follows.
        _scene.Player.Heal(50);
        Assert.Equal(100, _scene.Player.currentHealth);
        Assert.Equal(100, _scene.HealthSlider.value);

        // 150 damage from 100 stops at 0 rather than going negative.
        _scene.Player.TakeDamage(150);
        Assert.Equal(0, _scene.Player.currentHealth);

        // After a reload, only the new health UI keeps a handler.
        GameScene.Build();
        Play.Frames(1);
        Assert.Single(MailMan.HealPlayerEvent.GetInvocationList());
    }

    [Fact]
    public void ArrowKeysMoveThePlayerAtMaxSpeed()
    {
        // Five frames of 0.1 s end at x = 5, so the top speed is 10 units a second.
        Play.Frames(5, "right");
        Assert.Equal("(5.0, 0.0, 0.0)", _scene.Player.transform.position.ToString());
    }

    [Fact]
    public void ArrowKeysTurnTheFacingAndMirrorThePlayer()
    {
        var character = _scene.Player.fire1.character;
        // runRight holds only while the key is held, while facingRight and the east coordinate
        // stay after release.
        Play.Frames(3, "right");
        Assert.True(character.anim.GetBool("runRight"));
        Play.Frames(2);
        Assert.False(character.anim.GetBool("runRight"));
        Assert.Equal(CharacterAnimation.Coordenadas.Leste, character.coordPosition);
        // Facing east shows as a negative x scale, west as a positive one.
        Assert.True(_scene.Player.transform.localScale.x < 0);
        Assert.True(character.anim.GetBool("facingRight"));

        Press("left", 1);
        Assert.Equal(CharacterAnimation.Coordenadas.Oeste, character.coordPosition);
        Assert.True(_scene.Player.transform.localScale.x > 0);
    }

    [Fact]
    public void MedusaSummonsChasesAndAttacksByRange()
    {
        var medusa = _scene.Medusa;
        // Summoning is still running at 2.9 s and has ended by 3.3 s.
        Play.Frames(29);
        Assert.True(medusa.Sm.IsInState("Summoning"));
        Assert.Equal(Color.grey, medusa.MeshRendererFlag.material.color);
        Play.Frames(4);
        Assert.True(medusa.Sm.IsInState("Chasing"));
        Assert.True(medusa.transform.position.z < 40);

        // Walking up toward Medusa picks the attack state by distance: far after 22 frames, near 5
        // frames later, and far again after backing off for 5.
        Play.Frames(22, "up");
        Assert.True(medusa.Sm.IsInState("AttackingFar"));
        Assert.Equal(Color.red, medusa.MeshRendererFlag.material.color);
        Play.Frames(5, "up");
        Assert.True(medusa.Sm.IsInState("AttackingNear"));
        Assert.Equal(Color.yellow, medusa.MeshRendererFlag.material.color);
        Play.Frames(5, "down");
        Assert.True(medusa.Sm.IsInState("AttackingFar"));

        Play.Frames(21);
        // Seven poison shots are alive 2.1 s later; 3.1 s on, the same objects all read false, as
        // destroyed Unity objects do.
        var shots = Alive("PoisonShot(Clone)");
        Assert.Equal(7, shots.Length);
        Play.Frames(31);
        Assert.All(shots, shot => Assert.False(shot));

        HitMedusaWithBolt();
        Assert.Equal(90, medusa.currentHealth);
    }

    [Fact]
    public void DefeatingMedusaUnlocksThePlayersPower2()
    {
        // Ten hits take Medusa from 100 to 0 without unlocking power 2; only the next hit after
        // reaching 0 does.
        Play.Frames(1);
        for (var i = 0; i < 10; i++)
        {
            HitMedusaWithBolt();
        }
        Assert.Equal(0, _scene.Medusa.currentHealth);
        Assert.False(_scene.Player.isPower2Realease());

        HitMedusaWithBolt();
        Assert.True(_scene.Player.isPower2Realease());
    }

    [Fact]
    public void EnemyPatrolsChasesAttacksAndSearches()
    {
        var enemy = _scene.Enemy;
        // By 5.5 s the agent heads for waypoint 1, and by 10.5 s back to waypoint 0.
        Play.Frames(55);
        Assert.Equal(enemy.WayPoints[1].position.ToString(), enemy.NavMeshAgent.destination.ToString());
        Play.Frames(50);
        Assert.Equal(enemy.WayPoints[0].position.ToString(), enemy.NavMeshAgent.destination.ToString());
        Assert.True(enemy.Sm.IsInState("Patrolling"));
        Assert.Equal(Color.green, enemy.MeshRendererFlag.material.color);

        // Four units straight ahead of the enemy is close enough both to start the chase and to be
        // hit.
        _scene.Player.transform.position = enemy.transform.position + enemy.transform.forward * 4;
        Play.Frames(1);
        Assert.True(enemy.Sm.IsInState("Chasing"));
        // The first hit lands within two frames; the next does not come in the following 9 frames
        // but does within 3 after, so blows come roughly a second apart.
        Play.Frames(1);
        Assert.Equal(Color.red, enemy.MeshRendererFlag.material.color);
        Assert.Equal(90, _scene.Player.currentHealth);
        Play.Frames(9);
        Assert.Equal(90, _scene.Player.currentHealth);
        Play.Frames(3);
        Assert.Equal(80, _scene.Player.currentHealth);

        // Moving the player far off turns chasing into searching; the search still runs after 39
        // frames and has ended by 42, back on patrol.
        _scene.Player.transform.position = new Vector3(-30, 0, 30);
        Play.Frames(1);
        Assert.True(enemy.Sm.IsInState("Searching"));
        Play.Frames(1);
        Assert.Equal(Color.yellow, enemy.MeshRendererFlag.material.color);
        Play.Frames(37);
        Assert.True(enemy.Sm.IsInState("Searching"));
        Play.Frames(3);
        Assert.True(enemy.Sm.IsInState("Patrolling"));
    }

    [Fact]
    public void Fire1FillsTheSummonBarThenHitsTheBoss()
    {
        var bars = _scene.BossBars;
        // Each of the first nine presses adds 1 to the summon bar; the tenth swaps it for the boss
        // bar at 1000.
        Press("Fire1", 9);
        Assert.Equal(9, bars.bossSpawnSlider.value);
        Press("Fire1", 1);
        Assert.True(bars.bossSlider.gameObject.activeInHierarchy);
        Assert.False(bars.bossSpawnSlider.gameObject.activeInHierarchy);
        Assert.Equal(1000, bars.bossSlider.value);

        // Each press then takes 100 off the boss, so the tenth brings it to 0 and the summon bar
        // comes back empty.
        Press("Fire1", 9);
        Assert.Equal(100, bars.bossSlider.value);
        Press("Fire1", 1);
        Assert.True(bars.bossSpawnSlider.gameObject.activeInHierarchy);
        Assert.Equal(0, bars.bossSpawnSlider.value);
    }

    [Fact]
    public void Fire1LightsTheStaffPowersInTurn()
    {
        Press("Fire1", 2);
        // The query is lazy, so it is evaluated again after the third press; Transform enumerates
        // inactive children too, hence the active filter.
        var lit = _scene.Staff.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).Select(t => t.name);
        Assert.Equal(new[] { "power1", "power2" }, lit.ToArray());
        Press("Fire1", 1);
        Assert.Equal(new[] { "power1", "power2", "power3" }, lit.ToArray());
    }

    [Fact]
    public void CameraFollowsThePlayerAndTheWalkerReachesItsTarget()
    {
        // After five frames of right and up the player stands at (5, 0, 5); one more frame puts
        // the camera 10 units above it.
        Play.Frames(5, "right", "up");
        Play.Frames(1);
        Assert.Equal("(5.0, 10.0, 5.0)", _scene.Camera.position.ToString());
        // Within 5.5 s more, the walker ends at (-10, 0, 10).
        Play.Frames(55);
        Assert.Equal("(-10.0, 0.0, 10.0)", _scene.Walker.position.ToString());
    }

    [Fact]
    public void HorusHandsAMessageToItsIdleState()
    {
        Play.Frames(1);
        // HandleMessage's log is captured directly, with no frame run around it.
        Assert.Contains("Mensagem recebida: TakeDamageCreep", Play.Logs(() => _scene.Horus.HandleMessage(MessageConstants.TakeDamageCreep)));
    }
}
