/// <summary>
/// How a task runs: once right away, repeatedly, or when the application quits or pauses.
/// </summary>
public enum TaskType
{
    Immediate,
    Recurrent,
    OnApplicationQuit
}
