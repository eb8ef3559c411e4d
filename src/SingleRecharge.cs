/*
 * Fills one recharge row from a RechargeInfo and wires up its buy button. The manager's
 * IsHaveThree flag and the per-ID double state decide whether the threeObj badge or the doublePic
 * badge shows, and which description text is used. When IsHaveThree is set, a click queues client
 * message 1217, and only its confirm callback sends the recharge request. Every click also
 * disables the button's collider for three seconds, and audit mode swaps the picture and
 * background according to the player's profession.
 */
using UnityEngine;

public class SingleRecharge : MonoBehaviour
{
	public GameObject rechargeBtn;
	public UILabel rmb;
	public UILabel rechargeName;
	public UILabel des;
	public UISprite rechargePic;
	public UISprite doublePic;
	public GameObject threeObj;
	public UITexture bg;

	public void SetData(RechargeInfo _info)
	{
		if(_info != null)
		{
			if(rechargeName != null)
				rechargeName.text = _info.ChargeName;
			if(rmb != null)
				rmb.text = _info.ChargeAmount;
			if(rechargePic != null)
				rechargePic.spriteName = _info.ChargePic;

			// Both flags are read once here and captured by the click lambda, so a click acts on
			// the values from the most recent SetData call.
			bool hasThree = GameCenter.rechargeMng.IsHaveThree;
			bool isDouble = GameCenter.rechargeMng.GetRechargeDoubleById(_info.ID).IsDouble;
			if(hasThree)
			{
				if(threeObj != null)
					threeObj.SetActive(true);
				if(doublePic != null)
					doublePic.gameObject.SetActive(false);
			}
			else
			{
				if(threeObj != null)
					threeObj.SetActive(false);
				if(doublePic != null)
					doublePic.gameObject.SetActive(!isDouble);
			}

			UISprite sp = rechargePic.GetComponent<UISprite>();
			if(sp != null)
				sp.MakePixelPerfect();

			if(doublePic != null)
				doublePic.spriteName = _info.TitlePic;

			// Only the first element of FistChargePrize decides whether a description shows. When
			// that element is nonzero and the entry is not doubled, TitleLabel is shown. When it
			// is doubled, the text becomes TitleLabelBefore but stays hidden.
			if(_info.FistChargePrize[0] != 0)
			{
				if(!isDouble)
				{
					if(des != null)
					{
						des.gameObject.SetActive(true);
						des.text = "[b]" + _info.TitleLabel.ToString();
					}
				}
				else
				{
					if(des != null)
					{
						des.gameObject.SetActive(false);
						des.text = "[b]" + _info.TitleLabelBefore.ToString();
					}
				}
			}
			else
			{
				if(des != null)
				{
					des.gameObject.SetActive(false);
				}
			}
			
			// Assigning onClick with = replaces the earlier handler, so calling SetData again does
			// not stack duplicate recharge requests.
			UIEventListener.Get(rechargeBtn.gameObject).onClick = (x)=>{
				if(hasThree)
				{
					GameCenter.messageMng.AddClientMsg(1217, new MessageST.MessDel( 
					                                   delegate(object[] a) {
															GameCenter.rechargeMng.C2S_RequestRecharge(_info.ID);
					                                   }), new MessageST.MessDel( 
					                                   delegate(object[] a) {
					                                   }));
				}
				else
				{
					GameCenter.rechargeMng.C2S_RequestRecharge(_info.ID);
				}
				// This runs straight after the click even when only a confirmation message was
				// queued, so the button locks for three seconds in both cases.
				ForbidContinueClick();
			};

			if(GameCenter.instance.isPassAuditModel)
			{
				Texture t = Resources.Load<Texture>("Texture/Pic_fh_word_bg");
				// A profession with no case keeps the current sprite and gets the texture loaded
				// just above.
				switch(GameCenter.curMainPlayer.actorInfo.Prof)
				{
				case (int)EPROF.ZHS:
					sp.spriteName = "Pic_cz_zs_60";
					t = Resources.Load<Texture>("Texture/Pic_kg_guitai_bg");
					break;
				case (int)EPROF.YHZ:
					sp.spriteName = "Pic_cz_zs_300";
					t = Resources.Load<Texture>("Texture/Pic_kg_ypz_bg");
					break;
				case (int)EPROF.XY:
					sp.spriteName = "Pic_cz_zs_1280";
					t = Resources.Load<Texture>("Texture/Pic_xy_new_bg");
					break;
				case (int)EPROF.ZY:
					sp.spriteName = "Pic_cz_zs_6480";
					t = Resources.Load<Texture>("Texture/Pic_zy_bg");
					break;
				default:
					break;
				}
				bg.mainTexture = t;
			}
		}
	}

	//防止重复点击
	void ForbidContinueClick()
	{
		BoxCollider Collider = rechargeBtn.GetComponent<BoxCollider>();
		if(Collider != null)
		{
			//屏蔽点击
			Collider.enabled = false;
			// Invoke looks the method up by its string name, so renaming delay would leave the
			// button permanently disabled.
			Invoke("delay", 3f);
		}
	}

	void delay()
	{
		BoxCollider Collider = rechargeBtn.GetComponent<BoxCollider>();
		if(Collider != null)
		{
			//取消屏蔽点击
			Collider.enabled = true;
		}
	}
}
