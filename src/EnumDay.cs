/// <summary>
/// Groups an enum of a random-tile choice plus the seven weekdays.
/// </summary>
public struct EnumDay {
	public enum dailyName{RandomTile, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday};
}
