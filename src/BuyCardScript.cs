using UnityEngine;

/// <summary>
/// A card of the build window. A blocked card is dimmed and does nothing; a click on an open one
/// selects its building for placing, or opens the not-enough-resources window when its price can't
/// be paid.
/// </summary>
public class BuyCardScript : MonoBehaviour
{
    public int number;
    public int price;
    public int exp;
    public int income;
    private bool _blockState;

    public bool blockState
    {
        get { return _blockState; }
        set
        {
            _blockState = value;
            GetComponent<MSprite>().alpha = value ? 0.5f : 1;
        }
    }

    void OnMouseDown()
    {
        if (blockState)
            return;
        if (BCS.instance.money < price)
        {
            WindowsController.instance.notResWindow.SetActive(true);
            return;
        }
        BCS.instance.card = this;
        WindowsController.instance.build.SetActive(false);
        Game.instance.buildFlag = true;
        HighlightController.instance.ChangeHighlight(true);
        if (TutorialController.instance.contr(name))
            TutorialController.instance.ShowState(TutorialController.instance.stateTutorial + 1);
    }
}
