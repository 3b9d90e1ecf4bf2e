using System;
using UnityEngine;
using UnityEngine.Events;

namespace ProgressBar.Utils
{    
    /// <summary>
    /// Custom UnityEvent Subclass called OnCompleteEvent
    /// </summary>
    [Serializable]
    public class OnCompleteEvent : UnityEvent { }

    /// <summary>
    /// Used to set the max widths of our progress bars in scripts.
    /// </summary>
    public class FillerProperty
    {
        public float MaxWidth;
        public float MinWidth;

        /// <summary>
        /// Minimum comes first, maximum second.
        /// </summary>
        public FillerProperty(float Min, float Max)
        {
            this.MinWidth = Min;
            this.MaxWidth = Max;
        }
    }

    /// <summary>
    /// A wrapper class holding a progress value and its maximum.
    /// </summary>
    public class ProgressValue
    {
        //The value of our progress
        private float m_Value = 0f;
        //The maxValue of our progress
        private float m_MaxValue = 0f;

        /// <summary>
        /// Creates a new instance of ProgressValue.
        /// </summary>
        /// <param name="value">The Value to start off with</param>
        /// <param name="MaxValue">The maximum value of the progress</param>
        public ProgressValue(float value, float MaxValue)
        {
            m_Value = value;
            m_MaxValue = MaxValue;
        }

        /// <summary>
        /// The new value is not checked against the maximum, so Normalized can go above 1.
        /// </summary>
        public void Set(float newValue)
        {
            m_Value = newValue;
        }

        public float AsFloat { 
            get 
            {
                return m_Value;
            } 
        }

        public int AsInt { 
            get 
            {
                // The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
                return (int)m_Value;
            }
        }

        /// <summary>
        /// 30 out of 120 gives 0.25. A maximum of 0 yields infinity or NaN through float division,
        /// not an exception.
        /// </summary>
        public float Normalized { get { return m_Value/m_MaxValue; } }

        public float PercentAsFloat { 
            get { return Normalized * 100; } 
        }

        /// <summary>
        /// Returns the truncated percent as a float. Normalized 0.257 gives 25.7, which becomes 25.
        /// </summary>
        public float PercentAsInt {
            get { return (int)PercentAsFloat; }
        }
    }
}
