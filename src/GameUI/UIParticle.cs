using LuaInterface;
using UnityEngine;

/// <summary>
/// A widget that shows a model or particle effect (mModel, else modelGameObject) in the UI: the
/// model's renderers are on only while the widget is enabled and not fully transparent, and, if
/// IsLayerChanglable, the model is kept on the widget's layer so the UI camera sees it.
/// </summary>
public class UIParticle : UIWidget
{
	public Transform mModel;

	protected Transform Model
	{
		get { return mModel != null ? mModel : modelGameObject != null ? modelGameObject.transform : null; }
	}

	protected virtual void LateUpdate()
	{
		Transform model = Model;
		if (model == null) return;
		if (IsLayerChanglable) LuaStatic.SetLayer(model.gameObject, gameObject.layer, true);
		LuaStatic.RenderHide(model.gameObject, !enabled || CalculateFinalAlpha(Time.frameCount) <= 0.001f);
	}
}
