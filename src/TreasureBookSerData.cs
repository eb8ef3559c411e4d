/*
 * Holds one growth category's progress as last reported by the server. It starts from the
 * constructor's value, and UpdataProcess replaces it; a null packet logs an error and keeps the
 * old value.
 */
using UnityEngine;

public class TreasureBookSerData 
{
    public GrowthType type;

    public int process;

    public TreasureBookSerData(GrowthType _type, int _process)
    {
        this.type = _type;
        this.process = _process;
    }

    public void UpdataProcess(st.net.NetBase.growth_bible_info _data)
    {
        if (_data != null)
        {
            this.process = (int)_data.growth_bible_val;
        }
        else
        {
            Debug.LogError("st.net.NetBase.growth_bible_info为NULL");
        }
    }
}
