/*
 * Holds one reel symbol: its type index picks a sprite name from LaohujiData, and it moves between
 * cell slots either instantly or by DOTween over the configured roll interval.
 */
using UnityEngine;
using DG.Tweening;
public class Tile : MonoBehaviour {
	public UISpriteEx sprites;
	int _type;
	float MoveTime = 0.1f;
	
	void Awake () {
		MoveTime = LaohujiData.I.RollIntervalTime;
	}
	public void SetBlur(bool _isBlur){
		if (sprites != null) {
			if (LaohujiData.I.blur) {
				sprites.CurMaterialType = _isBlur ? UISpriteEx.MaterialType.Blur : UISpriteEx.MaterialType.normal;
			}
		}
	}
	public void SetTileType(int type){
		_type = type;
		sprites.spriteName = LaohujiData.I.itemName [type];
	}
	public int GetTileType(){
		return _type;
	}
	//直接挪位置，不用顺便
	public void MoveTo(int seq){
		transform.localPosition = LaohujiData.I.GetCellPositionY (seq);
	}
	//顺便效果
	public void TweenMoveTo(int seq,bool isLinear,int count){
		// A non-linear move with count 1 first goes past the target to the neighbouring slot
		// (seq+1 when rolling down, seq-1 otherwise) and then returns, which gives a bounce on the
		// last step.
		if (isLinear) {
			TweenMove (transform, transform.localPosition, LaohujiData.I.GetCellPositionY (seq));	
		} else {
			TweenMove2Back (transform,count, transform.localPosition, LaohujiData.I.GetCellPositionY (seq), LaohujiData.I.down?LaohujiData.I.GetCellPositionY(seq+1):LaohujiData.I.GetCellPositionY (seq-1));
		}
	}
	void TweenMove(Transform tr,Vector3 pos1,Vector3 pos2){
		tr.localPosition = pos1;
		// Only y is tweened here, while the bounce path tweens the full local position.
		tr.DOLocalMoveY(pos2.y,MoveTime).SetEase(Ease.Linear);
	}
	void TweenMove2Back(Transform tr,int count,Vector3 pos1,Vector3 pos2,Vector3 pos3){
		tr.localPosition = pos1;
		Sequence mySequence = DOTween.Sequence();
		if (count == 1) {
			mySequence.Append(tr.DOLocalMove(pos3,MoveTime).SetEase(Ease.Linear));
			mySequence.Append(tr.DOLocalMove(pos2,MoveTime).SetEase(Ease.Linear));
		} else {
			mySequence.Append(tr.DOLocalMove(pos2,MoveTime).SetEase(Ease.Linear));
		}
		mySequence.Play();
	}
}
