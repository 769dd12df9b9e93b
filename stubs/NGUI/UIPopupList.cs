// Stand-in for NGUI's UIPopupList (not NGUI's code): so far only what a label reads from the popup
// list sending an event: which list that is, and the item selected in it.
public partial class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    public string value { get; set; }
}
