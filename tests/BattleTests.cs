using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests() : Battle(350) {
    static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.Frame();
        }
    }

    [Fact]
    public void HealthBarIsDividedByOrderOfMagnitudeAndFollowsHealth() {
        Frames(1);
        attacker.health = 175;
        Frames(1);
        Assert.Equal(new[] { 1 / 3.5f, 2 / 3.5f, 3 / 3.5f }, Engine.scene.Where(go => go.transform.parent == bar.transform).Select(go => go.transform.localPosition.x));
        Assert.Equal((bar.colors[2], 0.5f, 0.975f), (bar.health.color, bar.health.fillAmount, bar.shadow.fillAmount));
    }

    [Fact]
    public void CanvasTakesTheCamerasRotation() {
        Camera.main.transform.rotation = new(0, 1, 0, 0);
        Frames(1);
        Assert.Equal(Camera.main.transform.rotation, bar.transform.rotation);
    }

    [Fact]
    public void ViewMovesPartWayTowardTheSimulationThenArrives() {
        Frames(1);
        Assert.Equal(new(3, 0, 0.5f), bar.transform.position);
        Frames(20);
        Assert.Equal(attacker.transform.position, bar.transform.position);
    }

    [Fact]
    public void ShellBurstsOnTheGroundHitsOnceAndIsDestroyedLater() {
        Object.Destroy(lockOn.gameObject);
        Frames(100);
        Assert.Equal(250, attacker.health);
        Assert.True(shell.transform.position.y < 0.4f);
        Frames(60);
        Assert.True(shell == null);
    }

    [Fact]
    public void LockOnHomesHitsOnceAndExpiresAfterMaxRange() {
        Object.Destroy(shell.gameObject);
        Frames(200);
        Assert.Equal(250, attacker.health);
        Assert.Equal(attacker.transform.position, lockOn.transform.position);
        Frames(60);
        Assert.True(lockOn == null);
    }

    [Fact]
    public void LockOnFliesStraightOnceItsTargetIsGoneAndStopsOnTheGround() {
        Object.Destroy(shell.gameObject);
        Frames(20);
        Object.Destroy(attacker.gameObject);
        var from = lockOn.transform.position;
        Frames(2);
        var step = lockOn.transform.position - from;
        Frames(150);
        var landed = lockOn.transform.position;
        Frames(2);
        Assert.Equal((landed, step.normalized), (lockOn.transform.position, (landed - from).normalized));
        Assert.True(landed.y <= 0.05f);
    }

    [Fact]
    public void TowerTakesItsDamageOffEachHitAndDestroysTheAttackerAtZero() {
        Frames(2);
        attacker.health = 200;
        Frames(200);
        Assert.True(attacker == null);
        Assert.False(tower.TryHit(lockOn, attacker));
        Assert.Equal(0, attacker.health);
    }
}
