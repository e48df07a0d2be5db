/*
 * A global tile height grid, with a lookup that gives float.MinValue for positions outside it.
 */
using UnityEngine;

namespace BattleSimulation.World.WorldData {
    public class WorldData {
        public float[,] tiles;
    }

    public static class World {
        public static WorldData data;

        /// <summary>
        /// Coordinates are cut to integers, so (2.7, 3.9) reads tiles[2, 3].
        /// </summary>
        public static float GetHeightAt(this float[,] tiles, Vector2 pos) =>
            pos.x >= 0 && pos.y >= 0 && pos.x < tiles.GetLength(0) && pos.y < tiles.GetLength(1) ? tiles[(int)pos.x, (int)pos.y] : float.MinValue;
    }
}
