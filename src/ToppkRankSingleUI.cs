/*
 * Fills one ladder ranking row: ranks 1 to 3 show their own sprite, rank 4 and above show the
 * number label, the tier label comes from the toppk score config, and the win label shows
 * RankValue divided by 10 with a percent sign.
 */
using UnityEngine;

public class ToppkRankSingleUI : MonoBehaviour {
	public UILabel rankLabel;
	public UILabel playerName;
	public UILabel scoreLabel;
	public UILabel winLabel;
	public UISprite oneSp;
	public UISprite twoSp;
	public UISprite threeSp;
	public void RefrshSingle(RankingInfo _data)
	{
		if(_data!=null)
		{
			if(oneSp!=null)
			{
				oneSp.gameObject.SetActive(_data.Rank == 1);
			}
			if(twoSp!=null)
			{
				twoSp.gameObject.SetActive(_data.Rank == 2);
			}
			if(threeSp!=null)
			{
				threeSp.gameObject.SetActive(_data.Rank == 3);
			}
			if(rankLabel!=null)
			{
				rankLabel.gameObject.SetActive(_data.Rank>=4);
				rankLabel.text = _data.Rank.ToString();
			}
			TopsscoreRef _maxRef = ConfigMng.Instance.GetmaxToppkRef();
			if(_maxRef == null)
				_maxRef = ConfigMng.Instance.GetToppkRef(950);
			// Levels above the highest configured sscore use the top tier; otherwise the tier is
			// looked up by RankLev and may be null, which leaves the label unchanged.
			TopsscoreRef _ref = _data.RankLev > _maxRef.sscore?_maxRef:ConfigMng.Instance.GetToppkRef(_data.RankLev);
			if(_ref!=null && scoreLabel!=null)
			{
				scoreLabel.text = _ref.label;
			}
			if(playerName!=null)
				playerName.text = _data.RankName;
			if(winLabel!=null)
				winLabel.text = (_data.RankValue/10.0f)+"%";
		}
	}
}
