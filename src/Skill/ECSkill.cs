using System;
using System.Collections.Generic;

/// <summary>What kind of skill it is.</summary>
public enum e_Skill_Type
{
    /// <summary>Cast once; its performs play one after another.</summary>
    Normal = 0,
    /// <summary>Its performs are chained by the player's input, one at a time (GetNextPerform).</summary>
    Combo = 1,
    /// <summary>Held: it runs while the player keeps it up.</summary>
    Channel = 2,
    /// <summary>Always in force; it is never cast.</summary>
    Passive = 3,
}

/// <summary>How a skill moves its caster (ChangeSelfPos), at the perform ChangeSelfPosPerformIdx.</summary>
public enum e_ChangeSelfPos_Type
{
    /// <summary>Towards the target: DistToDestRatio of the way there, MinDisplace to MaxDisplace far.</summary>
    ToTarget = 0,
    /// <summary>Forward, the way the caster faces.</summary>
    Forward = 1,
    /// <summary>Backward, away from the way the caster faces.</summary>
    Backward = 2,
}

/// <summary>
/// A skill as the skill data file gives it: its kind, rank and cooldown, how it moves its caster,
/// and its performs (the moves it is made of, in the order they play), each with its own time.
/// </summary>
public class ECSkill
{
    /// <summary>Whether the client starts, steers and stops the skill itself (else the server does).</summary>
    public bool StartByClient;
    public bool UpdateByClient;
    public bool StopByClient;

    public e_Skill_Type Type;
    public int ID;
    public string Name = string.Empty;
    public int Rank;
    /// <summary>The rank of control the skill inflicts; CastInCtrl: whether it can be cast while under control.</summary>
    public int CtrlRank;
    public bool CastInCtrl;
    public bool CanPushMove;
    public List<ECPerform> PerformList = new List<ECPerform>();
    /// <summary>The count of performs the data file states for the skill (PerformList holds them).</summary>
    public int PerformCount;
    /// <summary>The moves and jumps of the caster, each during the perform at PerformIdx.</summary>
    public List<ECSkillMoveJumpInfo> SkillMoveJumpInfoList = new List<ECSkillMoveJumpInfo>();
    public bool ChangeSelfPos;
    public int ChangeSelfPosPerformIdx;
    public e_ChangeSelfPos_Type ChangeSelfPosType;
    public float DistToDestRatio;
    public float MinDisplace;
    public float MaxDisplace;
    public int CooldownID;
    public float CooldownTime;
    public bool Passable;
    public bool ServerMove;
    public bool MultiMove;
    /// <summary>Seconds the skill lasts, as the data file states it (0: as long as its performs).</summary>
    public float TTL;
    public List<string> ForceParams = new List<string>();

    /// <summary>The perform at position idx of PerformList; null if there is none there.</summary>
    public ECPerform GetPerform(int idx)
    {
        return idx >= 0 && idx < PerformList.Count ? PerformList[idx] : null;
    }

    /// <summary>Seconds the skill lasts: its TTL, or the time its performs take one after another if that is longer.</summary>
    public float GetLifeTime()
    {
        float sum = 0f;
        foreach (ECPerform p in PerformList) if (p != null) sum += p.TTL;
        return Math.Max(TTL, sum);
    }
}

/// <summary>Whether the caster moves along the ground or jumps.</summary>
public enum e_SkillMoveJumpInfo_Type
{
    Move = 0,
    Jump = 1,
}

/// <summary>
/// A move or jump of a skill's caster during the perform at position PerformIdx: from BeginTime
/// to EndTime (seconds into the perform); a jump rises UpDisplace high over the first UpTimeRatio
/// of that time.
/// </summary>
public class ECSkillMoveJumpInfo
{
    public e_SkillMoveJumpInfo_Type Type;
    public int PerformIdx;
    public float BeginTime;
    public float EndTime;
    public float UpTimeRatio;
    public float UpDisplace;
}
