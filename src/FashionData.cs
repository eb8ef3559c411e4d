/*
 * Turns a server clothes record into plain fields: state 0 means inactive, 2 means active and
 * worn, and any other value means active but not worn.
 */
using st.net.NetBase;

public class FashionData : ActorData
{
	public int	configID;
	public bool isActive ;
	public int fashionLev;
	public bool isWear;

    public FashionData(item_model_clothes info)
    {
        this.configID = (int)info.type;
        this.isActive = info.state == 0 ? false : true;
		this.isWear = info.state == 2 ? true : false;
        this.fashionLev = info.lev;
    }
}
