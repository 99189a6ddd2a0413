/// <summary>
/// Plain field holder with no defaults: an unset row has destruction 0, which the field comment
/// reads as an enemy base, and toCross 0, outside its listed values.
/// </summary>
public class ConstructionData
{
	public int id;
	public string name;
	/// <summary>
	/// 跟随角色移动的速度
	/// </summary>
	public int speed;
	/// <summary>
	/// 跟随角色的hp
	/// </summary>
	public int hp;
	/// <summary>
	/// 破坏标记
	/// 0是敌人的基地
	/// 1是可以被破坏掉
	/// 2是不可被破坏掉
	/// </summary>
	public int destruction;
	/// <summary>
	/// 是否可以穿过
	/// 1是不可穿过可以阻挡子弹
	/// 2是可以穿过不可以穿过子弹
	/// 3是不可穿过以可以穿过子弹
	/// </summary>
	public int toCross;
	/// <summary>
	/// 生命
	/// </summary>
	public int life;
	/// <summary>
	/// 消灭得分
	/// </summary>
	public int bonusPoints;
	/// <summary>
	/// 移动模式
	/// </summary>
	public int mobileMode;
	/// <summary>
	/// 召唤建筑出现的时候显示的图片
	/// </summary>
	public int callTheImagePath;
	/// <summary>
	/// 死亡时出现的效果
	/// </summary>
	public int deathEffectPath;
	/// <summary>
	/// 掉落物品
	/// </summary>
	public int itemId;
	/// <summary>
	/// 类型
	/// </summary>
	public int type;	
	public int specialEffects;
	public int pairId;
}
