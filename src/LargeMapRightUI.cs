/*
 * One row of the large map's side list, showing a map object's name, type and icon. CreateNew
 * clones a template under a parent, makes sure the clone carries this component and fills it
 * through SetData, which also keeps the info exposed by Info.
 */
using UnityEngine;

public class LargeMapRightUI : MonoBehaviour
{

    public UISprite flyIcon;
    public UISprite npcIcon;
    public UILabel typeName;
    public UILabel npcName;

    protected MapInterActiveObjectInfo info;

    public MapInterActiveObjectInfo Info
    {
        get { return info; }
    } 

    private void Awake()
    {
        
    }
    public void SetData(MapInterActiveObjectInfo _info)
    {
        if (flyIcon != null)
        {
            // The fly icon is shown for fly points only.
            flyIcon.gameObject.SetActive(_info.typeID == ObjectType.FlyPoint);
        }

        if (npcIcon != null)
        {
            // NPC, player and monster share one icon tinted yellow, green and red; the white
            // branch covers other types, for which the icon is hidden anyway.
            npcIcon.gameObject.SetActive(_info.typeID == ObjectType.NPC || _info.typeID == ObjectType.Player || _info.typeID == ObjectType.MOB);
            if (_info.typeID == ObjectType.NPC)
            {
                npcIcon.color = Color.yellow;
            }
            else if (_info.typeID == ObjectType.Player)
            {
                npcIcon.color = Color.green;
            }
            else if (_info.typeID == ObjectType.MOB)
            {
                npcIcon.color = Color.red;
            }
            else
            {
                npcIcon.color = Color.white;
            }
        }
        npcName.text = "[b]" + _info.name;
        typeName.text = "[b]" + _info.typeName;
        info = _info;
    }

    public static LargeMapRightUI CreateNew(MapInterActiveObjectInfo _info, GameObject gg,Transform _parent)
    {
        GameObject copyObj = GameObject.Instantiate(gg) as GameObject;
        // Passing false keeps the template's local position, rotation and scale relative to the
        // new parent.
        copyObj.transform.SetParent(_parent, false);
        // Activated explicitly so the clone is visible whatever the template's active state.
        copyObj.SetActive(true);
        LargeMapRightUI new_UI = copyObj.GetComponent<LargeMapRightUI>();
        // If the template lacks this component, it is added so SetData can still fill the row.
        if (new_UI == null)
        {
            new_UI = copyObj.AddComponent<LargeMapRightUI>() as LargeMapRightUI;
        }
        new_UI.SetData(_info);
        return new_UI;
    }
	
	
}
