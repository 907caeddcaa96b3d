// The scenes, built in code: Unity's scene files are not available here, so each builder makes the
// objects that its scene needs, with the values that the Inspector would hold. Sprites are blank: a
// SpriteRenderer with its default colour.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The build list: 0 "MainMenu", 1..9 "0_1".."0_9".</summary>
    public static void Register()
    {
        SceneManager.buildList.Add(("MainMenu", MainMenu));
        for (int i = 1; i <= 9; i++)
        {
            int level = i;
            SceneManager.buildList.Add(("0_" + level, () => Level(level)));
        }
    }

    // A new object at a world position, under parent when one is given.
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static void Box(GameObject go, float width, float height, float depth, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        box.isTrigger = trigger;
    }

    static GameObject Sprite(GameObject go)
    {
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static T Ui<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent: parent).AddComponent<T>();

    static GameObject MenuButton(string name, GameObject parent, UnityAction click)
    {
        var button = Ui<Button>(name, parent);
        button.onClick.AddListener(click);
        return button.gameObject;
    }

    static GameObject MainCamera()
    {
        var camera = Make("Main Camera", 5, 1.5f, -10, tag: "MainCamera");
        camera.AddComponent<Camera>();
        return camera;
    }

    static MenuController Menu(string name, SaveLoad save)
    {
        var menuObject = Make(name);
        save.MainMenu = menuObject;
        return menuObject.AddComponent<MenuController>();
    }

    static void MainMenu()
    {
        MainCamera();
        if (GameObject.Find("VariableController") == null) Make("VariableController").AddComponent<VariableController>();
        var menu = Menu("MenuController", Make("SaveLoad").AddComponent<SaveLoad>());
        menu.mainMenuToGame = "0_1";
        MenuButton("Play", null, menu.PlayGame);
        menu.buttonC = MenuButton("Continue", null, menu.ContinueGame);
        MenuButton("Quit", null, menu.QuitGame);
    }

    /// <summary>
    /// A level: the player runs right on three layers (z 0, 5, 10) under a roof; a robot guards
    /// z 5 at x 30, a wall closes z 0 at x 50, the finish gate is at x 80.
    /// </summary>
    static void Level(int n)
    {
        var menu = Menu("MenuController", Make("SaveLoad").AddComponent<SaveLoad>());
        menu.nextLvl = n < 9 ? "0_" + (n + 1) : "MainMenu";
        menu.restartLvl = "0_" + n;
        menu.mainMenu = "MainMenu";

        var enemyDeath = Make("EnemyDeath");
        enemyDeath.AddComponent<EnemyDeathAnim>().eBody = new[] { Sprite(Make("RobotTop", 0, 0.3f, 0, enemyDeath)), Sprite(Make("RobotBottom", 0, -0.3f, 0, enemyDeath)) };
        Engine.Prefab(enemyDeath);
        var bullet = Sprite(Make("Bullet", tag: "Bullet"));
        Box(bullet, 0.3f, 0.3f, 0.3f, true);
        bullet.AddComponent<Rigidbody>().useGravity = false;
        bullet.AddComponent<BulletControl>().enemyDeathPref = enemyDeath;
        bullet.AddComponent<PlayerShoot>();
        Engine.Prefab(bullet);
        var enemyBullet = Sprite(Make("EnemyBullet"));
        Box(enemyBullet, 0.3f, 0.3f, 0.3f, true);
        enemyBullet.AddComponent<EnemyBullet>();
        Engine.Prefab(enemyBullet);
        var grave = Sprite(Make("Grave", tag: "Grave"));
        Box(grave, 0.6f, 0.8f, 0.6f, true);
        grave.AddComponent<DeatPoint>();
        Engine.Prefab(grave);
        var building = Sprite(Make("Building"));
        building.AddComponent<BuildingsControll>();
        Engine.Prefab(building);
        var cloud = Sprite(Make("Cloud"));
        cloud.AddComponent<BuildingsControll>();
        Engine.Prefab(cloud);

        var player = Make("Player", 0, 0.5f, 0, tag: "Player");
        Box(player, 0.8f, 1, 0.8f, false);
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        var control = player.AddComponent<PlayerController>();
        control.speed = 5;
        control.jumpHeigt = 200;
        control.tpHeight = 400;
        control.playerDeathPrefab = grave;
        control.boolet = bullet;
        control.tpSound = new AudioClip("teleport");
        control.jumpSound = new AudioClip("jump");
        control.shootSound = new AudioClip("shoot");
        player.AddComponent<WallDeath>();
        Sprite(Make("PlayerSprite", 0, 0.5f, 0, player)).AddComponent<Animator>();
        Sprite(Make("SpriteEye", 0.2f, 0.7f, 0, player)).AddComponent<Animator>();
        control.booletPoint = Make("BooletPoint", 0.9f, 0.7f, 0, player).transform;
        var defender = Sprite(Make("Defender", -0.8f, 1.8f, 0, tag: "Defender"));
        defender.AddComponent<LookAtMouse>().target = defender.transform;
        defender.AddComponent<DefenderControl>().canBlink = true;
        Sprite(Make("DefenderEye", -0.8f, 1.8f, 0, defender)).AddComponent<Animator>();
        control.defender = defender;
        var follow = Make("DefenderAnchor", -0.8f, 1.8f, 0, player).AddComponent<DefenderFollow>();
        follow.smoothSpeed = 5;
        follow.player = player;
        follow.defenderObj = defender;

        var camera = MainCamera();
        camera.AddComponent<CameraController>();
        var sweeper = Make("GraveSweeper", -4.4f, 1.5f, 5, camera);
        Box(sweeper, 1, 20, 30, true);
        sweeper.AddComponent<GraveControll>().graveMax = 3;

        var materials = new[] { new Material("Layer1"), new Material("Layer2"), new Material("Layer3") };
        for (int layer = 0; layer < 3; layer++)
        {
            var ground = Sprite(Make("Ground", 40, -5, layer * 5, tag: "Ground"));
            Box(ground, 200, 10, 5, false);
            ground.AddComponent<MaterialController>().materials = materials;
        }
        Box(Make("Roof", 25, 3.5f, 5), 100, 1, 11, false);

        var robot = Sprite(Make("Robot", 30, 0.8f, 5, tag: "Enemy"));
        Box(robot, 1, 1.5f, 1, true);
        var enemy = robot.AddComponent<EnemyController>();
        enemy.EnemyBullet = enemyBullet;
        enemy.reSize = 3;
        enemy.ViewOfEnemy = Make("EnemyView", 24, 1.5f, 5, robot);
        Box(enemy.ViewOfEnemy, 11, 2.8f, 1, true);
        enemy.ViewOfEnemy.AddComponent<EnemyView>();
        enemy.BulletPoint = Make("BulletPoint", 29.4f, 0.7f, 5, robot);
        Box(Sprite(Make("Wall", 50, 1.5f, 0, tag: "Wall")), 1, 2.8f, 1, true);

        var finish = Make("FinishPoint", 80, 1.5f, 5);
        Box(finish, 2, 2.8f, 15, true);
        finish.AddComponent<FinishPointController>().menuControll = menu.gameObject;
        var boss = Make("bossController").AddComponent<bossController>();
        boss.healthPoints = new[] { 3, 2, 4 };
        boss.FinishPoint = finish;
        boss.timeLeft = 5;

        var parallax = Make("ParallaxBg", 0, 4, 15).AddComponent<ParallaxBg>();
        parallax.player = player;
        parallax.buildings = new[] { building };
        parallax.otherObj = new[] { cloud };
        if (n == 1)
        {
            var tutorial = Make("Tutorial", 3, 1.5f, 5);
            Box(tutorial, 1, 2.8f, 15, true);
            tutorial.AddComponent<TutorialControll>();
        }

        var gui = Make("Gui");
        var ring = gui.AddComponent<RadialBarController>();
        ring.LoadingBar = Ui<Image>("LoadingBar", gui).transform;
        ring.LayerNumeration = Ui<Text>("LayerNumeration", gui).transform;
        var stats = gui.AddComponent<FinishStatsController>();
        stats.killedEnemyText = Ui<Text>("KilledEnemy", gui).transform;
        stats.deathPlayerText = Ui<Text>("DeathPlayer", gui).transform;
        var deathMenu = Make("Menu");
        MenuButton("Restart", deathMenu, menu.Restart);
        MenuButton("Exit", deathMenu, menu.Exit);
        deathMenu.SetActive(false);
        var pause = Make("Pause");
        pause.AddComponent<Text>().text = "PAUSE";
        pause.SetActive(false);
        var panels = Make("DeathMenu").AddComponent<DeathMenu>();
        panels.menu = deathMenu;
        panels.gui = gui;
        panels.pause = pause;

        if (n == 3)
        {
            boss.bosses = new[] { FirstBoss() };
            boss.points = new Transform[3];
            for (int i = 0; i < 3; i++) boss.points[i] = Make("SpawnPoint", 12 + i, 2.1f, 0, camera).transform;
        }
        if (n == 6) SecondBoss(boss);
        if (n == 9) ThirdBoss(enemyBullet);
    }

    static GameObject FirstBoss()
    {
        var boss = Make("FirstBoss", tag: "Boss");
        boss.AddComponent<Rigidbody>();
        Box(boss, 2, 1.6f, 1.2f, false);
        Box(boss, 2.4f, 1.6f, 1.6f, true);
        var control = boss.AddComponent<FirstBossController>();
        control.bossSpeed = 1;
        control.rotationSpeed = 360;
        control.body = Sprite(Make("BossBody", parent: boss));
        control.eye = Sprite(Make("BossEye", -0.5f, 0.4f, 0, boss));
        control.saw = Sprite(Make("BossSaw", -1, -0.4f, 0, boss));
        control.heart = Sprite(Make("BossHeart", parent: boss));
        Box(control.heart, 0.8f, 0.8f, 1, true);
        var damage = control.heart.AddComponent<bossDamage>();
        damage.eye = control.eye;
        damage.bossHpBar = Ui<Image>("BossHpBar", control.heart).transform;
        return Engine.Prefab(boss);
    }

    // 0_6: a trigger at x 30 raises a boss at x 62 on z 5; a second trigger at x 72 raises one
    // under the player while the boss has health.
    static void SecondBoss(bossController controller)
    {
        var boss = Make("SecondBoss", tag: "Boss");
        boss.AddComponent<Rigidbody>().useGravity = false;
        Box(boss, 2, 3, 1, true);
        var control = boss.AddComponent<SecondBossController>();
        control.rotationSpeed = 360;
        control.body = Sprite(Make("Boss2Body", parent: boss));
        control.leftEye = Sprite(Make("LeftEye", -0.5f, 1, 0, boss));
        control.middleEye = Sprite(Make("MiddleEye", 0, 1.1f, 0, boss));
        control.rightEye = Sprite(Make("RightEye", 0.5f, 1, 0, boss));
        control.saw1 = Sprite(Make("Saw1", -1, 1.4f, 0, boss));
        control.saw2 = Sprite(Make("Saw2", 1, 1.4f, 0, boss));
        var heart = Sprite(Make("Boss2Heart", 0, -0.8f, 0, boss));
        Box(heart, 1, 1, 1.2f, true);
        heart.AddComponent<SecondBossDamage>().bossHpBar = Ui<Image>("Boss2HpBar", heart).transform;
        controller.bosses = new[] { null, Engine.Prefab(boss) };

        var spawn = Make("SecondBossSpawn", 30, 1.5f, 5);
        Box(spawn, 1, 2.8f, 15, true);
        var rise = spawn.AddComponent<SecondBossSpawn>();
        rise.bossPref = boss;
        rise.timeLeft = 2;
        rise.spawnPoint = Make("Boss2Spawn", 62, -6, 5).transform;
        rise.target = Make("Boss2Target", 62, 1.5f, 5).transform;
        rise.target2 = Make("Boss2Target2", 62, -6, 5).transform;
        var finish = Make("boss2Finish", 72, 1.5f, 5);
        Box(finish, 1, 2.8f, 15, true);
        finish.AddComponent<boss2Finish>().bossPref = boss;
    }

    // 0_9: the third boss at x 70 (it follows the player's layer): the heart at the height of a
    // level shot, limbs above it, two turrets; theEnd is the score window.
    static void ThirdBoss(GameObject enemyBullet)
    {
        var window = Make("ScoreWindow");
        window.AddComponent<Rigidbody>();
        Box(window, 4, 3, 0.5f, false);
        window.AddComponent<endController>();
        var stats = window.AddComponent<FinishStatsController>();
        stats.killedEnemyText = Ui<Text>("ScoreKilled", window).transform;
        stats.deathPlayerText = Ui<Text>("ScoreDeaths", window).transform;

        var boss = Make("ThirdBoss", 70, 1.5f, 0);
        var control = boss.AddComponent<thirdBossController>();
        control.EnemyBullet = enemyBullet;
        control.theEnd = Engine.Prefab(window);
        control.rotationSpeed = 30;
        control.fireRate = 2;
        control.timeLeft = 3;
        control.xMin = control.yMin = 0.8f;
        control.xMax = control.yMax = 1.2f;
        control.heart = Limb("Heart", 70, 0.7f, boss);
        control.l1 = Limb("Limb1", 68, 2.5f, boss);
        control.l2 = Limb("Limb2", 68, 1.7f, boss);
        control.l3 = Limb("Limb3", 71, 2.5f, boss);
        control.l1Box = Limb("Limb1Box", 72, 2.5f, control.l1);
        control.l2Box = Limb("Limb2Box", 72, 1.7f, control.l2);
        control.l3Box = Limb("Limb3Box", 72, 0.7f, control.l3);
        control.t1 = Sprite(Make("Turret1", 69, 2.2f, 0, boss));
        control.t2 = Sprite(Make("Turret2", 69, 0.4f, 0, boss));
    }

    static GameObject Limb(string name, float x, float y, GameObject parent)
    {
        var limb = Sprite(Make(name, x, y, 0, parent));
        Box(limb, 0.6f, 0.6f, 1, true);
        limb.AddComponent<ThirdBossDamaged>();
        return limb;
    }
}
