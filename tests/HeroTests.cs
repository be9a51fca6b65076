/*
 * Drives the hero from Hero() through held keys and trigger touches, checking walking, jumping,
 * attacks, damage by tag, the chest upgrade, the teleport and the scene loads at the end of a
 * game. The hero has speed 5 and jump height 5 on a wide Ground-layer floor, so walking moves it
 * 1.25 units a frame. The asserts read its animator state, its PlayerAction flags, its
 * PlayerStatus HP, the bar fill and the Sound's SFX source.
 */
using UnityEngine;
using Xunit;

public class HeroTests : SceneTest
{
    [Fact]
    public void KeysWalkTurnJumpAndAttackOnTheGround()
    {
        var hero = Hero();
        var action = hero.GetComponent<PlayerAction>();
        Input.Press(KeyCode.D);
        Run(1f);
        // Holding D for four frames at speed 5 gives x = 5, and the scale stays +3.
        Assert.Equal(5f, hero.transform.position.x, 3);
        Assert.Equal(3f, hero.transform.localScale.x);
        Input.Release(KeyCode.D);
        Input.Press(KeyCode.LeftArrow);
        Frame();
        // A single LeftArrow frame steps back 1.25 and flips the scale to -3.
        Assert.Equal(3.75f, hero.transform.position.x, 3);
        Assert.Equal(-3f, hero.transform.localScale.x);
        Input.Release(KeyCode.LeftArrow);
        Frame();
        Assert.True(InState(hero, "Idle"));
        // The Move float drops to 0 once no key is held.
        Assert.Equal(0f, hero.GetComponent<Animator>().GetFloat("Move"));

        Input.Press(KeyCode.Space);
        Frame();
        Input.Release(KeyCode.Space);
        // The jump sets the vertical velocity to the height of 5 and plays the jump clip at volume
        // 0.2.
        Assert.Equal(5f, hero.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(InState(hero, "Jump"));
        Assert.Same(Sound.GetInstance().jumpClip, Sfx.clip);
        Assert.Equal(0.2f, Sfx.volume);
        // The clip is cleared and the hero lifted to y = 2, so the null check shows that no second
        // jump sound plays in the air.
        Sfx.clip = null;
        hero.transform.position = new Vector3(hero.transform.position.x, 2, 0);
        Run(0.5f);
        Assert.Null(Sfx.clip);
        Assert.Equal(0.75f, hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
        hero.transform.position = new Vector3(hero.transform.position.x, 0, 0);
        Frame();

        Input.Press(KeyCode.D);
        // Pressing D and J together must start the attack and leave isMove false.
        Input.Press(KeyCode.J);
        Frame();
        Input.Release(KeyCode.J);
        Input.Release(KeyCode.D);
        Assert.True(InState(hero, "Attack"));
        Assert.False(action.isMove);
        // isAttack holds through the press frame and three more, then clears on the fifth.
        Run(0.75f);
        Assert.True(action.isAttack);
        Frame();
        Assert.False(action.isAttack);
    }

    [Fact]
    public void HeldKAttacksOnAndLOnlyOncePerPress()
    {
        var hero = Hero();
        var action = hero.GetComponent<PlayerAction>();
        // A held K keeps attacking for 2 s, while a held L starts Attack3 only once; a second
        // later isAttack is false even though L is still down.
        Input.Press(KeyCode.K);
        Run(2f);
        Assert.True(InState(hero, "Attack2"));
        Assert.True(action.isAttack);
        Input.Release(KeyCode.K);
        Run(1f);
        Input.Press(KeyCode.L);
        Frame();
        Frame();
        Assert.True(InState(hero, "Attack3"));
        Run(1f);
        Assert.False(action.isAttack);
    }

    [Fact]
    public void NoAttackOrJumpOffTheGroundAndFallingBelowHalf()
    {
        var hero = Hero();
        // At y = 0.7 the hero is off the ground, so neither J nor W may start an attack or a jump.
        hero.transform.position = new Vector3(0, 0.7f, 0);
        Input.Press(KeyCode.J);
        Input.Press(KeyCode.W);
        Frame();
        var action = hero.GetComponent<PlayerAction>();
        Assert.False(action.isOnGround);
        Assert.False(action.isAttack);
        Assert.Equal(0f, hero.GetComponent<Rigidbody2D>().velocity.y);
        // A fall at -0.5 does not count as falling, while -0.6 enters the Falling state.
        hero.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -0.5f);
        Frame();
        Assert.False(action.isFalling);
        hero.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -0.6f);
        Frame();
        Assert.True(InState(hero, "Falling"));
    }

    [Fact]
    public void HitsCostByKindAndTheBarFollows()
    {
        var hero = Hero();
        var status = hero.GetComponent<PlayerStatus>();
        Frame();
        Assert.Equal(1f, Bar(hero));
        // The costs are 5 for an enemy attack, 15 for a fire ball and 50 for an explosion, so HP
        // goes 100, 95, 80, 30.
        Touch(hero, Box("Attack Collider Enemy"));
        Assert.Equal(95, status.HP);
        Assert.Equal(0.95f, Bar(hero), 3);
        Assert.True(InState(hero, "Hurt"));
        Touch(hero, Box("Fire Ball", "Fire"));
        Assert.Equal(80, status.HP);
        Touch(hero, Box("Explosion", "Explosion"));
        Assert.Equal(30, status.HP);
        // HP is reset to 40 so the bar check after the Chest touch reads 40 / 100 = 0.4; a Chest
        // touch costs nothing.
        status.HP = 40;
        Touch(hero, Box("Chest", "Chest"));
        Assert.Equal(40, status.HP);
        Assert.Equal(0.4f, Bar(hero), 3);
        Touch(hero, Box("Rock"));
        Assert.Equal(40, status.HP);
    }

    [Fact]
    public void NegativeHpLeavesAnEmptyBar()
    {
        var hero = Hero();
        Frame();
        hero.GetComponent<PlayerStatus>().HP = 10;
        // 10 - 50 leaves HP at -40, but the Image setter clamps the fill to 0.
        Touch(hero, Box("Explosion", "Explosion"));
        Assert.Equal(-40, hero.GetComponent<PlayerStatus>().HP);
        Assert.Equal(0f, Bar(hero));
    }

    [Fact]
    public void CameraFollowsSamuraiElseSuperSamurai()
    {
        var samurai = new GameObject("Samurai");
        var super = new GameObject("SuperSamurai");
        samurai.transform.position = new Vector3(2, 1, 0);
        super.transform.position = new Vector3(7, 0, 0);
        var follow = new GameObject("Main Camera").AddComponent<Follow>();
        (follow.Samurai, follow.SuperSamurai, follow.offset) = (samurai, super, new Vector3(0, 1, -10));
        Frame();
        Assert.Equal(2f, follow.transform.position.x);
        Assert.Equal(2f, follow.transform.position.y);
        // Once the Samurai is inactive, the camera follows the SuperSamurai at x = 7.
        samurai.SetActive(false);
        Frame();
        Assert.Equal(7f, follow.transform.position.x);
    }

    [Fact]
    public void ChestUpgradesTheHeroOnce()
    {
        var hero = Hero();
        var chest = Box("Chest", "Chest");
        chest.AddComponent<Animator>();
        var upgrade = chest.AddComponent<UpGrade>();
        (upgrade.animatorOveride, upgrade.HealthBar) = (new AnimatorOverrideController(), hero.GetComponent<DamageReceiver>().HealthBar);
        Frame();
        // The hero is hurt to 95 first, so the full bar after the upgrade shows a refill.
        Touch(hero, Box("Attack Collider Enemy"));
        Touch(chest, hero);
        Assert.True(InState(chest, "Open"));
        Assert.Same(Sound.GetInstance().upgradeClip, Sfx.clip);
        Assert.Same(upgrade.animatorOveride, hero.GetComponent<Animator>().runtimeAnimatorController);
        // The upgrade sets HP and max HP to 800, speed to 10 and jump height to 8.
        Assert.Equal(800, hero.GetComponent<PlayerStatus>().HP);
        Assert.Equal(800f, hero.GetComponent<DamageReceiver>().maxHP);
        Assert.Equal(10f, hero.GetComponent<PlayerAction>().speed);
        Assert.Equal(8f, hero.GetComponent<PlayerAction>().height);
        Assert.Equal(1f, Bar(hero));
        // A second chest touch does not upgrade again, so this hit leaves HP at 800 - 5 = 795.
        Touch(hero, Box("Attack Collider Enemy"));
        Touch(chest, hero);
        Assert.Equal(795, hero.GetComponent<PlayerStatus>().HP);
    }

    [Fact]
    public void GateDungeonTeleportsToGateBossAfterTheSound()
    {
        var hero = Hero();
        Box("Gate Boss", "GateBoss", 50, 2);
        Frame();
        Touch(hero, Box("Gate Dungeon", "GateDungeon"));
        Assert.Same(Sound.GetInstance().teleClip, Sfx.clip);
        // The hero stays put through five frames while the sound plays, then lands on the Gate
        // Boss at (50, 2) on the sixth.
        Run(1.25f);
        Assert.Equal(0f, hero.transform.position.x);
        Frame();
        Assert.Equal(50f, hero.transform.position.x);
        Assert.Equal(2f, hero.transform.position.y);
    }

    [Fact]
    public void DeathStoresTheScoreAndLoadsTheLoseScene()
    {
        PlayerPrefs.SetString("PlayerName", "Ana");
        var hero = Hero();
        // After 3 s of play, the value stored under the player's name is expected to be 2.
        Run(3f);
        hero.GetComponent<PlayerStatus>().HP = 0;
        Frame();
        Assert.True(InState(hero, "Dead"));
        // Scene 0 holds through four frames after death, and the lose scene 4 loads on the fifth.
        Run(1f);
        Assert.Equal(0, SceneIndex);
        Frame();
        Assert.Equal(4, SceneIndex);
        Assert.Equal(2, PlayerPrefs.GetInt("Ana"));
    }

    [Fact]
    public void GateLastStoresTheScoreAndLoadsTheWinScene()
    {
        PlayerPrefs.SetString("PlayerName", "Ana");
        var hero = Hero();
        Run(3f);
        Touch(hero, Box("Gate Last", "GateLast"));
        Run(1.5f);
        // Touching Gate Last loads win scene 3 within 1.5 s and stores the same score.
        Assert.Equal(3, SceneIndex);
        Assert.Equal(2, PlayerPrefs.GetInt("Ana"));
    }
}
