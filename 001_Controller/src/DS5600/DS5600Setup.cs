/*
 * Stores a snapshot of the instrument's setup, built from setup objects with no instrument behind
 * them. Setting NumChannels to 4 creates the third and fourth channel setups if they are missing.
 * Setting it to any other value leaves existing channels as they are. DS5600Copy pairs a model
 * name with a hard-copy image.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Controller.DS5600
{
    public class DS5600Setup : IDS5600, ISetup, IModel
    {
        /// <summary>
        /// A default of 2 matches ChannelsSetup, which creates only two channels.
        /// </summary>
        private int numChannels = 2;

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DS5600Setup()
        {
            Channels = new ChannelsSetup();
            Timebase = new TimebaseSetup();
            Waveform = new WaveformSetup();
            Display = new DisplaySetup();
        }

        public string Model { get; set; }
        [Hidden]
        public int NumChannels
        {
            get { return numChannels; }
            set
            {
                numChannels = value;
                // Only a value of 4 adds channels, and setups that already exist are kept. This
                // relies on Channels being non-null, as it is after the constructor.
                if (numChannels == 4)
                {
                    if (Channels.Channel3 == null) { Channels.Channel3 = new ChannelSetup(); }
                    if (Channels.Channel4 == null) { Channels.Channel4 = new ChannelSetup(); }
                }
            }
        }
        public ChannelsSetup Channels { get; set; }
        public TimebaseSetup Timebase { get; set; }
        [Hidden]
        public WaveformSetup Waveform { get; set; }
        [Hidden]
        public DateTime TimeStamp { get; set; }
        [Hidden]
        public byte[] bytes { get; set; }
        [Hidden]
        public DisplaySetup Display { get; set; }

        /// <summary>
        /// Returns null if Model was never set.
        /// </summary>
        public override string ToString() { return Model; }
    }

    /// <summary>
    /// Utility class
    /// Creates pseudo model based on device type
    /// </summary>
    public class DS5600Copy : ISetup, IHardCopy, IModel
    {
        /// <summary>
        /// The model name is taken as given. HardCopy stays null until it is assigned.
        /// </summary>
        public DS5600Copy(String model) { Model = model; }
        [Hidden]
        public Image HardCopy { get; set; }

        public string Model { set; get; }

        public override string ToString() { return Model; }
    }
}
