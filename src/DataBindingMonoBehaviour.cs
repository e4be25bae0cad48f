using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A BaseMonoBehaviour that keeps its view in step with data: a binding names a field or property
/// of an object and an action, and the action runs on a later frame whenever that value has
/// changed. It does not run at bind time, so callers draw the first value themselves.
/// </summary>
public class DataBindingMonoBehaviour : BaseMonoBehaviour
{
    /// <summary>
    /// One watched member: how to read it, the value last seen and what to run on a change.
    /// </summary>
    private class Binding
    {
        public object target;
        public string memberName;
        public Func<object> getValue;
        public object lastValue;
        public Action onChange;
    }

    private const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    private readonly List<Binding> bindings = new List<Binding>();

    /// <summary>
    /// Watches the field named fieldName of target. Binding the same member of the same object
    /// again replaces the earlier binding.
    /// </summary>
    protected void BindField(object target, string fieldName, Action onChange)
    {
        FieldInfo field = target.GetType().GetField(fieldName, MemberFlags);

        Bind(target, fieldName, () => field.GetValue(target), onChange);
    }

    /// <summary>
    /// Watches the property named propertyName of target, read each frame.
    /// </summary>
    protected void BindProperty(object target, string propertyName, Action onChange)
    {
        PropertyInfo property = target.GetType().GetProperty(propertyName, MemberFlags);

        Bind(target, propertyName, () => property.GetValue(target), onChange);
    }

    /// <summary>
    /// Runs after the frame's updates, so a value changed this frame is shown this frame. Only
    /// runs while the object is active; a change made meanwhile is shown once it is active again.
    /// </summary>
    protected void LateUpdate()
    {
        // A copy, because an action may add or replace bindings.
        new List<Binding>(bindings).ForEach(binding =>
        {
            object value = binding.getValue();

            if (!Equals(value, binding.lastValue))
            {
                binding.lastValue = value;
                binding.onChange();
            }
        });
    }

    private void Bind(object target, string memberName, Func<object> getValue, Action onChange)
    {
        bindings.RemoveAll(binding => ReferenceEquals(binding.target, target) && binding.memberName == memberName);

        bindings.Add(new Binding
        {
            target = target,
            memberName = memberName,
            getValue = getValue,
            lastValue = getValue(),
            onChange = onChange
        });
    }
}
