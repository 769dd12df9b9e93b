// Stand-in for NGUI's UIPopupList (not NGUI's code): which list is sending its event
// (UIPopupList.current); the list itself is in UIPopupList.cs.
public partial class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;
}
