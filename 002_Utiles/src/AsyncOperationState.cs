namespace Utiles
{
	/// <summary>
	/// Estado de un AsyncOperationResult; el proceso hijo lo cambia con ChangeState
	/// </summary>
	public enum AsyncOperationState
	{
		Running,
		Completed,
		Cancelled,
		Error
	}
}
