/*
 * Describes a unit of work for TaskSystem: an id, a TaskType, an optional time, the Action to run
 * and a TaskState. The constructors chain so that an omitted id becomes a fresh GUID string and an
 * omitted state becomes Ready.
 */
using System;

using UnityEngine;

[Serializable]
public class Task {

    public string id;
    public TaskType type;
    public float time;
    public Action action;
    public TaskState state;

    public Task(string id, TaskType type, float time, Action action, TaskState state) {
        this.id = id;
        this.type = type;
        this.time = time;
        this.action = action;
        this.state = state;
    }

    public Task(TaskType type, float time, Action action, TaskState state) : this(Guid.NewGuid().ToString(), type, time, action, state) {

    }

    public Task(string id, TaskType type, float time, Action action) : this(id, type, time, action, TaskState.Ready) {

    }

    public Task(TaskType type, float time, Action action) : this(type, time, action, TaskState.Ready) {

    }

    /// <summary>
    /// This is the root of the overloads without a time, which leave time at its default of 0.
    /// </summary>
    public Task(string id, TaskType type, Action action, TaskState state) {
        this.id = id;
        this.type = type;
        this.action = action;
        this.state = state;
    }

    public Task(TaskType type, Action action, TaskState state) : this(Guid.NewGuid().ToString(), type, action, state) {

    }

    public Task(string id, TaskType type, Action action) : this(id, type, action, TaskState.Ready) {

    }

    public Task(TaskType type, Action action) : this(type, action, TaskState.Ready) {

    }
}
