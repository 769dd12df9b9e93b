/// <summary>What a perform does.</summary>
public enum e_Perform_Type
{
    Attack = 0,
    Move = 1,
    Buff = 2,
    Summon = 3,
}

/// <summary>How a perform reaches its targets.</summary>
public enum e_Perform_Type2
{
    Melee = 0,
    Ranged = 1,
    Area = 2,
}

/// <summary>The control a perform puts on those it hits.</summary>
public enum e_Ctrl_Type
{
    None = 0,
    Stun = 1,
    KnockBack = 2,
    KnockDown = 3,
    KnockUp = 4,
    Root = 5,
}

/// <summary>How strong that control is.</summary>
public enum e_Ctrl_Arg
{
    None = 0,
    Light = 1,
    Heavy = 2,
}

/// <summary>The kind of damage a perform deals.</summary>
public enum EXP_ATTACK_TYPE
{
    Physical = 0,
    Magic = 1,
}

/// <summary>
/// A perform: one move of a skill, TTL seconds long, playing the animation AnmName ("" for none)
/// with the skill effects SkillGfxIDs and sounds SkillSfxIDs (ECSkillManager ids, 0 for none; four
/// slots each, as LuaECPerform.get_FxIDNum states), and what it does to those it hits.
/// </summary>
public class ECPerform
{
    public e_Perform_Type Type;
    public e_Perform_Type2 Type2;
    public int ID;
    public float TTL;
    public string AnmName = string.Empty;
    public e_Ctrl_Type CtrlType;
    public e_Ctrl_Arg CtrlArg;
    /// <summary>Whether the perform grabs its target.</summary>
    public bool Grab;
    public int[] SkillGfxIDs = new int[4];
    public int[] SkillSfxIDs = new int[4];
    /// <summary>Whether the perform leaves its caster open (weak) while it plays.</summary>
    public bool Weak;
    public EXP_ATTACK_TYPE AttackType;
    /// <summary>The attack (damage) id the perform deals its hits with.</summary>
    public int Att;
    public int HitGfxID;
    public int HitSfxID;
    /// <summary>The chance (0 to 1) that the caster shouts as the perform plays.</summary>
    public float ShoutOdds;
}
