using System;
using Controller;

namespace ScopeViewer
{
    /// <summary>
    /// Names the setup that a refresh request is for.
    /// </summary>
    public class SetupEventArgs : EventArgs
    {
        public SetupEventArgs(ISetup setup)
        {
            Setup = setup;
        }

        public ISetup Setup { get; private set; }
    }
}
