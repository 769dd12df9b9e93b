// Stand-in for NGUI's UISlider (not NGUI's code): a progress bar that the player can move; it adds
// nothing that the bindings call.
public partial class UISlider : UIProgressBar
{
}
