using Talvolia;

namespace CS8KSimpleRemote
{
    /// <summary>
    /// Outcome of an instrument job. SUCCESS comes first, so a new result starts as success.
    /// </summary>
    public enum COMM_RESULT
    {
        SUCCESS,
        ERR_CONNECT,
        ERR_CONDITION,
        ERR_EXEC,
        ERR_COMM,
        ERR_FILE,
        ERR_ABORT,
        ERR_UNKNOWN,
        ERR_VERSION,
        ERR_MEASMODE
    }

    /// <summary>
    /// Instrument found by the connection probe. UNTESTED means that no reply was read.
    /// </summary>
    public enum CS8K_MODEL
    {
        UNTESTED,
        UNKNOWN,
        INVALID,
        CS8200,
        CS8020,
        CS8500
    }

    public delegate bool getBoolDelgate();

    /// <summary>
    /// What a transfer thread works on and leaves behind: the device, the command or query, the
    /// data sent or received, and the result, which the thread sets only on failure. A transfer
    /// can be aborted from its progress dialog or its abortChecker unless abortable is cleared.
    /// </summary>
    public class CommThreadParams
    {
        public ScopeController comm_device;
        public string cmdqry;
        public byte[] data_array;
        public COMM_RESULT rslt = COMM_RESULT.SUCCESS;
        public bool showProgress = true;
        public bool abortable = true;
        public object abortChecker = null;

        public CommThreadParams(ScopeController dev, string cmdqry, byte[] data)
        {
            comm_device = dev;
            this.cmdqry = cmdqry;
            data_array = data;
        }

        public CommThreadParams(ScopeController dev, string cmdqry) : this(dev, cmdqry, null)
        {
        }
    }
}
