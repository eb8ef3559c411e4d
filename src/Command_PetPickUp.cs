/*
 * Has a pet request pickup of a drop item and then ends; with a full bag, non-resource items only
 * produce a client message.
 */
using UnityEngine;

public class Command_PetPickUp : ActorCommand
{
    public DropItem dropItem;
    public override bool Exec(Actor _actor)
    {
        Pet owner = _actor as Pet;
        if (owner == null || dropItem == null)
        {
            return true;
        }
        // The item leaves the pet's wait list before the bag check, so it is removed whichever way
        // the check goes.
        owner.RemoveDropItemInWaitList(dropItem.id);
        if (GameCenter.inventoryMng.IsBagFull && !dropItem.IsReource)
        {
            GameCenter.messageMng.AddClientMsg(18);
            return true;
        }
        GameCenter.sceneMng.C2S_PickUpDropItem(dropItem.id, GameCenter.petMng.IsNeedPickUp(dropItem.Quality));
        owner.curTargetItem = null;
        return true;
    }
}
