// Stand-in for NGUI's UIProgressBar (not NGUI's code): which bar is sending its event
// (UIProgressBar.current); the bar itself is in UIProgressBar.cs.
public partial class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;
}
