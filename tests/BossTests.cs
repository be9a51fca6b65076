/*
 * Builds the boss the way the level holds it, then runs it in quarter-second frames to check its
 * attacks, its facing, its death and the damage it takes. Boss() gives the shooting skill its
 * fire-ball and explosion prefabs, and gives the damage receiver its blood prefab and a separate
 * bar object whose Image fill the damage test reads. Every test starts from the state the
 * SceneTest constructor resets, so all timings asserted here are counted in 0.25 s frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : SceneTest
{
    /// <summary>The boss facing left (x scale -3) at x = 10, built as the level holds it.</summary>
    static GameObject Boss()
    {
        // The Sound object comes first so the damage test can read its ATK clip and SFX source.
        MakeSound();
        var blood = BloodPrefab();
        var bullet = Box("Fire Ball", "Fire");
        bullet.AddComponent<Rigidbody2D>();
        // The prefabs stay inactive in the scene, and only their "(Clone)" copies are looked up;
        // the Rigidbody2D is there because the test reads the clone's velocity.
        bullet.SetActive(false);
        var explosion = Box("Explosion", "Explosion");
        explosion.SetActive(false);
        // At x = 10 the boss stands 10 units from a player at the origin, which is inside attack
        // range for the shooting test.
        var boss = Box("Kurama", "Untagged", 10, 0);
        // A negative x scale is the left-facing pose; the facing check expects it to become +3
        // once the player is on the right.
        boss.transform.localScale = new Vector3(-3, 3, 3);
        boss.AddComponent<Animator>();
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<KuramaCtrl>();
        boss.AddComponent<KuramaStatus>();
        var skill = boss.AddComponent<ShootingSkill>();
        (skill.shootPrefab, skill.explosionPrefab) = (bullet, explosion);
        boss.AddComponent<KuramaAction>();
        var bar = new GameObject("Boss HP Bar").AddComponent<HP_Boss>();
        bar.HP_Bar_Boss = bar.gameObject.AddComponent<Image>();
        var receiver = boss.AddComponent<DamageReceiver_Kurama>();
        (receiver.bloodImpactPrefab, receiver.HealthBar) = (blood, bar);
        return boss;
    }

    [Fact]
    public void SummonActivatesTheBossOnThePlayersEntry()
    {
        // A bare inactive object is enough here, because only activeInHierarchy is checked.
        var boss = new GameObject("Kurama");
        boss.SetActive(false);
        var summon = Box("Summon");
        summon.AddComponent<Summon>().KuramaBoss = boss;
        // One frame runs first so the Summon component has started before any trigger message
        // arrives.
        Frame();
        // An Enemy-tagged body must leave the boss inactive; only the Player tag below wakes it.
        Touch(summon, Box("Creep", "Enemy"));
        Assert.False(boss.activeInHierarchy);
        Touch(summon, Box("Samurai", "Player"));
        Assert.True(boss.activeInHierarchy);
    }

    [Fact]
    public void BossShootsExplodesAndFacesThePlayer()
    {
        var player = Box("Samurai", "Player", 0, 0);
        var boss = Boss();
        var skill = boss.GetComponent<ShootingSkill>();
        // 1.25 s is five frames, and by then the boss is expected to be in Attack3.
        Run(1.25f);
        Assert.True(InState(boss, "Attack3"));
        // Shoot is called directly; the clone's x velocity of -10 matches the boss facing left.
        skill.Shoot();
        Assert.Equal(-10f, GameObject.Find("Fire Ball(Clone)").GetComponent<Rigidbody2D>().velocity.x);
        Run(4f);
        Assert.True(InState(boss, "Attack"));
        // The explosion is expected at the player's height at the moment of the call, so it lands
        // at y = 2.
        player.transform.position = new Vector3(1, 2, 0);
        skill.Explosive();
        var explosion = GameObject.Find("Explosion(Clone)");
        Assert.Equal(2f, explosion.transform.position.y);
        // The explosion lives through two frames (0.5 s) and is gone after the third.
        Run(0.5f);
        Assert.True(explosion);
        Frame();
        Assert.False(explosion);

        // With the player at x = 20, right of the boss at 10, a single frame should flip the scale
        // to +3, and the next fire ball should fly at +10.
        player.transform.position = new Vector3(20, 0, 0);
        Frame();
        Assert.Equal(3f, boss.transform.localScale.x);
        // The earlier clone has the same name, so it is removed first and the lookup below can
        // only match the new one.
        Object.Destroy(GameObject.Find("Fire Ball(Clone)"));
        skill.Shoot();
        Assert.Equal(10f, GameObject.Find("Fire Ball(Clone)").GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void BossOutOfRangeDoesNotAttack()
    {
        // At 200 units the player is out of range, and 6 s is 24 frames without any attack state.
        var player = Box("Samurai", "Player", 200, 0);
        var boss = Boss();
        Run(6f);
        Assert.False(InState(boss, "Attack"));
        Assert.False(InState(boss, "Attack3"));
        Assert.False(boss.GetComponent<KuramaAction>().readyAttack);
        // With no player at all, the boss must still stay out of its attack states.
        Object.Destroy(player);
        Run(6f);
        Assert.False(InState(boss, "Attack"));
        Assert.False(boss.GetComponent<KuramaAction>().readyAttack);
    }

    [Fact]
    public void BossDiesOnceAndIsRemovedTwoSecondsLater()
    {
        Box("Samurai", "Player", 0, 0);
        var boss = Boss();
        Frame();
        // HP is set straight to 0, and the next frame is expected to run the death: Dead state, an
        // upward velocity of 1 and isAlive false.
        boss.GetComponent<KuramaStatus>().HP = 0;
        Frame();
        Assert.True(InState(boss, "Dead"));
        Assert.Equal(1f, boss.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(boss.GetComponent<KuramaAction>().isAlive);
        // The boss survives the six frames after its death frame and is gone after the seventh.
        Run(1.5f);
        Assert.True(InState(boss, "Dead"));
        Assert.True(boss);
        Frame();
        Assert.False(boss);
    }

    [Fact]
    public void SwordHitsCostTheBossTenAndRedrawItsBar()
    {
        Box("Samurai", "Player", 0, 0);
        var boss = Boss();
        var bar = boss.GetComponent<DamageReceiver_Kurama>().HealthBar.HP_Bar_Boss;
        // The fill is zeroed so the frame can prove the bar is redrawn full at start.
        bar.fillAmount = 0f;
        Frame();
        Assert.Equal(1f, bar.fillAmount);
        // The volume is set to 0.3, yet the hit sound is expected to play at volume 1.
        Sound.GetInstance().SetSFXVolume(0.3f);
        // The hero's sword is told apart by its name "Attack Collider"; its tag is Untagged.
        Touch(boss, Box("Attack Collider"));
        // One hit takes 200 HP down to 190, and the bar shows 190 / 200 = 0.95.
        Assert.Equal(190, boss.GetComponent<KuramaStatus>().HP);
        Assert.Equal(0.95f, bar.fillAmount, 3);
        Assert.True(InState(boss, "Hurt"));
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.Same(Sound.GetInstance().ATKClip, Sfx.clip);
        Assert.Equal(1f, Sfx.volume);
    }
}
