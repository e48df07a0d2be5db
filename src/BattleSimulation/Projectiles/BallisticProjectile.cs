/*
 * Flies a projectile along a gravity arc computed in Init, then on its first terrain or attacker
 * contact passes every attacker within impactRadius to the source and fires onImpact. After impact
 * it stays put, counting down timeToLiveAfterImpact before destroying itself.
 */
using BattleSimulation.Attackers;
using Utils;
using UnityEngine;
using UnityEngine.Events;

namespace BattleSimulation.Projectiles
{
    public class BallisticProjectile : Projectile
    {
        public float timeToLiveAfterImpact;
        public UnityEvent onImpact = new();
        float impactRadius;
        Vector3 velocity;

        public void Init(Vector3 position, IProjectileSource source, Vector3 target, float delay, float impactRadius)
        {
            Init(position, source);
            this.impactRadius = impactRadius;
            // Launch velocity: the straight-line speed plus an upward term that offsets gravity's
            // drop over the flight; with no gravity, a target 10 units away and a delay of 2 give
            // 5 units per second.
            velocity = (target - position) / delay - Physics.gravity * (delay - 2 * TimeUtils.SECS_PER_TICK) / 2;
        }

        private void FixedUpdate()
        {
            if (hit)
            {
                timeToLiveAfterImpact -= Time.fixedDeltaTime;
                if (timeToLiveAfterImpact <= 0)
                {
                    Destroy(gameObject);
                }
                return;
            }
            transform.Translate(velocity * Time.fixedDeltaTime);
            velocity += Physics.gravity * Time.fixedDeltaTime;
            CheckTerrainHit(0.4f);
        }

        protected override void HitAttacker(Attacker attacker)
        {
            Impact();
        }

        protected override void HitTerrain()
        {
            Impact();
        }

        private void Impact()
        {
            if (hit) { return; }
            hit = true;
            // A short upward sphere cast collects the attackers that overlap the impact sphere;
            // inside the loop, the name hit refers to the cast result, not to the field.
            foreach (RaycastHit hit in Physics.SphereCastAll(transform.position, impactRadius, Vector3.up,
                                                             0.01f, (int) LayerMasks.attackerTargets))
            {
                var attacker = hit.rigidbody.GetComponent<Attacker>();
                source.TryHit(this, attacker);
            }
            onImpact.Invoke();
        }
    }
}
