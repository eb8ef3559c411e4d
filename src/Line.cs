/*
 * Drives one reel column: each RollCells call shifts its tiles by one cell, moving the tile that
 * leaves one end to the other end with a new random symbol, then tweens every tile to its new
 * slot. RollStart and RollComplete bracket a spin by switching blur on and off, and RollStart also
 * clears the landed tile that the final step sets.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class Line:MonoBehaviour {

	public Vector2 MiddleTitlePosition;
	public Tile[] items;
	public int idx;
	protected Tile completeTitle;

	public Tile CurCompleteTile{
		get { return completeTitle; }
	}

	/// <summary>
	/// Tests the y shifted by offset (negated when rolling up) against MiddleTitlePosition, whose x
	/// is the upper bound and y the lower.
	/// </summary>
	bool isInMiddle(Transform tf,float offset){
		if (!LaohujiData.I.down)
			offset = -offset;
		if (tf.localPosition.y - offset <= MiddleTitlePosition.x) {
			if (tf.localPosition.y - offset >= MiddleTitlePosition.y){
				return true;	
			}
		}
		return false;
	}

	//向下滚动
	public void RollCells(RollParams _params){
		//翻转并挪位置
		List<Tile> rollTiles = new List<Tile>();
		int _start = LaohujiData.I.totalCell;
		int _Count = LaohujiData.I.totalSymbols;
		if (LaohujiData.I.down) {
			// This loop runs once: with 4 cells the order becomes 3,0,1,2, with the old last tile
			// snapping to slot 0.
			int _startIdx = LaohujiData.I.totalCell - 1;
			for (int i = _startIdx; i < LaohujiData.I.totalCell; i++) {
				rollTiles.Add (items [i]);
				items [i].MoveTo (0);
				int num = _Count;
				// Columns 0 and 4 never get the highest symbol index.
				if (idx == 0 || idx == 4) {
					num--;
				}
				items [i].SetTileType (UnityEngine.Random.Range (0, num) % num);
			}
			for (int i = 0; i < _startIdx; i++) {
				rollTiles.Add (items [i]);
			}
		} else {
			for (int i = 1; i < LaohujiData.I.totalCell; i++) {
				rollTiles.Add (items [i]);
			}
			for (int i = 0; i <1; i++) {
				rollTiles.Add (items [i]);
				items [i].MoveTo (_start++);
				int num = _Count;
				if (idx == 0 || idx == 4) {
					num--;
				}
				items [i].SetTileType (UnityEngine.Random.Range (0, num) % num);
			}
		}

		items = rollTiles.ToArray();
		
		for (int i = 0; i < LaohujiData.I.totalCell; i++) {
			// On the last step (_Count of 1), the tile landing in the middle takes _type unless
			// _type is negative.
			if (_params._Count == 1 && isInMiddle(items [i].transform,LaohujiData.I.CellY)) {
				if (_params._type >= 0) {
					items [i].SetTileType (_params._type);
				}
				completeTitle = items [i];
			}
			items[i].TweenMoveTo(i,_params._isLinear,_params._Count);
		}
	}
	public void RollStart(){
		completeTitle = null;
		for (int i = 0; i < LaohujiData.I.totalCell; i++) {
			items [i].SetBlur (true);
		}
	}
	public void RollComplete(){
		for (int i = 0; i < LaohujiData.I.totalCell; i++) {
			items [i].SetBlur (false);
		}
	}
	public class RollParams{
		public bool _isLinear;
		public int _type;
		public int _Count;
	}
}
