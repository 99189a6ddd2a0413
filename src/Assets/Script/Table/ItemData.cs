/// <summary>
/// Item table row whose recruitment is read as the speed step per level.
/// </summary>
public class ItemData
{
	public int id;
	public string skillName;
	public string tips;
	public int type;	
	public float recruitment;
}
