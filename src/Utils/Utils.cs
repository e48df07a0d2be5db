/*
 * Shared constants, and a conversion that swaps y and z: world (1, 2, 3) becomes tile (1, 3, 2).
 */
using UnityEngine;

namespace Utils {
    public static class TimeUtils {
        public const float SECS_PER_TICK = 0.02f;
    }

    public static class WorldUtils {
        public static Vector3 WorldPosToTilePos(Vector3 pos) => new(pos.x, pos.z, pos.y);
    }

    public enum LayerMasks { attackerTargets = 1 << 8 }
}
