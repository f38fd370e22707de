using System.Drawing;

namespace Controller
{
    /// <summary>
    /// An instrument, one of its groups of settings, or an offline copy of them.
    /// </summary>
    public interface ISetup
    {
    }

    public interface IModel
    {
        string Model { get; set; }
    }

    /// <summary>
    /// A screen image of the instrument.
    /// </summary>
    public interface IHardCopy
    {
        Image HardCopy { get; set; }
    }

    public interface ISaveRecallSetup
    {
        void SaveSetup(string filename);
        void RecallSetup(string filename);
    }

    /// <summary>
    /// A trace shown on the screen (a channel).
    /// </summary>
    public interface ITrace
    {
    }
}

namespace Controller.TestInstruments
{
}

namespace Properties
{
}
