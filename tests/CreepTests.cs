/*
 * Checks creep spawning, chasing, damage and death, and the pickup, building each prefab the way
 * the level holds it. CreepPrefab returns an inactive template that a test either hands to the
 * spawner or clones with Object.Instantiate before it runs quarter-second frames. Spawned creeps
 * are looked up by the names "CreepPrefab #n", so the count and the spawn timing are both read
 * from those names.
 */
using UnityEngine;
using Xunit;

public class CreepTests : SceneTest
{
    /// <summary>The inactive creep prefab, with its inactive blood prefab.</summary>
    static GameObject CreepPrefab()
    {
        MakeSound();
        var blood = BloodPrefab();
        var creep = Box("CreepPrefab", "Enemy");
        creep.SetActive(false);
        creep.AddComponent<Animator>();
        creep.AddComponent<EnemyStatus>();
        creep.AddComponent<EnemyCtrl>();
        creep.AddComponent<DamageReceiver_Enemy>().bloodImpactPrefab = blood;
        creep.AddComponent<FollowPlayer>();
        return creep;
    }

    [Fact]
    public void SpawnerMakesOneCreepASecondInTheBoxAndEightAtMost()
    {
        // The player is put far from the spawn box.
        Box("Samurai", "Player", 100, 0);
        new GameObject("Spawner").AddComponent<SpawnCs>().creepPrefab = CreepPrefab();
        // Three frames (0.75 s) bring no creep; the fourth, at 1 s, brings #1.
        Run(0.75f);
        Assert.Null(GameObject.Find("CreepPrefab #1"));
        Frame();
        var first = GameObject.Find("CreepPrefab #1");
        // The creep spawns inside the box x in -6..6, y in -2..6.
        Assert.InRange(first.transform.position.x, -6f, 6f);
        Assert.InRange(first.transform.position.y, -2f, 6f);
        Assert.Null(GameObject.Find("CreepPrefab #2"));
        // 80 more frames yield creep #8 but never #9, so the spawner stops at eight.
        Run(20f);
        Assert.NotNull(GameObject.Find("CreepPrefab #8"));
        Assert.Null(GameObject.Find("CreepPrefab #9"));
    }

    [Fact]
    public void CreepChasesFacesAndAttacksThePlayerInRange()
    {
        var player = Box("Samurai", "Player", -5, 0);
        var creep = Object.Instantiate(CreepPrefab());
        Frame();
        // With the player at -5, one frame moves the creep from 0 to -1.5, which is 1.5 per
        // quarter second, and turns it left with a scale of -1.
        Assert.Equal(-1.5f, creep.transform.position.x, 3);
        Assert.Equal(-1f, creep.transform.localScale.x);
        Run(1.5f);
        // Two such frames bring it to -4.5, half a unit from the player, where it stops; Attack
        // only shows on the frame after this run.
        Assert.Equal(-4.5f, creep.transform.position.x, 3);
        Assert.False(InState(creep, "Attack"));
        Frame();
        Assert.True(InState(creep, "Attack"));

        // A player at x = 20 is out of reach, so the creep neither moves nor turns.
        player.transform.position = new Vector3(20, 0, 0);
        Frame();
        Assert.Equal(-4.5f, creep.transform.position.x, 3);
        Assert.Equal(-1f, creep.transform.localScale.x);

        // The player is moved back next to the creep and then destroyed, so a creep that still
        // moved would prove it kept chasing a missing player.
        player.transform.position = new Vector3(-5, 0, 0);
        Object.Destroy(player);
        Frame();
        Assert.Equal(-4.5f, creep.transform.position.x, 3);
    }

    [Fact]
    public void SwordHitsHurtBleedAndKillTheCreep()
    {
        Box("Samurai", "Player", 100, 0);
        var creep = Object.Instantiate(CreepPrefab());
        Frame();
        Sound.GetInstance().SetSFXVolume(0.3f);
        // A hit from "Attack Collider Enemy" leaves the creep at 10 HP; each hit from "Attack
        // Collider" costs 5.
        Touch(creep, Box("Attack Collider Enemy"));
        Assert.Equal(10, creep.GetComponent<EnemyStatus>().HP);
        Touch(creep, Box("Attack Collider"));
        Assert.Equal(5, creep.GetComponent<EnemyStatus>().HP);
        Assert.True(InState(creep, "Hurt"));
        Assert.Same(Sound.GetInstance().ATKClip, Sfx.clip);
        Assert.Equal(1f, Sfx.volume);
        // The third hit brings HP to 0, and the next frame shows Dead.
        Touch(creep, Box("Attack Collider"));
        Frame();
        Assert.True(InState(creep, "Dead"));
        // The blood clone lasts through these six frames and is gone after the next; the creep
        // itself goes three frames plus one later.
        Run(1.5f);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Frame();
        Assert.Null(GameObject.Find("Blood(Clone)"));
        Run(0.75f);
        Assert.True(creep);
        Frame();
        Assert.False(creep);
    }

    [Fact]
    public void PickupGoesOnlyAfterThePlayerTouchesIt()
    {
        var pickup = Box("Pickup");
        pickup.AddComponent<CheckCollider>();
        Frame();
        // Touching a Rock leaves the pickup in place, even after 1 s; only the Player-tagged touch
        // below removes it, within one frame.
        Touch(pickup, Box("Rock"));
        Run(1f);
        Assert.True(pickup);
        Touch(pickup, Box("Samurai", "Player"));
        Frame();
        Assert.False(pickup);
    }
}
