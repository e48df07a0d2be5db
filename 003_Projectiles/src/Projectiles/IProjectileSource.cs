using BattleSimulation.Attackers;

namespace BattleSimulation.Projectiles
{
    public interface IProjectileSource
    {
        bool TryHit(Projectile projectile, Attacker attacker);
    }
}
