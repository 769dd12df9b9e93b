// Stand-in for NGUI's UIProgressBar (not NGUI's code): so far only what a label reads from the
// progress bar sending an event: which bar that is, and its value from 0 to 1.
public partial class UIProgressBar : UIWidgetContainer
{
    public static UIProgressBar current;

    public float value { get; set; }
}
