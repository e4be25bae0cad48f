/// <summary>
/// How a task runs: repeatedly, or when the application quits or pauses.
/// </summary>
public enum TaskType
{
    Recurrent,
    OnApplicationQuit
}
