// Stand-in for the Unity engine, which can't run here: Animator, MeshRenderer, NavMeshAgent and
// the UI Slider, holding the values that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return _bools.TryGetValue(name, out value) && value;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>
    /// Walks straight to its destination; there is no NavMesh to go around.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        private Vector3 _destination;
        private bool _hasPath;
        private bool _stopped;

        public Vector3 destination
        {
            get { return _hasPath ? _destination : transform.position; }
            set
            {
                _destination = value;
                _hasPath = true;
            }
        }

        public float remainingDistance
        {
            get { return Vector3.Distance(transform.position, destination); }
        }

        public bool pathPending
        {
            get { return false; }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public void Stop()
        {
            _stopped = true;
        }

        public void Resume()
        {
            _stopped = false;
        }

        /// <summary>
        /// One frame's walk toward the destination, facing the way it goes, until within
        /// stoppingDistance.
        /// </summary>
        internal void Move(float deltaTime)
        {
            var distance = remainingDistance;
            if (_stopped || distance <= stoppingDistance)
            {
                return;
            }
            var way = destination - transform.position;
            if (way.x != 0 || way.z != 0)
            {
                transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
            }
            transform.position = transform.position + way * (Math.Min(speed * deltaTime, distance) / distance);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
