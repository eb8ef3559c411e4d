/*
 * Numeric stepper: holding minus or plus changes CurCountNum by addGrade within minValue to
 * maxValue and mirrors it into the input field. The press callbacks set a held flag and apply one
 * step at once, then Update applies one more step per tickTime while the button stays held.
 * OnEnable resets the field to initValue and parses it back into CurCountNum.
 */
using UnityEngine;

public class ReleaseTeamSelectUI : MonoBehaviour
{
    #region Member
    public UIButton minus;
    public UIButton plus;
    public UIInput countNum;
    public int addGrade;
    public int maxValue;
    public int minValue;
    public int initValue;
    protected long curCountNum;
    public long CurCountNum
    {
        get { return curCountNum; }
        protected set { curCountNum = value; }
    }
    protected bool minusIsPress;
    protected bool plusIsPress;
    protected float lastTickTime;
    /// <summary>
    /// Seconds between repeated steps while a button is held.
    /// </summary>
    protected float tickTime = 0.2f;
    #endregion
    #region Mono
    private void Awake()
    {
        UIEventListener.Get(minus.gameObject).onPress = Minus;
        UIEventListener.Get(plus.gameObject).onPress = Plus;
    }
    private void Update()
    {
        // Steps at most once per tickTime; both directions are tried, but only a held flag causes
        // a change.
        if(Time.time-lastTickTime>=tickTime)
        {
            lastTickTime = Time.time;
            ContinueMinus();
            ContinuePlus();
        }
    }
    private void OnEnable()
    {
        InitCountNum();
        if (!string.IsNullOrEmpty(countNum.value))
        {
            // Convert.ToInt64 throws on text that is not a whole number.
            CurCountNum = System.Convert.ToInt64(countNum.value);
        }else
        {
            CurCountNum = 0;
        }
    }
    /// <summary>
    /// Re-parses the field after typed input; an empty field keeps the current value.
    /// </summary>
    public void SetCurCountNumAlongInput()
    {
        if(!string.IsNullOrEmpty(countNum.value))
        {
            CurCountNum = System.Convert.ToInt64(countNum.value);
        }
    }
    private void OnDisable()
    {
        
    }
    #endregion
    #region 接口
    protected void Minus(GameObject _obj, bool _isPress)
    {
        minusIsPress = _isPress;
        // While minus is held, plus is disabled so both cannot step together.
        plus.isEnabled = !_isPress;
        ContinueMinus();
    }
    protected void ContinueMinus()
    {
        if(minusIsPress)
        {
            // A step that would leave the range is skipped, not clamped; e.g. value 12, addGrade
            // 5, minValue 10 gives 7 < 10, so it stays 12.
            if (CurCountNum-addGrade <minValue)
            {
                return;
            }
            CurCountNum = CurCountNum - addGrade;
            countNum.value = CurCountNum.ToString();
        }
    }

    protected void Plus(GameObject _obj, bool _isPress)
    {
        plusIsPress = _isPress;
        minus.isEnabled = !_isPress;
        ContinuePlus();
    }
    protected void ContinuePlus()
    {
        if(plusIsPress)
        {
            if (CurCountNum+addGrade > maxValue)
            {
                return;
            }
            CurCountNum = CurCountNum + addGrade;
            countNum.value = CurCountNum.ToString();
        }
    }

    protected void InitCountNum()
    {
        countNum.value = initValue.ToString();
    }
    #endregion
}
