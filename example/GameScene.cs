using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's scene and Inspector do: the scene's objects, their components and
/// the values set on them. The tests build the same scene.
/// </summary>
public class GameScene
{
    public GameObject FireBolt;
    public GameObject PoisonShot;
    public Player Player;
    public Slider HealthSlider;
    public BossBarManager BossBars;
    public GameObject Staff;
    public Medusa Medusa;
    public SimpleEnemy Enemy;
    public Horus Horus;
    public Transform Camera;
    public Transform Walker;

    public static GameScene Build()
    {
        Host.Clear();

        var scene = new GameScene();
        scene.FireBolt = Prefab("FireBolt", "PlayerBullet", 0.5f, false);
        scene.PoisonShot = Prefab("PoisonShot", "PoisonHit", 3, true);

        var player = Place("Player", null, Vector3.zero);
        player.tag = "Player";
        Sphere(player, 1, false);
        scene.Player = player.AddComponent<Player>();
        scene.Player.TimerCooldownShoot1 = 1;
        scene.Player.TimerCooldownShoot2 = 1;
        scene.Player.TimerCooldownShoot3 = 1;
        scene.Player.TimerCooldownShoot4 = 1;
        scene.Player.fire1 = player.AddComponent<Fire1>();
        scene.Player.fire1.fireBolt = scene.FireBolt;
        player.AddComponent<Movement>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<InputPooling>();
        var character = Place("Character", player.transform, Vector3.zero);
        scene.Player.fire1.character = character.AddComponent<CharacterAnimation>();
        scene.Player.fire1.character.anim = character.AddComponent<Animator>();

        var hud = Place("HUD", null, Vector3.zero);
        hud.AddComponent<PlayerHealth>();
        scene.BossBars = hud.AddComponent<BossBarManager>();
        scene.HealthSlider = Place("healthSlider", hud.transform, Vector3.zero).AddComponent<Slider>();
        scene.HealthSlider.value = 100;
        var spawnBar = Place("BossSpawnBar", hud.transform, Vector3.zero);
        scene.BossBars.bossSpawnSlider = Place("bossSpawnSlider", spawnBar.transform, Vector3.zero).AddComponent<Slider>();
        var bossBar = Place("BossBar", hud.transform, Vector3.zero);
        bossBar.SetActive(false);
        scene.BossBars.bossSlider = Place("bossSlider", bossBar.transform, Vector3.zero).AddComponent<Slider>();

        scene.Staff = Place("Staff", null, Vector3.zero);
        scene.Staff.AddComponent<StafManager>();
        for (var i = 1; i <= 3; i++)
        {
            Place("power" + i, scene.Staff.transform, Vector3.zero).SetActive(false);
        }

        var medusa = Place("Medusa", null, new Vector3(0, 0, 40));
        Sphere(medusa, 1, false);
        scene.Medusa = medusa.AddComponent<Medusa>();
        scene.Medusa.fireFar = medusa.AddComponent<FireFar>();
        scene.Medusa.fireFar.firePoison = scene.PoisonShot;
        medusa.AddComponent<NavMeshAgent>();
        medusa.AddComponent<Animator>();
        scene.Medusa.MeshRendererFlag = medusa.AddComponent<MeshRenderer>();
        scene.Medusa.Eyes = Place("Eyes", medusa.transform, new Vector3(0, 1, 1)).transform;

        var enemy = Place("SimpleEnemy", null, new Vector3(20, 0, -10));
        Sphere(enemy, 1, true);
        scene.Enemy = enemy.AddComponent<SimpleEnemy>();
        enemy.AddComponent<NavMeshAgent>().stoppingDistance = 2;
        scene.Enemy.MeshRendererFlag = enemy.AddComponent<MeshRenderer>();
        scene.Enemy.Eyes = Place("Eyes", enemy.transform, new Vector3(0, 0.5f, 0.5f)).transform;
        scene.Enemy.WayPoints = new[]
        {
            Place("WayPoint1", null, new Vector3(20, 0, 10)).transform,
            Place("WayPoint2", null, new Vector3(20, 0, -10)).transform
        };

        scene.Horus = Place("Horus", null, new Vector3(-20, 0, 0)).AddComponent<Horus>();
        scene.Camera = Place("Main Camera", null, new Vector3(0, 10, 0)).transform;
        scene.Camera.gameObject.AddComponent<SetPosition>().PositionToFollow = player.transform;
        scene.Walker = Place("Walker", null, new Vector3(-10, 0, -10)).transform;
        scene.Walker.gameObject.AddComponent<NavMeshAgent>();
        scene.Walker.gameObject.AddComponent<Pathfinder>().destination = Place("Target", null, new Vector3(-10, 0, 10)).transform;
        return scene;
    }

    /// <summary>
    /// A GameObject at a position relative to its parent.
    /// </summary>
    private static GameObject Place(string name, Transform parent, Vector3 localPosition)
    {
        var placed = new GameObject(name);
        placed.transform.parent = parent;
        placed.transform.localPosition = localPosition;
        return placed;
    }

    private static void Sphere(GameObject owner, float radius, bool isTrigger)
    {
        var collider = owner.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
    }

    /// <summary>
    /// A blank placeholder prefab: a tagged collider, kept inactive.
    /// </summary>
    private static GameObject Prefab(string name, string tag, float radius, bool isTrigger)
    {
        var prefab = new GameObject(name) { tag = tag };
        Sphere(prefab, radius, isTrigger);
        prefab.SetActive(false);
        return prefab;
    }
}
