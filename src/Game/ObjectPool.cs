/*
 * Reuse pools for reference types with a parameterless constructor. ObjectPoolWithReset keeps
 * returned objects on a stack. New pops one and runs the reset callbacks, or else builds a fresh
 * object and runs the one-time init callbacks. Store pushes an object back unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game {

//一个不会增加生命周期的方便的原始对象池
//这个池应该在某种情况下不是针对内存使用进行优化的
public class ObjectPoolLuaHelper
{

    /// <summary>
    /// MakeGenericType throws ArgumentException when itemType breaks the class or new() constraint;
    /// the pool starts with the parameterless constructor's capacity of 4.
    /// </summary>
    public static object Create(System.Type itemType)
    {
        return System.Activator.CreateInstance(typeof(ObjectPoolWithReset<>).MakeGenericType(itemType));
    }

    public static object Create<T>(int size) where T : class, new()
    {
        return new ObjectPoolWithReset<T>(size);
    }
}

public class ObjectPoolWithReset<T> where T : class, new()
{
    public event System.Action<T> m_resetAction;

    public event System.Action<T> m_onetimeInitAction;

    private Stack<T> m_objectStack;
    /// <summary>
    /// Counts objects that New has created, not objects currently on the stack.
    /// </summary>
    private int count;   

    public ObjectPoolWithReset()
    {
        m_objectStack = new Stack<T>(4);
    }
    public ObjectPoolWithReset(int initialBufferSize, System.Action<T> ResetAction = null, System.Action<T> OnetimeInitAction = null)
    {
        m_objectStack = new Stack<T>(initialBufferSize);
        // Adding a null handler leaves the event null, so omitted callbacks are simply skipped in
        // New.
        m_resetAction += ResetAction;
        m_onetimeInitAction += OnetimeInitAction;
    }
    
    public T New()
    {
        if (m_objectStack.Count > 0)
        {
            var pooled = m_objectStack.Pop();

            if (m_resetAction != null)
                m_resetAction(pooled);

            return pooled;
        }
        else
        {
            var newObj = new T();
            ++count;

            if (m_onetimeInitAction != null)
                m_onetimeInitAction(newObj);

            return newObj;
        }
    }

    public void Store(T obj)
    {
        m_objectStack.Push(obj);
    }
}

}
