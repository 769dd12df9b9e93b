using UnityEngine;

/// <summary>
/// A skill effect: the effect at FilePath, shown BornTime seconds into its perform at Pos, turned
/// by Rot (Euler angles), relative to the bone RefBone of the caster; AsChild: it moves with the
/// caster (as a child of that bone) rather than staying where it was shown.
/// </summary>
public class ECSkillGfx
{
    public string FilePath = string.Empty;
    public float BornTime;
    public Vector3 Pos;
    public Vector3 Rot;
    public bool AsChild;
    public string RefBone = string.Empty;
}
