using System.Collections.Generic;

/// <summary>
/// Hands out the skills, their performs and the skill effects by id, from the skill data file,
/// skills.json among the streaming assets (see StreamingAssetHelper). The file holds "Skills",
/// the skills of players and monsters, "SubObjectSkills", those of sub-objects (traps, summoned
/// things), each with its performs, and "SkillGfx", the skill effects keyed by id. Enums may be
/// given by name or by number.
/// </summary>
public class ECSkillManager
{
    public const string DataFile = "skills.json";

    readonly Dictionary<int, ECSkill> m_skills = new Dictionary<int, ECSkill>();
    readonly Dictionary<int, ECPerform> m_performs = new Dictionary<int, ECPerform>();
    readonly Dictionary<int, ECSkill> m_subSkills = new Dictionary<int, ECSkill>();
    readonly Dictionary<int, ECPerform> m_subPerforms = new Dictionary<int, ECPerform>();
    Dictionary<int, ECSkillGfx> m_gfx = new Dictionary<int, ECSkillGfx>();

    class SkillData
    {
        public List<ECSkill> Skills;
        public List<ECSkill> SubObjectSkills;
        public Dictionary<int, ECSkillGfx> SkillGfx;
    }

    /// <summary>Forgets what was loaded and loads the data file; false if it cannot be read.</summary>
    public bool Init()
    {
        m_skills.Clear();
        m_performs.Clear();
        m_subSkills.Clear();
        m_subPerforms.Clear();
        m_gfx.Clear();
        SkillData data = StreamingAssetHelper.ReadJson<SkillData>(DataFile);
        if (data == null) return false;
        Index(data.Skills, m_skills, m_performs);
        Index(data.SubObjectSkills, m_subSkills, m_subPerforms);
        m_gfx = data.SkillGfx ?? new Dictionary<int, ECSkillGfx>();
        return true;
    }

    static void Index(List<ECSkill> skills, Dictionary<int, ECSkill> byId, Dictionary<int, ECPerform> performs)
    {
        if (skills == null) return;
        foreach (ECSkill s in skills)
        {
            byId[s.ID] = s;
            foreach (ECPerform p in s.PerformList) if (p != null) performs[p.ID] = p;
        }
    }

    static T Find<T>(Dictionary<int, T> d, int id) where T : class
    {
        T v;
        return d.TryGetValue(id, out v) ? v : null;
    }

    /// <summary>The skill whose ID is id; null if there is none.</summary>
    public ECSkill GetSkill(int id) { return Find(m_skills, id); }

    /// <summary>The perform whose ID is id, of any skill; null if there is none.</summary>
    public ECPerform GetPerform(int id) { return Find(m_performs, id); }

    /// <summary>The sub-object skill whose ID is id; null if there is none.</summary>
    public ECSkill GetSubObjectSkill(int id) { return Find(m_subSkills, id); }

    /// <summary>The perform whose ID is id, of any sub-object skill; null if there is none.</summary>
    public ECPerform GetSubObjectPerform(int id) { return Find(m_subPerforms, id); }

    /// <summary>The skill effect of id; null if there is none.</summary>
    public ECSkillGfx GetSkillGfx(int id) { return Find(m_gfx, id); }

    public bool HasSkillGfx(int id) { return m_gfx.ContainsKey(id); }
}
