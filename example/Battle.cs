/*
 * Builds one small battle scene: a 10 by 10 tile grid, a tilted main camera, an attacker with a
 * collider, a health bar wired to that attacker, a tower and two projectiles fired from the tower
 * at the attacker. The constructor first clears the engine's static scene, so each new Battle
 * starts from an empty scene. Main builds the scene with the max health given as the first
 * argument, or 350, and then runs 300 frames of the simulation, printing the state every tenth
 * frame.
 */
using System;
using System.Linq;
using BattleSimulation.Attackers;
using BattleSimulation.Projectiles;
using BattleSimulation.Towers;
using BattleSimulation.World.WorldData;
using BattleVisuals;
using BattleVisuals.Attackers;
using UnityEngine;
using UnityEngine.UI;

public class Battle {
    public Attacker attacker;
    public HealthDisplay bar;
    public Tower tower;
    public BallisticProjectile shell;
    public LockOnProjectile lockOn;

    public Battle(int maxHealth) {
        Engine.scene.Clear();
        World.data = new WorldData { tiles = new float[10, 10] };
        Camera.main = new GameObject { transform = { rotation = new(0.38f, 0, 0, 0.92f) } }.AddComponent<Camera>();
        // Layer 8 is the bit that LayerMasks.attackerTargets sets, so a sphere cast with that mask
        // can find this collider.
        attacker = new GameObject { layer = 8, transform = { position = new(6, 0, 1) } }.AddComponent<Attacker>();
        attacker.gameObject.AddComponent<Collider>().radius = 0.5f;
        // Health stays 0 until the first Engine.Frame, when Attacker.Start copies maxHealth into
        // it, so maxHealth can still be changed before that frame.
        attacker.stats = new AttackerStats { maxHealth = maxHealth };
        attacker.target = attacker.transform;
        bar = new GameObject().AddComponent<HealthDisplay>();
        bar.attacker = attacker;
        bar.divider = new GameObject();
        bar.dividerHolder = bar.transform;
        bar.health = new Image();
        bar.shadow = new Image();
        // Each color's red channel is its index from 0 to 3, so a test can tell which entry was
        // picked: colors[2] has red 2.
        bar.colors = Enumerable.Range(0, 4).Select(i => new Color(i, 1, 1, 1)).ToArray();
        bar.shadowSpeed = 5;
        bar.gameObject.AddComponent<CanvasFaceCamera>();
        bar.gameObject.AddComponent<PositionInterpolation>().sim = attacker.transform;
        tower = new GameObject().AddComponent<Tower>();
        tower.damage = 100;
        shell = new GameObject().AddComponent<BallisticProjectile>();
        shell.timeToLiveAfterImpact = 0.5f;
        shell.onImpact.AddListener(() => Console.WriteLine("shell impact"));
        shell.Init(new(1, 2, 1), tower, attacker.transform.position, 1, 1.5f);
        lockOn = new GameObject().AddComponent<LockOnProjectile>();
        // As a trigger with radius 0, it gets OnTriggerEnter on each fixed step while the
        // attacker's collider is within 0.5 of it.
        lockOn.gameObject.AddComponent<Collider>().isTrigger = true;
        lockOn.speed = 4;
        lockOn.maxRange = 10;
        lockOn.Init(new(1, 1, 1), tower, attacker);
    }

    public static void Main(string[] args) {
        // A first argument that is not an integer makes int.Parse throw.
        var battle = new Battle(args.Length > 0 ? int.Parse(args[0]) : 350);
        var bar = battle.bar;
        // With the stub's 0.01 s frames, 300 frames are 3 s, and a fixed step runs on every second
        // frame.
        for (int frame = 1; frame <= 300; frame++) {
            // The attacker moves before each frame, 1.5 units along z over the whole run.
            battle.attacker.transform.Translate(new(0, 0, 0.005f));
            Engine.Frame();
            // frame / 100f gives seconds, so a line is printed every 0.1 s.
            if (frame % 10 == 0) {
                Console.WriteLine($"{frame / 100f}s {bar.attacker.health}/{bar.attacker.stats.maxHealth} bar {bar.health.fillAmount:F2}/{bar.shadow.fillAmount:F2}"
                    + $" {bar.transform.position} {bar.transform.rotation}"
                    + $" {battle.shell.transform.position} {battle.lockOn.transform.position}");
            }
        }
    }
}
