/*
 * Read-only event data for a settings change. It carries the chosen filter source and three flags
 * that say whether the trigger, the sample-rate divider or the time span changed.
 */
using System;

namespace isOsziControl
{
    public class SettingsChangedEventArgs : EventArgs
    {
        eFilterSource mFilterSource;
        bool mTriggerChanged;
        bool mSampleRateDividerChanged;
        bool mTimeSpanChanged;

        /// <summary>
        /// The argument order is filter source, trigger, sample rate, then time span, which differs
        /// from the order of the fields. The flags are positional booleans, so callers must keep
        /// this order.
        /// </summary>
        public SettingsChangedEventArgs(eFilterSource filterSource, bool triggerChanged, bool sampleRate, bool timeSpan)
        {
            mFilterSource = filterSource;
            mSampleRateDividerChanged = sampleRate;
            mTriggerChanged = triggerChanged;
            mTimeSpanChanged = timeSpan;
        }

        public eFilterSource FilterSource
        {
            get
            {
                return mFilterSource;
            }
        }
        public bool TriggerChanged
        {
            get
            {
                return mTriggerChanged;
            }
        }

        public bool SampleRateDividerChanged
        {
            get
            {
                return mSampleRateDividerChanged;
            }
        }

        public bool TimeSpanChanged
        {
            get
            {
                return mTimeSpanChanged;
            }
        }
    }

}
