/*
 * Applies the tower's damage to a hit attacker and destroys the attacker once its health reaches
 * zero or below.
 */
using BattleSimulation.Attackers;
using BattleSimulation.Projectiles;
using UnityEngine;

namespace BattleSimulation.Towers {
    public class Tower : MonoBehaviour, IProjectileSource {
        public int damage;

        public bool TryHit(Projectile projectile, Attacker attacker) {
            // An attacker that is already dead rejects the hit and keeps its health.
            if (attacker.health <= 0) { return false; }
            attacker.health -= damage;
            if (attacker.health <= 0) { Destroy(attacker.gameObject); }
            return true;
        }
    }
}
