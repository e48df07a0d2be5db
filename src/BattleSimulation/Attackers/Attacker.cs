/*
 * Holds an attacker's stats, target and health, which Start fills from maxHealth on the first
 * frame.
 */
using UnityEngine;

namespace BattleSimulation.Attackers {
    public class AttackerStats {
        public int maxHealth;
    }

    public class Attacker : MonoBehaviour {
        public AttackerStats stats;
        public Transform target;
        public int health;

        void Start() {
            health = stats.maxHealth;
        }
    }
}
