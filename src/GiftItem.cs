/*
 * Animates one reward card into a grid and then flips it to show the item. FillInfo stores the
 * item, computes the card's target spot with FigureLocalPosition and sets up the position, scale
 * and rotation tweens. Common mode or a stop request hides the card back, and a stop request also
 * zeroes the tween durations so the card lands at once. FilpReward turns the card face up, fills
 * the child ItemUI and turns on the effect for orange and red items.
 */
using UnityEngine;

public class GiftItem : MonoBehaviour {

    public GameObject effect;
    public UIGrid firstGrid;
    public GameObject front;
    public UISprite back;
    public float showDelay = 0.3f;
    protected EquipmentInfo curInfo;

    public void FillInfo(EquipmentInfo _info, PopoutGifts.PoPoutGiftsMode _mode, int _index, int _count, bool _isStopPlaying)
    {
        curInfo = _info;
        gameObject.SetActive(true);
        // True when no flip is played: the back is hidden and the rotation starts at once.
        bool isZero = _mode == PopoutGifts.PoPoutGiftsMode.CommonMode || _isStopPlaying;
        back.gameObject.SetActive(!isZero);
        TweenPosition tp = gameObject.GetComponent<TweenPosition>();
        if (tp != null)
        {
            if (_isStopPlaying)
            {
                tp.duration = 0;
                TweenScale ts = gameObject.GetComponent<TweenScale>();
                if (ts != null)
                {
                    ts.duration = 0;
                }
            }
            tp.to = FigureLocalPosition(_index, _count);
            TweenRotation tr = gameObject.GetComponent<TweenRotation>();
            if (tr != null)
            {
                // Otherwise the flip waits until the move ends plus showDelay; for example, a 0.5
                // s move and a 0.3 s delay start it at 0.8 s.
                tr.delay = isZero ? 0 : tp.duration + showDelay;
                if (_isStopPlaying)
                {
                    tr.duration = 0;
                }
            }
        }
        gameObject.transform.parent = firstGrid.transform;
    }

    public void FilpReward()
    {
        back.gameObject.SetActive(false);
        front.SetActive(true);
        if (curInfo == null)
        {
            return;
        }
        ItemUI iu = null;
        iu = gameObject.GetComponentInChildren<ItemUI>();
        if (iu != null)
        {
            iu.FillInfo(curInfo);
            iu.ShowName();
        }
        PlayEff(this.gameObject, curInfo);
    }

    void PlayEff(GameObject go,EquipmentInfo _info)
    {
        Color color = SetParticalColor(_info);
        // The colour itself is not applied; only orange and red, the qualities that get a colour,
        // turn the effect on.
        if (color != Color.clear)
        {
            effect.SetActive(true);
        }
    }

    protected Color SetParticalColor(EquipmentInfo _info)
    {
        Color color = Color.clear;
        switch (_info.Quality)
        {
            case (int)ItemLevel.ITEM_LEVEL_YELLOW:
            case (int)ItemLevel.ITEM_LEVEL_WHITE:
            case (int)ItemLevel.ITEM_LEVEL_BLUE:
            case (int)ItemLevel.ITEM_LEVEL_PURPLE:
                color = Color.clear;
                break;
            case (int)ItemLevel.ITEM_LEVEL_ORANGE:
                color = Color.yellow;
                break;
            case (int)ItemLevel.ITEM_LEVEL_RED:
                color = Color.red;
                break;
        }
        return color;
    }

    protected Vector3 FigureLocalPosition(int _curNum, int _count)
    {
        // _curNum and _count count from 1. With maxPerLine 5 and count 7, card 3 lands in row 1,
        // column 3, and card 7 lands in row 2, column 2.
        float curLine = (float)_curNum / firstGrid.maxPerLine;
        int row = Mathf.CeilToInt(curLine);
        int column = _curNum % firstGrid.maxPerLine == 0 ? firstGrid.maxPerLine : _curNum % firstGrid.maxPerLine;
        int totalccolumn = _count % firstGrid.maxPerLine == 0 ? firstGrid.maxPerLine : _count % firstGrid.maxPerLine;
        curLine = (float)_count / firstGrid.maxPerLine;
        int lineCount = Mathf.CeilToInt(curLine);
        float extraOffSet = 0;
        // Rows above the last get a fixed shift of two cell widths, which places five columns at
        // -2 to 2 cell widths. The last row is centred on its own column count; with cellWidth
        // 100, two cards sit at -50 and 50.
        if (lineCount - row > 0)
        {
            extraOffSet = -4 * (firstGrid.cellWidth / 2);
        }
        else
        {
            extraOffSet = -firstGrid.cellWidth / 2 * (totalccolumn - 1);
        }

        // With two rows and cellHeight 120, row 1 sits at 60 and row 2 at -60.
        float offSetY = firstGrid.cellHeight / 2 * (lineCount - 1);
        float xPos = (column - 1) * firstGrid.cellWidth + extraOffSet;
        // Rows step down by cellHeight, matching the vertical centring.
        float yPos = -(row - 1) * firstGrid.cellHeight + offSetY;
        return new Vector3(xPos, yPos, 0);
    }
}
