using UnityEngine;
using UnityEngine.UI;
using ProgressBar.Utils;

namespace ProgressBar
{
    /// <summary>
    /// m_Value is the target in the range 0..1. TransitoryValue is what is drawn, and it moves
    /// toward the target at ProgressSpeed per second.
    /// </summary>
    [RequireComponent(typeof(Image))]
	public class ProgressRadialBehaviour : ProgressBarBehaviour, IIncrementable, IDecrementable
	{
        //Holds the radial progress bar image
        private Image m_Fill;
        //Hold the Attched Value Text
        [SerializeField]
        private Text m_AttachedText;
        //The Current Value of our Radial Progress bar.
        private float m_Value = 0f;

        //Get / Set The Value of our Progress Bar
        public override float Value { 
            get 
            {
                // Returns a whole percent, so 0.456 reads as 46. The setter also takes a percent.
                return Mathf.Round(m_Value * 100);
            } 
            set 
            {
                SetFillerSizeAsPercentage(value);
            } 
        }

        //The transitory value of the radial progress bar.
		public float TransitoryValue {
            get;
            private set;
        }

        //OnCompleteMethod given from the Unity Editor
        [SerializeField]
        private OnCompleteEvent OnCompleteMethods;

        //The speed in which the fill will move
        public float ProgressSpeed = 0f;

        //Should we trigger the OnCompleteMethod when done?
        public bool TriggerOnComplete = false;

        //Returns whether or not the radial progress is done.
		public bool isDone { 
            get 
            {
                // Done once the value reads 100 percent, so increments whose float sum ends just
                // under 1 count too.
                return  Value == 100;
            }
        }

        //Returns whether or not the transfers are paused.
        public bool isPaused {
            get
            {
                return TransitoryValue == m_Value;
            }
        }
        /// <summary>
        /// Resets both target and display to zero, so a value set before Start is overwritten.
        /// </summary>
        void Start()
        {
            m_Fill = GetComponent<Image>();
            m_Value = 0;
            SetFillerSize(0);
        }

        void Update()
        {
            //The transitory value, in other words what the progress image currently has.
            //When our value is set, it will change, thus creating a progress motion.
            if (TransitoryValue != m_Value)
            {
                float delta = m_Value - TransitoryValue;

                // With ProgressSpeed 0.5, going from 0 to 1 takes 2 seconds. With the default of
                // 0, the display never moves.
                if (delta > 0)
                {
                    TransitoryValue += ProgressSpeed * Time.deltaTime;
                    // Snaps to the target instead of overshooting. This also makes isPaused true.
                    if (TransitoryValue >= m_Value)
                    {
                        TransitoryValue = m_Value;
                    }
                }
                else if(delta < 0)
                {
                    TransitoryValue -= ProgressSpeed * Time.deltaTime;
                    if (TransitoryValue <= m_Value)
                    {
                        TransitoryValue = m_Value;
                    }
                }
                //Keep our transitory value within bounds
                if (TransitoryValue >= 1)
                {
                    TransitoryValue = 1;
                }
                else if(TransitoryValue < 0)
                {
                    TransitoryValue = 0;
                }

                SetFillerSize(TransitoryValue);

                //Trigger OnComplete methods when done.
                if (TriggerOnComplete && isPaused && isDone)
                {
                    OnComplete();
                }
            }
        }

        /// <summary>
        /// Sets the Filler Size based off a normalized float value
        /// </summary>
        /// <param name="fill">Normalized value between 1.0f and 0.</param>
        public void SetFillerSize(float fill)
        {
            //Set the text of the percentage if it is available
            if (m_AttachedText)
            {
                // A fill of 0.456 shows as "46 %".
                m_AttachedText.text = Mathf.RoundToInt(fill * 100).ToString() + " %";
            }

            m_Fill.fillAmount = fill;
        }

        /// <summary>
        /// Sets the Filler Size based off a percent value between 100 and 0
        /// </summary>
        /// <param name="Percent">Percent of the radial fill.</param>
        public void SetFillerSizeAsPercentage(float Percent)
        {
            //Get the normalized value from our percentage
            m_Value = (Percent / 100.0f);

            if (m_Value < 0)
            {
                m_Value = 0;
            }
            else if (m_Value > 1)
            {
                m_Value = 1;
            }
        }

        /// <summary>
        /// Called when the Bar Fills Up
        /// </summary>
        public void OnComplete()
        {
            OnCompleteMethods.Invoke();
        }

        /// <summary>
        /// Increment the value of the progress bar
        /// </summary>
        /// <param name="inc">The amount to increment by in percent form.</param>
        public void IncrementValue(float inc)
        {
            // inc is in percent. IncrementValue(25) from 0.9 stops at 1.
            this.m_Value += (inc / 100f);
            if (this.m_Value > 1f)
            {
                this.m_Value = 1f;
            }
        }

        /// <summary>
        /// Decrement the value of the progress bar
        /// </summary>
        /// <param name="dec">The amount to decrement by in percent form.</param>
        public void DecrementValue(float dec)
        {
            // dec is in percent. DecrementValue(25) from 0.1 stops at 0.
            this.m_Value -= (dec / 100f);
            if (this.m_Value < 0f)
            {
                this.m_Value = 0f;
            }
        }
	}
}
