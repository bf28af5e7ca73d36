// Stands in for the SWS waypoint plug-in: PathManager (its waypoints are its transform's
// children, in order) and splineMove, which moves its object along those waypoints in straight
// segments at `speed` units per second of scaled time, driven from its own Update.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Vector3[] GetPathPoints()
        {
            Vector3[] points = new Vector3[transform.childCount];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = transform.GetChild(i).position;
            }
            return points;
        }
    }

    public class splineMove : MonoBehaviour
    {
        public enum LoopType
        {
            none,
            loop,
            pingPong
        }

        public PathManager pathContainer;
        public bool onStart;
        public bool moveToPath;
        public float speed = 5f;
        public LoopType loopType = LoopType.none;
        public AxisConstraint lockPosition = AxisConstraint.None;

        // Move state, in plain fields: the points of the current move, the distance covered
        // along them, and whether it runs.
        private Vector3[] points;
        private float[] lengths;
        private bool leadIn;
        private bool running;
        private bool ended;
        private bool paused;
        private bool backward;
        private float pauseLeft;
        private float distance;
        private PathTween view;

        // Null until StartMove and after Stop.
        public Tween tween
        {
            get
            {
                if (!running)
                {
                    return null;
                }
                if (view == null || view.owner != this)
                {
                    view = new PathTween(this);
                }
                return view;
            }
        }

        private void Start()
        {
            if (onStart)
            {
                StartMove();
            }
        }

        public void StartMove()
        {
            if (pathContainer == null)
            {
                return;
            }
            Vector3[] waypoints = pathContainer.GetPathPoints();
            leadIn = moveToPath && waypoints.Length > 0;
            if (leadIn)
            {
                points = new Vector3[waypoints.Length + 1];
                points[0] = transform.position;
                waypoints.CopyTo(points, 1);
            }
            else
            {
                points = waypoints;
            }
            Measure();
            running = true;
            ended = false;
            paused = false;
            backward = false;
            pauseLeft = 0f;
            distance = 0f;
            Place();
        }

        // seconds > 0 resumes by itself after that much scaled time; 0 waits for Resume.
        public void Pause(float seconds = 0f)
        {
            paused = true;
            pauseLeft = seconds;
        }

        public void Resume()
        {
            paused = false;
            pauseLeft = 0f;
        }

        public void Stop()
        {
            running = false;
            ended = false;
            paused = false;
            pauseLeft = 0f;
        }

        private void Update()
        {
            if (!running || ended)
            {
                return;
            }
            if (paused)
            {
                if (pauseLeft > 0f)
                {
                    pauseLeft -= Time.deltaTime;
                    if (pauseLeft <= 0f)
                    {
                        Resume();
                    }
                }
                return;
            }
            float total = PathLength();
            float step = speed * Time.deltaTime;
            if (total <= 0f || step <= 0f)
            {
                ended = total <= 0f && loopType == LoopType.none;
                return;
            }
            distance += backward ? -step : step;
            if (distance >= total)
            {
                if (loopType == LoopType.none)
                {
                    distance = total;
                    ended = true;
                }
                else if (loopType == LoopType.loop)
                {
                    if (leadIn)
                    {
                        // Later rounds go over the waypoints alone, not the way in.
                        distance -= lengths[1];
                        total -= lengths[1];
                        Vector3[] rest = new Vector3[points.Length - 1];
                        System.Array.Copy(points, 1, rest, 0, rest.Length);
                        points = rest;
                        leadIn = false;
                        Measure();
                    }
                    distance = total > 0f ? distance % total : 0f;
                }
                else
                {
                    distance = Mathf.Clamp(2f * total - distance, 0f, total);
                    backward = true;
                }
            }
            else if (distance <= 0f && backward)
            {
                distance = Mathf.Clamp(-distance, 0f, total);
                backward = false;
            }
            Place();
        }

        // lengths[i] is the distance from the first point to point i.
        private void Measure()
        {
            lengths = new float[points.Length];
            for (int i = 1; i < points.Length; i++)
            {
                lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
            }
        }

        private float PathLength()
        {
            return lengths == null || lengths.Length == 0 ? 0f : lengths[lengths.Length - 1];
        }

        private void Place()
        {
            if (points == null || points.Length == 0)
            {
                return;
            }
            Vector3 target = points[points.Length - 1];
            Vector3 direction = Vector3.zero;
            for (int i = 1; i < points.Length; i++)
            {
                if (distance <= lengths[i] || i == points.Length - 1)
                {
                    float segment = lengths[i] - lengths[i - 1];
                    float t = segment > 0f ? Mathf.Clamp((distance - lengths[i - 1]) / segment, 0f, 1f) : 1f;
                    target = Vector3.Lerp(points[i - 1], points[i], t);
                    direction = backward ? points[i - 1] - points[i] : points[i] - points[i - 1];
                    break;
                }
            }
            if (points.Length == 1)
            {
                target = points[0];
            }
            Vector3 own = transform.position;
            if ((lockPosition & AxisConstraint.X) != 0)
            {
                target.x = own.x;
                direction.x = 0f;
            }
            if ((lockPosition & AxisConstraint.Y) != 0)
            {
                target.y = own.y;
                direction.y = 0f;
            }
            if ((lockPosition & AxisConstraint.Z) != 0)
            {
                target.z = own.z;
                direction.z = 0f;
            }
            transform.position = target;
            if (direction.sqrMagnitude > 1e-8f)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
        }

        // The tween the scripts see: seconds along the path at the current speed.
        private class PathTween : Tweener
        {
            internal readonly splineMove owner;

            internal PathTween(splineMove owner)
            {
                this.owner = owner;
            }

            public override float fullPosition
            {
                get
                {
                    return owner.speed > 0f ? owner.distance / owner.speed : 0f;
                }
                set
                {
                    owner.distance = Mathf.Clamp(value * owner.speed, 0f, owner.PathLength());
                    owner.Place();
                }
            }

            public override bool IsPlaying()
            {
                return owner.running && !owner.ended && !owner.paused;
            }

            public override float Duration(bool includeLoops = true)
            {
                return owner.speed > 0f ? owner.PathLength() / owner.speed : Mathf.Infinity;
            }
        }
    }
}
