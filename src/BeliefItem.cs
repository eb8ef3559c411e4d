/*
 * Fills one relic cell from a config row: icon and name chosen by the player's camp, plus level
 * and fragment progress when the player already holds that relic in BeliefMng.beliefDic. Clicking
 * the cell passes the row back through the supplied callback, and the row with id 1 also registers
 * a UIInstanceCtrl with instance id 1001. A null row leaves the cell untouched.
 */
using UnityEngine;
/// <summary>
/// 单个信条的表现项
/// </summary>
public class BeliefItem : MonoBehaviour
{
    public UILabel lev;
    public UITexture iconTexture;
    public UILabel nameLabel;
    public UISlider progressSlider;
    public UILabel sliderLabel;
    public void RefreshBeliefItem(RelicRef _data, System.Action<RelicRef> _callback)
    {
        if(_data != null)
        {
            if (iconTexture != null)
            {
                // Camp 2 uses the first picture and any other camp the second, so relicPicList
                // needs at least two entries; nameList below follows the same rule.
                string pic = GameCenter.mainPlayerMng.MainPlayerInfo.Camp == 2 ? _data.relicPicList[0] : _data.relicPicList[1];
                Texture tex = exResources.GetResource(ResourceType.TEXTURE, pic) as Texture;
                if (tex != null)
                {
                    iconTexture.mainTexture = tex;
                    tex = null;
                }
            }
            if(GameCenter.beliefMng.beliefDic.ContainsKey(_data.id))            
            {
                BeliefInfo info = GameCenter.beliefMng.beliefDic[_data.id];
                if(info != null)
                {
                    if(lev != null)
                    {
                        lev.text = info.ServerLv.ToString();
                    }
                    if(progressSlider != null)
                    {
                        // Fragments held over the amount needed for the next level, e.g. 3 of 10
                        // gives 0.3 and the label below reads 3/10.
                        progressSlider.value = (float)info.ServerDebrisNum/(float)info.UpNeedNum;
                    }
                    if(sliderLabel != null )
                    {
                        sliderLabel.text = info.ServerDebrisNum.ToString() + "/" + info.UpNeedNum.ToString();
                    }                    
                }
            }
            if(nameLabel != null)
            {
                nameLabel.text = GameCenter.mainPlayerMng.MainPlayerInfo.Camp == 2 ? _data.nameList[0] : _data.nameList[1];
            }
            // The handler is assigned, not added, so refreshing the cell with another row replaces
            // the earlier click target.
            UIEventListener.Get(this.gameObject).onClick = (obj) =>
            {
              if(_callback != null)
              {
                  _callback.Invoke(_data);
              }
            };
            if(_data.id == 1)
            {
                UIInstanceCtrl myInstance = this.gameObject.GetComponent<UIInstanceCtrl>();
                if (myInstance == null)
                {
                    // Added when absent so the cell can still be registered through AddToMng.
                    myInstance = this.gameObject.AddComponent<UIInstanceCtrl>();
                }
                if (myInstance != null)
                {
                    myInstance.instanceID = 1001;
                    myInstance.AddToMng();
                }
                else
                {
                    Debug.logger.Log("该物体上不含instanceCtrl!");
                }
            }
        }
    }
}
