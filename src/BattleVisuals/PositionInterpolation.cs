/*
 * Moves this object toward a simulated transform's position, re-timing at each target change so it
 * arrives as one fixed step ends.
 */
using UnityEngine;

namespace BattleVisuals {
    public class PositionInterpolation : MonoBehaviour {
        public Transform sim;
        Vector3 realPos, lastTargetPos, lastVelocity;
        float sinceTargetChange;

        void Start() {
            realPos = transform.position;
        }

        void Update() {
            if (sim.position != lastTargetPos) {
                lastTargetPos = sim.position;
                sinceTargetChange = 0;
            }

            Vector3 vel;
            // Don't use (velocity*Time.deltaTime) since it will break back & forth
            // motion; various overshootings
            if (sinceTargetChange == Time.fixedDeltaTime) {
                vel = lastVelocity;
            } else {
                // For example, a gap of 0.3 with step 0.02 and 0.005 elapsed gives 20 per second.
                vel = (sim.position - realPos) / (Time.fixedDeltaTime - sinceTargetChange);
            }
            realPos += vel * Time.deltaTime;
            transform.position = realPos;
            lastVelocity = vel;
            sinceTargetChange += Time.deltaTime;
        }
    }
}
