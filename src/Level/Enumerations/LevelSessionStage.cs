namespace Assets.Scripts.Level.Enumerations
{
	/// <summary>
	/// Marks a session as beginning, continuing or ended.
	/// </summary>
	public enum LevelSessionStage
	{
		Undefined = 0,

		Begin = 1,

		Continue = 2,

		End = 3,
	}
}
