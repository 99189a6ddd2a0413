/// <summary>
/// Plain field holder; cooldowns and duration are whole numbers, and nothing orders skillStartCd
/// against skillEndCd.
/// </summary>
public class SkillData
{
	/// <summary>
	/// 技能ID号
	/// </summary>
	public int id;
	/// <summary>
	/// 道具名称
	/// </summary>
	public string skillName;
	/// <summary>
	/// 工具提示
	/// </summary>
	public string tips;
	/// <summary>
	/// 技能开始cd
	/// </summary>
	public int skillStartCd;
	/// <summary>
	/// 技能cd
	/// </summary>
	public int skillEndCd;
	/// <summary>
	/// 持续时间
	/// </summary>
	public int skillDuration;
	/// <summary>
	/// 技能类型
	/// </summary>
	public int skillType;
	/// <summary>
	/// 图片
	/// </summary>
	public int skillImagePath;
}
