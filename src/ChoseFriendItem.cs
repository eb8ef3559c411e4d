/*
 * Shows one friend as a deputy candidate and sends an appoint request when the add button is
 * pressed. The click handler checks the deputy list again before sending. A friend who became a
 * deputy after the row was drawn gets client message 1010 instead of a request.
 */
using UnityEngine;

public class ChoseFriendItem : MonoBehaviour
{
    public UISprite head;
    public UILabel friendName;
    public GameObject addBtn;
   
    public void Set(MyFriendsInfo info)
    {
        PlayerConfig pConfig = ConfigMng.Instance.GetPlayerConfig(info.FriendsProp);
        if (head != null && pConfig != null)
        {
            head.spriteName = pConfig.res_head_Icon;
        }
        if (friendName != null)
        {
            friendName.text = "[b]" + info.FriendsName;
        }
        if (addBtn != null)
        {
            addBtn.SetActive(IsAppointAvaluable(info.FriendsID));
            // Assigned with = rather than +=, so rebinding the row replaces the previous friend's
            // handler.
            UIEventListener.Get(addBtn).onClick = (x) =>
           {
               if (GameCenter.angelMng != null)
               {
      
                   for (int i=0; i < GameCenter.angelMng.CurAngelLoaderInfo.Deputys.Count; i++ )
                   {
                       if (info.FriendsID == GameCenter.angelMng.CurAngelLoaderInfo.Deputys[i].uid)
                       {
                           GameCenter.messageMng.AddClientMsg(1010);
                           return;
                       }
                   }

                   GameCenter.angelMng.C2S_AskADD(info.FriendsID);
               }
           };
        }
        

    }

    /// <summary>
    /// 是否可以任命
    /// </summary>
    /// <returns></returns>
    private bool IsAppointAvaluable(ulong _uid)
    {
        // Returns false when the uid matches any current deputy or when there is no angel manager;
        // otherwise returns true.
        if (GameCenter.angelMng != null)
        {


            for (int i = 0; i < GameCenter.angelMng.CurAngelLoaderInfo.Deputys.Count; i++)
            {
                if (_uid == GameCenter.angelMng.CurAngelLoaderInfo.Deputys[i].uid)
                {
                    return false;
                }
            }
            return true;
        }
        return false;

    }
}
