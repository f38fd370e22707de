/*
 * Defines four close reasons; None is zero, so it is the default value.
 */
namespace Controller.RemoteInterfaces
{
    public enum CloseReason
    {
        None,
        UserClosing,
        CommunicationError,
        CheckDevice
    }
}
