/*
 * DungeonInfo is built from one of three server messages (copy use counts, a matched player, or a
 * dropped item), and only the getters for that source have data behind them. For count records,
 * group_id keys both the dungeon group config and the dungeon config, and Update adds fast-clear
 * times to the stored count.
 */
using System.Collections.Generic;
using UnityEngine;

//提供给副本列表的数据
public class DungeonInfo{
    protected DungeonGroupRef refData;
    protected DungeonRef refNumDate;

    protected st.net.NetBase.copy_times serverData;
    protected st.net.NetBase.match_succ_list serverMatchPlayerData;
    protected st.net.NetBase.item_list serverDrop;

	public DungeonInfo(st.net.NetBase.copy_times _serverData){
        if(_serverData == null)
        {
            // A null record is logged and serverData stays null.
            Debug.LogError("服务端副本使用次数数据为空");
            return;
        }
        serverData = _serverData;
	}

    /// <summary>
    /// 匹配成功玩家信息
    /// </summary>
    /// <param name="_serverData"></param>
    public DungeonInfo(st.net.NetBase.match_succ_list _serverData){
        serverMatchPlayerData = _serverData;
    }

    /// <summary>
    /// 掉落物
    /// </summary>
    /// <param name="_serverData"></param>
    public DungeonInfo(st.net.NetBase.item_list _serverData){
        serverDrop = _serverData;
    }

   #region function
    protected DungeonGroupRef RefDate{
        get{
            if (refData == null)
            {
                // Looks up the group config by group_id whenever the field is null.
                return ConfigMng.Instance.GetDungeonGroupRef((int)serverData.group_id);
            }
            return refData;
        }
    }

    public DungeonRef RefNumDate
    {
        get{
            if (refNumDate == null)
            {
                // Uses the same group_id as the key into the dungeon config.
                return ConfigMng.Instance.GetDungeonRef((int)serverData.group_id);
            }
            return refNumDate;
        }
    }
    #endregion

    #region 修改数据
    public void Update(pt_ret_fast_copy_e127 _data){
        // Adds in byte arithmetic, so 2 + 1 gives 3 but results past 255 wrap around.
        serverData.times += (byte)_data.times;
	}
	#endregion

	#region 数据获取
	public int DGGroupID{
		get{
			return (int)serverData.group_id;
		}
	}
		
	public int DGFreeNum{
		get{
			return (int)serverData.times;
		}
	}

    public int DungenID{
        get{
            return RefDate == null ? 0 : RefDate.id;
        }
    }

    public string DungeonName{
        get{
            return RefDate == null ? string.Empty : RefDate.name;
        }
    }

    public string DungeonIcon{
        get{
            return RefDate == null ? string.Empty : RefDate.icon;
        }
    }

    public int Normal{
        get{
            // Normal, Hard and Hero return -1 when the group config is missing.
            return RefDate == null ? -1 : RefDate.normalLev;
        }
    }

    public int Hard{
        get{
            return RefDate == null ? -1 : RefDate.hardLev;
        }
    }

    public int Hero{
        get{
            return RefDate == null ? -1 : RefDate.heroLev;
        }
    }

    public int FreeTimes{
        get{
            return RefDate == null ? 0 : RefDate.freeTimes;
        }
    }

    public int DGContentID{
		get{
            return RefNumDate == null ? 0 : RefNumDate.id;
		}
	}

	public int DGDifficultLv{
		get{
            return RefNumDate == null ? 0 : RefNumDate.dungeonLvl;
		}
	}

	public int DGPersonInto{
		get{
            return RefNumDate == null ? 0 : RefNumDate.dungeonScene;
		}
	}

	public string DGContentIntro{
		get{
            return RefNumDate == null ? string.Empty : RefNumDate.dungeonDes;
		}
	}

	public List<int> DropListShow{
		get{
            // Returns null rather than an empty list when the config is missing.
            return RefNumDate == null ? null : RefNumDate.dropListShow;
		}
    }

    public int MosterModelID{
        get{
            return RefNumDate == null ? -1 : RefNumDate.mosterModelID;
        }
    }

    #region maatch succ player
    public string MatchSuccPlayerName{
        get{
            // The match getters read serverMatchPlayerData, which only the match_succ_list
            // constructor sets.
            return serverMatchPlayerData.name;
        }
    }

    public int MatchSuccPlayerLev{
        get{
            return (int)serverMatchPlayerData.lev;
        }
    }

    public int MatchSuccPlayerProf{
        get{
            return (int)serverMatchPlayerData.prof;
        }
    }
    #endregion

    #region  掉落物
    public int DGSettlementItemID{
        get{
            // The drop getters read serverDrop, which only the item_list constructor sets.
            return (int)serverDrop.item_id;
        }
    }

    public int DGSettlementItemNum{
        get{
            return (int)serverDrop.item_num;
        }
    }
    #endregion
    #endregion
}
