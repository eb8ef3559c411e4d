/*
 * Draws one capture point row and routes its goto button back to the owning window with that
 * point's reward_info.
 */
using UnityEngine;
using System;
using st.net.NetBase;

public class AlexPointItem : MonoBehaviour
{
    public  UISprite flagPic;
    public GameObject noneGot;
    public GameObject gotoBtn;
    public void SetData(reward_info info,Action<reward_info> _callback)
    {
        // A null info leaves the row, and its earlier click handler, unchanged.
        if (info != null)
        {
            if (flagPic != null)
            {
                flagPic.gameObject.SetActive(false);
            }
            if (noneGot != null)
            {
                noneGot.SetActive(false);
            }

            // Both markers start hidden so only the marker for the current stat shows: 1 shows
            // noneGot, 2 and 3 show flagPic with different sprites, and any other value shows
            // neither.
            switch (info.stat)
            {
                case 1: if (noneGot != null)
                    {
                        noneGot.SetActive(true);
                    }
                    break;
                case 2: if (flagPic != null)
                    {
                        flagPic.gameObject.SetActive(true);
                        flagPic.spriteName = "Pic_lanqi";
                    }

                    break;
                case 3: if (flagPic != null)
                    {
                        flagPic.gameObject.SetActive(true);
                        flagPic.spriteName = "Pic_hongqi";
                    }
                    break;
            }

            if (gotoBtn != null)
            {
                // Assigned with =, so each SetData replaces the previous handler; the closure
                // holds this call's info.
                UIEventListener.Get(gotoBtn).onClick = delegate(GameObject x)
                {
                    if (_callback != null)
                    {
                        _callback.Invoke(info);
                    }
                };
            }
        }
    }
}
