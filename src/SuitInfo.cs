/*
 * Describes one equipment suit by id, loading its SuitConfigRef on first use and keeping it for
 * later reads. SuitAllProp turns each suit bonus into a text line. SuitActiveDes colours those
 * lines by whether each bonus's effect value is at most the given active count. The list
 * properties return a fresh empty list when the config is missing.
 */
using System.Collections.Generic;
using System.Text;
public class SuitInfo
{
	private int suitID;

	private SuitConfigRef suitRef;

	private SuitConfigRef SuitRef
	{
		get
		{
			SuitConfigRef result;
			// A null lookup result is not cached, so a missing suit is looked up again on every
			// access.
			if (this.suitRef != null)
			{
				result = this.suitRef;
			}
			else
			{
                this.suitRef = ConfigMng.Instance.GetSuitRef(this.suitID);
				result = this.suitRef;
			}
			return result;
		}
	}

	public int ID
	{
		get
		{
			return this.suitID;
		}
	}

	public string SuitName
	{
		get
		{
			return (this.SuitRef == null) ? string.Empty : this.SuitRef.name;
		}
	}

	public List<int> SuitItem
	{
		get
		{
			return (this.SuitRef == null) ? new List<int>() : this.SuitRef.suitItem;
		}
	}

	public List<SuitProp> SuitPropList
	{
		get
		{
			return (this.SuitRef == null) ? new List<SuitProp>() : this.SuitRef.suitPropList;
		}
	}

	public List<string> SuitAllProp
	{
		get
		{
			List<string> list = new List<string>();
			if (this.SuitPropList != null)
			{
				for (int i = 0; i < this.SuitPropList.Count; i++)
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(this.SuitName).Append("(").Append(this.SuitPropList[i].effect).Append(")  ");
					// propType 0 marks a bonus described by a passive skill whose id is held in
					// propValue. Any other type is an attribute shown as its stat name plus
					// +value, for example X(2) followed by the stat and +50 for a suit named X.
					if (this.SuitPropList[i].propType != 0)
					{
                        stringBuilder.Append(ConfigMng.Instance.GetAttributeTypeRef((ActorPropertyTag)this.SuitPropList[i].propType).stats);
						stringBuilder.Append("+").Append(this.SuitPropList[i].propValue);
					}
					else
					{
                        stringBuilder.Append(ConfigMng.Instance.GetPassiveSkillRef(this.SuitPropList[i].propValue).des);
					}
					list.Add(stringBuilder.ToString());
				}
			}
			return list;
		}
	}

	public SuitInfo(int ID)
	{
		this.suitID = ID;
	}

	public string SuitActiveDes(int activeNumb)
	{
		StringBuilder stringBuilder = new StringBuilder();
		List<string> suitAllProp = this.SuitAllProp;
		// Assumes SuitAllProp has one line per SuitPropList entry, in the same order. With
		// activeNumb 3, entries with effect 2 or 3 get the first colour and an entry with effect 4
		// gets the second.
		for (int i = 0; i < this.SuitPropList.Count; i++)
		{
			if (this.SuitPropList[i].effect <= activeNumb)
			{
				stringBuilder.Append("[3EF71B]").Append(suitAllProp[i]).Append("[-]\n");
			}
			else
			{
				stringBuilder.Append("[8E8E8E]").Append(suitAllProp[i]).Append("[-]\n");
			}
		}
		return stringBuilder.ToString();
	}
}
