/*
 * Reflection helpers for removing every handler from a named event. GetObjectEventList reads the
 * event's backing field by name from the object's runtime type. removeHandle then removes each
 * delegate in that list through the event's remove accessor.
 */
using System;
using System.Reflection;

namespace Game.Util
{
public class HandleUtil
{
    public HandleUtil()
    {

    }


    public static Delegate[] GetObjectEventList(System.Object p_Object, string p_EventName)
    {


        // A field-like event is stored in a field with the event's own name, so a field lookup
        // finds it; with no subscribers that field is null and the method returns null.
        FieldInfo _Field = p_Object.GetType().GetField(p_EventName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);


        if (_Field == null)
        {
            return null;
        }

        object _FieldValue = _Field.GetValue(p_Object);
        if (_FieldValue != null && _FieldValue is Delegate)
        {
            Delegate _Delegate = (Delegate)_FieldValue;
            return _Delegate.GetInvocationList();
        }

        return null;
    }

   public static void removeHandle<T>(T c , string name)
    {
        Delegate[] _DelegateList = GetObjectEventList(c, name);
        if (_DelegateList == null)
        {
            return;
        }
        // GetInvocationList returns a separate array, so removing handlers inside the loop does
        // not disturb the iteration.
        foreach (Delegate _Delegate in _DelegateList)
        {
            // The event is looked up on the static type T, whereas the field above came from the
            // runtime type.
            typeof(T).GetEvent(name).RemoveEventHandler(c, _Delegate);
        }
    }
}
}
