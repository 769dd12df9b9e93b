using UnityEngine;

/// <summary>
/// A model shown in the UI through a camera of its own: the camera (made under
/// root2attachCamera unless modelCamera is given) looks at the model from the offset
/// (mOffsetX, mOffsetY, mOffsetZ) with the field of view, far plane and projection set here, at
/// cameraDepth, and draws into the part of the screen the widget covers as uiCamera sees it. The
/// model keeps its own layer; fx, an effect, goes with the model.
/// </summary>
public class UIModel : UIParticle
{
	/// <summary>The depth of every model camera.</summary>
	public static int cameraDepth = 10;

	/// <summary>The camera that sees the UI, for the part of the screen each model takes.</summary>
	public static Camera uiCamera;

	static GameObject s_cameraRoot;

	/// <summary>The object the model cameras are made under (made when first needed).</summary>
	public static GameObject root2attachCamera
	{
		get
		{
			if (s_cameraRoot == null) s_cameraRoot = new GameObject("UIModelCameras");
			return s_cameraRoot;
		}
	}

	public float mOffsetX, mOffsetY, mOffsetZ = -5f;
	public float mFov = 30f, mFarClipPlane = 100f;
	public bool mOrthographic;
	public GameObject fx;
	public Camera modelCamera;

	bool m_ownCamera;

	void Awake() { IsLayerChanglable = false; }

	protected override void LateUpdate()
	{
		base.LateUpdate();
		Transform model = Model;
		if (model == null) return;
		if (modelCamera == null)
		{
			GameObject go = new GameObject("UIModelCamera");
			go.transform.SetParent(root2attachCamera.transform, false);
			modelCamera = go.AddComponent<Camera>();
			m_ownCamera = true;
		}
		modelCamera.fieldOfView = mFov;
		modelCamera.farClipPlane = mFarClipPlane;
		modelCamera.orthographic = mOrthographic;
		modelCamera.depth = cameraDepth;
		Vector3 offset = new Vector3(mOffsetX, mOffsetY, mOffsetZ);
		modelCamera.transform.position = model.position + offset;
		if (offset != Vector3.zero) modelCamera.transform.LookAt(model.position);
		if (uiCamera != null)
		{
			Vector3[] c = worldCorners;
			Vector3 a = uiCamera.WorldToViewportPoint(c[0]), b = uiCamera.WorldToViewportPoint(c[2]);
			modelCamera.rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}
		if (fx != null) fx.transform.position = model.position;
	}

	void OnDestroy()
	{
		if (m_ownCamera && modelCamera != null) Object.Destroy(modelCamera.gameObject);
	}
}
