/*
 * Holds only empty Start and Update methods and does no work.
 */
using UnityEngine;

public class MarketInfo {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
