/// <summary>
/// Life of a task.
/// </summary>
public enum TaskState
{
    Ready,
    Running,
    Stopped
}
