/*
 * Gives an NGUI button a cooldown after each click. Begin runs from the click listener or from a
 * direct call, disables the button, and re-enables it later. Without IsTweenCdSprite it does this
 * through a delayed Invoke of OnClearCD after time seconds. With IsTweenCdSprite it drains UnBg's
 * fillAmount in Update instead. The IsEnable property toggles UnBg, UIButton.isEnabled and
 * IsBtnClickCD together.
 */
using UnityEngine;

public class UIButtonClickCD : MonoBehaviour
{
    public GameObject displayCdSprite;
    public float time = 2;
    private UIButton btn;
    /// <summary>
    /// 显示时间的背景图
    /// </summary>
    public UISprite UnBg;
    public bool IsOnClick = true;
    public bool IsTweenCdSprite = false;
    public string tip = string.Empty;

    /// <summary>
    /// 点击按钮的CD时间
    /// </summary>
    private bool isBtnClickCD = true;
    public bool IsBtnClickCD
    {
        set
        {
            isBtnClickCD = value;
        }
        get
        {
            return isBtnClickCD;
        }
    }
    private bool isEnable = true;
    /// <summary>
    /// Setting this shows UnBg while disabled and hides it while enabled. It fetches the UIButton
    /// if Awake has not yet cached it, and copies the value into IsBtnClickCD.
    /// </summary>
    public bool IsEnable
    {
        get
        {
            return isEnable;
        }
        set
        {
            isEnable = value;

            if (UnBg != null)
            {
                UnBg.enabled = !isEnable;
            }
            if (btn == null)
            {
                btn = gameObject.GetComponent<UIButton>();
            }
            if (btn == null)
            {
                Debug.LogError("UIBUttonClick按钮为空     name: " + gameObject.name);
            }
            else
            {
                btn.isEnabled = value;
            }
            IsBtnClickCD = value;
        }
    }
    void Awake()
    {
        btn = gameObject.GetComponent<UIButton>();
    }
    void Start()
    {
        unBgStartTime = 0;
    }
    void OnEnable()
    {
        IsBtnClickCD = true;
        if(IsOnClick)
        {
            UIEventListener.Get(gameObject).onClick += OnBtnClick;
        }
    }

    void OnDisable()
    {
        CancelInvoke("OnClearCD");
        if(IsOnClick)
        {
            UIEventListener.Get(gameObject).onClick -= OnBtnClick;
        }
        // This is called after CancelInvoke, so a cooldown cut short by disabling the object still
        // re-enables the button and hides displayCdSprite.
        OnClearCD();
    }
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    /// <param name="games"></param>
    void OnBtnClick(GameObject games)
    {
        Begin();
    }
    public void Begin()
    {
        // Clicks made during a cooldown end here, because IsEnable is false at that point. A
        // non-empty tip is shown as a client message instead.
        if (btn == null || IsEnable==false || !enabled)
        {
            if(tip!=string.Empty)
            {
                GameCenter.messageMng.AddClientMsg(tip, true);
            }
            return;
        }
        if(displayCdSprite != null)
        {
            IsEnable = false;
            displayCdSprite.SetActive(true);
        }
        if (IsTweenCdSprite)
        {
            if (UnBg != null)
            {
                // This writes the field rather than the property, so UIButton.isEnabled is left as
                // it was. Begin still rejects clicks until Update ends the tween.
                isEnable = false;
                UnBg.fillAmount = 1f;
                UnBg.enabled = true;
                UnBg.gameObject.SetActive(true);
                unBgStartTime = Time.time;
                IsBtnClickCD = false;
            }
        }
        else
        {
            IsEnable = false;
            CancelInvoke("OnClearCD");
            Invoke("OnClearCD", time);
        }
    }

    void OnClearCD()
    {
        IsEnable = true;
        if (displayCdSprite != null)
        {
            displayCdSprite.SetActive(false);
        }
    }
    private float unBgStartTime = 0;
    void Update()
    {
        if (UnBg != null && IsTweenCdSprite && UnBg.enabled && UnBg.gameObject.activeSelf && unBgStartTime > 0f)
        {
            if (UnBg.fillAmount > 0)
            {
                // Fill falls linearly from 1 to 0 over time seconds: with time 2 and 0.5 s elapsed
                // it is 1 - 0.25 = 0.75. When it reads 0, UnBg is hidden and IsEnable restores the
                // button.
                UnBg.fillAmount = 1f - ((Time.time - unBgStartTime) / time) * 1f;
                if (UnBg.fillAmount == 0)
                {
                    unBgStartTime = 0f;
                    UnBg.gameObject.SetActive(false);
                    IsEnable = true;
                }
            }
        }

    }
}
