using UnityEngine;

namespace ProgressBar
{
    /// <summary>
    /// A progress bar whose Value is read and set in percent; ProgressRadialBehaviour is the bar
    /// that the scenes use.
    /// </summary>
    public abstract class ProgressBarBehaviour : MonoBehaviour
    {
        public abstract float Value { get; set; }
    }
}
