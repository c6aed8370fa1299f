/*
 * Reuses instances of one prefab. New pops a stored instance and runs the renew callback. When the
 * stack is empty, New clones the prefab instead and runs the one-time init callback on the clone.
 * Store runs the restore callback, or moves the object to x = 1000 if there is none, and pushes it
 * back. Release drops the prefab and all callbacks and destroys every stored instance, so a New on
 * an empty stack afterwards logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace GameView
{
    public class GameObjectPool
    {
        Stack<GameObject> objectStack;
        GameObject originalGameObj;
        NewAction<GameObject> m_onetimeInitAction;
        Action<GameObject> m_reNewAction;
        Action<GameObject> m_reStoreAction;

        //初始化所有成员变量
        public GameObjectPool(int initialBufferSize, GameObject obj, NewAction<GameObject> OnetimeInitAction = null,
                Action<GameObject> reNewAction = null, Action<GameObject> reStoreAction = null)
        {
            // initialBufferSize only sets the stack's starting capacity; no objects are created up
            // front.
            objectStack = new Stack<GameObject>(initialBufferSize);
            originalGameObj = obj;
            m_onetimeInitAction = OnetimeInitAction;
            m_reNewAction = reNewAction;
            m_reStoreAction = reStoreAction;
        }

        //用于一个新实例产生一个对象
        public GameObject New(string strName)
        {
            GameObject newObject;
            //从对象池取对象
            if (objectStack.Count > 0)
            {
                //获取对象，并删除对象池中的对象
                newObject = objectStack.Pop();
                //如果对象的重生Action不为空，调用重生对象
                if (m_reNewAction != null)
                {
                    //表示调用重生对象
                    m_reNewAction(newObject);
                }
                // Reused objects skip the one-time init; only instances made by Instantiate below
                // get it.
                return newObject;
            }

            if (originalGameObj == null)
            {
                Debug.LogError(strName + "找不到");
                // strName serves only this error message and the one-time init call, never as a
                // lookup key.
                return null;
            }
            GameObject obj = GameObject.Instantiate(originalGameObj);

            if (m_onetimeInitAction != null)
            {
                //表示只执行一次的对象
                m_onetimeInitAction(obj, strName);
            }

            return obj;
        }

        //用于还原对象
        public void Store(GameObject obj)
        {
            if (m_reStoreAction != null)
            {
                m_reStoreAction(obj);
            }
            else
            {
                // Without a restore callback a stored object stays active and is only moved to x =
                // 1000.
                obj.transform.position = new Vector3(1000, 0, 0);
            }

            objectStack.Push(obj);
        }

        //用于释放对象池，完成状态清零
        public void Release()
        {
            originalGameObj = null;
            m_onetimeInitAction = null;
            m_reNewAction = null;
            m_reStoreAction = null;

            while (objectStack.Count > 0)
            {
                // Only stored objects are destroyed; instances handed out by New and never stored
                // stay with whoever holds them.
                GameObject.Destroy(objectStack.Pop());
            }

            objectStack.Clear();
        }
    }
}
