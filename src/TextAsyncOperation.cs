using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// A coroutine wait handle: MoveNext returns true until isDone is set, so a coroutine that yields
/// it waits; Current is always null.
/// </summary>
public class TextAsyncOperation : IEnumerator,IDisposable
{
    public int count;
    public object Current
    {
        get
        {
            return null;
        }
    }

    public bool isDone { get; set; }

    public bool MoveNext()
    {
        return isDone == false;
    }

    public void Reset()
    {
        return;
    }

    public virtual void Dispose()
    {

    }
}
