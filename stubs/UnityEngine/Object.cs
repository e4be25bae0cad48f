// Stand-in for Unity's UnityEngine.Object: the base of everything the engine holds.
namespace UnityEngine
{
    /// <summary>
    /// Base of engine objects. Compares equal to null (and converts to false) once destroyed, as
    /// Unity's objects do.
    /// </summary>
    public class Object
    {
        static int lastInstanceID;

        int instanceID = ++lastInstanceID;
        string objectName;
        internal bool isDestroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return objectName;
        }

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        /// <summary>A copy of this object with a new instance id and no destroyed mark.</summary>
        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceID = ++lastInstanceID;
            copy.isDestroyed = false;
            return copy;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && isDestroyed;
        }

        public override int GetHashCode()
        {
            return instanceID;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.isDestroyed;
            bool bNull = (object)b == null || b.isDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull && ((object)a == null || (object)b == null || ReferenceEquals(a, b));
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.isDestroyed;
        }

        /// <summary>Clones a GameObject tree (or a component's GameObject, returning the matching
        /// component) under the parent, keeping the original's local position.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)ObjectCloner.Instantiate(original, parent);
        }

        #region Find
        /// <summary>The first component of the type on an active GameObject, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.LiveGameObjects())
            {
                if (go.activeInHierarchy)
                {
                    Component found = go.GetComponent(typeof(T));
                    if (found != null)
                    {
                        return (T)(Object)found;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
