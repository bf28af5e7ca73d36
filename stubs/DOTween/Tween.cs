// Stands in for the DOTween tween types the scripts name (Tween, Tweener, AxisConstraint).
// A tween here is a view of a path move: SWS.splineMove supplies the state behind it.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        // Position in seconds along the tween; setting it places the target there.
        public abstract float fullPosition { get; set; }

        public abstract bool IsPlaying();

        public abstract float Duration(bool includeLoops = true);
    }

    public abstract class Tweener : Tween
    {
    }

    [Flags]
    public enum AxisConstraint
    {
        None = 0,
        X = 2,
        Y = 4,
        Z = 8
    }
}
