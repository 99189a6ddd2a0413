/// <summary>
/// Plain holder of four public floats, with no logic.
/// </summary>
public class roundLevel
{
	public float px;
	public float py;
	public float sx;
	public float sy;
}
