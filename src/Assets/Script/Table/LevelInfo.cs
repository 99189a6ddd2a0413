/// <summary>
/// Plain field holder; an unset type stays 0, which means a normal level.
/// </summary>
public class LevelInfo
{
	public int id;
	/// <summary>
	/// 场景名称
	/// </summary>
	public string name;
	/// <summary>
	/// 场景类型： 0普通关卡 1BOSS战 2自由发挥
	/// </summary>
	public int type;
}
