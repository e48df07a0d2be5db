using System;
using UnityEngine;

namespace BattleSimulation.World.WorldData
{
    public static class World
    {
        public static WorldData data;
    }

    public class WorldData
    {
        public Tiles tiles;
    }

    public class Tiles
    {
        public float[,] heights;

        public float GetHeightAt(Vector2 pos)
        {
            int i = (int)MathF.Floor(pos.x), j = (int)MathF.Floor(pos.y);
            return i >= 0 && j >= 0 && i < heights.GetLength(0) && j < heights.GetLength(1) ? heights[i, j] : float.MinValue;
        }
    }
}
