using UnityEngine;

//抢购记录项
public class HappyBuyerRecord : MonoBehaviour {

    /// <summary>
    /// 抢购者名字
    /// </summary>
    public UILabel BuyerNameLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 设置抢购记录
    /// </summary>
    /// <param name="_recordInfo"></param>
    public void SetDate(HappyBuyerRecordInfo _recordInfo)
    {
        // A null record is only logged, and the row keeps its previous name.
        if (_recordInfo == null)
        {
            Debug.LogError("Method----->SetDate:_recordInfo is null");
            return;
        }
        //抢购者名字
        if (BuyerNameLabel != null)
        {
            // Only the buyer name is shown; the user id is kept in the data but not displayed.
            BuyerNameLabel.text = _recordInfo.BuyerName;
        }
    }
}
