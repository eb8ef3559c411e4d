/*
 * Flies an item icon from a start transform's local position to a given end point over
 * durationTime seconds, and can destroy itself afterwards.
 */
using UnityEngine;

public class ShowItem : MonoBehaviour 
{
	public UISprite icon;
	public TweenPosition postion;
    public float durationTime = 2.0f;
	
	public void FillInfo( EquipmentInfo _info, Transform _begin, Vector3 _end )
	{
        if (_info == null)
        {
            Debug.LogError("_info为空");
            return;
        }
		
		if( _begin == null )
		{
			Debug.LogError("_begin为空");
			return;
		}
		
		if( icon != null )
		{
			icon.spriteName = _info.IconName;
		}
		
		if( postion != null )
		{
			postion.ResetToBeginning();
			// Takes the start transform's localPosition, while the end point is used exactly as
			// passed in.
			postion.from = _begin.transform.localPosition;
			postion.to = _end;
			postion.delay = 0;
			postion.duration = durationTime;
			postion.PlayForward();
		}
	}
	
	public void DestorySelf()
	{
		GameObject.Destroy(this.gameObject);
	}
}
