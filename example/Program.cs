// The example: does the engine's part with the stand-in (builds each scene that the scripts load,
// as its scene file would, and feeds keys, contacts, clicks and clip events) and plays one
// winning round as NAME. The engine's own log goes to standard error.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The player name comes from the first command-line argument; with none, the round is played as
// "Player".
string playerName = args.Length > 0 ? args[0] : "Player";
// Every frame in this run lasts 0.25 s, so Time.time only moves in steps of 0.25, which a float
// holds exactly. The clip check in the boss loop relies on that exact equality.
const float frame = 0.25f;

// Scene 0: menu.
Loaded("menu");
var soundObject = new GameObject("Sound") { tag = "Sound" };
var sound = soundObject.AddComponent<Sound>();
sound.musicAudioSource = soundObject.AddComponent<AudioSource>();
sound.sfxAudioSource = soundObject.AddComponent<AudioSource>();
(sound.musicClip, sound.ATKClip, sound.jumpClip) = (Clip("music"), Clip("attack"), Clip("jump"));
(sound.upgradeClip, sound.teleClip, sound.outroClip) = (Clip("upgrade"), Clip("teleport"), Clip("outro"));
var save = new GameObject("Save System").AddComponent<SaveSystemSetup>();
// The field is non-public, so it is set through reflection. This happens before the first frame,
// since Awake and Start only run at the next EngineHost.Frame.
typeof(SaveSystemSetup).GetField("dontDestroyOnLoad", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(save, true);
var menu = new GameObject("Menu").AddComponent<MenuFunction>();
// Wakes and starts every component added so far, then gives each enabled one a round of
// FixedUpdate, Update and LateUpdate.
EngineHost.Frame(frame);
// Loading a scene removes every object not kept by DontDestroyOnLoad, and the next Loaded call
// prints the build index this call switched to.
menu.playNewGame();

// Scene 1: name form.
Loaded("name form");
new GameObject("Form").AddComponent<ClearData_FormScene>();
var input = new GameObject("Name Input").AddComponent<InfoPlayer>();
EngineHost.Frame(frame);
input.readStringInput(playerName);
input.changeScence();

// Scene 2: level.
Loaded("level");
var floor = Box("Ground", "Untagged", 0, -1);
floor.layer = LayerMask.NameToLayer("Ground");
floor.transform.localScale = new Vector3(400, 1, 1);
var hero = Box("Samurai", "Player", 0, 0);
// The collider takes its size from localScale, so the hero's box is 3 x 3 around (0, 0), from y
// -1.5 to 1.5, overlapping the ground's top at y -0.5.
hero.transform.localScale = new Vector3(3, 3, 3);
hero.AddComponent<Rigidbody2D>();
hero.AddComponent<Animator>();
var heroStatus = hero.AddComponent<PlayerStatus>();
var heroBar = new GameObject("HP Bar").AddComponent<HP>();
heroBar.HP_Bar = heroBar.gameObject.AddComponent<Image>();
hero.AddComponent<DamageReceiver>().HealthBar = heroBar;
var heroAction = hero.AddComponent<PlayerAction>();
(heroAction.speed, heroAction.height) = (5f, 5f);
hero.AddComponent<WinCheck>();
hero.AddComponent<CheckEndGame>();
hero.AddComponent<Teleport>();
hero.AddComponent<PlayerCtrl>();
var follow = new GameObject("Main Camera").AddComponent<Follow>();
(follow.Samurai, follow.SuperSamurai, follow.offset) = (hero, Inactive(new GameObject("SuperSamurai")), new Vector3(0, 0, -10));
var blood = new GameObject("Blood");
blood.AddComponent<BloodCtrl>();
// Kept inactive like a prefab: Frame gives its components no Awake, Start or updates, and Find
// skips it, while a copy made by Instantiate starts active.
Inactive(blood);
var creepPrefab = Inactive(Box("CreepPrefab", "Enemy", 0, 0));
creepPrefab.AddComponent<Animator>();
creepPrefab.AddComponent<EnemyStatus>();
creepPrefab.AddComponent<EnemyCtrl>();
creepPrefab.AddComponent<DamageReceiver_Enemy>().bloodImpactPrefab = blood;
creepPrefab.AddComponent<FollowPlayer>();
new GameObject("Spawner").AddComponent<SpawnCs>().creepPrefab = creepPrefab;
var pickup = Box("Pickup", "Untagged", 8, 0);
pickup.AddComponent<CheckCollider>();
var chest = Box("Chest", "Chest", 12, 0);
chest.AddComponent<Animator>();
var upgrade = chest.AddComponent<UpGrade>();
(upgrade.animatorOveride, upgrade.HealthBar) = (new AnimatorOverrideController(), heroBar);
var gateDungeon = Box("Gate Dungeon", "GateDungeon", 20, 0);
var gateBoss = Box("Gate Boss", "GateBoss", 100, 0);
var summon = Box("Summon", "Untagged", 102, 0);
var bullet = Inactive(Box("Fire Ball", "Fire", 0, 0));
bullet.AddComponent<Rigidbody2D>();
var explosion = Inactive(Box("Explosion", "Explosion", 0, 0));
var boss = Inactive(Box("Kurama", "Untagged", 110, 0));
boss.transform.localScale = new Vector3(-3, 3, 3);
var bossAnimator = boss.AddComponent<Animator>();
boss.AddComponent<Rigidbody2D>();
boss.AddComponent<KuramaCtrl>();
var bossStatus = boss.AddComponent<KuramaStatus>();
var skill = boss.AddComponent<ShootingSkill>();
(skill.shootPrefab, skill.explosionPrefab) = (bullet, explosion);
boss.AddComponent<KuramaAction>();
var bossBar = new GameObject("Boss HP Bar").AddComponent<HP_Boss>();
bossBar.HP_Bar_Boss = bossBar.gameObject.AddComponent<Image>();
var bossDamage = boss.AddComponent<DamageReceiver_Kurama>();
(bossDamage.bloodImpactPrefab, bossDamage.HealthBar) = (blood, bossBar);
summon.AddComponent<Summon>().KuramaBoss = boss;
var gateLast = Box("Gate Last", "GateLast", 120, 0);
var sword = Box("Attack Collider", "Untagged", 0, 0);
var claw = Box("Attack Collider Enemy", "Untagged", 0, 0);

// Press marks D as down for one frame and held until Release. Run(1f) is four frames, in which the
// Horizontal axis reads 1.
Input.Press(KeyCode.D);
Run(1f);
Input.Release(KeyCode.D);
Console.WriteLine($"hero walked right to x = {hero.transform.position.x}");
EngineHost.Frame(frame);
// Find returns only an active object with exactly this name, or null when there is none.
var creep = GameObject.Find("CreepPrefab #1");
// Each Touch is one contact: every component of the creep gets OnTriggerEnter2D with the sword's
// collider.
Touch(creep, sword);
Touch(creep, sword);
// 3.5 s is 14 frames, enough for delayed destroys and invokes on the creep to fall due. A
// destroyed creep reads as false on the next line.
Run(3.5f);
Console.WriteLine($"creep #1 hit twice: {(creep ? "still there" : "removed")}");
Touch(hero, claw);
Console.WriteLine($"hero hit by a creep: HP {heroStatus.HP}, bar {heroBar.HP_Bar.fillAmount:F2}");
Touch(pickup, hero);
Run(0.5f);
Console.WriteLine($"pickup: {(pickup ? "still there" : "removed")}");
Touch(chest, hero);
Console.WriteLine($"chest opened: HP {heroStatus.HP}, speed {heroAction.speed}, bar {heroBar.HP_Bar.fillAmount:F2}");
Touch(hero, gateDungeon);
Run(2f);
Console.WriteLine($"teleported to x = {hero.transform.position.x}");
Touch(summon, hero);
// Destroyed objects read as false but inactive ones do not, so the loop keeps running while the
// boss is inactive and ends once it is destroyed.
while (boss) {
    EngineHost.Frame(frame);
    // The clip events of the boss's Attack and Attack3 clips, in the frame the clip starts.
    var clip = bossAnimator.GetCurrentAnimatorStateInfo(0);
    // normalizedTime is the seconds since the last SetTrigger. A trigger set during this frame's
    // updates is stamped before Time.time advances, so the value is exactly 0.25 only in that
    // frame; for example, a trigger at 10.0 reads 10.25 - 10.0 = 0.25.
    if (clip.normalizedTime == frame && clip.IsName("Attack")) {
        skill.Explosive();
        // Instantiate names a copy after its original plus "(Clone)", so this finds the first
        // active explosion copy.
        Touch(hero, GameObject.Find("Explosion(Clone)"));
        Console.WriteLine($"boss explosion on the hero: HP {heroStatus.HP}");
    }
    else if (clip.normalizedTime == frame && clip.IsName("Attack3")) {
        skill.Shoot();
    }
    // Hits land only while the boss is active and its HP is above zero, so none go in before it
    // appears or after its HP runs out.
    if (boss.activeInHierarchy && bossStatus.HP > 0) {
        Touch(boss, sword);
    }
}
Console.WriteLine($"boss removed; its bar {bossBar.HP_Bar_Boss.fillAmount:F2}");
Touch(hero, gateLast);
// Frames run until a script loads another scene; until then the build index stays 2.
while (SceneManager.GetActiveScene().buildIndex == 2) {
    EngineHost.Frame(frame);
}

// Scene 3: score.
Loaded("score");
var score = new GameObject("Score").AddComponent<Score>();
(score.playerName_Show, score.time_Show) = (Label("Name"), Label("Time"));
EngineHost.Frame(frame);
Console.WriteLine($"score: {score.playerName_Show.text} {score.time_Show.text}");
score.loadToNextScene();

// Scene 5: top list.
Loaded("top list");
new GameObject("Players").AddComponent<ManagePlayer>();
var top = new GameObject("Top List").AddComponent<TopListManage>();
// GetFields() returns the public fields, and each gets a Text reading "-" named after the field,
// such as playerName_Top1, which Row reads back by name.
foreach (FieldInfo field in typeof(TopListManage).GetFields()) {
    field.SetValue(top, Label(field.Name));
}
var button = new GameObject("Button").AddComponent<BtnForLastScene>();
EngineHost.Frame(frame);
for (int row = 1; row <= 5; row++) {
    Console.WriteLine($"top {row}: {Row("playerName_Top", row)} {Row("playerTime_Top", row)}");
}
button.clickToLastScene();

// Scene 6: credits.
Loaded("credits");
var credits = new GameObject("Credits");
var creditSound = credits.AddComponent<CreditSound>();
(creditSound.musicAudioSource, creditSound.outroClip) = (credits.AddComponent<AudioSource>(), Clip("outro"));
var movement = credits.AddComponent<CreditMovement>();
(movement.speed, movement.destination) = (2f, new GameObject("Destination"));
movement.destination.transform.position = new Vector3(0, 3, 0);
// Run(3f) is 12 frames; the position printed next shows how far CreditMovement has taken the
// object toward the destination at y = 3.
Run(3f);
Console.WriteLine($"credits rose to y = {credits.transform.position.y}, outro playing: {creditSound.musicAudioSource.isPlaying}");
// Quit sends OnApplicationQuit to every live behaviour, and the code after it still runs.
Application.Quit();
// Application.persistentDataPath is the working directory here, so a file saved there as
// Profile.bin is found by this relative path.
Console.WriteLine($"Profile.bin written: {File.ReadAllText("Profile.bin")}");

// Prints the active build index next to the scene this part of the run builds.
void Loaded(string scene) => Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}: {scene}");

// The float loop counts frames: 1f runs 4 frames (t = 0, 0.25, 0.5, 0.75) and 0.5f runs 2. The
// count is exact because every step is 0.25.
void Run(float seconds) {
    for (float t = 0; t < seconds; t += frame) {
        EngineHost.Frame(frame);
    }
}

// What the physics would deliver: target's OnTriggerEnter2D with the other's collider.
void Touch(GameObject target, GameObject other) => target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

// A collider's box is its object's localScale centred on its position, so a box made here is 1 x 1
// until it is scaled.
GameObject Box(string name, string tag, float x, float y) {
    var box = new GameObject(name) { tag = tag };
    box.transform.position = new Vector3(x, y, 0);
    box.AddComponent<Collider2D>();
    return box;
}

// Returns the object it was given, so a construction can be wrapped inline.
GameObject Inactive(GameObject prefab) {
    prefab.SetActive(false);
    return prefab;
}

AudioClip Clip(string name) => new AudioClip { name = name };

// Starts at "-" so a label that no script writes still prints a value.
Text Label(string name) {
    var label = new GameObject(name).AddComponent<Text>();
    label.text = "-";
    return label;
}

// Reads the text of the TopListManage field whose name is field plus row, for example
// playerName_Top3 for row 3.
string Row(string field, int row) => ((Text)typeof(TopListManage).GetField(field + row).GetValue(top)).text;
