// Stand-in for NGUI's PropertyBinding (not NGUI's code): copies the value of one component member
// (source) to another (target), or back, or whichever changed, at Start and then each frame of
// its update condition, or when UpdateTarget is called. The stand-in's frames have no fixed step,
// so OnFixedUpdate bindings update at Start and through UpdateTarget only.
using UnityEngine;

public partial class PropertyBinding : MonoBehaviour
{
    public enum UpdateCondition { OnStart = 0, OnUpdate = 1, OnLateUpdate = 2, OnFixedUpdate = 3 }
    public enum Direction { SourceUpdatesTarget = 0, TargetUpdatesSource = 1, BiDirectional = 2 }

    public PropertyReference source = new PropertyReference();
    public PropertyReference target = new PropertyReference();
    public Direction direction = Direction.SourceUpdatesTarget;
    public UpdateCondition update = UpdateCondition.OnUpdate;
    /// <summary>Kept as given: whether it would also update in the editor.</summary>
    public bool editMode = true;

    object m_lastSource, m_lastTarget;

    void Start()
    {
        UpdateTarget();
        if (update == UpdateCondition.OnStart) enabled = false;
    }

    void Update() { if (update == UpdateCondition.OnUpdate) UpdateTarget(); }
    void LateUpdate() { if (update == UpdateCondition.OnLateUpdate) UpdateTarget(); }

    /// <summary>Copies the value the way direction says; BiDirectional copies the side that changed since the last copy.</summary>
    public void UpdateTarget()
    {
        if (source == null || target == null || !source.isValid || !target.isValid) return;
        if (direction == Direction.SourceUpdatesTarget) target.Set(source.Get());
        else if (direction == Direction.TargetUpdatesSource) source.Set(target.Get());
        else if (!Equals(source.Get(), m_lastSource)) target.Set(source.Get());
        else if (!Equals(target.Get(), m_lastTarget)) source.Set(target.Get());
        m_lastSource = source.Get();
        m_lastTarget = target.Get();
    }
}
