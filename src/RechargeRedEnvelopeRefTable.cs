/*
 * AssetTable subclass that keeps RechargeRedEnvelopeRef rows in infoList, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;



public class RechargeRedEnvelopeRefTable : AssetTable
{
	public List<RechargeRedEnvelopeRef> infoList = new List<RechargeRedEnvelopeRef>();

}
