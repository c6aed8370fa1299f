/*
 * Holds an old and a new first element of reference type T, set once in the constructor and
 * exposed only through read-only properties.
 */
using System;

public sealed class KeyedPriorityQueueHeadChangedEventArgs<T> : EventArgs where T : class
{
    private T newFirstElement;

    private T oldFirstElement;

    public KeyedPriorityQueueHeadChangedEventArgs(T oldFirstElement, T newFirstElement)
    {
        this.oldFirstElement = oldFirstElement;
        this.newFirstElement = newFirstElement;
    }

    public T NewFirstElement
    {
        get
        {
            return this.newFirstElement;
        }
    }

    public T OldFirstElement
    {
        get
        {
            return this.oldFirstElement;
        }
    }
}
