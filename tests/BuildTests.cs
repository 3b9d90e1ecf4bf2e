/*
 * Checks the progress-bar classes: a radial bar animating toward its value in scene time, and
 * ProgressValue's raw, integer, normalized and percent readings.
 */
using ProgressBar;
using ProgressBar.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class BuildTests
    {
        [Fact]
        public void RadialBarFillsAtItsSpeedShowsThePercentAndRunsOnCompleteAlsoAfterSmallSteps()
        {
            Load("Controls");
            GameObject item = new GameObject("Bar");
            Text label = new GameObject("Label").AddComponent<Text>();
            ProgressRadialBehaviour bar = item.AddComponent<ProgressRadialBehaviour>();
            Example.Build.Set(bar, ("ProgressSpeed", 2f), ("TriggerOnComplete", true), ("m_AttachedText", label));
            int completed = 0;
            Field<OnCompleteEvent>(bar, "OnCompleteMethods").AddListener(() => completed++);
            Do("wait 0.02");
            bar.Value = 100;
            Do("wait 0.3");
            // At speed 2 the fill rises by about 2 per second, so 0.3 s gives about 0.6, and the
            // bar is full before the next 0.3 s ends.
            Assert.InRange(item.GetComponent<Image>().fillAmount, 0.55f, 0.65f);
            Assert.Equal(0, completed);
            Do("wait 0.3");
            Assert.Equal(1f, item.GetComponent<Image>().fillAmount);
            Assert.Equal("100 %", label.text);
            Assert.Equal(1, completed);
            bar.Value = 0;
            Do("wait 0.6");
            // A hundred steps of 1 bring the bar back to 100 after it was set to 0, and OnComplete
            // must fire a second time.
            for (int i = 0; i < 100; i++)
            {
                bar.IncrementValue(1);
            }
            Do("wait 0.6");
            Assert.Equal(2, completed);
        }

        [Fact]
        public void ProgressValueReadsAsFloatIntNormalizedAndPercent()
        {
            ProgressValue value = new ProgressValue(30.9f, 120);
            Assert.Equal(30.9f, value.AsFloat);
            // 30.9/120 is 25.75 %, and both AsInt and PercentAsInt truncate, giving 30 and 25;
            // Set(240) later reads 200, so values past the maximum are not clamped.
            Assert.Equal(30, value.AsInt);
            Assert.Equal(30.9f / 120, value.Normalized);
            Assert.Equal(25, value.PercentAsInt);
            value.Set(240);
            Assert.Equal(200, value.PercentAsFloat);
        }
    }
}
