/*
 * Interfaces for objects that can receive an attack from a fighter or take damage.
 */
namespace Invector.EventSystems
{
    public interface vIAttackReceiver
    {
        void OnReceiveAttack(vDamage damage, vIMeleeFighter attacker);
    }

    public interface vIDamageReceiver
    {
        void TakeDamage(vDamage damage, bool hitReaction = true);
    }
}
