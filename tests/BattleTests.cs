/*
 * Each test starts from a fresh 350-health Battle scene, steps the stub engine and checks the
 * health bar, the projectiles' hits and the tower's kill.
 */
using UnityEngine;
using Xunit;

public class BattleTests() : Battle(350) {
    [Fact]
    public void HealthBarIsDividedAndFollowsHealth() {
        Engine.Frame();
        // This is half of 350, which the test expects to show as a 0.5 fill in colors[2].
        attacker.health = 175;
        Engine.Frame();
        // Scene order is creation order, so [^1] is the newest GameObject.
        var divider = Engine.scene[^1].transform;
        Assert.Equal((bar.transform, 3 / 3.5f, bar.colors[2], 0.5f, 0.975f), (divider.parent, divider.localPosition.x, bar.health.color, bar.health.fillAmount, bar.shadow.fillAmount));
    }

    [Fact]
    public void BarFacesTheCameraAndFollowsTheSimulation() {
        Camera.main.transform.rotation = new(0, 1, 0, 0);
        Engine.Frame();
        Assert.Equal((Camera.main.transform.rotation, new Vector3(3, 0, 0.5f)), (bar.transform.rotation, bar.transform.position));
        Engine.Frame();
        Assert.Equal(attacker.transform.position, bar.transform.position);
    }

    [Fact]
    public void ShellBurstsOnTheGroundOnce() {
        Engine.Frame(100);
        // After one second, a single 100-damage hit has taken 350 down to 250.
        Assert.True(attacker.health == 250 && shell.transform.position.y < 0.4f);
        Engine.Frame(60);
        // The stub's == treats an object as null once its GameObject has left the scene.
        Assert.True(shell == null);
    }

    [Fact]
    public void LockOnHitsOnceAndExpires() {
        Engine.Frame(200);
        Assert.Equal((150, attacker.transform.position), (attacker.health, lockOn.transform.position));
        Engine.Frame(60);
        Assert.True(lockOn == null);
    }

    [Fact]
    public void TowerDestroysTheAttackerAtZero() {
        attacker.stats.maxHealth = 100;
        Engine.Frame(200);
        // TryHit runs only when the attacker compares as null, and it returns false because the
        // health is already 0.
        Assert.False(attacker != null || tower.TryHit(lockOn, attacker));
        Assert.True(attacker.health == 0 && lockOn.transform.position.y > 0);
    }
}
