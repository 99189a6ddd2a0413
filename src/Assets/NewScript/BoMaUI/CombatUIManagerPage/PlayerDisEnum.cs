/// <summary>
/// Four values, LIFE, ZHADAN, FIREPOWER and SPEED, numbered 0 to 3.
/// </summary>
public enum PlayerDisEnum
{
	LIFE,
	ZHADAN,
	FIREPOWER,
	SPEED
}
