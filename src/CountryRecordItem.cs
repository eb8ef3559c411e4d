/*
 * Shows one war-history row: the record's time as a formatted string and a marker for whichever
 * camp won. CreateNew instantiates the Single_frecord prefab under the given parent with zero
 * local position and unit scale. It returns the prefab's component, adding one if it is missing.
 */
using UnityEngine;
using System;
using st.net.NetBase;

public class CountryRecordItem : MonoBehaviour
{
    public UILabel dateLab;
    public GameObject tripeObj;
    public GameObject unionObj;

    public void SetData(national_war_record _data)
    {
        dateLab.text = "[b]" +TimeStamp.TimeToChineseString((int)_data.time);

        // If either marker is unassigned, the row keeps its date but shows no winner, and an error
        // is logged.
        if (tripeObj != null && unionObj != null)
        {
            // Each marker is shown only when the winning camp matches it, so a value matching
            // neither camp hides both.
            tripeObj.SetActive(_data.win_camp == (int)CampType.Tribe);
            unionObj.SetActive(_data.win_camp == (int)CampType.Alliance);
        }
        else
        {
            Debug.LogError("Method----->SetData tripeObj or unionObj is null");
            return;
        }
    }

    public static CountryRecordItem CreateNew(Transform _parent)
    {
        GameObject anItemObj = null;
        UnityEngine.Object tempObj1 = exResources.GetResource(ResourceType.GUI, "FortGameplay/Single_frecord");
        anItemObj = UnityEngine.Object.Instantiate(tempObj1) as GameObject;
        anItemObj.transform.parent = _parent;
        anItemObj.transform.localPosition = Vector3.zero;
        anItemObj.transform.localScale = Vector3.one;
        anItemObj.SetActive(true);
        tempObj1 = null;
        CountryRecordItem cItem = anItemObj.GetComponent<CountryRecordItem>();
        if (cItem == null)
        {
            cItem = anItemObj.AddComponent<CountryRecordItem>();
        }
        return cItem;
    }
}
