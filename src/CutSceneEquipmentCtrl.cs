/*
 * Equipment track: RunInit clears the child, ensures a CGEquipment and loads the equipment for
 * mEquipId.
 */
using UnityEngine;

public class CutSceneEquipmentCtrl : CutSceneBaseCtrl
{
    [HideInInspector]
    public int mEquipId;
	public override void EditorInit ()
	{
		base.EditorInit ();
		actorGameObject.name = "equip";
	}
    public override void RunInit()
    {
        base.RunInit();

        CGEquipment comp = actorGameObject.GetComponent<CGEquipment>();
        if (comp == null)
        {
            comp = actorGameObject.AddComponent<CGEquipment>();
        }
        comp.Create(mEquipId);
    }

    public string FindEquipNamebyId(int id)
    {
        // Returns the configured name, or an empty string when no equipment entry exists for the
        // ID.
        var _equipRef = ConfigMng.Instance.GetEquipmentRef(id);
        if (_equipRef != null)
        {
            return _equipRef.name;
        }
        return string.Empty;
    }
}
