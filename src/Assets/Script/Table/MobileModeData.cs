/// <summary>
/// Table row with an id, name and tips for a movement mode.
/// </summary>
public class MobileModeData
{
	public int id;
	public string name;
	public string tips;
}
