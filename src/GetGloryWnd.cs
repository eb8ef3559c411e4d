/*
 * Lists ways to earn glory and opens the matching game window when one is clicked. Each entry
 * carries a GetItemType whose Method chooses the target in OnGetItemTypeClick. Clicking the
 * background hides this panel.
 */
using UnityEngine;

public class GetGloryWnd : MonoBehaviour
{
    public enum GloryMethod
    {
        /// <summary>
        /// 军需运送
        /// </summary>
        MilitaryConvoy,
        /// <summary>
        /// 攻城申领
        /// </summary>
        CampPostReward,
        /// <summary>
        /// 王城争夺
        /// </summary>
        FortContend,
        /// <summary>
        /// 前线战场
        /// </summary>
        BattleFront
        
    }

    public GetItemType[] getItemTypes;
    public GameObject closeBG;
    void Awake()
    {
        if (closeBG != null)
        {
            UIEventListener.Get(closeBG).onClick += OnClose;
        }

        if (getItemTypes != null)
        {
            for (int i = 0; i < getItemTypes.Length; i++)
            {
                // The clicked object is passed to the handler, which reads the method tag from
                // that object's GetItemType.
                UIEventListener.Get(getItemTypes[i].gameObject).onClick += OnGetItemTypeClick;
            }
        }
    }



    void OnGetItemTypeClick(GameObject _obj)
    {
        GetItemType itemype = _obj.GetComponent<GetItemType>();
        if (itemype != null)
        {
            // CampPostReward also passes a sub page, so the crusade window opens on its reward
            // tab. The other methods pass only a window and GUIType.NONE.
            switch (itemype.Method)
            {
                case GloryMethod.FortContend:
                    GameCenter.uIMng.SwitchToUI(GUIType.ANGELTRIAL, GUIType.NONE);
                    break;
                case GloryMethod.CampPostReward:
                    GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.CAMPPOSTREWARD, GUIType.NONE);
                    break;
                case GloryMethod.BattleFront:
                    GameCenter.uIMng.SwitchToUI(GUIType.HONORBATTLE, GUIType.NONE);
                    break;
                case GloryMethod.MilitaryConvoy:
                    GameCenter.uIMng.SwitchToUI(GUIType.DART, GUIType.NONE);
                    break;

            }
        }
        else
        {
            Debug.LogError("Method----->OnGetItemTypeClick:itemType is null");
            return;
        }
    }
    void OnClose(GameObject _obj)
    {
        gameObject.SetActive(false);
    }
}
