/*
 * Delegate signatures for item slot events, an equip and unequip callback interface, and the item
 * type enum.
 */
using System.Collections.Generic;

namespace Invector.ItemManager
{
    public delegate void ItemSlotEvent(vItemSlot item);
    public delegate void OnCompleteSlotList(List<vItemSlot> slots);
    public delegate void OnSelectSlot(vItemSlot slot);
    public delegate void OnSubmitSlot(vItemSlot slot);

    public interface vIEquipment
    {
        void OnEquip(vItem item);
        void OnUnequip(vItem item);
    }

    public enum vItemType
    {
        /// <summary>
        /// Consumable is declared first, so it is the default vItemType value (0).
        /// </summary>
        Consumable,
        MeleeWeapon,
        Shooter,
        Ammo,
    }
}
