/*
 * Wraps a coroutine in a state object created by TaskManager, forwards start, stop and pause calls
 * to it, and re-raises its finished notification through its own Finished event.
 */
using System.Collections;
using System.Collections.Generic;
using Game;

public class Task {
  private TaskManager.TaskState task;

  public delegate void FinishedHandler(bool manual);
  public event FinishedHandler Finished;

  public bool Running {
    get {
      return task.Running;
    }
  }
  public bool Paused {
    get {
      return task.Paused;
    }
  }

  /// <summary>
  /// With autoStart left true, the coroutine starts inside the constructor, before any caller can
  /// subscribe to Finished.
  /// </summary>
  public Task(IEnumerator c, bool autoStart = true) {
    this.task = TaskManager.CreateTask(c);
    this.task.Finished += new TaskManager.TaskState.FinishedHandler(TaskFinished);
    if (autoStart) {
      Start();
    }
  }

  public void Start() {
    this.task.Start();
  }

  public void Stop() {
    this.task.Stop();
  }

  public void Pause() {
    this.task.Pause();
  }

  public void Unpause() {
    this.task.Unpause();
  }

  private void TaskFinished(bool manual) {
    FinishedHandler finished = this.Finished;
    if (finished != null) {
      finished(manual);
    }
  }
}
