// Stand-in for NGUI's UIGeometry (not NGUI's code): a widget's vertices; nothing is drawn, so it
// holds none.
public partial class UIGeometry
{
}
