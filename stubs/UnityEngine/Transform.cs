// Stand-in for Unity's UnityEngine.Transform: position, rotation, scale and the hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Local position, rotation and scale; world values go through the parents. Iterating gives the children.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        #region Local and world values
        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>
        /// Read-only in this stub, while Unity's Transform also lets eulerAngles be set.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        /// <summary>World scale, taken per axis (ignoring rotation) as Unity approximates it.</summary>
        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Multiply(m_Parent.lossyScale, m_LocalScale); }
        }

        /// <summary>
        /// Read-only in this stub, while Unity's Transform also lets forward be set to turn the
        /// object.
        /// </summary>
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>
        /// Private in this stub, while Unity's Transform makes TransformPoint public.
        /// </summary>
        Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = m_LocalPosition + m_LocalRotation * Multiply(m_LocalScale, point);
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition), m_LocalScale);
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            return Quaternion.Inverse(rotation) * direction;
        }

        /// <summary>Rotates by Euler angles about the local axes.</summary>
        public void Rotate(Vector3 eulers)
        {
            m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers);
        }

        static Vector3 Multiply(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
        }
        #endregion

        #region Hierarchy
        /// <summary>
        /// Read-only in this stub; in Unity, setting parent does the same as SetParent(value,
        /// true).
        /// </summary>
        public Transform parent
        {
            get { return m_Parent; }
        }

        /// <summary>
        /// Private in this stub, while Unity's Transform exposes root publicly.
        /// </summary>
        Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        /// <summary>Moves under the parent (null: a root), keeping the world or else the local pose.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            int sceneIndex = root.gameObject.sceneIndex;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Attach(parent);
            if (parent == null)
            {
                go.sceneIndex = sceneIndex;
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                m_LocalScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
            }
            bool isActive = go.activeInHierarchy;
            if (isActive && !wasActive)
            {
                Engine.Activate(go);
            }
            else if (wasActive && !isActive)
            {
                Engine.Deactivate(go);
            }
        }

        /// <summary>Links this transform under the parent, keeping the local values.</summary>
        internal void Attach(Transform parent)
        {
            m_Parent?.children.Remove(this);
            m_Parent = parent;
            parent?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            // A transform with no parent is left where it is in this stub, whereas Unity moves a
            // root object to the end of its scene's root order.
            if (m_Parent != null)
            {
                m_Parent.children.Remove(this);
                m_Parent.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        /// <summary>Turns this Transform into a RectTransform in place (Unity does so when a UI
        /// component is added).</summary>
        internal RectTransform ToRectTransform()
        {
            if (this is RectTransform existing)
            {
                return existing;
            }
            RectTransform rect = new RectTransform
            {
                m_GameObject = m_GameObject,
                m_LocalPosition = m_LocalPosition,
                m_LocalRotation = m_LocalRotation,
                m_LocalScale = m_LocalScale,
                m_Parent = m_Parent,
                children = children,
            };
            children.ForEach(child => child.m_Parent = rect);
            if (m_Parent != null)
            {
                m_Parent.children[m_Parent.children.IndexOf(this)] = rect;
            }
            m_GameObject.components[m_GameObject.components.IndexOf(this)] = rect;
            m_GameObject.m_Transform = rect;
            children = new List<Transform>();
            m_Parent = null;
            isDestroyed = true;
            return rect;
        }
        #endregion
    }
}
