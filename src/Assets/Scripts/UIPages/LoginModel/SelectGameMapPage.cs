/*
 * Steps a map selection from the keyboard. W moves it right and S moves it left, within the range
 * 1 to 5. The matching arrow sprite turns red while its key is held and yellow again on release.
 * Each step moves the scroll bar to a fixed position for the new selection.
 */
using UnityEngine;

public class SelectGameMapPage : PageBase {


    public UIScrollView scrollView;
    public UIScrollBar scrollBar;
    public UIGrid grid;
    public UISprite LeftArrSprite;
    public UISprite RightArrSprite;
    private int maxCount = 5;
    /// <summary>
    /// Stays between 1 and 5, because W and S only change it inside their bounds checks.
    /// </summary>
    private int curSelectNum = 1;
	void Start () {
	
	}


    void initDate()
    {
        maxCount = grid.GetChildList().size;
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.W))
        {           
            if (curSelectNum < 5)
            {
                RightArrSprite.spriteName = "arrRightRed";
            }
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            if (curSelectNum < 5)
            {
                // The step happens on key release, so the selection moves only when W is let go.
                curSelectNum++;
                scrollBarLocation(curSelectNum);
                RightArrSprite.spriteName = "arrRightYell";
            }
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            if (curSelectNum > 1)
            {
                LeftArrSprite.spriteName = "arrLeftRed";
            }
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            if (curSelectNum > 1)
            {
                curSelectNum--;
                scrollBarLocation(curSelectNum);
                LeftArrSprite.spriteName = "arrLeftYell";
            }
        }
        if (Input.GetKeyUp(KeyCode.Return))
        {

        }
	}
    /// <summary>
    /// Maps the selection to the scroll bar value in quarter steps (2 gives 0.25, 3 gives 0.5).
    /// Selections 0 and 1, and any unlisted value, give 0.
    /// </summary>
    void scrollBarLocation(int _value)
    {
         float _l = 0;
        switch (_value)
        {
            case 0:
                _l = 0;
                break;
            case 1:
                _l = 0;
                break;
            case 2:
                _l = 0.25f;
                break;
            case 3:
                _l = 0.5f;
                break;
            case 4:
                _l = 0.75f;
                break;
            case 5:
                _l = 1;
                break;
            default:
                break;
        }

        scrollBar.value = _l;

    }
}
