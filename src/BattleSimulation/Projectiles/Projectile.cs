/*
 * Shared base for projectiles: Init places the projectile and records the source that decides
 * hits, and trigger contacts or a tile-height check route to the subclass's attacker or terrain
 * handler.
 */
using BattleSimulation.Attackers;
using BattleSimulation.World.WorldData;
using UnityEngine;
using Utils;

namespace BattleSimulation.Projectiles
{
    public interface IProjectileSource
    {
        bool TryHit(Projectile projectile, Attacker attacker);
    }

    public abstract class Projectile : MonoBehaviour
    {
        protected IProjectileSource source;
        protected bool hit;

        protected abstract void HitAttacker(Attacker attacker);
        protected abstract void HitTerrain();

        public void Init(Vector3 position, IProjectileSource source)
        {
            this.source = source;
            transform.position = position;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Colliders without an Attacker are treated as terrain.
            if (other.TryGetComponent(out Attacker attacker))
            {
                HitAttacker(attacker);
            } else
            {
                HitTerrain();
            }
        }

        protected void CheckTerrainHit(float radius)
        {
            Vector3 pos = WorldUtils.WorldPosToTilePos(transform.localPosition);
            
            // Tile-space z is height; with radius 0.4, terrain height 1 and z 1.3, the test 1 >=
            // 0.9 counts as a terrain hit.
            if (World.WorldData.World.data.tiles.GetHeightAt(pos) >= pos.z - radius)
            {
                HitTerrain();
            }
        }
    }
}
