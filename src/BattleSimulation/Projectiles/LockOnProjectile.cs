/*
 * Moves a projectile straight at a chosen attacker each tick, spending maxRange as a travel budget
 * and destroying itself once that budget goes negative. If the target disappears, it keeps flying
 * in its last direction; a hit the source accepts locks it onto the attacker it struck.
 */
using BattleSimulation.Attackers;
using Utils;
using System;
using UnityEngine;

namespace BattleSimulation.Projectiles
{
    public class LockOnProjectile : Projectile
    {
        public float speed, maxRange;
        Attacker target;
        Vector3 lastDir;

        public void Init(Vector3 position, IProjectileSource source, Attacker target)
        {
            Init(position, source);
            this.target = target;
        }

        private void FixedUpdate()
        {
            if (maxRange < 0)
            {
                Destroy(gameObject);
                return;
            }
            maxRange -= speed * Time.fixedDeltaTime;
            if (target != null)
            {
                MoveTowardsTarget();
            } else
            {
                target = null;
                transform.Translate(lastDir * (speed * Time.fixedDeltaTime));
            }
            CheckTerrainHit(0.05f);
        }

        private void MoveTowardsTarget()
        {
            Vector3 deltaPos = target.target.position - transform.localPosition;
            float distToTarget = deltaPos.magnitude;

            // The step is capped at the remaining distance, so the projectile never overshoots the
            // target.
            float moveDist = Math.Min(speed * Time.fixedDeltaTime, distToTarget);
            lastDir = deltaPos.normalized;
            transform.Translate(lastDir * moveDist);
        }

        protected override void HitAttacker(Attacker attacker)
        {
            if (hit) { return; }
            if (!source.TryHit(this, attacker)) { return; }
            hit = true;
            target = attacker;
        }

        protected override void HitTerrain()
        {
            // Terrain is ignored while a target exists; zeroing lastDir keeps the projectile still
            // until its range runs out.
            if (hit || target != null) { return; }
            hit = true;
            lastDir = Vector3.zero;
        }
    }
}
